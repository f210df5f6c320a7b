using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe pour représenter un enregistrement de la table COEFFICIENT
    /// </summary>
    [BRIDATOAttributTableBdd("COEFFICIENT")]
    public class BRIDATOEnrCoefficient : BRIDATOEnr
    {
        /// <summary>
        /// Code coeff
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COEF_CODE", true, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique16)]
        string private_sCode = "";

        /// <summary>
        /// Libellé
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COEF_LIBELLE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique16)]
        string private_sLibelle = "";

        /// <summary>
        /// Constructeur pour classe BRIDATOEnrCoefficient
        /// </summary>
        public BRIDATOEnrCoefficient()
            : base()
        {

        }

        /// <summary>
        ///  retourne Type de la BRIDATOTable correspondant
        /// </summary>
        /// <returns>type de la BRIDATOTable correspondant</returns>
        public override Type getTypeBRIDATOTable()
        {
            // This must match the table class that handles COEFFICIENT records.
            return typeof(BRIDATOTableCoefficient);
        }

        /// <summary>
        /// Retourne l'identifiant de l'enregistrement
        /// </summary>
        /// <returns>l'identifiant de l'enregistrement</returns>
        public override string ToString()
        {
            // The coefficient is shown by its code.
            return sCode.ToString();
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique COEF_CODE:Code coeff
        /// </summary>
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                // Null becomes "", and the code is never truncated.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCode)
                {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique COEF_LIBELLE:Libellé
        /// </summary>
        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sLibelle)
                {
                    // A label over 100 characters keeps only its first 100.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 100)
                        value = value.Substring(0, 100);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
    }

}

using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe pour représenter un enregistrement de la table CATEG_EMPLOI
    /// </summary>
    [BRIDATOAttributTableBdd("CATEG_EMPLOI")]
    public class BRIDATOEnrCateg_emploi : BRIDATOEnr
    {
        /// <summary>
        /// Code catégorie
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CATEG_CODE", true, true, false, EACDTypeRubriqueTableau.bridatoTypeChaineTailleFixe5)]
        string private_sCode = "";

        /// <summary>
        /// Libellé catégorie
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CATEG_LIBELLE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeChaineTailleFixe14)]
        string private_sLibelle = "";

        /// <summary>
        /// Constructeur pour classe BRIDATOEnrCateg_emploi
        /// </summary>
        public BRIDATOEnrCateg_emploi()
            : base()
        {

        }

        /// <summary>
        ///  retourne Type de la BRIDATOTable correspondant
        /// </summary>
        /// <returns>type de la BRIDATOTable correspondant</returns>
        public override Type getTypeBRIDATOTable()
        {
            // This must name the table class for CATEG_EMPLOI, to match the table attribute.
            return typeof(BRIDATOTableCateg_emploi);
        }

        /// <summary>
        /// Retourne l'identifiant de l'enregistrement
        /// </summary>
        /// <returns>l'identifiant de l'enregistrement</returns>
        public override string ToString()
        {
            // The category is shown by its code, which is "" rather than null when no code is set.
            return sCode.ToString();
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique CATEG_CODE:Code catégorie
        /// </summary>
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                // A null code is stored as "", so ToString never meets a null code.
                if (string.IsNullOrEmpty(value))
                    value = "";
                // Unlike the label, the code is not truncated, so any length is kept as given.
                if (value != private_sCode)
                {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique CATEG_LIBELLE:Libellé catégorie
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
                    // The label is limited to 100 characters, and anything longer is cut silently.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 100)
                        value = value.Substring(0, 100);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
    }

}

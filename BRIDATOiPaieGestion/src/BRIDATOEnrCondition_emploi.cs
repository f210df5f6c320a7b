using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe pour représenter un enregistrement de la table CONDITION_EMPLOI
    /// </summary>
    [BRIDATOAttributTableBdd("CONDITION_EMPLOI")]
    public class BRIDATOEnrCondition_emploi : BRIDATOEnr
    {
        /// <summary>
        /// Code condition d'emploi
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CONDIEMP_CODE", true, true, false, EACDTypeRubriqueTableau.bridatoTypeChaineTailleFixe5)]
        string private_sCode = "";

        /// <summary>
        /// Libellé
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CONDIEMP_LIBELLE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeChaineTailleFixe14)]
        string private_sLibelle = "";

        /// <summary>
        /// Constructeur pour classe BRIDATOEnrCondition_emploi
        /// </summary>
        public BRIDATOEnrCondition_emploi()
            : base()
        {

        }

        /// <summary>
        ///  retourne Type de la BRIDATOTable correspondant
        /// </summary>
        /// <returns>type de la BRIDATOTable correspondant</returns>
        public override Type getTypeBRIDATOTable()
        {
            // This must name the table class for CONDITION_EMPLOI.
            return typeof(BRIDATOTableCondition_emploi);
        }

        /// <summary>
        /// Retourne l'identifiant de l'enregistrement
        /// </summary>
        /// <returns>l'identifiant de l'enregistrement</returns>
        public override string ToString()
        {
            // The condition is shown by its code, which is "" when unset.
            return sCode.ToString();
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique CONDIEMP_CODE:Code condition d&#39;emploi
        /// </summary>
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                // Null is stored as "", and no length limit is applied to the code.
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
        /// Récupérer ou Affecter la rubrique CONDIEMP_LIBELLE:Libellé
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
                    // The label is cut to 100 characters when longer, and is never rejected.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 100)
                        value = value.Substring(0, 100);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
    }

}

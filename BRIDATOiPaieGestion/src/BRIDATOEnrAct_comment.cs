using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe pour représenter un enregistrement de la table ACT_COMMENT
    /// </summary>
    [BRIDATOAttributTableBdd("ACT_COMMENT")]
    public class BRIDATOEnrAct_comment : BRIDATOEnr
    {
        /// <summary>
        /// Identifiant enregistrement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACTCOM_ID", true, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        long private_idId;

        /// <summary>
        /// Chaine de caractère, Act_Comment
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACTCOM_MEMO_COMMENT", false, true, false, EACDTypeRubriqueTableau.bridatoTypeChaineTailleVariable20)]
        string private_sComment = "";

        /// <summary>
        /// Activité
        /// </summary>
        [BRIDATOAttributCleExterneBdd("activites", "ACT_COMMENT.ACT_ID", "ACTIVITE.ACT_ID", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrActivite private_oActivite;

        /// <summary>
        /// Chaine de caractère, Aaaamm
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACTCOM_AAAAMM", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_sAaaamm = "";

        /// <summary>
        /// Act reconduit pendant la quinzaine
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_RECONDUIRE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeLOGIQUE)]
        bool private_bActReconduire;

        /// <summary>
        /// Constructeur pour classe BRIDATOEnrAct_comment
        /// </summary>
        public BRIDATOEnrAct_comment()
            : base()
        {

        }

        /// <summary>
        ///  retourne Type de la BRIDATOTable correspondant
        /// </summary>
        /// <returns>type de la BRIDATOTable correspondant</returns>
        public override Type getTypeBRIDATOTable()
        {
            // This must name the table class that reads and writes ACT_COMMENT.
            return typeof(BRIDATOTableAct_comment);
        }

        /// <summary>
        /// Retourne l'identifiant de l'enregistrement
        /// </summary>
        /// <returns>l'identifiant de l'enregistrement</returns>
        public override string ToString()
        {
            // The record is shown by its ACTCOM_ID.
            return idId.ToString();
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACTCOM_ID:Identifiant enregistrement
        /// </summary>
        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACTCOM_MEMO_COMMENT:Act_Comment
        /// </summary>
        public string sComment
        {
            get { return private_sComment; }
            set
            {
                // A null comment is stored as "", so sComment is never null.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sComment)
                {
                    // The comment is limited to 65536 characters; anything longer is cut to its
                    // first 65536 characters.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 65536)
                        value = value.Substring(0, 65536);
                    private_sComment = value;
                    AjouteHistoriqueModification("private_sComment");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Activité ACT_COMMENT.ACT_ID
        /// </summary>
        public BRIDATOEnrActivite oActivite
        {
            get { return private_oActivite; }
            set
            {
                // Linked activities are compared by reference, not by ACT_ID.
                if (value != private_oActivite)
                {
                    private_oActivite = value;
                    AjouteHistoriqueModification("private_oActivite");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACTCOM_AAAAMM:Aaaamm
        /// </summary>
        public string sAaaamm
        {
            get { return private_sAaaamm; }
            set
            {
                // The month text is normalised to "" when null, and no date format check is made
                // here.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sAaaamm)
                {
                    // The month is cut to 6 characters, matching AAAAMM; "2023011" would become
                    // "202301". No other check is made.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 6)
                        value = value.Substring(0, 6);
                    private_sAaaamm = value;
                    AjouteHistoriqueModification("private_sAaaamm");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACT_B_RECONDUIRE:Act reconduit pendant la quinzaine
        /// </summary>
        public bool bActReconduire
        {
            get { return private_bActReconduire; }
            set
            {
                // The carry-over flag is recorded only when it changes.
                if (value != private_bActReconduire)
                {
                    private_bActReconduire = value;
                    AjouteHistoriqueModification("private_bActReconduire");
                }
            }
        }
    }
}

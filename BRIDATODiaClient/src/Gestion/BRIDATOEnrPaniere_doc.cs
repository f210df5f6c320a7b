/*
 * Maps one PANIERE_DOC row: a document in a dossier's iDepot basket, with its type, file name, OCR
 * errors and backup link. The file blob itself has no field here. Errors are kept as a plain int
 * in iErreur, whose bits follow the EnumErreur flags. The backup link to PANIERE_BACKUP is a bare
 * id. The type is a linked BRIDATOEnrType_idepot record reached through TID_ID. As in the other
 * records, setters signal a change only when the value differs.
 */
using System;
using System.ComponentModel;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table PANIERE_DOC : un document du panier iDepot d'un dossier. Le fichier
    /// est dans la rubrique blob PANIERE_DOC.PDOC_FICHIER, compressé et crypté
    /// (BRIDATOCryptographie.BRIDATOCompressCrypteDocument) ; sa sauvegarde est dans PANIERE_BACKUP.
    /// </summary>
    [BRIDATOAttributTableBdd("PANIERE_DOC")]
    public class BRIDATOEnrPaniere_doc : BRIDATOEnr
    {
        /// <summary>
        /// Erreurs de la lecture OCR du document, cumulables (masque de bits de iErreur).
        /// </summary>
        [Flags]
        public enum EnumErreur
        {
            /// <summary>
            /// The Description texts can be read through System.ComponentModel.DescriptionAttribute
            /// to label each flag. HasFlag(EnumErreur.Aucune) is true for every value, so test for
            /// "no error" with == Aucune instead.
            /// </summary>
            [Description("Aucune erreur")]
            Aucune = 0,
            /// <summary>
            /// Each error is its own power of two, so any mix combines without clash. An unreadable
            /// document that is also a duplicate gives 1 | 16 = 17, and (EnumErreur)17 prints
            /// "Illisible, Doublon".
            /// </summary>
            [Description("Document illisible")]
            Illisible = 1,
            [Description("Fournisseur non reconnu")]
            FournisseurInconnu = 2,
            [Description("Date de la facture introuvable")]
            DateIntrouvable = 4,
            [Description("Montant de la facture introuvable")]
            MontantIntrouvable = 8,
            [Description("Facture déjà déposée")]
            Doublon = 16
        }

        [BRIDATOAttributRubriqueBdd("PDOC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>Dossier (ADRESSE.ADR_ID) du panier.</summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        /// <summary>
        /// The type link ties PANIERE_DOC.TID_ID to TYPE_IDEPOT.TID_ID. The field holds the linked
        /// record and stays null until assigned.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("paniere_docs", "PANIERE_DOC.TID_ID", "TYPE_IDEPOT.TID_ID")]
        private BRIDATOEnrType_idepot private_oType_idepot;

        /// <summary>Nom du fichier déposé, rendu à la relecture.</summary>
        [BRIDATOAttributRubriqueBdd("PDOC_NOMFICHIER", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 255)]
        private string private_sNomFichier = "";

        /// <summary>Erreurs OCR (EnumErreur).</summary>
        [BRIDATOAttributRubriqueBdd("PDOC_I_ERREUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iErreur;

        /// <summary>Sauvegarde (PANIERE_BACKUP.PBK_ID) du fichier d'origine, 0 sans sauvegarde.</summary>
        [BRIDATOAttributRubriqueBdd("PBK_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idBackup;

        public BRIDATOEnrPaniere_doc() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTablePaniere_doc); }

        public override string ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        public BRIDATOEnrType_idepot oType_idepot
        {
            get { return private_oType_idepot; }
            set { if (value != private_oType_idepot) { private_oType_idepot = value; AjouteHistoriqueModification("private_oType_idepot"); } }
        }

        public string sNomFichier
        {
            get { return private_sNomFichier; }
            set { if (value != private_sNomFichier) { private_sNomFichier = value ?? ""; AjouteHistoriqueModification("private_sNomFichier"); } }
        }

        public int iErreur
        {
            get { return private_iErreur; }
            // The int is stored as given; bits above 16 have no named flag and are not checked.
            set { if (value != private_iErreur) { private_iErreur = value; AjouteHistoriqueModification("private_iErreur"); } }
        }

        public long idBackup
        {
            get { return private_idBackup; }
            set { if (value != private_idBackup) { private_idBackup = value; AjouteHistoriqueModification("private_idBackup"); } }
        }
    }
}

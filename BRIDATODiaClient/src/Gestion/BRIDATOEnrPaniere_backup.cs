/*
 * Maps one PANIERE_BACKUP row by its id and file name only; the blob column holding the archived
 * file has no field here. ToString gives the id, and setters signal a change only when the value
 * differs.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table PANIERE_BACKUP : la sauvegarde (l'archive) du fichier d'origine
    /// d'un document iDepot, dans la rubrique blob PBK_FICHIER, compressée et cryptée.
    /// </summary>
    [BRIDATOAttributTableBdd("PANIERE_BACKUP")]
    public class BRIDATOEnrPaniere_backup : BRIDATOEnr
    {
        /// <summary>
        /// PANIERE_DOC rows point here through their own PBK_ID column, which they expose as
        /// idBackup.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PBK_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("PBK_NOMFICHIER", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 255)]
        private string private_sNomFichier = "";

        public BRIDATOEnrPaniere_backup() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTablePaniere_backup); }

        public override string ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sNomFichier
        {
            get { return private_sNomFichier; }
            set { if (value != private_sNomFichier) { private_sNomFichier = value ?? ""; AjouteHistoriqueModification("private_sNomFichier"); } }
        }
    }
}

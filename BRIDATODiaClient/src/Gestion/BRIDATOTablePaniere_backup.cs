using System;
using System.IO;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table PANIERE_BACKUP (sauvegardes des documents iDepot), le fichier dans la rubrique blob
    /// PBK_FICHIER.
    /// </summary>
    public class BRIDATOTablePaniere_backup : BRIDATOTable<BRIDATOEnrPaniere_backup>
    {
        public BRIDATOTablePaniere_backup(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrPaniere_backup); }

        /// <summary>
        /// Range le fichier, compressé et crypté, dans le blob de la sauvegarde idId.
        /// </summary>
        public bool ecritFichier(long idId, FileInfo fichier)
        {
            return setBlob(idId, "PBK_FICHIER", BRIDATOCryptographie.BRIDATOCompressCrypteDocument(fichier));
        }

        /// <summary>
        /// Écrit en clair dans fichierResultat le fichier de la sauvegarde idId ; faux s'il n'y en a pas.
        /// </summary>
        public bool litFichier(long idId, FileInfo fichierResultat)
        {
            byte[] blob = getBlob(idId, "PBK_FICHIER");
            if (blob == null || blob.Length == 0) return false;
            return BRIDATOCryptographie.BRIDATODecompressDecrypteDocument(blob, fichierResultat);
        }
    }
}

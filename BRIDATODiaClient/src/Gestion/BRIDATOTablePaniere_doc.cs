using System;
using System.IO;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table PANIERE_DOC (documents du panier iDepot), avec le fichier de chaque document dans la
    /// rubrique blob PDOC_FICHIER.
    /// </summary>
    public class BRIDATOTablePaniere_doc : BRIDATOTable<BRIDATOEnrPaniere_doc>
    {
        public BRIDATOTablePaniere_doc(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrPaniere_doc); }

        /// <summary>
        /// Range le fichier, compressé et crypté, dans le blob du document idId.
        /// </summary>
        public bool ecritFichier(long idId, FileInfo fichier)
        {
            return setBlob(idId, "PDOC_FICHIER", BRIDATOCryptographie.BRIDATOCompressCrypteDocument(fichier));
        }

        /// <summary>
        /// Écrit en clair dans fichierResultat le fichier du document idId ; faux s'il n'en a pas.
        /// </summary>
        public bool litFichier(long idId, FileInfo fichierResultat)
        {
            byte[] blob = getBlob(idId, "PDOC_FICHIER");
            if (blob == null || blob.Length == 0) return false;
            return BRIDATOCryptographie.BRIDATODecompressDecrypteDocument(blob, fichierResultat);
        }
    }
}

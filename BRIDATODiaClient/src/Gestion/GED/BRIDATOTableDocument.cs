using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table DOCUMENT (documents de la GED, dont le fichier est rangé dans le répertoire des documents).
    /// </summary>
    public class BRIDATOTableDocument : BRIDATOTable<BRIDATOEnrDocument>
    {
        public BRIDATOTableDocument(BRIDATOBddCnx bddcnx, bool archive = false) : base(bddcnx, archive) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDocument); }
    }
}

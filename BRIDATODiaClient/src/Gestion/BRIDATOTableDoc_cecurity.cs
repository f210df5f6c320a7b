using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table DOC_CECURITY (documents de la GED archivés chez Cecurity).
    /// </summary>
    public class BRIDATOTableDoc_cecurity : BRIDATOTable<BRIDATOEnrDoc_cecurity>
    {
        public BRIDATOTableDoc_cecurity(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDoc_cecurity); }
    }
}

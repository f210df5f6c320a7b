using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table AVCPRODUCTIONADR (AVC : production de la paie et de la comptabilité).
    /// </summary>
    public class BRIDATOTableAvcproductionadr : BRIDATOTable<BRIDATOEnrAvcproductionadr>
    {
        public BRIDATOTableAvcproductionadr(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrAvcproductionadr); }
    }
}

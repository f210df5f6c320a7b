using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table AVCPRODUCTION (AVC : production de la paie et de la comptabilité).
    /// </summary>
    public class BRIDATOTableAvcproduction : BRIDATOTable<BRIDATOEnrAvcproduction>
    {
        public BRIDATOTableAvcproduction(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrAvcproduction); }
    }
}

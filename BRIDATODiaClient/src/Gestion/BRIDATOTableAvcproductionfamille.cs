using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table AVCPRODUCTIONFAMILLE (AVC : production de la paie et de la comptabilité).
    /// </summary>
    public class BRIDATOTableAvcproductionfamille : BRIDATOTable<BRIDATOEnrAvcproductionfamille>
    {
        public BRIDATOTableAvcproductionfamille(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrAvcproductionfamille); }
    }
}

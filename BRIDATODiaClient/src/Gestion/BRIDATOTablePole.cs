using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table POLE (pôles de production et leur lien à la production comptable).
    /// </summary>
    public class BRIDATOTablePole : BRIDATOTable<BRIDATOEnrPole>
    {
        public BRIDATOTablePole(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrPole); }
    }
}

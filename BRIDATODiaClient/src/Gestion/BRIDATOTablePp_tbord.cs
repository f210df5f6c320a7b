using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table PP_TBORD (tableau de bord de la production paie).
    /// </summary>
    public class BRIDATOTablePp_tbord : BRIDATOTable<BRIDATOEnrPp_tbord>
    {
        public BRIDATOTablePp_tbord(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrPp_tbord); }
    }
}

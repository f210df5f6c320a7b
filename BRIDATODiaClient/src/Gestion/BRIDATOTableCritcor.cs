using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table CRITCOR (critères de classement des correspondants).
    /// </summary>
    public class BRIDATOTableCritcor : BRIDATOTable<BRIDATOEnrCritcor>
    {
        public BRIDATOTableCritcor(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrCritcor); }
    }
}

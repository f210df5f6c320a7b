using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table CRITGED (critères de classement des documents).
    /// </summary>
    public class BRIDATOTableCritged : BRIDATOTable<BRIDATOEnrCritged>
    {
        public BRIDATOTableCritged(BRIDATOBddCnx bddcnx, bool archive = false) : base(bddcnx, archive) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrCritged); }
    }
}

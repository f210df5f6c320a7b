using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Table of the DSN block tree (BLOC_DSN) of the common standard database. Read only through its records.
    /// </summary>
    public class BRIDATOTableBloc_dsn : BRIDATOTable<BRIDATOEnrBloc_dsn>
    {
        public BRIDATOTableBloc_dsn(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBloc_dsn);
        }
    }
}

/*
 * Maps the GENRE table onto BRIDATOEnrGenre records via BRIDATOTable.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table GENRE.
    /// </summary>
    public class BRIDATOTableGenre : BRIDATOTable<BRIDATOEnrGenre>
    {
        /// <summary>
        /// Archive is fixed to false: the live table only.
        /// </summary>
        public BRIDATOTableGenre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrGenre); }
    }
}

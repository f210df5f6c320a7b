/*
 * Maps the COLLAB table onto BRIDATOEnrCollab records via BRIDATOTable.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table COLLAB (collaborateurs).
    /// </summary>
    public class BRIDATOTableCollab : BRIDATOTable<BRIDATOEnrCollab>
    {
        /// <summary>
        /// Archive is fixed to false, so this opens the live table, never its archive.
        /// </summary>
        public BRIDATOTableCollab(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrCollab); }
    }
}

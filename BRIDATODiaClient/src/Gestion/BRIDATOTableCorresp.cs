/*
 * Maps the CORRESP table onto BRIDATOEnrCorresp records via BRIDATOTable.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table CORRESP (correspondants des dossiers).
    /// </summary>
    public class BRIDATOTableCorresp : BRIDATOTable<BRIDATOEnrCorresp>
    {
        /// <summary>
        /// Archive is fixed to false, so this opens the live table, never its archive.
        /// </summary>
        public BRIDATOTableCorresp(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrCorresp); }
    }
}

/*
 * Maps the TITRE table onto BRIDATOEnrTitre records via BRIDATOTable.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table TITRE (titres de civilité).
    /// </summary>
    public class BRIDATOTableTitre : BRIDATOTable<BRIDATOEnrTitre>
    {
        /// <summary>
        /// Archive is fixed to false; only the live table is opened.
        /// </summary>
        public BRIDATOTableTitre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrTitre); }
    }
}

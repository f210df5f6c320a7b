/*
 * Maps the SOCIETE table onto BRIDATOEnrSociete records via BRIDATOTable.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table SOCIETE.
    /// </summary>
    public class BRIDATOTableSociete : BRIDATOTable<BRIDATOEnrSociete>
    {
        /// <summary>
        /// Archive is fixed to false, so no archive variant can be opened.
        /// </summary>
        public BRIDATOTableSociete(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrSociete); }
    }
}

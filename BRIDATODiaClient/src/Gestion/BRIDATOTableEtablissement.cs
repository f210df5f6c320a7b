/*
 * Maps the ETABLISSEMENT table onto BRIDATOEnrEtablissement records via BRIDATOTable.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table ETABLISSEMENT (établissements des dossiers).
    /// </summary>
    public class BRIDATOTableEtablissement : BRIDATOTable<BRIDATOEnrEtablissement>
    {
        /// <summary>
        /// Archive is fixed to false, unlike the GED tables, whose constructors let callers choose
        /// it.
        /// </summary>
        public BRIDATOTableEtablissement(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrEtablissement); }
    }
}

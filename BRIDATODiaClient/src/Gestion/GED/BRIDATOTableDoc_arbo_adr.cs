using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table DOC_ARBO_ADR (classement des documents dans les plans des dossiers) ; en archive, DOC_ARBO_ADR_ARCHIVE.
    /// </summary>
    public class BRIDATOTableDoc_arbo_adr : BRIDATOTable<BRIDATOEnrDoc_arbo_adr>
    {
        public BRIDATOTableDoc_arbo_adr(BRIDATOBddCnx bddcnx, bool archive = false) : base(bddcnx, archive) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDoc_arbo_adr); }
    }
}

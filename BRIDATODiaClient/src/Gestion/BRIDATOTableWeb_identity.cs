using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table WEB_IDENTITY (sessions web du portail iSuite).
    /// </summary>
    public class BRIDATOTableWeb_identity : BRIDATOTable<BRIDATOEnrWeb_identity>
    {
        public BRIDATOTableWeb_identity(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrWeb_identity); }
    }
}

using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table WEB_SESSION_VAR (variables des sessions web du portail iSuite).
    /// </summary>
    public class BRIDATOTableWeb_session_var : BRIDATOTable<BRIDATOEnrWeb_session_var>
    {
        public BRIDATOTableWeb_session_var(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrWeb_session_var); }
    }
}

using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table WEBUSER_ISUITE (utilisateurs web du portail iSuite).
    /// </summary>
    public class BRIDATOTableWebuser_isuite : BRIDATOTable<BRIDATOEnrWebuser_isuite>
    {
        public BRIDATOTableWebuser_isuite(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrWebuser_isuite); }
    }
}

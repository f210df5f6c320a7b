using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table WEBUSER_ADRESSE (rôles des utilisateurs web du portail iSuite sur les dossiers).
    /// </summary>
    public class BRIDATOTableWebuser_adresse : BRIDATOTable<BRIDATOEnrWebuser_adresse>
    {
        public BRIDATOTableWebuser_adresse(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrWebuser_adresse); }
    }
}

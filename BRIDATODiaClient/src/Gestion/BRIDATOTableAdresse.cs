using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table ADRESSE (dossiers clients) ; la société et le genre sont lus avec le dossier.
    /// </summary>
    public class BRIDATOTableAdresse : BRIDATOTable<BRIDATOEnrAdresse>
    {
        public BRIDATOTableAdresse(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrAdresse); }
    }
}

using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table TRANSACTION_JSE (documents de la GED envoyés au service de signature).
    /// </summary>
    public class BRIDATOTableTransaction_jse : BRIDATOTable<BRIDATOEnrTransaction_jse>
    {
        public BRIDATOTableTransaction_jse(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrTransaction_jse); }
    }
}

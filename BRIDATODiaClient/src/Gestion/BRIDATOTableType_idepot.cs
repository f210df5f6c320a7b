using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table TYPE_IDEPOT (types de documents du panier iDepot).
    /// </summary>
    public class BRIDATOTableType_idepot : BRIDATOTable<BRIDATOEnrType_idepot>
    {
        public BRIDATOTableType_idepot(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrType_idepot); }
    }
}

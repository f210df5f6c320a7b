using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table PLANNING (rendez-vous et tâches planifiées des dossiers).
    /// </summary>
    public class BRIDATOTablePlanning : BRIDATOTable<BRIDATOEnrPlanning>
    {
        public BRIDATOTablePlanning(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrPlanning); }
    }
}

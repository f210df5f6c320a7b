using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table DOC_CRIT (valeurs des critères de chaque document).
    /// </summary>
    public class BRIDATOTableDoc_crit : BRIDATOTable<BRIDATOEnrDoc_crit>
    {
        public BRIDATOTableDoc_crit(BRIDATOBddCnx bddcnx, bool archive = false) : base(bddcnx, archive) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDoc_crit); }

        /// <summary>
        /// Les critères des documents donnés, avec leur définition.
        /// </summary>
        public BRIDATOEnrDoc_crit[] recupCriteres(long[] idsDocuments)
        {
            if (idsDocuments.Length == 0) return new BRIDATOEnrDoc_crit[0];
            SQLSelectEnregistrements(shema.sNomAlias + ".DOC_ID IN (" + string.Join(",", idsDocuments) + ")", shema.sNomAlias + ".DCR_ID");
            return enregistrements;
        }
    }
}

using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table ARBOGED (rubriques des plans de classement).
    /// </summary>
    public class BRIDATOTableArboged : BRIDATOTable<BRIDATOEnrArboged>
    {
        public BRIDATOTableArboged(BRIDATOBddCnx bddcnx, bool archive = false) : base(bddcnx, archive) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrArboged); }

        /// <summary>
        /// Les rubriques qui répondent à la condition SQL (les noms de colonnes préfixés par
        /// « ARBOGED. »), triées par libellé.
        /// </summary>
        public BRIDATOEnrArboged[] recupArboged(string condition)
        {
            SQLSelectEnregistrements(shema.replaceTable(condition), shema.sNomAlias + ".ARB_LIBELLE");
            return enregistrements;
        }
    }
}

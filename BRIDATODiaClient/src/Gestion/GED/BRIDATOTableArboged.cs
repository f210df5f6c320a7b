using System;
using System.Linq;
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
        /// Les rubriques qui répondent à l'un des exemples (toutes sans exemple) et à la condition
        /// SQL (colonnes préfixées par « ARBOGED. », vide : aucune), triées par libellé.
        /// </summary>
        public BRIDATOEnrArboged[] recupArboged(BRIDATOEnrArboged[] exemples, string condition)
        {
            string sCondition = string.Join(" OR ", exemples.Select(e => "(" + cnx.construitConditionFiltre(shema, e) + ")"));
            if (!string.IsNullOrEmpty(condition))
                sCondition = outilSQL.ajouteCondition(sCondition == "" ? "" : "(" + sCondition + ")", "(" + shema.replaceTable(condition) + ")", "AND");
            SQLSelectEnregistrements(sCondition, shema.sNomAlias + ".ARB_LIBELLE");
            return enregistrements;
        }
    }
}

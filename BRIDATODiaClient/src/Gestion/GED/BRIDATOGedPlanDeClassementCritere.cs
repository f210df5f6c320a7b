namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Branche d'un plan de classement par critères : une rubrique (sCodeCritere vide) ou, sous
    /// elle, les documents de la rubrique qui ont le critère sCodeCritere de valeur sValeurCritere
    /// (« &lt;AUCUN&gt; » : les documents sans critère) ; arboged est alors une copie de la rubrique
    /// au libellé du critère.
    /// </summary>
    public class BRIDATOGedPlanDeClassementCritere
    {
        public const string _SANS_CRITERE = "<AUCUN>";

        public BRIDATOEnrArboged arboged;
        public string sCodeCritere;
        public string sValeurCritere;
        public BRIDATOGedPlanDeClassementCritere[] fils;
        public BRIDATOGedPlanDeClassementCritere parent;
        public BRIDATOEnrDoc_arbo_adr[] documents;
        public int iNbDoc;

        public BRIDATOGedPlanDeClassementCritere(BRIDATOEnrArboged arboged, string sCodeCritere, string sValeurCritere)
        {
            this.arboged = arboged;
            this.sCodeCritere = sCodeCritere;
            this.sValeurCritere = sValeurCritere;
        }

        public override string ToString() { return arboged == null ? "" : arboged.sLibelle; }
    }
}

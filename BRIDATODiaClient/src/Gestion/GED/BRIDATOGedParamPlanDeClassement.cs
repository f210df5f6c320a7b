namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Paramètres de lecture du plan de classement d'un dossier : le filtre, les documents de
    /// chaque rubrique (sinon leur nombre seulement), leurs critères, et la lecture des classements
    /// archivés (DOC_ARBO_ADR_ARCHIVE).
    /// </summary>
    public class BRIDATOGedParamPlanDeClassement
    {
        public BRIDATOGedFiltre filtreGed;
        public bool bAvecDocuments;
        public bool bAvecCriteres;
        public bool bArchive;

        public BRIDATOGedParamPlanDeClassement() { }
    }

    /// <summary>Paramètres de lecture du plan de classement par critères d'un dossier.</summary>
    public class BRIDATOGedParamPlanDeClassementCritere
    {
        public BRIDATOGedParamPlanDeClassement paramGed = new BRIDATOGedParamPlanDeClassement();

        public BRIDATOGedParamPlanDeClassementCritere() { }
    }
}

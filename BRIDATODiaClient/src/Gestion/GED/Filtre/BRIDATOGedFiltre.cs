using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre de la GED : sur les documents (filtre avancé et spécifique) et sur les rubriques du
    /// plan de classement. Un filtre absent ne filtre rien. Il s'enregistre par sérialisation
    /// binaire (ProxyGed.Serialize / DeSerialize).
    /// </summary>
    [Serializable]
    public class BRIDATOGedFiltre
    {
        public BRIDATOGedFiltreAvance filtreAvance;

        public BRIDATO.DiaClient.Gestion.GED.Filtre.BRIDATOGedFiltreSpecifique filtreSpecifique;

        public BRIDATOGedFiltreCriterePlanDeClassement filtrePlanDeClassement;

        public BRIDATOGedFiltre() { }
    }
}

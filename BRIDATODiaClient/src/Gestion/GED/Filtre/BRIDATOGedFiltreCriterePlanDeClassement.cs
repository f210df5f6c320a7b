using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre des rubriques d'un plan de classement, par libellé et par critères : une rubrique
    /// passe si elle classe un document qui a l'un des critères de criteres (aucun : pas de
    /// condition).
    /// </summary>
    [Serializable]
    public class BRIDATOGedFiltreCriterePlanDeClassement : BRIDATO.DiaClient.Gestion.GED.Filtre.BRIDATOGedFiltrePlanDeClassement
    {
        public Critere[] criteres = new Critere[0];

        public BRIDATOGedFiltreCriterePlanDeClassement() { }

        /// <summary>Le critère sCodeCritere avec la valeur sValeur.</summary>
        [Serializable]
        public class Critere
        {
            public string sCodeCritere = "";
            public string sValeur = "";

            public Critere() { }
        }
    }
}

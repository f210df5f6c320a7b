using System;

namespace BRIDATO.DiaClient.Gestion.GED.Filtre
{
    /// <summary>
    /// Filtre des rubriques d'un plan de classement : leur libellé contient sLibelle.
    /// </summary>
    [Serializable]
    public class BRIDATOGedFiltrePlanDeClassement
    {
        public string sLibelle = "";

        public BRIDATOGedFiltrePlanDeClassement() { }
    }
}

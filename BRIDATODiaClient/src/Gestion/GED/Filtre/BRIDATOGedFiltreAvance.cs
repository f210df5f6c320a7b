using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre avancé des documents : le nom contient sNom (sans tenir compte de la casse) et le
    /// document remplit toutes les conditions de filtreCritere.
    /// </summary>
    [Serializable]
    public class BRIDATOGedFiltreAvance
    {
        public string sNom = "";

        public BRIDATOGedFiltreCritere filtreCritere = new BRIDATOGedFiltreCritere();

        public BRIDATOGedFiltreAvance() { }
    }
}

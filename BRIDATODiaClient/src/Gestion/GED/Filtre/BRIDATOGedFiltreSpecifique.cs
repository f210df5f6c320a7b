using System;

namespace BRIDATO.DiaClient.Gestion.GED.Filtre
{
    /// <summary>
    /// Filtre spécifique des documents : bDernieresVersions ne garde que la dernière version de
    /// chacun (les classements dont aucune version suivante n'est désignée).
    /// </summary>
    [Serializable]
    public class BRIDATOGedFiltreSpecifique
    {
        public bool bDernieresVersions;

        public BRIDATOGedFiltreSpecifique() { }
    }
}

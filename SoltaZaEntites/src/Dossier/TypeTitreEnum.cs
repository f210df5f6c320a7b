/*
 * Three securities-type values, each reachable under two names, hidden from COM.
 */
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Dossier
{
    [ComVisible(false)]
    public enum TypeTitreEnum
    {
        ActionGratuite = 87,
        StockOptions = 88,
        Bspce = 89,
        // Noms employés par 003 (blocs S89.G00.87 à 89).
        Titre87 = ActionGratuite,
        Titre88 = StockOptions,
        Titre89 = Bspce,
    }
}

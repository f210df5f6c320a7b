/*
 * ComVisible(false) keeps the enum out of COM. Each value appears under two names.
 */
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Dossier
{
    [ComVisible(false)]
    public enum TypeHonoraireEnum
    {
        Avantage = 33,
        Indemnite = 35,
        Remuneration = 43,
        // Noms employés par 003 (blocs S89.G00.33, 35 et 43).
        HonorairePatron_33 = Avantage,
        HonoraireApprentiMandataire_35 = Indemnite,
        HonoraireRdvSportif_43 = Remuneration,
    }
}

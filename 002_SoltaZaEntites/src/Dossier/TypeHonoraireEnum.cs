using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Hidden from COM; the numeric values are fixed codes, so renumbering changes stored data.
    /// </summary>
    [ComVisible(false)]
    public enum TypeHonoraireEnum
    {
        Avantage = 33,
        Indemnite = 35,
        Remuneration = 43,
    }
}

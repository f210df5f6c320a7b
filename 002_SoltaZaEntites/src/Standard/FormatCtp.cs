using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Standard
{
    /// <summary>
    /// Numbering starts at zero, so an unset value reads as Redution.
    /// </summary>
    [ComVisible(false)]
    public enum FormatCtp
    {
        Redution = 0,
        Exoneration = 1,
        Cotisation = 2,
        MontantDansAssiette = 3,
        Cloture = 4
    }
}

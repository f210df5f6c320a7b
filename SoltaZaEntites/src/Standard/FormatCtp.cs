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
        Cloture = 4,
        // Noms employés par 003 : Normal est le format "000", SansAssiette celui des déductions
        // (montant seul, signe inversé), StdSansTauxIndex celui du montant dans l'assiette.
        Normal = Cotisation,
        SansAssiette = Redution,
        StdSansTauxIndex = MontantDansAssiette,
        // Sans équivalent : valeur distincte, jamais lue.
        CotisationSimple = 10
    }
}

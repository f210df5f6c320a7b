/*
 * Numeric codes for the two payroll products.
 */
namespace BRIDATO.iPaie.Gestion
{
    public enum BRIDATOEnumProduit
    {
        _DIAPAIE = 1,
        _SALAIREEXPERT = 2
    }
}

/*
 * Two modes, _GZIP and _DUMP, with fixed values 1 and 2.
 */
namespace BRIDATO.SQL
{
    public enum BRIDATOEnumMode { _GZIP = 1, _DUMP = 2 }
}

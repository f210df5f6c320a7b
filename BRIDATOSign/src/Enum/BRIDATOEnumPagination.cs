namespace BRIDATO.Sign.Enum
{
    /// <summary>
    /// Pages où le tampon de signature est posé (PERSO : liste de pages donnée).
    /// </summary>
    public enum BRIDATOEnumPagination
    {
        FIRST,
        LAST,
        ALL,
        PERSO
    }
}

namespace BRIDATO.Sign.Enum
{
    /// <summary>
    /// Type de signature : simple signature ou certification (DocMDP). L'hôte passe la valeur en entier.
    /// </summary>
    public enum BRIDATOEnumSignature
    {
        SIGNATURE,
        CERTIFICATION
    }
}

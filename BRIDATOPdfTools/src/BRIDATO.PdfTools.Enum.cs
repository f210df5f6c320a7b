namespace BRIDATO.PdfTools.Enum
{
    /// <summary>
    /// profils de qualité d'optimisation (getParamOptimize, traiteDocument)
    /// </summary>
    public enum BRIDATOEnumProfileOptimize
    {
        BASSE_QUALITE,
        MOYENNE_QUALITE,
        HAUTE_QUALITE,
        PERSONALISE_QUALITE
    }

    /// <summary>
    /// conversion des couleurs lors de l'optimisation
    /// </summary>
    public enum BRIDATOEnumConversionCouleur
    {
        SANS_CONVERSION,
        CONVERSION_NUANCES_GRIS
    }

    /// <summary>
    /// type de signature d'un PDF (getTypeSign)
    /// </summary>
    public enum BRIDATOEnumTypeSignature
    {
        NO_SIGNATURE = 0,
        SIGN,
        CERTIFICATED
    }

    /// <summary>
    /// niveau d'erreur de l'analyse d'un PDF (PdfRepair.ErrorLevel)
    /// </summary>
    public enum BRIDATOEnumAnalyze
    {
        NONE = 0,
        WARNINGS = 1,
        ERRORS = 2
    }
}

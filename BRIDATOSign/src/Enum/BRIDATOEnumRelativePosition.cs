namespace BRIDATO.Sign.Enum
{
    /// <summary>
    /// Position du tampon de signature sur la page.
    /// </summary>
    public enum BRIDATOEnumRelativePosition
    {
        HAUT_GAUCHE,
        HAUT_CENTRE,
        HAUT_DROITE,
        MILLIEU_GAUCHE,
        MILLIEU_CENTRE,
        MILLIEU_DROITE,
        BAS_GAUCHE,
        BAS_CENTRE,
        BAS_DROITE
    }
}

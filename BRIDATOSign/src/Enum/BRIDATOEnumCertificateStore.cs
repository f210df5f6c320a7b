namespace BRIDATO.Sign.Enum
{
    /// <summary>
    /// Magasin de certificats lu : personnel, autorités intermédiaires, autorités racines de confiance.
    /// </summary>
    public enum BRIDATOEnumCertificateStore
    {
        PERSONNEL,
        AUTORITE_CERTIFICATION,
        AUTORITE_CONFIANCE
    }
}

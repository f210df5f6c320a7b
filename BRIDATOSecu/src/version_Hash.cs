namespace BRIDATO.Secu
{
    /// <summary>
    /// Hash versions: getHash writes hex(68 + version) before the hash and isHashValid reads that
    /// prefix back as a decimal number less 44, so the values must stay 0 to 5.
    /// </summary>
    public enum version_Hash
    {
        Default = 0,
        V1 = 1,
        SHA512v2 = 2
    }
}

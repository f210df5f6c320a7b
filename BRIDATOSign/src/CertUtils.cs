/*
 * Turns a certificate into a BouncyCastle X509Certificate: the X509Certificate2 overload passes
 * its DER-encoded RawData to the byte-array overload, so both go through the same
 * X509CertificateParser.ReadCertificate call.
 */
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;

namespace BRIDATO.Sign
{
    /// <summary>
    /// Conversions de certificats vers les objets BouncyCastle.
    /// </summary>
    public static class CertUtils
    {
        public static Org.BouncyCastle.X509.X509Certificate ToBouncyCastleObject(byte[] data)
        {
            return new X509CertificateParser().ReadCertificate(data);
        }

        public static Org.BouncyCastle.X509.X509Certificate ToBouncyCastleObject(X509Certificate2 certificate)
        {
            return ToBouncyCastleObject(certificate.RawData);
        }
    }
}

/*
 * Holds a token private key's id, label and public key, and tells whether a certificate given in
 * one of three forms carries the same public key. Each overload returns null rather than false
 * when the certificate is null or this object has no public key.
 */
using Net.Pkcs11Interop.HighLevelAPI;
using Net.Pkcs11Interop.HighLevelAPI41;
using Net.Pkcs11Interop.Common;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;

namespace BRIDATO.Sign
{
    public class PrivateKey
    {
        public string Id
        {
            get { return _id; }
        }

        public string Label
        {
            get { return _label; }
        }

        public AsymmetricKeyParameter PublicKey
        {
            get { return _publicKey; }
        }

        private string _id = null;
        private string _label = null;
        private AsymmetricKeyParameter _publicKey = null;

        internal PrivateKey(string id, string label, AsymmetricKeyParameter publicKey)
        {
            _id = id;
            _label = label;
            _publicKey = publicKey;
        }

        public bool? Matches(Certificate certificate)
        {
            if (certificate == null || certificate.PublicKey == null)
                return null;

            if (PublicKey == null)
                return null;

            return PublicKey.Equals(certificate.PublicKey);
        }

        /// <summary>
        /// Compares against the key extracted from the BouncyCastle certificate itself.
        /// </summary>
        public bool? Matches(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            if (certificate == null)
                return null;

            if (PublicKey == null)
                return null;

            return PublicKey.Equals(certificate.GetPublicKey());
        }

        /// <summary>
        /// Converts the .NET certificate to its BouncyCastle form, so the comparison goes through
        /// the overload above with the same null rules.
        /// </summary>
        public bool? Matches(X509Certificate2 certificate)
        {
            if (certificate == null)
                return null;

            return Matches(CertUtils.ToBouncyCastleObject(certificate));
        }
    }
}

/*
 * Wraps an X.509 certificate read from a PKCS#11 token: its id, label, raw bytes, BouncyCastle
 * public key and a SHA-1 thumbprint used to pair it with Windows store entries.
 * getPublicCertificatesToken builds instances from token objects, and Matches compares the public
 * key with a PrivateKey.
 */
using Net.Pkcs11Interop.HighLevelAPI;
using Net.Pkcs11Interop.Common;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.X509;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;

namespace BRIDATO.Sign
{
    public class Certificate
    {
        public string Id
        {
            get { return _id; }
        }

        public string Label
        {
            get { return _label; }
        }

        public byte[] Data
        {
            get { return _data; }
        }

        public AsymmetricKeyParameter PublicKey
        {
            get { return _publicKey; }
        }

        private string _id = null;
        private string _label = null;
        private byte[] _data = null;
        private AsymmetricKeyParameter _publicKey = null;

        public string thumbPrint = null;

        /// <summary>
        /// The bytes are parsed with BouncyCastle before any field is set, so bytes that cannot be
        /// parsed make the constructor throw; null data throws ArgumentNullException.
        /// </summary>
        internal Certificate(string id, string label, byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            Org.BouncyCastle.X509.X509Certificate certificate = CertUtils.ToBouncyCastleObject(data);

            _id = id;
            _label = label;
            _data = data;
            _publicKey = certificate.GetPublicKey();

            // The thumbprint is the SHA-1 of the raw bytes as uppercase hex with the separators
            // removed. For example, bytes 0A 1B give "0A-1B" and then "0A1B", the same form as
            // X509Certificate2.Thumbprint, so the two can be compared as strings.
            using (SHA1Managed sha1 = new SHA1Managed())
            {
                thumbPrint = BitConverter.ToString(sha1.ComputeHash(data)).Replace("-", "");
            }

        }

        /// <summary>
        /// Returns null when either side has no public key; otherwise it returns the result of
        /// Equals between the two key parameters.
        /// </summary>
        public bool? Matches(PrivateKey privateKey)
        {
            if (privateKey == null || privateKey.PublicKey == null)
                return null;

            if (PublicKey == null)
                return null;

            return PublicKey.Equals(privateKey.PublicKey);
        }

        /// <summary>
        /// Opens a session on the slot and builds one Certificate for each object matching the
        /// template. The attribute list must be ordered ID, LABEL, VALUE, because the values are
        /// read by index 0, 1 and 2; the id bytes become a hex string.
        /// </summary>
        public List<Certificate> getPublicCertificatesToken(ISlot slot, List<IObjectAttribute> certSearchTemplate, List<CKA> certAttributes)
        {
            List<Certificate> certificates = new List<Certificate>();
            using (var session = slot.OpenSession(SessionType.ReadWrite))
            if (session != null)
            {
                List<IObjectHandle> foundCertificates = session.FindAllObjects(certSearchTemplate);
                foreach (IObjectHandle certificate in foundCertificates)
                {
                    List<IObjectAttribute> attributeValues = session.GetAttributeValue(certificate, certAttributes);
                    string id = ConvertUtils.BytesToHexString(attributeValues[0].GetValueAsByteArray());
                    string label = attributeValues[1].GetValueAsString();
                    byte[] data = attributeValues[2].GetValueAsByteArray();

                    Certificate cert = new Certificate(id, label, data);
                    certificates.Add(cert);
                }
            }
            return certificates;
        }
    }
}

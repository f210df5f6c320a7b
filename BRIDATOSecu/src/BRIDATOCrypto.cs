/*
 * Provides three independent groups of helpers. getHash prefixes a SHA-256 or SHA-512 hex digest
 * with a version tag, which isHashValid reads back to recompute the hash with the same algorithm.
 * BRIDATOCrypte and BRIDATODecrypte turn a string into hex pairs XORed with a code and back again,
 * with a leading '#' or '$' marking the standard or admin mode. EncryptFile and DecryptFile run
 * Rijndael over a file with a key that GenerateKey derives from fixed text and the assembly name,
 * optionally behind a plain ASCII prefix that DecryptFile checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using BRIDATO.Secu.Windev;


namespace BRIDATO.Secu
{
    [Obfuscation(Exclude = false, ApplyToMembers = true, StripAfterObfuscation = true)]
    class BRIDATOCrypto
    {

        /// <summary>
        /// Stored in place of an empty admin password, so an encrypted admin value always has
        /// content; BRIDATODecrypte maps it back to empty.
        /// </summary>
        private const string MDP_ADMIN_VIDE = "MDP_ADMIN_VIDE";
        private const char TYPE_CODAGE_ADMIN = '$';
        private const char TYPE_CODAGE_STD = '#';
        private const int CODE_CRYPTAGE_WD = 69;

        public static string getHash(string val, version_Hash version = version_Hash.Default)
        {
            if (version == version_Hash.Default)
                version = version_Hash.V1;
            // ASCII encoding replaces any non-ASCII character with '?', so strings that differ
            // only in such characters hash alike.
            byte[] encodedval = Encoding.ASCII.GetBytes(val);
            byte[] hash = new byte[] { };
            byte secuversion;
            if (version == version_Hash.V1)
            {
                System.Security.Cryptography.SHA256 hashAlg = SHA256.Create();
                hash = hashAlg.ComputeHash(encodedval);
            }
            else if (version == version_Hash.SHA512v2)
                hash = SHA512.Create().ComputeHash(encodedval);
            else throw new Exception("Version de hash non gérée");

            if (hash.Length == 0)
            {
                return "";
            }

            StringBuilder sbResult = new StringBuilder();
            // The tag is 68 plus the version number, written as two hex digits; for version 1 that
            // is 69, shown as 45.
            secuversion = Convert.ToByte(68 + (int)version);
            sbResult.Append(secuversion.ToString("X2"));
            for (int i = 0; i < hash.Length; i++)
            {
                sbResult.Append(hash[i].ToString("X2"));
            }

            return sbResult.ToString();
        }

        public static bool isHashValid(string hash, string val)
        {
            if (string.IsNullOrWhiteSpace(hash))
                return false;
            // Reads the two tag characters as a decimal number and subtracts 44, so tag 45 gives 1
            // as in getHash; this lines up for version values 0 to 5, whose tags 44 to 49 contain
            // only decimal digits.
            int version = Convert.ToInt32(hash[0].ToString() + hash[1].ToString()) - 44;
            string CHashAComparer = getHash(val, (version_Hash)version);
            return (CHashAComparer == hash);
        }

        #region BRIDATO    

        /// <summary>
        /// Returns the input unchanged when it is empty, lacks the marker for the requested mode,
        /// or holds a malformed hex pair; otherwise each pair of hex digits after the marker is
        /// XORed with the code.
        /// </summary>
        internal string BRIDATODecrypte(string chaineadecrypter, bool bCollabAdmin, int code = CODE_CRYPTAGE_WD)
        {
            if (string.IsNullOrEmpty(chaineadecrypter))
            {
                return chaineadecrypter;
            }
            bool bAdmin = (chaineadecrypter[0] == TYPE_CODAGE_ADMIN);
            bool bCollab = (chaineadecrypter[0] == TYPE_CODAGE_STD);
            if ((bCollabAdmin && !bAdmin) || (!bCollabAdmin && !bCollab))
            {
                //Pas crypté >> pas de décryptage
                return chaineadecrypter;
            }

            if (bAdmin)
            {
                // Admin mode uses half the code, 69 >> 1 = 34, which matches BRIDATOCrypte.
                code >>= 1;
                //Première lettre = type de codage (ALGORITHME, #= Utilisateur, $: Admin)
            }
            string chaineADecrypter = "";
            // Example: with code 69, '#04' decrypts to 'A' because 0x04 ^ 0x45 = 0x41; an odd
            // number of digits after the marker runs past the end, and the catch returns the
            // input.
            for (int i = 1; i < chaineadecrypter.Length; i += 2)
            {
                try
                {
                    chaineADecrypter += Convert.ToChar(int.Parse(chaineadecrypter[i].ToString() + chaineadecrypter[i + 1].ToString(),
                        System.Globalization.NumberStyles.HexNumber) ^ code);
                }
                catch
                {
                    //Bizarre >>> on laisse la chaine en l'état
                    return chaineadecrypter;
                }
            }
            // Restores the empty admin password that BRIDATOCrypte stored as the sentinel.
            if ((bCollabAdmin) && (chaineADecrypter == MDP_ADMIN_VIDE))
            {
                chaineADecrypter = "";
            }
            return chaineADecrypter;
        }

        /// <summary>
        /// Writes the mode marker, then each character XORed with the code as hex; for an admin
        /// call with 'A' that is 0x41 ^ 0x22 = 0x63, giving '$63'.
        /// </summary>
        internal string BRIDATOCrypte(string chaineacrypter, bool bCollabAdmin, int code = CODE_CRYPTAGE_WD)
        {
            if (bCollabAdmin && string.IsNullOrEmpty(chaineacrypter))
            {
                chaineacrypter = MDP_ADMIN_VIDE;
            }
            string CResult = "";
            if (bCollabAdmin)
            {
                code >>= 1;
                CResult += TYPE_CODAGE_ADMIN;
            }
            else
            {
                CResult += TYPE_CODAGE_STD;
            }
            for (int i = 0; i < chaineacrypter.Length; i++)
            {
                // X2 is only a minimum width: characters below 256 give exactly the two digits
                // that BRIDATODecrypte reads per character.
                CResult += (chaineacrypter[i] ^ code).ToString("X2");
            }
            return CResult;
        }
        #endregion

        #region Aeroller
        /// <summary>
        /// Derives a 16-byte key: the fixed text plus the executing assembly's name is MD5-hashed,
        /// and the first 8 uppercase hex characters are encoded as UTF-16 at two bytes each.
        /// Renaming the assembly changes the key, so files encrypted under one name no longer
        /// decrypt under another.
        /// </summary>
        private static byte[] GenerateKey()
        {
            SecureString oClef = new SecureString();
            try
            {
                foreach (char c in "KEY_PREFIX_PLACEHOLDER")
                    oClef.AppendChar(c);
                for (int i = 0; i < Assembly.GetExecutingAssembly().GetName().Name.Length; i++)
                    oClef.AppendChar(Assembly.GetExecutingAssembly().GetName().Name[i]);
                char[] valueArr = new char[oClef.Length];
                IntPtr ptr = Marshal.SecureStringToBSTR(oClef);
                Marshal.Copy(ptr, valueArr, 0, oClef.Length);
                Marshal.ZeroFreeBSTR(ptr);
                //Pour sécuriser la mémoire
                byte[] hash = null;
                using (MD5 md5 = MD5.Create())
                {
                    hash = md5.ComputeHash(Encoding.ASCII.GetBytes(valueArr));
                }
                StringBuilder sbResult = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    sbResult.Append(hash[i].ToString("X2"));
                }

                UnicodeEncoding byteConverter = new UnicodeEncoding();
                return byteConverter.GetBytes(sbResult.ToString().Substring(0, 8));
            }
            finally
            {
                oClef.Dispose();

            }


        }
        public static string getMD5Hash(string cle)
        {

            byte[] hash = null;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.ASCII.GetBytes(cle));
            }
            StringBuilder sbResult = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sbResult.Append(hash[i].ToString("X2"));
            }

            return sbResult.ToString();


        }

        /// <summary>
        /// Returns a buffer holding the optional ASCII prefix followed by the ciphertext; the key
        /// also serves as the IV, so DecryptFile needs only GenerateKey to reverse it.
        /// </summary>
        public static byte[] EncryptFile(FileInfo fichier, string prefixe = "")
        {

            int lenPrefixe = string.IsNullOrEmpty(prefixe) ? 0 : prefixe.Length;

            byte[] bytesKey = GenerateKey();

            byte[] dataBuffer = null;
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                // The buffer holds the prefix plus the file rounded up to the next block, with a
                // whole extra block when the file is already aligned, matching the default
                // padding; a 100-byte file with prefix 'AB' gives 2 + 100 + 12 = 114 bytes, and a
                // 32-byte file with no prefix gives 48.
                int blocksize = (rijndael.BlockSize / 8);
                // Calculate Data Length to correct number of bytes left after aligning to Block size
                long cipherLength = lenPrefixe + fichier.Length + (blocksize - (fichier.Length % blocksize));
                // Buffer to read file into
                dataBuffer = new byte[cipherLength];
                ICryptoTransform encryptor = rijndael.CreateEncryptor(bytesKey, bytesKey);
                // A MemoryStream over a given array cannot grow, so the length computed above must
                // hold the prefix and the ciphertext exactly.
                using (MemoryStream outputStream = new MemoryStream(dataBuffer))
                {
                    if (lenPrefixe > 0) outputStream.Write(Encoding.ASCII.GetBytes(prefixe), 0, lenPrefixe);
                    using (FileStream inputStream = fichier.OpenRead())
                    {
                        // Disposing the CryptoStream flushes the final padded block into the
                        // buffer before the buffer is returned.
                        using (CryptoStream cryptoStream = new CryptoStream(outputStream, encryptor, CryptoStreamMode.Write))
                        {

                            inputStream.CopyTo(cryptoStream);
                        }
                    }
                }

            }
            return dataBuffer;


        }
        /// <summary>
        /// Expects a buffer from EncryptFile made with the same prefix; a mismatched prefix throws
        /// before anything is written, and otherwise fichier is created or overwritten with the
        /// plaintext.
        /// </summary>
        public static void DecryptFile(byte[] dataBuffer, FileInfo fichier, string prefixe = "")
        {
            int lenPrefixe = string.IsNullOrEmpty(prefixe) ? 0 : prefixe.Length;
            if (lenPrefixe > 0)
            {
                byte[] prefixeSource = new byte[lenPrefixe];
                Array.Copy(dataBuffer, prefixeSource, lenPrefixe);
                if (Encoding.ASCII.GetString(prefixeSource) != prefixe) throw new Exception("Le fichier crypté ne correspond pas au cryptage demandé !!!");
            }

            byte[] bytesKey = GenerateKey();
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {

                ICryptoTransform decryptor = rijndael.CreateDecryptor(bytesKey, bytesKey);
                using (FileStream outputStream = fichier.Create())
                {
                    using (MemoryStream inputStream = new MemoryStream(dataBuffer))
                    {
                        // Skips the prefix bytes so that the decryptor sees only ciphertext.
                        inputStream.Seek(lenPrefixe, SeekOrigin.Begin);

                        using (CryptoStream cryptoStream = new CryptoStream(inputStream, decryptor, CryptoStreamMode.Read))
                        {

                            cryptoStream.CopyTo(outputStream);

                        }


                    }
                }
            }
        }

        #endregion
    }
}

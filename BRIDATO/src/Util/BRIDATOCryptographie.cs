/*
 * Static facade over the cryptographic helpers. String encryption and decryption are delegated to
 * BRIDATOCrypto and ACDWD.Crypto. Zip-and-encrypt operations for documents and directories are
 * delegated too, and their failures are rethrown as BRIDATOException. One method compresses and
 * encrypts a file into a byte array, and another reverses that into a file; both stage data in a
 * uniquely named temporary file that is always deleted. A static callback, when registered, takes
 * over the single-document zip-and-encrypt path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BRIDATO.Secu;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace BRIDATO.Util
{
    public class BRIDATOCryptographie
    {
        /// <summary>
        /// Hook signature taking input and output full paths and reporting success; see
        /// callbackZipCrypte.
        /// </summary>
        public delegate bool ZipCrypte(string filenameentre,string filenamesortie);
        /// <summary>
        /// When set, BRIDATOZipCrypteDocumentGed calls this instead of the built-in routine. The
        /// other methods do not consult it.
        /// </summary>
        public static ZipCrypte callbackZipCrypte;

        /// <summary>
        /// Sentinel returned by BRIDATODecrypte when decryption leaves the input unchanged; callers
        /// must compare against it rather than expect an exception.
        /// </summary>
        public const string _MDPERRONE = "MDPERRONE";


        /// <summary>
        /// Fonction de décryptage d'une chaine
        /// </summary>
        /// <param name="psChaineADecryter">chaine à décrypter</param>
        /// <param name="pbadmin">stratégie de décryptage</param>
        /// <returns>chaine décryptée</returns>

        public static string BRIDATODecrypte(string psChaineADecryter, bool pbadmin = false)
        {
            string val = "";
            BRIDATOCrypto cryp = new BRIDATOCrypto();
            // An output identical to the input is treated as a failed decryption below.
            val = cryp.BRIDATODecrypte(psChaineADecryter, pbadmin, 69);
            if (val == psChaineADecryter)
            {
                return _MDPERRONE;
            }
            return val;
        }

        /// <summary>
        /// Fonction de crytage d'une chaîne.  Ne fonctionne que si la fonction de décryptage a été utilisée récemment, car la clé de cryptage est choisie en fonction de la clé de cryptage de la maltiplateforme.
        /// </summary>
        /// <param name="psChaineAcryter">Chaîne à crypter</param>
        /// <param name="pbadmin">stratégie de cryptage utilisée </param>
        /// <returns></returns>
        public static string BRIDATOCrypte(string psChaineAcryter, bool pbadmin = false)
        {
            BRIDATOCrypto cryp = new BRIDATOCrypto();
            // Uses the same mode flag and numeric parameter as BRIDATODecrypte, so the two form a
            // matching pair.
            return cryp.BRIDATOCrypte(psChaineAcryter, pbadmin, 69);
        }

        /// <summary>
        /// Fonction de crytage d'une chaîne avec la clé maltiposte standard.
        /// </summary>
        /// <param name="psChaineAcryter">Chaîne à crypter</param>
        /// <param name="pbadmin">stratégie de cryptage utilisée</param>
        /// <returns></returns>
        public static string BRIDATOCrypteWD(string psChaineAcryter, bool pbadmin = false)
        {
            // pbadmin is accepted but not passed on; the ACDWD routine takes only the string.
            return ACDWD.Crypto.BRIDATOCrypte(psChaineAcryter);
        }

        /// <summary>
        /// Fonction de décryptage d'une chaîne avec la clé maltiposte standard.
        /// </summary>
        /// <param name="psChaineAcryter">Chaîne à décrypter</param>
        /// <param name="pbadmin">stratégie de cryptage décrypte</param>
        /// <returns></returns>
        public static string BRIDATODeCrypteWD(string psChaineAcryter, bool pbadmin = false)
        {
            // As in BRIDATOCrypteWD, pbadmin is ignored.
            return ACDWD.Crypto.BRIDATODecrypte(psChaineAcryter);
        }


        public static string AZCrypte55(string psChaineAcrypter)
        {
            return ACDWD.Crypto.AZCrypte55(psChaineAcrypter);
        }


        public static string AZDecrypte55(string psChaineADecryter)
        {
            return ACDWD.Crypto.AZDecrypte55(psChaineADecryter);
        }

        public static bool BRIDATOZipCrypteDocumentGed(FileInfo fichierTempZip, FileInfo fichierTempCrype)
        {
            try
            {  
                // A registered callback takes precedence and receives full paths instead of
                // FileInfo objects.
                if (callbackZipCrypte != null)
                {
                    return callbackZipCrypte(fichierTempZip.FullName,fichierTempCrype.FullName);
                }

               
                
                return ACDWD.Crypto.BRIDATOZipCrypteDocumentGed(fichierTempZip, fichierTempCrype);                
            }
            catch (Exception  )
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil\r\n");
            }
        }


        /// <summary>
        /// Reverses BRIDATOZipCrypteRepertoireGed: fichierTempCrype is decrypted and unzipped into
        /// repTemp. Any failure becomes the same generic BRIDATOException.
        /// </summary>
        public static bool BRIDATODeZipDeCrypteRepertoireGed(DirectoryInfo repTemp, FileInfo fichierTempCrype)
        {
            try
            {
                return ACDWD.Crypto.BRIDATODeZipDeCrypteRepertoireGed(repTemp, fichierTempCrype);
            }
            catch (Exception )
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil\r\n");
            }
        }


        /// <summary>
        /// Zips the contents of repTemp and writes the encrypted archive to fichierTempCrype,
        /// wrapping failures the same way.
        /// </summary>
        public static bool BRIDATOZipCrypteRepertoireGed(DirectoryInfo repTemp, FileInfo fichierTempCrype)
        {
            
            try
            {
                return ACDWD.Crypto.BRIDATOZipCrypteRepertoireGed(repTemp, fichierTempCrype);
            }
            catch (Exception )
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil\r\n");
            }
        }

        /// <summary>
        /// Counterpart of BRIDATOZipCrypteDocumentGed, but it never consults the callback.
        /// </summary>
        public static bool BRIDATODecrypteDezipDocumentGed(FileInfo fichierTempZip, FileInfo fichierTempCrype)
        {
            try
            {
                return ACDWD.Crypto.BRIDATODecrypteDezipDocumentGed(fichierTempZip, fichierTempCrype);
            }
            catch (Exception )
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil\r\n");
            }
        }   
        

        public static string getMD5Hash(string cle)
        {
            return BRIDATOCrypto.getMD5Hash(cle);
        }



        /// <summary>
        /// Gzips fichier into a temporary file and returns that file encrypted as bytes.
        /// BRIDATODecompressDecrypteDocument is the inverse and expects exactly this byte layout.
        /// </summary>
        public static byte[] BRIDATOCompressCrypteDocument(FileInfo fichier)
        {
            // A Guid in the name keeps concurrent calls from sharing a temporary file.
            string tmpfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pancc_" + Guid.NewGuid().ToString());
            
            FileInfo outtmpfile = new FileInfo(tmpfile);
            // FileInfo.Delete does nothing when the file does not exist, so this only clears any
            // leftover file.
            outtmpfile.Delete();

            byte[] rr = null;
            try
            {             
                using (FileStream tostream = fichier.OpenRead())
                using (GZipStream compressionStream = new GZipStream(outtmpfile.OpenWrite(),
                                                         CompressionMode.Compress))
                {
                    // Both usings end here, so the gzip stream is flushed and closed, with its
                    // trailer written, before the file is read for encryption.
                    tostream.CopyTo(compressionStream); // .NET 4.0 feature!
                }
                // Refreshes the cached FileInfo state after writing, so the encryption step sees
                // the final length.
                outtmpfile.Refresh();

                rr = BRIDATOCrypto.EncryptFile(outtmpfile, "BRIDATO");
            }
            finally
            {
                // The temporary file is removed even when compression or encryption throws; any
                // exception still propagates to the caller.
                outtmpfile.Delete();
            }
            return rr;
        }


        /// <summary>
        /// Decrypts data into a temporary file, then gunzips it into fichier. fichier is created or
        /// truncated, so an existing file is overwritten.
        /// </summary>
        public static bool BRIDATODecompressDecrypteDocument(byte[] data, FileInfo fichier)
        {
            string tmpfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pancc_" + Guid.NewGuid().ToString());

            FileInfo outtmpfile = new FileInfo(tmpfile);
            outtmpfile.Delete();

            try
            {              
                
                // Uses the same password string as BRIDATOCompressCrypteDocument; data from any
                // other source will not round-trip.
                BRIDATOCrypto.DecryptFile(data, outtmpfile, "BRIDATO");

                using (FileStream fstreamsrc = outtmpfile.OpenRead())
                using (GZipStream compressionStream = new GZipStream(fstreamsrc,
                                                         CompressionMode.Decompress))
                using(FileStream fstreamdest = fichier.Open(FileMode.Create, FileAccess.Write))
                {
                    compressionStream.CopyTo(fstreamdest); // .NET 4.0 feature!
                }
            }
            finally
            {
                // Cleanup mirrors the compression method, so the decrypted but still-compressed
                // copy never outlives the call.
                outtmpfile.Delete();
            }
            // Success is always reported as true; every failure surfaces as an exception instead.
            return true;
        }

     
        
        private bool isnewblob(System.IO.FileInfo file)
        {
            if (file == null || !System.IO.File.Exists(file.FullName)) return false;
            using (System.IO.FileStream fs = new System.IO.FileStream(file.FullName, System.IO.FileMode.Open))
            {
                byte[] buf = new byte[3];
                fs.Position = 0;
                fs.Read(buf, 0, 3);
                return System.Text.Encoding.ASCII.GetString(buf) == "BRIDATO";
            }
        }

        /// <summary>
        /// Hash d'une chaine de caractere
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string getHash(string val, version_Hash version = version_Hash.SHA512v2)
        {
            // The default algorithm version is SHA512v2 unless the caller names another one.
            return BRIDATOCrypto.getHash(val, version);
        }

        /// <summary>
        /// Verifie si le hash correspond a la valeur attendu
        /// </summary>
        /// <param name="hash"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool isHashValid(string hash, string val)
        {
            // Only the hash and the value are passed; which algorithm applies is left to
            // BRIDATOCrypto.
            return BRIDATOCrypto.isHashValid(hash, val);
        }
    }
}

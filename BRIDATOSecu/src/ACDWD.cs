/*
 * Queues string encryption and decryption requests in a static list and drains them on the calling
 * thread, and also offers direct helpers for strings, files and folders. AddCommand appends a
 * command under the semaphore and then calls LaunchThread, which runs WDThreading inline unless
 * bStarted is already set. The loop takes the head command, writes its Answer, removes it, and
 * clears bStarted once it finds the list empty. A caller holding a WDCommand can poll
 * isTerminated, which reports true once that UID is no longer in the list. The nested Crypto class
 * calls BRIDATOWdCrypt directly, implements its own keyed character shift, and wraps zip and file
 * encryption through temporary files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.IO.Compression;

using System.Reflection;
using BRIDATO.Secu.Windev;

namespace BRIDATO.Secu
{
    [Obfuscation(Exclude = false, ApplyToMembers = true, StripAfterObfuscation = true)]
    class ACDWD
    {
        public enum Command
        {
            BRIDATOCrypte,
            BRIDATODecrypte,
            BRIDATOMetierPlanning_CreaModif,
            BRIDATOMetierPlanning_Chevauchement,
            BRIDATOMetierTemps_CreaModif,
            BRIDATOMetierTemps_SuppressionPossible

        }

        private const int nbRetryExeWD = 30;

        private const int sleepRetryExeWD = 1000;
        /// <summary>
        /// Clés de cryptage utilisées par BRIDATOWdCrypt.
        /// </summary>
        private const string cryptSecureKey = "CRYPT_SECURE_KEY_PLACEHOLDER";
        private const string cryptFastKey = "CRYPT_FAST_KEY_PLACEHOLDER";

        public class WDCommand
        {
            public Command Command;
            /// <summary>
            /// Each instance gets a fresh GUID string, and isTerminated matches on it, so two
            /// commands with equal Command and Param still have distinct identities.
            /// </summary>
            public string UID = Guid.NewGuid().ToString();
            /// <summary>
            /// Only the crypt and decrypt commands read this, casting it to string; for those
            /// commands Answer then receives the result string.
            /// </summary>
            public object Param;
            public object Answer;
            public override string ToString()
            {
                return Command.ToString();
            }
        }

        /// <summary>
        /// Shared FIFO queue, created lazily by LaunchThread or AddCommand; the head is element 0
        /// and is removed only after its Answer has been set.
        /// </summary>
        static List<WDCommand> Commands;

        internal static bool bStarted = false;
        /// <summary>
        /// Starts with one free slot so it acts as a mutex around Commands; the maximum of three
        /// only limits how many extra Release calls are tolerated before SemaphoreFullException.
        /// </summary>
        static Semaphore sem = new Semaphore(1, 3);
        
        public static void LaunchThread()
        {
            
            // Returns at once when a drain loop is already running, so a nested AddCommand only
            // enqueues and leaves processing to that loop.
            if (bStarted)
                return;
            bStarted = true;
            if (Commands == null)
                Commands = new List<WDCommand>();
            // Runs the loop on the caller's thread, so LaunchThread returns only after the queue
            // has been emptied.
            WDThreading();

        }

        public static void AddCommand(WDCommand myCommand)
        {
            sem.WaitOne();
            if (Commands == null)
                Commands = new List<WDCommand>();
            Commands.Add(myCommand);
            sem.Release();
            // Because the loop runs inline, the first caller blocks here until its command, and
            // any added meanwhile, have been answered.
            ACDWD.LaunchThread();
        }

        public static void WDThreading()
        {
            while (bStarted)
            {

                // Tests the queue without the semaphore and then locks for the actual work; when
                // the queue is empty, the else branch re-checks under the lock before stopping.
                if ((Commands != null) && (Commands.Count > 0))
                {
                    sem.WaitOne();
                    WDCommand myCommand = Commands[0];
                   
                    string Chaine;
                    // Only the two string commands produce an Answer; the planning and time
                    // commands match no case and are removed with Answer left null.
                    switch (myCommand.Command)
                    {

                        case Command.BRIDATODecrypte:
                            {
                                Chaine = (string)myCommand.Param;
                                // Uses the secure key and mode, the same pair as the crypt case,
                                // so decrypting a string produced by the crypt command gives back
                                // the input.
                                myCommand.Answer = BRIDATOWdCrypt.DecryptToString(Chaine, cryptSecureKey, BRIDATOWdCrypt.TypeCryptage.cryptSecure);

                                break;
                            }
                        case Command.BRIDATOCrypte:
                            {
                                Chaine = (string)myCommand.Param;
                                myCommand.Answer = BRIDATOWdCrypt.CryptToString(Chaine, cryptSecureKey, BRIDATOWdCrypt.TypeCryptage.cryptSecure);

                                break;
                            }
                    }
                    // Removing the command only after the work keeps it findable by isTerminated
                    // until its Answer is written.
                    Commands.RemoveAt(0);
                    sem.Release();
                }
                else
                {
                    // Under the semaphore, so that a command added meanwhile is still seen.
                    sem.WaitOne();
                    if ((Commands == null) || (Commands.Count == 0))
                        bStarted = false;
                    sem.Release();
                }
            }

        }
        /// <summary>
        /// Returns false while a command with the same UID is still in the list, and true once it
        /// is gone.
        /// </summary>
        public static bool isTerminated(WDCommand myCommand)
        {
            sem.WaitOne();
            try
            {
                // First throws when nothing matches; the empty catch turns that into the true
                // result below, and a null list ends there too.
                WDCommand found = Commands.Where(T => T.UID == myCommand.UID).First();

                return false;
            }
            catch
            {
            }
            finally
            {
                // Released in finally so the lock is returned on both the found and the not-found
                // paths.
                sem.Release();
            }
            return true;
        }
        #region WD

        #region cryptage

        internal class Crypto
        {
            internal static string BRIDATOCrypte(string psChaineACryter)
            {
                string result = BRIDATOWdCrypt.CryptToString(psChaineACryter, cryptSecureKey, BRIDATOWdCrypt.TypeCryptage.cryptSecure);
                return result;
            }

            internal static string BRIDATODecrypte(string psChaineADecryter)
            {
                string result = BRIDATOWdCrypt.DecryptToString(psChaineADecryter, cryptSecureKey, BRIDATOWdCrypt.TypeCryptage.cryptSecure);
                return result;
            }


            /// <summary>
            /// Shifts each byte of the padded, uppercased text by a random key and by a repeating
            /// twenty-letter alphabet, then appends the key as one hex digit for AZDecrypte55.
            /// </summary>
            internal static string AZCrypte55(string psChaineACrypter)
            {
                var rd = new Random();
                // The upper bound of Next is exclusive, so the key is 1 to 14 and always fits in
                // one hex digit, 1 to E.
                int cle = rd.Next(1, 15);

                const string alphabet = "AZERTYUIOPMLKJHGFDSQ";

                // Passe la chaine passé en paramètre en majuscule 
                string chaineTempo = string.Format("{0,-20}", psChaineACrypter).ToUpper();

                // Convertit en byte []
                Encoding byteConverter = Encoding.GetEncoding(1252);
                // The text was padded on the right to at least 20 characters, so short inputs
                // still give twenty shifted bytes; AZDecrypte55 trims the padding off.
                byte[] byteChaine = byteConverter.GetBytes(chaineTempo);

                // Liste pour gérer les exceptions de cryptage
                var maListe = new List<byte>();
                int valeur;
                // Crypte 
                for (int i = 0; i < byteChaine.Length; i++)
                {
                    valeur = byteChaine[i];
                    // Example with key 3: 'A' (65) at position 0, whose alphabet letter is 'A'
                    // (65), gives 65 - 0 + 3 + 65 - 1 = 132.
                    valeur += -i + cle + Convert.ToChar(alphabet.Substring(i % alphabet.Length, 1)) - 1;
                    // A sum outside 0 to 255 cannot be stored in a byte, so the original byte is
                    // kept unshifted at that position.
                    if (valeur < 0 || valeur > 255)
                    {
                        valeur = byteChaine[i];
                    }
                    // Bricolage de exception lors du décryptage sous windev
                    maListe.Add((byte)valeur);
                   
                }
                string chaine = byteConverter.GetString(maListe.ToArray());
                // The key digit goes last, as the single character that AZDecrypte55 strips off
                // and parses.
                chaine = chaine + cle.ToString("X");
                return chaine;
            }

            /// <summary>
            /// Reads the key from the final hex digit, reverses the per-position shift on the
            /// remaining bytes, and trims the padding; empty input gives an empty string, and a
            /// non-hex last character gives NOK.
            /// </summary>
            internal static string AZDecrypte55(string psChaineCrypte)
            {

                // Un petit contrôle pour voir si la chaîne n'est pas vide 
                // Windev/Oxeca ne gère pas l'exception 
                if (psChaineCrypte.Length == 0)
                    return "";

                string alphabet = "AZERTYUIOPMLKJHGFDSQ";

                string chaine = "";

                string psChaine = "";
                int cle, i, valeur;

                // convertit le dernier caractère de la chaîne cryptée sémantique de la cle 
                short valeur_cle = 0;
                string cle_cryptee = psChaineCrypte.Substring(psChaineCrypte.Length - 1, 1).ToUpper();
                try
                {
                    valeur_cle = short.Parse(cle_cryptee, System.Globalization.NumberStyles.HexNumber);

                }

                catch (FormatException e)
                {
                    Console.WriteLine(e.Message);
                    return "NOK";
                }

                cle = valeur_cle;

                // Enlève le dernier caractère qui est la cle 
                psChaine = psChaineCrypte.Substring(0, psChaineCrypte.Length - 1);

                // Convertit en byte [] 
                Encoding byteConverter = Encoding.GetEncoding(1252);
                byte[] byteChaine = byteConverter.GetBytes(psChaine);
                //Convertit en caractère 
                // Decrypte la chaine 
                for (i = 0; i < byteChaine.Length; i++)
                {
                    valeur = byteChaine[i];
                    // Inverse of the shift in AZCrypte55: continuing the example, 132 + 0 - 3 - 65
                    // + 1 = 65, which gives back 'A'.
                    valeur += i - cle - Convert.ToChar(alphabet.Substring(i % alphabet.Length, 1)) + 1;
                    // Wraps a negative result back into the byte range by adding 256.
                    if (valeur < 0)
                    {
                        valeur = valeur + 256;
                    }
                    // https://docs.microsoft.com/en-us/dotnet/csharp/language-reference/builtin-types/conversions
                    chaine = chaine + Convert.ToChar(valeur);
                }
                // Trim removes the spaces added by the 20-character padding, along with any other
                // leading or trailing spaces.
                return chaine.Trim(); // bricolage pour gérer les exceptions 
            }

            #region ZipCrypteGed
            //Zip puis cryptage d'un document de la ged
            internal static bool BRIDATOZipCrypteDocumentGed(FileInfo fichierACrypter, FileInfo fichierCrypte)
            {
                // Zips the single file into a temporary archive under the system temp folder,
                // encrypts that archive into fichierCrypte with the fast key, then deletes the
                // archive. Any failure surfaces as a new Exception naming the source file, without
                // the inner exception.
                try
                {
                    string fichierCrypteToZipWrk = Path.Combine(Path.GetTempPath(), "gedcc_" + Guid.NewGuid().ToString());
                    // Deleting a file that does not exist does not throw, so this only clears the
                    // GUID-named path before ZipFile.Open creates it.
                    System.IO.File.Delete(fichierCrypteToZipWrk);
                    //Faire un zip/cryptage du fichier
                    using (ZipArchive oZip = ZipFile.Open(fichierCrypteToZipWrk, ZipArchiveMode.Create))
                    {
                        //Mais il ne faut pas mettre le chemin complet (mais voir pour la protection des droits), donc on recrée un nom sans les caractères bizarres
                        oZip.CreateEntryFromFile(fichierACrypter.FullName, new String(fichierACrypter.Name.Where(c => c < 128).ToArray()));
                    }
                    // FCryptFast reports failure by returning false; the temp archive is removed,
                    // and the throw lands in the catch below, which replaces it with the message.
                    if (!BRIDATOWdCrypt.FCryptFast(fichierCrypteToZipWrk, fichierCrypte.FullName, cryptFastKey, BRIDATOWdCrypt.TypeEncodage.encodeNone)) { System.IO.File.Delete(fichierCrypteToZipWrk); throw new Exception(); };
                    System.IO.File.Delete(fichierCrypteToZipWrk);
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception("Erreur lors du zip/crypte du fichier " + fichierACrypter.FullName);
                }

            }
            //Zip puis cryptage d'un répertoire de la ged (pour export du contenu d'un dossier)
            internal static bool BRIDATOZipCrypteRepertoireGed(DirectoryInfo repertoireACrypter, FileInfo fichierCrypte)
            {
                // Same flow as the document variant, except that the whole directory tree goes
                // into the archive through CreateFromDirectory.
                try
                {
                    string fichierCrypteToZipWrk = Path.Combine(Path.GetTempPath(), "gedcc_" + Guid.NewGuid().ToString());
                    System.IO.File.Delete(fichierCrypteToZipWrk);
                    //Le zip conserve le répertoire fourni en argument (cela est souhaité, voir les en-tête du répertoire pour savoir si on garde le dossier ou non lors de l'unzip.
                    ZipFile.CreateFromDirectory(repertoireACrypter.FullName, fichierCrypteToZipWrk);
                    if (!BRIDATOWdCrypt.FCryptFast(fichierCrypteToZipWrk, fichierCrypte.FullName, cryptFastKey, BRIDATOWdCrypt.TypeEncodage.encodeNone)) { System.IO.File.Delete(fichierCrypteToZipWrk); throw new Exception(); };
                    System.IO.File.Delete(fichierCrypteToZipWrk);
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception("Erreur lors du zip/crypte du répertoire " + repertoireACrypter.FullName);
                }

            }
            //dezip/decryptage d'un répertoire de la GED
            internal static bool BRIDATODeZipDeCrypteRepertoireGed(DirectoryInfo repertoireDecrypte, FileInfo fichierADecrypter)
            {
                // Runs the folder export in reverse: it decrypts with the fast key into a
                // temporary archive, then extracts all of it into repertoireDecrypte.
                try
                {
                    string fichierADecrypteToZipWrk = Path.Combine(Path.GetTempPath(), "gedcc_" + Guid.NewGuid().ToString());
                    System.IO.File.Delete(fichierADecrypteToZipWrk);
                    if (!BRIDATOWdCrypt.FDecryptFast(fichierADecrypter.FullName, fichierADecrypteToZipWrk, cryptFastKey, BRIDATOWdCrypt.TypeEncodage.encodeNone)) { System.IO.File.Delete(fichierADecrypteToZipWrk); throw new Exception(); };
                    // Creates the target folder and any missing parents; it does nothing if the
                    // folder already exists.
                    Directory.CreateDirectory(repertoireDecrypte.FullName);
                    // ExtractToDirectory throws when an extracted file already exists, and this
                    // method reports that as a failure for the encrypted file.
                    ZipFile.ExtractToDirectory(fichierADecrypteToZipWrk, repertoireDecrypte.FullName);
                    System.IO.File.Delete(fichierADecrypteToZipWrk);
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception("Erreur lors du dezip/decrypte du fichier " + fichierADecrypter.FullName);
                }

            }
            //dezip/decryptage d'un document de la GED
            internal static bool BRIDATODecrypteDezipDocumentGed(FileInfo fichierADecrypter, FileInfo fichierDecrypte)
            {
                // Decrypts into a temporary archive and extracts only its first entry to
                // fichierDecrypte, matching the one-entry archives built by
                // BRIDATOZipCrypteDocumentGed.
                try
                {
                    string fichierADecrypteToZipWrk = Path.Combine(Path.GetTempPath(), "gedcc_" + Guid.NewGuid().ToString());
                    System.IO.File.Delete(fichierADecrypteToZipWrk);
                    if (!BRIDATOWdCrypt.FDecryptFast(fichierADecrypter.FullName, fichierADecrypteToZipWrk, cryptFastKey, BRIDATOWdCrypt.TypeEncodage.encodeNone)) { System.IO.File.Delete(fichierADecrypteToZipWrk); throw new Exception(); };
                    using (ZipArchive oZip = ZipFile.Open(fichierADecrypteToZipWrk, ZipArchiveMode.Read))
                    {
                        foreach (ZipArchiveEntry entry in oZip.Entries)
                        {
                            // ExtractToFile without the overwrite flag throws if the target
                            // exists; the break stops after one entry, and an empty archive
                            // extracts nothing yet still returns true.
                            entry.ExtractToFile(fichierDecrypte.FullName);
                            break;
                        }
                    }
                    System.IO.File.Delete(fichierADecrypteToZipWrk);
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception("Erreur lors du decrypte/dezip du fichier " + fichierADecrypter.FullName);
                }

            }
            #endregion


        }

        #endregion
        #endregion





    }

}

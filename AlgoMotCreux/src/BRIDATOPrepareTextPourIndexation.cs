/*
 * Turns a file's raw bytes into a list of distinct lowercase words for indexing, and can write
 * such a list out as bytes. The constructor loads a stop-word list once. getContenuPourIndexation
 * then scans the file byte by byte: charactereValide decides which bytes break words, and
 * ajouteMot filters each finished word into motsAIndexer. exportMots does not use that state and
 * writes any word array as space-separated bytes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace AlgoMotCreux
{
    public class BRIDATOPrepareTextPourIndexation
    {
        /// <summary>
        /// Lowercased stop words, searched with a linear List lookup for every candidate word.
        /// </summary>
        private readonly List<string> motsCreux;
        /// <summary>
        /// Cleared at the start of each getContenuPourIndexation call, so it holds only the current
        /// file's words, with duplicates until Distinct runs.
        /// </summary>
        private readonly List<String> motsAIndexer;
        /// <summary>
        /// Class of the previous byte (its own value or 32); it is null only before the first byte
        /// ever scanned and is not reset between calls.
        /// </summary>
        private byte? charactereAvant = null;

        public BRIDATOPrepareTextPourIndexation()
        {
            motsCreux = this.chargeMotsCreux();
            motsAIndexer = new List<string>();
        }

        public String[] getContenuPourIndexation(string sNomFichier)
        {
            FileInfo rawDataFile = new FileInfo(sNomFichier);
            // A missing file is reported and yields an empty array rather than an exception.
            if (false == rawDataFile.Exists)
            {
                Console.WriteLine("Fichier " + rawDataFile.FullName + " introuvable.");
                return new string[0];
            }
            this.motsAIndexer.Clear();
            byte[] contenuFichier;

            try
            {
                contenuFichier = File.ReadAllBytes(rawDataFile.FullName);
                StringBuilder unMot = new StringBuilder();
                byte charactereValidule;

                foreach (byte unCharacter in contenuFichier)
                {
                    charactereValidule = this.charactereValide(unCharacter);
                    // A byte classed as 32 ends the current word; consecutive separators produce
                    // empty words, which ajouteMot discards.
                    if (charactereValidule == 32)
                    {
                        this.ajouteMot(unMot.ToString());
                        unMot.Clear();
                    }
                    else
                    {
                        unMot.Append(Convert.ToChar(unCharacter));
                    }
                    charactereAvant = charactereValidule;
                }
                // Flushes the last word when the file does not end with a separator.
                this.ajouteMot(unMot.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erreur de lecture du fichier " + rawDataFile.FullName + " : " + ex.Message);
                throw;
            }

            // Distinct keeps the first occurrence of each word, so the order follows first
            // appearance in the file.
            return this.motsAIndexer.Distinct().ToArray();
        }

        private void ajouteMot(string unMot)
        {
            // Empty and single-character words are dropped. Lowercasing happens before the
            // stop-word check, so the match ignores case.
            if (unMot.Trim().Length > 1)
            {
                unMot = unMot.ToLower();

                if (false == this.motsCreux.Contains(unMot))
                    this.motsAIndexer.Add(unMot);
            }
        }

        private List<string> chargeMotsCreux()
        {
            List<string> lesMotsCreux = new List<string>();
            // Relative path, resolved against the process's current directory.
            FileInfo motsCreux = new FileInfo("MotsCreux.TXT");
            if (false == motsCreux.Exists)
            {
                Console.WriteLine("Fichier " + motsCreux.FullName + " introuvable, aucun mots creux pris en charge.");
                return lesMotsCreux;
            }

            try
            {
                byte[] motsCreuxContent = File.ReadAllBytes(motsCreux.FullName);
                StringBuilder unMot = new StringBuilder();

                foreach (byte unCharacter in motsCreuxContent)
                {
                    // CR and LF each end a line, so CRLF, LF and CR files all split correctly; the
                    // length check skips blank lines.
                    if (unCharacter == 13 || unCharacter == 10)
                    {
                        if (unMot.Length > 0)
                            lesMotsCreux.Add(unMot.ToString().ToLower());
                        unMot.Clear();
                    }
                    else
                    {
                        unMot.Append(Convert.ToChar(unCharacter));
                    }
                }
                if (unMot.Length > 0)
                    lesMotsCreux.Add(unMot.ToString().ToLower());

            }
            catch (Exception ex)
            {
                // A read error is reported but not rethrown, and the list gathered so far is
                // returned.
                Console.WriteLine("Erreur lors de la lecture du fichier " + motsCreux.FullName + " : " + ex.Message);
            }
            return lesMotsCreux;
        }

        /// <summary>
        /// Returns the byte itself if it belongs in a word, or 32 for a separator. ASCII digits and
        /// letters are kept. '.' (46) and ',' (44) are kept only after a digit, so 3,14 stays one
        /// word. Byte 146 and every other ASCII byte become 32, and other bytes above 127 are kept.
        /// </summary>
        private byte charactereValide(byte charact)
        {
            byte charactValide = charact;
            //les chiffres
            if (charact > 47 && charact < 58)
            {
                return charactValide;
            }
            //les lettres majuscules
            if (charact > 64 && charact < 91)
            {
                return charactValide;
            }
            //les lettres minuscules
            if (charact > 96 && charact < 123)
            {
                return charactValide;
            }
            //un point, une virgule à la suite d'un chiffre donc on valide !
            if (charactereAvant != null && (charact == 46 || charact == 44) && (charactereAvant > 47 && charactereAvant < 58))
            {
                return charactValide;
            }

            //l'apostrophe typographique est traitée comme un espace
            if (charact == 146)
                charact = 32;

            //on conserve les caractères étendus
            if (charact > 127)
            {
                return charactValide;
            }

            //les autres caractères deviennent un espace = 32
            charactValide = 32;
            return charactValide;
        }

        public void exportMots(String[] mots, String fichierResultat)
        {
            // One byte per character, one separator per word and a final zero byte; for ab and cde
            // this gives 3 + 4 + 1 = 8 bytes: a b space c d e space 0.
            int longeurTotale = mots.Select(T => T.Length + 1).Sum() + 1;
            byte[] resultat = new byte[longeurTotale];

            int j = 0;
            int currentPos = 0;
            foreach (String mot in mots)
            {
                j = 0;
                for (; j < mot.Length; j++)
                    resultat[j + currentPos] = (byte)mot[j];
                resultat[j + currentPos] = 32;
                currentPos = j + currentPos + 1;
            }
            resultat[longeurTotale - 1] = 0;

            // FileMode.Create replaces any existing file of that name.
            using (FileStream SourceStream = new FileStream(fichierResultat, FileMode.Create))
            {
                SourceStream.Write(resultat, 0, longeurTotale);
            }
        }
    }
}

/*
 * Gathers stateless helpers for text: case and accent cleanup, substrings, random codes, checksum
 * checks on French social-security, bank, IBAN and company numbers, amount parsing, URL, IP and
 * e-mail checks, and enum description lookups. No state is kept between calls, and the random
 * generator is created and disposed inside each call. Several validators turn exceptions into
 * false, while the amount converters throw BRIDATOException instead. The RIB check relies on
 * RibLetterToDigit, the SIREN and SIRET checks on the nested Luhn class, and getEnumDescriptions
 * on getEnumDescription.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Net.Mail;
using System.Security.Cryptography;

namespace BRIDATO.Util
{

    /// <summary>
    /// Declares no fields; each public member is static and independent, apart from the helper
    /// calls noted on each method.
    /// </summary>
    public static class BRIDATOChaine
    {
        public static string FirstLetterToUpper(string str)
    	{
        // A null input is returned as null instead of throwing.
        if (str == null)
            return null;
    
        // With two or more characters only the first is upper-cased and the rest kept as is:
        // "paris" gives "Paris" and "mAC" gives "MAC".
        if (str.Length > 1)
            return char.ToUpper(str[0]) + str.Substring(1);
    
        // Empty and one-character strings land here; ToUpper leaves "" empty and turns "a" into
        // "A".
        return str.ToUpper();
    	}
    	///Retourne chaine avec que chiffres
        /// </summary>
        /// <param name="chaine"></param>
        /// <returns></returns>
        public static string getChiffresChaine(string chaine)
        {
            // Each run of non-digit characters is removed: "01 23-45" gives "012345", text without
            // digits gives "", and a null argument throws inside Regex.Replace.
            return Regex.Replace(chaine, "[^0-9]+", string.Empty);
        }

        /// <summary>
        /// Échappe les caractères spéciaux d'une chaine
        /// </summary>
        /// <param name="psMot">chaine à nettoyer</param>
        /// <returns>retourne la chaine "propre"</returns>
        public static string valideCharacteres(string psMot)
        {
            string lsMot = psMot;

            // Backslashes are doubled first; done later, this step would also double the
            // backslashes inserted by the following replacements, such as the one put before a
            // double quote.
            lsMot = lsMot.Replace("\\", "\\\\");
            lsMot = lsMot.Replace("'", "''");
            lsMot = lsMot.Replace("\"", "\\\"");
            lsMot = lsMot.Replace("\x00", "\\0");
            lsMot = lsMot.Replace("\x1a", "\\Z");
            lsMot = lsMot.Replace("\x13", "\\r");
            lsMot = lsMot.Replace("\x10", "\\n");
            lsMot = lsMot.Replace("\x08", "\\b");
            lsMot = lsMot.Replace("\x09", "\\t");
            return lsMot;
        }

        
        /// <summary>
        /// extrait une chaine de la gauche
        /// </summary>
        /// <param name="psChaine"></param>
        /// <param name="iLongueur"></param>
        /// <returns></returns>
        public static string Gauche(string psChaine, int iLongueur)
        {
            // Gauche("ABCDE", 2) gives "AB"; a length below zero or above the string length throws
            // ArgumentOutOfRangeException.
            return psChaine.Substring(0, iLongueur);
        }

        /// <summary>
        /// extrait une chaine de la droite
        /// </summary>
        /// <param name="psChaine"></param>
        /// <param name="iLongueur"></param>
        /// <returns></returns>
        public static string Droite(string psChaine, int iLongueur)
        {
            // The start index is the length minus iLongueur: Droite("ABCDE", 2) starts at 3 and
            // gives "DE"; the same range rules as Gauche apply.
            return psChaine.Substring((psChaine.Length - iLongueur), iLongueur);
        }

        /// <summary>
        /// Génération aléatoire d'une chaine alphanumérique
        /// </summary>
        /// <param name="taille">Taille de la chaine à générer</param>
        /// <returns>Retourne la chaine générée</returns>
        public static string genereChaineAlleatoire(int taille)
        {
            string chaine = "";
            int number;
            // One cryptographic generator serves the whole loop and is disposed at its end;
            // TirageAleatoire draws every number from it.
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < taille; i++)
                {
                    // TirageAleatoire(random, 1, 3) returns 1 or 2, so each character is, with
                    // even odds, a lowercase letter a–z (codes 97 to 122) or a digit 0–9 (codes 48
                    // to 57); a given letter thus comes up 1 time in 52 and a given digit 1 time
                    // in 20.
                    if (TirageAleatoire(random, 1, 3) == 1)
                        number = TirageAleatoire(random, 97, 123);
                    else
                        number = TirageAleatoire(random, 48, 58);
                    chaine = chaine + (char)number;
                }
            }

            // Upper-casing at the end turns the letters into A–Z; a size of zero or less skips the
            // loop and returns "".
            return chaine.ToUpper();
        }

        /// <summary>
        /// Returns an integer uniformly drawn from minValue up to but excluding maxValue; maxValue
        /// must be greater than minValue, since a zero range would divide by zero in the modulo.
        /// </summary>
        private static int TirageAleatoire(RandomNumberGenerator rng, int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            // limit is the largest multiple of range not above uint.MaxValue; candidates at or
            // over it are redrawn so that value % range favours no result. For range 26,
            // uint.MaxValue % 26 is 21, so limit is 4294967274.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            uint value;
            do
            {
                rng.GetBytes(buffer);
                // Four random bytes form one unsigned 32-bit candidate.
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            // The remainder is shifted by minValue: range 26 starting at 97 yields 97 to 122.
            return (int)(minValue + value % range);
        }

        ///Construit une chaine avec des paramètres
        /// </summary>
        /// <param name="sChaineFormat"></param>
        /// <param name="valeurs"></param>
        /// <returns></returns>
        public static string ChaineConstruit(string sChaineFormat, params string[] valeurs)
        {
            // Replaces the markers %0, %1, … in index order with the value at the same index,
            // every occurrence of each: ChaineConstruit("%0 sur %1", "3", "10") gives "3 sur 10".
            // Markers without a matching value stay in the text.
            for (int i = 0; i < valeurs.Length; i++)
            {
                sChaineFormat = sChaineFormat.Replace("%" + i, valeurs[i]);
            }

            return (sChaineFormat);
        }

        /// <summary>
        /// Méthode pour vérifier le numéro de sécurité sociale
        /// </summary>
        /// <param name="sNumSecu">numéro de sécurité sociale</param>
        /// <returns>retourne true si validé ou false sinon</returns>
        public static bool isValideNumSecu(string sNumSecu)
        {
            // Any exception, such as a null input or non-numeric characters reaching
            // Convert.ToDecimal, ends in the catch and returns false.
            try
            {
                // Exactly 15 characters are required: 13 for the number followed by 2 for its key.
                if (sNumSecu.Length != 15)
                {
                    return false;
                }
                // on récupère les 13 premiers carcatères
                string tempNumSecu = sNumSecu.Substring(0, 13);
                // on remplace si présent 2A
                tempNumSecu = tempNumSecu.Replace("2A", "19");
                // on remplace si présent 2B
                tempNumSecu = tempNumSecu.Replace("2B", "18");
                //on convert en decimal
                decimal lNumSecu = Convert.ToDecimal(tempNumSecu);
                //on génère le modulo de 97
                decimal modulo = lNumSecu / 97;
                // Truncating the quotient gives integer division, so the remainder computed next
                // is the number modulo 97; decimal is used because 13 digits exceed int.
                modulo = Math.Truncate(modulo);
                //on stocke le reste 
                decimal reste = lNumSecu - (modulo * 97);
                // on soustrait le 97
                decimal cle = Math.Truncate(97 - reste);
                // The key is 97 minus the remainder, so it ranges from 1 to 97: a remainder of 90
                // gives 7, padded below to "07", and a remainder of 0 gives 97.
                string scle = cle.ToString();
                if (cle < 10)
                    scle = "0" + scle;
                // on compare les 2 derniers caractères avec le modulo calculé
                if (scle == sNumSecu.Substring(13, 2))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Method IsValidRib
        /// Purpose: Verify internal RIB Key validity
        /// <param name="rib">RIB</param>
        /// </summary>
        public static bool isValideRib(string rib)
        {
            // Spaces and hyphens are dropped so that grouped input still matches the pattern.
            string Str = rib.Replace(" ", "").Replace("-", "");

            // Captures 5 digits of bank code (B), 5 digits of branch (G), 11 word characters of
            // account (C) and a 2-digit key (K); the Regex is built and compiled again on each
            // call.
            Regex reg = new Regex(@"(?<B>\d{5})(?<G>\d{5})(?<C>\w{11})(?<K>\d{2})", RegexOptions.Compiled);

            Match match = reg.Match(Str);

            if (!match.Success)
                return false;
            else
            {
                string bank = match.Groups["B"].Value;
                string branch = match.Groups["G"].Value;
                string account = match.Groups["C"].Value;
                string key = match.Groups["K"].Value;

                StringBuilder accountBuilder = new StringBuilder();

                // Replace the letters present inside account string
                string s = account.ToUpper();
                // Letters of the account are turned into digits with RibLetterToDigit so the whole
                // account becomes numeric; digits are kept unchanged.
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];

                    if (char.IsDigit(c))
                        accountBuilder.Append(c);
                    else
                        accountBuilder.Append(RibLetterToDigit(c));
                }
                account = accountBuilder.ToString();

                // The 11-digit account is split into its first 6 and last 5 digits so each part
                // fits in an int for int.Parse.
                string local = account.Substring(0, 6);
                account = account.Substring(6, 5);

                //Parsing
                int iBank = int.Parse(bank);
                int iBranch = int.Parse(branch);
                int iLocal = int.Parse(local);
                int iAccount = int.Parse(account);
                int iKey = int.Parse(key);

                // The expected key is 97 minus the weighted sum modulo 97, so it lies between 1
                // and 97; with the largest inputs the sum stays near 87 million, well inside int
                // range.
                int provided = 97 - ((89 * iBank + 15 * iBranch + 76 * iLocal + 3 * iAccount) % 97);

                return iKey == provided;
            }
        }

        public static char RibLetterToDigit(char letter)
        {
            if (letter >= 'A' && letter <= 'I')
            {
                return (char)((letter - 'A' + 1) + '0');
            }
            else if (letter >= 'J' && letter <= 'R')
            {
                return (char)((letter - 'J' + 1) + '0');
            }
            else if (letter >= 'S' && letter <= 'Z')
            {
                // The S–Z block starts at 2: 'S' gives 'S' − 'S' + 2 = 2, up to 'Z' at 9.
                return (char)((letter - 'S' + 2) + '0');
            }
            else
                throw new ArgumentOutOfRangeException("Le caractère à convertir doit être une lettre majuscule dans la plage A-Z");
        }

        /// <summary>
        /// Vérifie la validité d'un iban
        /// </summary>
        /// <param name="sIban"></param>
        /// <returns></returns>
        public static bool isValideIban(string sIban)
        {
            if (Regex.IsMatch(sIban, "^[A-Z0-9]"))
            {
                // Spaces are removed before rearranging, so grouped IBANs are accepted; a result
                // shorter than four characters makes Substring throw.
                sIban = sIban.Replace(" ", string.Empty);
                // Moves the first four characters, country code and check digits, to the end:
                // "FR76…" becomes "…FR76".
                string iban = sIban.Substring(4, sIban.Length - 4) + sIban.Substring(0, 4);
                // With alphaBase set to 'A' − 10, letters map from A = 10 to Z = 35, each appended
                // as two digits.
                int alphaBase = 'A' - 10;
                StringBuilder ibanNumere = new StringBuilder();

                foreach (var c in iban)
                {
                    int value;
                    if (char.IsLetter(c))
                    {
                        value = (c - alphaBase);
                    }
                    else
                    {
                        // Any character that is not a letter must be a digit; int.Parse throws on
                        // punctuation.
                        value = int.Parse(c.ToString());
                    }
                    ibanNumere.Append(value);
                }

                string num = ibanNumere.ToString();
                // The remainder is built one digit at a time as (mod × 10 + digit) % 97 because
                // the numeric string is too long for any integer type; mod never exceeds 969
                // before each reduction.
                int mod = int.Parse(num.Substring(0, 1));
                for (int i = 1; i < num.Length; i++)
                {
                    int c = int.Parse(num.Substring(i, 1));
                    mod *= 10;
                    mod += c;
                    mod %= 97;
                }

                return (mod == 1);//Le résultat est correct si la chaine finale est 1
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Accepts a password only if it has more than 7 characters and contains at least one
        /// letter and one digit: "abcdefg1" passes, while "abcdefgh" and "abc12" fail. A null
        /// argument throws.
        /// </summary>
        public static bool Securite_MDP(string pspass)
        {
            bool isAlpha = false; bool isNumeric = false;
            if (pspass.Length > 7)
            {
                char[] chars = pspass.ToCharArray();
                foreach (char c in chars)
                {
                    // '@' and '[' sit on each side of 'A'–'Z', so this tests whether the
                    // upper-cased character falls in A–Z.
                    if ('@' < char.ToUpper(c) && char.ToUpper(c) < '[')
                    {
                        isAlpha = true;
                    }
                    else
                    {
                        // '/' and ':' sit on each side of '0'–'9', so this tests for a digit.
                        if ('/' < c && c < ':')
                        {
                            isNumeric = true;
                        }
                    }
                }
            }
            return (isAlpha && isNumeric);
        }


        /// <summary>
        /// Codes are case-sensitive; any other value, null included, reaches the default branch and
        /// returns an empty string.
        /// </summary>
        public static string getlibelleReglement(string Scode)
        {
            switch (Scode)
            {
                case "V": return "Virement";
                case "C": return "Chèque";
                case "E": return "Espèce";

                default:
                    return "";
            }
        }
        /// <summary>
        /// Remplace les caractères accentués pour les passer en ASCII
        /// </summary>
        /// <param name="chaine"></param>
        /// <returns></returns>
        public static string SansAccent(string chaine)
        {
            // The two strings are parallel: the character at each index of accents is replaced by
            // the one at the same index of sansAccents, so both must keep the same length of 56.
            // Backslash, slash and double quote become '-'.
            string accents = "ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËèéêëÌÍÎÏìíîïÙÚÛÜùúûüÿÑñÇç\\/\"";
            string sansAccents = "AAAAAAaaaaaaOOOOOOooooooEEEEeeeeIIIIiiiiUUUUuuuuyNnCc---";
            // Going by the code, accent holds the plain replacements and sansAccent the accented
            // originals.
            char[] accent = sansAccents.ToCharArray();
            char[] sansAccent = accents.ToCharArray();
            for (int i = 0; i < accents.Length; i++)
            {
                // Each pair costs one full Replace pass over the string; a null chaine throws
                // here.
                chaine = chaine.Replace(sansAccent[i].ToString(), accent[i].ToString());
            }
            return chaine;
        }

        public static bool IsIPv4(string value)
        {
            var blocks = value.Split('.');
            // Exactly four dot-separated blocks are required, so "1.2.3" and "1.2.3.4.5" fail.
            if (blocks.Length != 4) return false;
            foreach (var block in blocks)
            {
                int res;
                // Comparing the length of the reparsed number rejects forms int.TryParse accepts:
                // "001", "+1" and " 1" all parse to 1, but "1" is shorter than each; the range
                // test then keeps 0 to 255.
                if (!int.TryParse(block, out res) || res.ToString().Length != block.Length || res < 0 || res > 255)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when host resolves to a loopback address or to an address of the local
        /// machine's own name; a failed lookup or any other exception is swallowed and gives false.
        /// </summary>
        public static bool IsLocalIpAddress(string host)
        {
            try
            { // get host IP addresses 
                IPAddress[] hostIPs = Dns.GetHostAddresses(host);
                // get local IP addresses 
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                // test if any host IP equals to any local IP or to localhost 
                foreach (IPAddress hostIP in hostIPs)
                {
                    // is localhost 
                    if (IPAddress.IsLoopback(hostIP)) return true;
                    // is local address 
                    foreach (IPAddress localIP in localIPs)
                    {
                        // IPAddress.Equals compares address family and value, so an IPv4 host
                        // address does not match an IPv6 local address.
                        if (hostIP.Equals(localIP)) return true;
                    }
                }
            }

            catch
            {
            }
            return false;
        }



        /// <summary>
        /// Retourne description de Enum
        /// </summary>
        /// <param name="myEnum">Enum</param>
        /// <returns></returns>
        public static string getEnumDescription(Enum myEnum)
        {
            // Finds the enum field whose name is the value's ToString(), since
            // DescriptionAttribute is declared on that field.
            System.Reflection.FieldInfo info = myEnum.GetType().GetField(myEnum.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])info.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Only the first DescriptionAttribute is used; a member without one falls back to its
            // name.
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;

            }
            else
            {

                return myEnum.ToString();
            }
        }

        /// <summary>
        /// Retourne description des enum qui sont contenue dans un masque de bit
        /// </summary>
        /// <param name="myEnum">type de l'enum</param>
        /// <param name="myValeur">multi valeur ce l'enum</param>
        /// <returns></returns>
        public static string getEnumDescriptions(Type myEnum, int myValeur)
        {
            string sRetour = "";

            // Walks every defined value of the enum type and keeps each one that
            // BRIDATOBitMask.IsSet accepts for myValeur; each description ends with "\r\n", so a
            // non-empty result has a trailing line break and no match gives "".
            foreach (Enum value in Enum.GetValues(myEnum))
            {
                if (BRIDATOBitMask.IsSet(myValeur, Convert.ToInt32(value)))
                {
                    sRetour = sRetour + getEnumDescription(value) + "\r\n";
                }
            }
            return sRetour;
        }

        public static T GetEnumValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            // T must be an enum type; anything else throws ArgumentException before any lookup.
            if (!type.IsEnum) throw new ArgumentException();
            FieldInfo[] fields = type.GetFields();
            // Pairs each field with each of its DescriptionAttribute instances and keeps those
            // whose text equals description exactly, case included; SingleOrDefault throws
            // InvalidOperationException if two members share a description.
            var field = fields
                            .SelectMany(f => f.GetCustomAttributes(
                                typeof(DescriptionAttribute), false), (
                                    f, a) => new { Field = f, Att = a })
                            .Where(a => ((DescriptionAttribute)a.Att)
                                .Description == description).SingleOrDefault();
            // No match returns default(T), which equals a member whose value is zero; a match
            // unboxes the field's raw constant value to T.
            return field == null ? default(T) : (T)field.Field.GetRawConstantValue();
        }
        /// <summary>
        /// Convertit un montant en string vers decimal avec gestion des . et de ,
        /// </summary>
        /// <param name="sChaine"></param>
        /// <returns></returns>
        public static decimal convertToDecimal(string sChaine)
        {
            decimal dResult;
            // The comma-to-dot form is tried first, then the dot-to-comma form. Which one parses
            // depends on the current culture. Text that fails both throws BRIDATOException
            // instead of returning zero.
            if (!decimal.TryParse(sChaine.Replace(",", "."), out dResult))
            {
                if (!decimal.TryParse(sChaine.Replace(".", ","), out dResult))
                {
                    throw new BRIDATOException("Format de la chaine est invalide.");
                }

            }
            return dResult;
        }
        /// <summary>
        /// Convertit un montant en string vers double avec gestion des . et de ,
        /// </summary>
        /// <param name="sChaine"></param>
        /// <returns></returns>
        public static double convertToDouble(string sChaine)
        {
            double dResult;
            // Same two-pass parse as convertToDecimal, for double: the comma-to-dot form first,
            // then the dot-to-comma form, then BRIDATOException.
            if (!double.TryParse(sChaine.Replace(",", "."), out dResult))
            {
                if (!double.TryParse(sChaine.Replace(".", ","), out dResult))
                {
                    throw new BRIDATOException("Format de la chaine est invalide.");
                }

            }
            return dResult;
        }

       
        public static bool isValideWebUrl(string urlWeb)
        {
            // Null or empty returns true, not false; callers that need a value must test for
            // emptiness themselves.
            if (string.IsNullOrEmpty(urlWeb))
            {
                return true;
            }
            Uri uriResult;
            return Uri.TryCreate(urlWeb, UriKind.Absolute, out uriResult)
                && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
        }
        /// <summary>
        /// Retourne une dictionnary des paramètres inclus dans l'url d'appel par la méthode GET du WebBrosser
        /// Retourne null en cas d'erreur
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Dictionary<string, string> getQueryFromUrl(Uri url)
        {
            try
            {
                // A URL that is not http or https gives null, the same result as any parsing
                // failure.
                if (isValideWebUrl(url.AbsoluteUri))
                {
                    // Drops the '?', splits pairs on '&' and each pair on '=', upper-casing key
                    // and value: "?id=5&mode=a" gives ID → 5 and MODE → A. A pair without '=', an
                    // empty query or a repeated key throws and ends in the null below; no URL
                    // decoding is done here.
                    return url.Query.Replace("?", "").Split('&').ToDictionary(x => x.Split('=')[0].ToUpper(), x => x.Split('=')[1].ToUpper());
                }
                return null;

            }
            catch 
            {

                return null;
            }
        }

        /// <summary>
        /// Vérifie la validité du siren
        /// </summary>
        /// <param name="siren"></param>
        /// <returns></returns>
        public static bool isSirenValide(string siren)
        {
            try
            {
                // Luhn.Check throws for empty, non-numeric, zero or wrongly sized input, and each
                // such case becomes false; a SIREN must have 9 digits.
                return Luhn.Check(siren, Luhn.LuhnCheckType.Siren);
            }
            catch { return false; }
        }
        /// <summary>
        /// Vérifie la validité du siret
        /// </summary>
        /// <param name="siret"></param>
        /// <returns></returns>
        public static bool isSiretValide(string siret)
        {
            try
            {
                // Same as isSirenValide, with a required length of 14 digits.
                return Luhn.Check(siret, Luhn.LuhnCheckType.Siret);
            }
            catch { return false; }
        }
        /// <summary>
        /// Récupère le pays à partir de l'iban
        /// </summary>
        /// <param name="iban"></param>
        /// <returns></returns>
        public static string getPaysFromIban(string iban)
        {
            // Null or one-character input returns an empty string instead of throwing in
            // Substring.
            if(string.IsNullOrEmpty(iban) || iban.Length<2) return "";
            // Only the first two characters are read, upper-cased, so "fr76…" and "FR76…" both
            // give "France"; codes not listed return "".
            switch (iban.ToUpper().Substring(0,2))
            {
                case "AL": return "Albanie";
                case "SA": return "Arabie Saoudite";
                case "DE": return "Allemagne";
                case "AD": return "Andorre";
                case "AT": return "Autriche";
                case "AZ": return "Azerbaidjan";
                case "BE": return "Belgique";
                case "BA": return "Bosnie Herzegovine";
                case "BG": return "Bulgarie";
                case "CY": return "Chypre";
                case "HR": return "Croatie";
                case "DK": return "Danemark";
                case "AE": return "Emirats Arabes Unis";
                case "ES": return "Espagne";
                case "EE": return "Estonie";
                case "FI": return "Finlande";
                // FR and GP share the same label.
                case "FR":
                case "GP": return "France";
                case "GE": return "Georgie";                
                case "GI": return "Gibraltar";
                case "GR": return "Grece";
                case "GL": return "Groenland";
                case "GG": return "Guernesey";                
                case "HU": return "Hongrie";
                case "BV": return "Ile Bouvet";
                case "FO": return "Iles feroe";                
                case "IM": return "Ile de Man";
                case "MU": return "Ile Maurice";
                case "SJ": return "Iles Svalbard et Jan Mayen";
                case "IE": return "Irlande";
                case "IS": return "Islande";
                case "IL": return "Israel";
                case "IT": return "Italie";
                case "JE": return "Jersey";
                case "KZ": return "Kazakhstan";
                case "KW": return "Koweit";                
                case "LV": return "Lettonie";
                case "LB": return "Liban";
                case "LI": return "Liechtenstein";
                case "LT": return "Lituanie";
                case "LU": return "Luxembourg";
                case "MK": return "Macedoine";
                case "MT": return "Malte";
                case "MA": return "Maroc";
                case "MR": return "Mauritanie";
                case "YT": return "Mayotte";
                case "MC": return "Monaco";
                case "ME": return "Montenegro";
                case "NO": return "Norvege";
                case "NC": return "Nouvelle caledonie";
                case "NL": return "Pays-Bas";
                case "PL": return "Pologne";
                case "PF": return "Polynesie francaise";
                case "PT": return "Portugal";
                case "DO": return "Republique Dominicaine";
                case "CZ": return "Republique Tchèque";
                case "RO": return "Roumanie";
                case "BH": return "Royame de Bahrein";
                case "GB": return "Royaume-Uni";
                case "SM": return "Saint Marin";
                case "PM": return "Saint Pierre et Miquelon";
                case "RS": return "Serbie";
                case "SK": return "Slovaquie";
                case "SI": return "Slovenie";
                case "SE": return "Suede";
                case "CH": return "Suisse";
                case "TF": return "Terres australes et antarctiques";
                case "TN": return "Tunisie";
                case "TR": return "Turquie";
                case "VA": return "Vatican";
                case "WF": return "Wallis et Futuna";
                
                default:
                    return "";
            }

        }
        


        /// <summary>
        /// Computes the Luhn checksum; the public overloads only choose a required length, and each
        /// ends in the private Check(string, int).
        /// </summary>
        private static class Luhn
        {
            /// <summary>
            /// Chooses the length enforced: 16 digits for CreditCard, 9 for Siren, 14 for Siret and
            /// none for None.
            /// </summary>
            internal enum LuhnCheckType
            {
                None,
                CreditCard,
                Siren,
                Siret
            }

            public static bool Check(long number)
            {
                return Check(number.ToString(), -1);
            }

            public static bool Check(string number)
            {
                return Check(number, -1);
            }

            /// <summary>
            /// A length of -1 disables the length test. Bad input throws rather than returning
            /// false, which is why the callers in the outer class wrap it in try/catch.
            /// </summary>
            private static bool Check(string number, int length)
            {
                if (string.IsNullOrEmpty(number)) throw new ArgumentNullException();
                if (length > -1 && number.Length != length) throw new ArgumentException();

                Int64 test;
                // The whole string must parse as Int64, so more than 19 digits throws; the value
                // must also be positive, so "000000000" is rejected even though its digit sum is
                // 0.
                if (!Int64.TryParse(number, out test)) throw new ArgumentException();
                if (!(test > 0)) throw new ArgumentOutOfRangeException();


                int sumTable = number.Length;
                int sum = 0;
                int digit = 0;
                int addend = 0;
                bool timesTwo = false;

                // Digits are read starting from the rightmost one, which is taken as is; every
                // second digit going left is doubled.
                for (int i = sumTable; i > 0; i--)
                {
                    digit = int.Parse(number[i - 1].ToString());


                    if (timesTwo == false)
                        addend = digit * 1;
                    else
                        addend = digit * 2;

                    // A doubled digit of 10 to 18 is replaced by the sum of its two digits, which
                    // is the same as subtracting 9: 7 × 2 = 14 becomes 5.
                    if (addend >= 10)
                        addend = addend - 9;


                    sum += addend;


                    if (timesTwo)
                        timesTwo = false;
                    else
                        timesTwo = true;

                }
                // Valid when the total is a multiple of 10: for "18", 8 plus 1 × 2 gives 10 and
                // passes, while "19" gives 11 and fails.
                return (sum % 10) == 0;
            }

            public static bool Check(long number, LuhnCheckType checkType)
            {
                return Check(number.ToString(), checkType);
            }

            public static bool Check(string number, LuhnCheckType checkType)
            {
                // None and any other value apply no length constraint.
                switch (checkType)
                {
                    case LuhnCheckType.CreditCard:
                        return Check(number, 16);
                    case LuhnCheckType.Siren:
                        return Check(number, 9);
                    case LuhnCheckType.Siret:
                        return Check(number, 14);
                    case LuhnCheckType.None:
                        return Check(number, -1);
                    default:
                        return Check(number, -1);
                }
            }
        }
        /// <summary>
        /// Vérifie la validité de l'email
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool isValidEmail(string email)
        {
            try
            {
                // MailAddress throws on a null or malformed address, and the catch turns that into
                // false.
                var addr = new MailAddress(email);
                return addr.Address == email.Trim();
            }
            catch
            {
                return false;
            }
        }
    }
}

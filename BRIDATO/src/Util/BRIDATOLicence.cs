/*
 * Validates a licence key against a name and a city, then exposes its expiry date, unit count,
 * option number and flags through getters. analyseLicence must run first, since every field is
 * filled there. The key's outer two characters carry a checksum. Some inner characters give a
 * third shift seed, and the name and city give the other two. Together the seeds build a rotated
 * alphabet and drive a three-way shift cipher that recovers a payload. A 26-character key gives a
 * fixed hex layout; any other length switches to an extended alphabet whose payload is expanded
 * into XML and read by path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BRIDATO.Util
{
    [System.Reflection.Obfuscation(Exclude = false, ApplyToMembers = true, StripAfterObfuscation = true)]
    internal sealed class BRIDATOLicence
    {
        internal List<object> options;
        private bool bmodeStr;

        private string sMsgErreur;
        private string sDateValidite;
        private bool bIGedIllimite;
        private bool bIDepotIllimite;
        private bool bIComptaIllimite;
        private bool bICompteIllimite;
        /// <summary>
        /// Expiry date taken from the decoded payload; analyseLicence throws if it is already in
        /// the past.
        /// </summary>
        private DateTime validité;
        private int iNbUnitAZCD;
        private int iNbUnitAZCDUtilisé;
        private int iNbOption;


        /// <summary>
        /// Throws BRIDATOException on a null, empty, malformed or expired key. The key needs at
        /// least 26 characters for the Substring calls below, otherwise they throw
        /// ArgumentOutOfRangeException. licenceweb changes how the option number and unit count are
        /// assigned.
        /// </summary>
        internal void analyseLicence(string nom, string ville, string licence, bool licenceweb = true)
        {
            string clepart;
            string clecle;
            int i;
            int y;
            int z;
            int iv;
            string says;
            int CRC;

            if (string.IsNullOrEmpty( licence))
            {
                throw new BRIDATOException("Licence incorrecte");
            }

            // The middle part carries both the ciphertext and the third seed; the first and last
            // characters are set aside as the checksum.
            clepart = licence.Substring(1, licence.Length - 2);
            clecle = licence.Substring(0, 1) + licence.Substring(licence.Length - 1, 1);

            // Name and city become the first two shift seeds, so the same key fails under a
            // different name or city.
            i = calculCRCCleCrypte(nom);
            y = calculCRCCleCrypte(ville);

            string sCle = "";
            string sCles = "";
            // In the first 24 middle characters, every third one (j = 2, 5, 8...) goes to the seed
            // and the rest to the ciphertext. That gives 8 hex digits for z and 16 cipher
            // characters, plus any characters past 24.
            for (int j = 0; j < 24; j++)
            {
                int t = j % 3;
                if (t == 2) sCles = sCles + clepart.Substring(j, 1);
                else sCle = sCle + clepart.Substring(j, 1);
            }
            sCle = sCle + clepart.Substring(24);
            z = int.Parse(sCles, System.Globalization.NumberStyles.HexNumber);
            // Must be set before decrypte, because construireAlphabet reads bmodeStr to choose
            // between the 36-character and 46-character alphabets.
            bmodeStr = licence.Length != 26;
            says = decrypte(sCle, i, y, z);

            // The two outer characters read as one hex byte, 0 to 255, must equal the checksum of
            // the decrypted payload.
            iv = int.Parse(clecle, System.Globalization.NumberStyles.HexNumber);
            CRC = CalCulCRC(says);

            if (iv != CRC)
            {
                throw new BRIDATOException("Licence incorrecte");
            }

            iNbUnitAZCD = 0;
            iNbUnitAZCDUtilisé = 0;
            bIGedIllimite = false;
            bIComptaIllimite = false;
            bIDepotIllimite = false;
            bICompteIllimite = false;

            if (bmodeStr == false)
            {
                // Short form: the first 8 payload characters are the option number in hex and the
                // next 8 a yyyyMMdd date.
                iNbOption = int.Parse(says.Substring(0, 8), System.Globalization.NumberStyles.HexNumber);
                string datestr = says.Substring(8, 8);
                if (!BRIDATODate.DateValide(datestr, BRIDATODate.Format.AAAAMMJJ))
                {
                    throw new BRIDATOException("Licence incorrecte");
                }
                validité = BRIDATODate.DateChaineVersDateTime(datestr, BRIDATODate.Format.AAAAMMJJ);
                // Negative ticks mean the expiry date is earlier than the current moment.
                if ((validité - DateTime.Now).Ticks < 0)
                {
                    throw new BRIDATOException("Licence expirée");
                }
                // For the web variant the decoded number becomes the unit count, the option number
                // is zeroed and the deposit flag is set.
                if (licenceweb) //como web
                {
                    
                    iNbUnitAZCD = iNbOption;
                    iNbOption = 0;
                    bIDepotIllimite = true;
                }
            }
            else
            {

                // The extended payload is letter-encoded markup, expanded here and parsed as XML.
                string day = migredata(says);

                BRIDATO.SQL.Util.BRIDATOXml xml = new BRIDATO.SQL.Util.BRIDATOXml(day, true);

                string stmp;

                // Paths start at DOCUMENT because migredata wraps the payload in that root
                // element.
                stmp= xml.getvalue("DOCUMENT/S/D", (int)0);
                if (!BRIDATODate.DateValide(stmp, BRIDATODate.Format.AAAAMMJJ))
                {
                    throw new BRIDATOException("Licence incorrecte");
                }
                validité = BRIDATODate.DateChaineVersDateTime(stmp, BRIDATODate.Format.AAAAMMJJ);
                if ((validité - DateTime.Now).Ticks < 0)
                {
                    throw new BRIDATOException("Licence expirée");
                }

                // Units, GED and deposit flags always come from the XML; a flag counts only when
                // its value is exactly "1".
                iNbUnitAZCD = Convert.ToInt32(xml.getvalue("DOCUMENT/S/U", (int)0));
                bIGedIllimite = xml.getvalue("DOCUMENT/S/G", (int)0) == "1";
                bIDepotIllimite = xml.getvalue("DOCUMENT/S/O", (int)0) == "1";

                // The option number is read from the key only for the non-web variant.
                if (licenceweb) //como web
                {
                    iNbOption = 0;
                }
                else
                {
                    iNbOption = Convert.ToInt32(xml.getvalue("DOCUMENT/S/I", (int)0));
                }
                
            }


        }


        public int getidOption()
        {
            return iNbOption;
        }

        public int getnbUnit()
        {
            return iNbUnitAZCD;
        }


        public int getnbUnitUtilisées()
        {
            return iNbUnitAZCDUtilisé;
        }

        public DateTime getdateValidité()
        {
            return validité;
        }

        public bool isiGedIllimité()
        {
            return bIGedIllimite;
        }

        public bool isiDepotIllimité()
        {
            return true;
        }

        public bool isiComptaIllimité()
        {
            return bIComptaIllimite;
        }

        public bool isiCompteIllimité()
        {
            return bICompteIllimite;
        }

        /// <summary>
        /// True when the key was the extended, XML-carrying form, meaning its length was not 26.
        /// </summary>
        public bool clefAvance()
        {
            return bmodeStr;
        }
        /// <summary>
        /// conversion de script string en xml
        /// </summary>
        /// <param name="scle"></param>
        /// <returns></returns>

        private string migredata(string scle)
        {
            string xml = scle;

            xml = xml.Replace("a", "></");
            xml = xml.Replace("b", "><");
            xml = xml.Replace("c", "</");
            xml = xml.Replace("d", "<");
            xml = xml.Replace("e", ">");
            xml = xml.Replace("f", "=");
            xml = xml.Replace("g", " ");
            xml = xml.Replace("h", "\"\"");
            xml = xml.Replace("i", "'");
            // Runs last because its expansion contains i and d, which the earlier replacements
            // would otherwise rewrite.
            xml = xml.Replace("j", "id=\"id0\"");

            
                xml = "<?xml version=\"1.0\"?><DOCUMENT xmlns:SOAP_ENC=\"http://schemas.xmlsoap.org/soap/encoding/\">" + xml + "</DOCUMENT>";

            return xml;
        }


        /// <summary>
        /// XORs the character codes together, using 255 minus the code at even positions. For "AB":
        /// 65 XOR (255 − 66 = 189) = 252. For ASCII input the result stays within 0–255, matching
        /// the two-hex-digit checksum.
        /// </summary>
        private int CalCulCRC(string cle)
        {
            int r;
            int c;
            char l;
            int i;

            r = 0;
            c = 1;

            string laCle = cle;

            for (i = 0; i < laCle.Length; i++)
            {
                l = laCle[i];

                if (!(IsOdd(c)))
                {
                    r = r ^ (255 - l);
                }
                else
                {
                    r = r ^ l;
                }
                c += 1;
            }
            return r;
        }

        /// <summary>
        /// Shifts each character backwards in the rotated alphabet. Positions 0, 3, 6… use iy,
        /// positions 1, 4, 7… use iz, and positions 2, 5, 8… use ix, each reduced modulo the
        /// alphabet length.
        /// </summary>
        private string decrypte(string scle, int ix, int iy, int iz)
        {
            string sRetour;
            char[] tabAlphabet;
            // Reducing the seeds modulo the length keeps each shift under one full turn, so
            // trouveLettre needs at most one wrap.
            int dix = ix % construireAlphabet(ix, iy, iz).Length;
            int diy = iy % construireAlphabet(ix, iy, iz).Length;
            int diz = iz % construireAlphabet(ix, iy, iz).Length;


            sRetour = "";

            tabAlphabet = construireAlphabet(ix, iy, iz);

            for (int i = 0; i < scle.Length; i++)
            {
                switch ((i + 1) % 3)
                {
                    case 0:
                        sRetour = sRetour + trouveLettre(tabAlphabet, scle[i], -dix);
                        break;
                    case 1:
                        sRetour = sRetour + trouveLettre(tabAlphabet, scle[i], -diy);
                        break;
                    case 2:
                        sRetour = sRetour + trouveLettre(tabAlphabet, scle[i], -diz);
                        break;
                }
            }

            return sRetour;
        }

        /// <summary>
        /// Inverse of decrypte: the same position-to-seed mapping, with forward shifts.
        /// </summary>
        private string crypte(string scle, int ix, int iy, int iz)
        {
            string sRetour;
            char[] tabAlphabet;
            int dix = ix % construireAlphabet(ix, iy, iz).Length;
            int diy = iy % construireAlphabet(ix, iy, iz).Length;
            int diz = iz % construireAlphabet(ix, iy, iz).Length;


            sRetour = "";
            tabAlphabet = construireAlphabet(ix, iy, iz);

            for (int i = 0; i < scle.Length; i++)
            {
                switch ((i + 1) % 3)
                {
                    case 0:
                        sRetour = sRetour + trouveLettre(tabAlphabet, scle[i], dix);
                        break;
                    case 1:
                        sRetour = sRetour + trouveLettre(tabAlphabet, scle[i], diy);
                        break;
                    case 2:
                        sRetour = sRetour + trouveLettre(tabAlphabet, scle[i], diz);
                        break;
                }
            }

            return sRetour;
        }

        /// <summary>
        /// Characters outside the alphabet pass through unchanged. Otherwise the index moves by
        /// iDecalage with one wrap; with 36 characters, index 34 shifted by +5 gives 39, then 3.
        /// </summary>
        private char trouveLettre(char[] alphabet, char caractere, int iDecalage)
        {
            var lalphabet = new List<char>(alphabet);
            int quoi = lalphabet.IndexOf(caractere);
            if (quoi == -1)
            {
                return caractere;
            }
            quoi += iDecalage;

            if (quoi >= lalphabet.Count)
            {
                quoi -= lalphabet.Count;
            }
            if (quoi < 0)
            {
                quoi += lalphabet.Count;
            }
            return lalphabet[quoi];
        }

        /// <summary>
        /// Builds 0–9 and A–Z, plus a–j in extended mode. nbcar = (ix XOR iy XOR iz) modulo the
        /// count decides the rotation. Characters from the end down to index nbcar come first in
        /// reverse order, followed by the first nbcar characters in their original order. With
        /// nbcar = 2 the result is Z, Y, …, 2, then 0, 1.
        /// </summary>
        private char[] construireAlphabet(int ix, int iy, int iz)
        {
            var alphabet = new List<char>();
            var _result = new List<char>();
            int nbcar;
            int x;
            x = 0;

            x = x ^ ix;
            x = x ^ iy;
            x = x ^ iz;
            if (!bmodeStr)
            {
                for (int i = (int)'0'; i < (int)':'/*digit9 + 1*/; i++)
                {
                    alphabet.Add((char)i);
                }
                for (int i = (int)'A'; i < (int)'Z' + 1; i++)
                {
                    alphabet.Add((char)i);
                }

            }
            else
            {
                for (int i = (int)'0'; i < (int)':' /*digit9+1*/; i++)
                {
                    alphabet.Add((char)i);
                }
                for (int i = (int)'A'; i < (int)'['; i++)
                {
                    alphabet.Add((char)i);
                }

                for (int i = (int)'a'; i <(int)'k' /*('j' + 1)*/; i++)
                {
                    alphabet.Add((char)i);
                }
            }

            nbcar = x % alphabet.Count;
            for (int i = alphabet.Count; i > nbcar; i--)
            {
                _result.Add(alphabet[i - 1]);
            }
            for (int i = 0; i < nbcar; i++)
            {
                _result.Add(alphabet[i]);
            }

            return _result.ToArray();
        }

        /// <summary>
        /// Upper-cases the text, then XORs the character codes, shifting every second code left by
        /// 16 bits. For "AB": 65 XOR (66 &lt;&lt; 16) = 4325441.
        /// </summary>
        private int calculCRCCleCrypte(string cle)
        {
            string cleMaj;
            int result;
            int iprime;
            cleMaj = cle.ToUpper();
            result = 0;
            iprime = 1;
            int index;
            int value;

            String locle = cleMaj;
            for (index = 0; index < locle.Length; index++)
            {
                char locarac = locle[index];

                value = (int)locarac;

                if (!IsOdd(iprime))
                {
                    value = value << 16;
                }

                result = result ^ value;
                iprime += 1;
            }

            return result;
        }

        private Boolean IsOdd(int value)
        {
            return (value % 2) != 0;
        }
    }
}

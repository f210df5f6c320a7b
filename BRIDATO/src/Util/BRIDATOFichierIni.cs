using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BRIDATO.Util
{
    /// <summary>
    /// Reads an INI file ([SECTION] then key=value lines; ';' starts a comment) as the Windows
    /// profile calls do: sections and keys are found whatever their case, and a line without '='
    /// is a key with an empty value. A file with a byte order mark is read in that encoding, any
    /// other in Windows-1252.
    /// </summary>
    public class BRIDATOFichierIni
    {
        private readonly Dictionary<string, List<KeyValuePair<string, string>>> sections =
            new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.OrdinalIgnoreCase);

        public BRIDATOFichierIni(string cheminFichier)
        {
            List<KeyValuePair<string, string>> section = null;
            BRIDATOMemoryStream lecteur = new BRIDATOMemoryStream(File.ReadAllBytes(cheminFichier));
            string ligne;
            while ((ligne = lecteur.ReadLine()) != null)
            {
                ligne = ligne.Trim();
                if (ligne.Length == 0 || ligne[0] == ';') continue;
                if (ligne[0] == '[' && ligne.EndsWith("]"))
                {
                    string nom = ligne.Substring(1, ligne.Length - 2).Trim();
                    if (!sections.TryGetValue(nom, out section))
                        sections[nom] = section = new List<KeyValuePair<string, string>>();
                    continue;
                }
                if (section == null) continue;
                int egal = ligne.IndexOf('=');
                string cle = egal < 0 ? ligne : ligne.Substring(0, egal).Trim();
                string valeur = egal < 0 ? "" : ligne.Substring(egal + 1).Trim();
                section.Add(new KeyValuePair<string, string>(cle, valeur));
            }
        }

        /// <summary>The value of the first key of that name in the section, else the default.</summary>
        public string GetSetting(string section, string cle, string valeurParDefaut)
        {
            if (sections.TryGetValue(section, out List<KeyValuePair<string, string>> cles))
                foreach (KeyValuePair<string, string> c in cles)
                    if (string.Equals(c.Key, cle, StringComparison.OrdinalIgnoreCase))
                        return c.Value;
            return valeurParDefaut;
        }

        /// <summary>The keys of the section in file order; none for a missing section.</summary>
        public string[] EnumSection(string section)
        {
            List<string> cles = new List<string>();
            if (sections.TryGetValue(section, out List<KeyValuePair<string, string>> valeurs))
                foreach (KeyValuePair<string, string> c in valeurs)
                    if (!cles.Exists(T => string.Equals(T, c.Key, StringComparison.OrdinalIgnoreCase)))
                        cles.Add(c.Key);
            return cles.ToArray();
        }

        /// <summary>
        /// Reads text line by line; CR, LF and CRLF all end a line. ReadLine gives null at the end.
        /// </summary>
        public class BRIDATOMemoryStream
        {
            private readonly StringReader lecteur;

            public BRIDATOMemoryStream(string texte)
            {
                lecteur = new StringReader(texte ?? "");
            }

            internal BRIDATOMemoryStream(byte[] contenu)
            {
                Encoding encodage = Encoding.GetEncoding(1252);
                int debut = 0;
                if (contenu.Length >= 3 && contenu[0] == 0xEF && contenu[1] == 0xBB && contenu[2] == 0xBF) { encodage = Encoding.UTF8; debut = 3; }
                else if (contenu.Length >= 2 && contenu[0] == 0xFF && contenu[1] == 0xFE) { encodage = Encoding.Unicode; debut = 2; }
                else if (contenu.Length >= 2 && contenu[0] == 0xFE && contenu[1] == 0xFF) { encodage = Encoding.BigEndianUnicode; debut = 2; }
                lecteur = new StringReader(encodage.GetString(contenu, debut, contenu.Length - debut));
            }

            public string ReadLine()
            {
                return lecteur.ReadLine();
            }
        }
    }
}

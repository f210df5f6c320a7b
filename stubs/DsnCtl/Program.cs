// Stand-in for the official DSN controller DSN-CTL (a Windows program, downloaded and installed
// from its publisher, that can't be had here). ControleDSN (003) finds it through the registry
// (key ...\Uninstall\DSN-CTL-<version>_is1, value InstallLocation: scripts/dsnctl.sh writes it),
// runs it as "DSN-CTL-<version>.exe /###CTLP <parameter file>" and reads its exit code and the
// report <file>_BILAN.XML. This one checks only the form of each line of the file
// (Sxx.Gxx.xx.xxx,'value', the value not empty): each line that does not have it gives one
// anomaly (M001 malformed line, M002 empty value), placed under its declaration and, inside an
// individual, with the individual's and the contract's identifiers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace DsnCtl
{
    internal static class Program
    {
        /// <summary>Une ligne de DSN : rubrique, virgule, valeur entre apostrophes.</summary>
        private static readonly Regex formeLigne = new Regex(@"^S\d{2}\.G\d{2}\.\d{2}\.\d{3},'.*'$");

        private static readonly Encoding ansi = Encoding.GetEncoding(1252);

        /// <summary>
        /// Codes de sortie lus par ControleDSN : 0 aucune anomalie, 1 anomalies (bilan écrit),
        /// 30 nom de fichier absent, 32 fichier vide ou illisible, 38 bilan xml non écrit,
        /// 40 clé d'autorisation absente, 99 fin anormale.
        /// </summary>
        private static int Main(string[] args)
        {
            try
            {
                // "/###CTLP <fichier de paramètres>" : le chemin n'est pas entre guillemets.
                if (args.Length < 2 || args[0] != "/###CTLP")
                {
                    return 99;
                }
                Dictionary<string, string> parametres = LireParametres(string.Join(" ", args.Skip(1)));
                if (string.IsNullOrWhiteSpace(Valeur(parametres, "LICENCE")))
                {
                    return 40;
                }
                string fichierDsn = Valeur(parametres, "DSN");
                if (string.IsNullOrEmpty(fichierDsn))
                {
                    return 30;
                }
                if (!File.Exists(fichierDsn) || new FileInfo(fichierDsn).Length == 0)
                {
                    return 32;
                }

                int maxAno = int.TryParse(Valeur(parametres, "MAX_ANO"), out int max) ? max : 300;
                string[] exclues = (Valeur(parametres, "EX_ANO") ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string[] lignes = File.ReadAllLines(fichierDsn, ansi);

                int nbAnomalies = 0;
                if (Valeur(parametres, "BILAN_XML") != "0")
                {
                    string repBilan = Valeur(parametres, "REP_BILAN");
                    if (string.IsNullOrEmpty(repBilan))
                    {
                        repBilan = Path.GetDirectoryName(Path.GetFullPath(fichierDsn));
                    }
                    string bilan = Path.Combine(repBilan, Path.GetFileNameWithoutExtension(fichierDsn) + "_BILAN.XML");
                    try
                    {
                        nbAnomalies = EcrireBilan(lignes, bilan, maxAno, exclues);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        return 38;
                    }
                }
                else
                {
                    nbAnomalies = lignes.Count(l => Anomalie(l, out _, out _));
                }
                return nbAnomalies == 0 ? 0 : 1;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 99;
            }
        }

        /// <summary>Lit les lignes CLE=valeur du fichier de paramètres (code page Windows).</summary>
        private static Dictionary<string, string> LireParametres(string fichier)
        {
            var parametres = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string ligne in File.ReadAllLines(fichier, ansi))
            {
                int egal = ligne.IndexOf('=');
                if (egal > 0)
                {
                    parametres[ligne.Substring(0, egal).Trim()] = ligne.Substring(egal + 1).Trim();
                }
            }
            return parametres;
        }

        private static string Valeur(Dictionary<string, string> parametres, string cle)
        {
            return parametres.TryGetValue(cle, out string valeur) ? valeur : null;
        }

        /// <summary>
        /// Écrit le bilan : les anomalies de l'envoi (hors déclaration) sous ENVOI, puis un
        /// DECLARATION par S20.G00.05.004 du fichier avec ses anomalies. Renvoie le nombre
        /// d'anomalies écrites.
        /// </summary>
        private static int EcrireBilan(string[] lignes, string bilan, int maxAno, string[] exclues)
        {
            // Rubrique et valeur de chaque ligne, lues même sur une ligne mal formée.
            var rubriques = lignes.Select(LireRubrique).ToArray();

            var envoi = new List<int>();
            var declarations = new List<KeyValuePair<string, List<int>>>();
            List<int> courante = null;
            for (int i = 0; i < lignes.Length; i++)
            {
                string rubrique = rubriques[i].Key;
                // Une déclaration va de son S20.G00.05.001 à la suivante ou au total de l'envoi (S90).
                if (rubrique == "S20.G00.05.001" || (courante == null && (rubrique.StartsWith("S20") || rubrique.StartsWith("S21"))))
                {
                    courante = new List<int>();
                    declarations.Add(new KeyValuePair<string, List<int>>(null, courante));
                }
                else if (rubrique.StartsWith("S90"))
                {
                    courante = null;
                }
                if (rubrique == "S20.G00.05.004" && courante != null)
                {
                    declarations[declarations.Count - 1] = new KeyValuePair<string, List<int>>(rubriques[i].Value, courante);
                }
                (courante ?? envoi).Add(i);
            }

            int nb = 0;
            var reglages = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter xml = XmlWriter.Create(bilan, reglages))
            {
                xml.WriteStartElement("BILAN");
                xml.WriteStartElement("ENVOI");
                foreach (int i in envoi)
                {
                    EcrireAnomalie(xml, lignes, rubriques, i, ref nb, maxAno, exclues);
                }
                xml.WriteEndElement();
                foreach (var declaration in declarations)
                {
                    xml.WriteStartElement("DECLARATION");
                    xml.WriteAttributeString("S20.G00.05.004", declaration.Key ?? "");
                    foreach (int i in declaration.Value)
                    {
                        EcrireAnomalie(xml, lignes, rubriques, i, ref nb, maxAno, exclues);
                    }
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
            return nb;
        }

        /// <summary>
        /// Rubrique (le texte avant la première virgule) et valeur (le reste, sans les
        /// apostrophes qui l'entourent) d'une ligne.
        /// </summary>
        private static KeyValuePair<string, string> LireRubrique(string ligne)
        {
            int virgule = ligne.IndexOf(',');
            if (virgule < 0)
            {
                return new KeyValuePair<string, string>(ligne.Length > 14 ? ligne.Substring(0, 14) : ligne, "");
            }
            string valeur = ligne.Substring(virgule + 1);
            if (valeur.StartsWith("'")) valeur = valeur.Substring(1);
            if (valeur.EndsWith("'")) valeur = valeur.Substring(0, valeur.Length - 1);
            return new KeyValuePair<string, string>(ligne.Substring(0, virgule), valeur);
        }

        /// <summary>Vrai si la ligne est mal formée (M001) ou sans valeur (M002).</summary>
        private static bool Anomalie(string ligne, out string code, out string texte)
        {
            if (!formeLigne.IsMatch(ligne))
            {
                code = "M001";
                texte = "La ligne n'a pas la forme Sxx.Gxx.xx.xxx,'valeur'.";
                return true;
            }
            code = "M002";
            texte = "La rubrique est écrite sans valeur.";
            return ligne.EndsWith(",''");
        }

        /// <summary>Écrit l'anomalie de la ligne i si elle est mal formée ou sans valeur.</summary>
        private static void EcrireAnomalie(XmlWriter xml, string[] lignes, KeyValuePair<string, string>[] rubriques, int i,
            ref int nb, int maxAno, string[] exclues)
        {
            if (!Anomalie(lignes[i], out string code, out string texte) || exclues.Contains(code) || nb >= maxAno)
            {
                return;
            }
            nb++;
            xml.WriteStartElement("ANOMALIE");
            xml.WriteAttributeString("ERRCOD", code);
            xml.WriteStartElement("RUBRIQUE");
            xml.WriteAttributeString("CODRUB", rubriques[i].Key);
            xml.WriteAttributeString("VALRUB", rubriques[i].Value);
            xml.WriteEndElement();
            xml.WriteStartElement("ERREUR");
            xml.WriteAttributeString("NUMLIGNE", (i + 1).ToString());
            xml.WriteAttributeString("DESC", code + " / Format / " + texte);
            xml.WriteEndElement();
            EcrireSalarie(xml, rubriques, i);
            xml.WriteEndElement();
        }

        /// <summary>
        /// Dans un individu (S21.G00.30), son matricule (S21.G00.30.019) et, dans un contrat
        /// (de S21.G00.40.001 jusqu'au contrat suivant ou au premier versement S21.G00.50), la
        /// date de début, le numéro et le libellé d'emploi du contrat.
        /// </summary>
        private static void EcrireSalarie(XmlWriter xml, KeyValuePair<string, string>[] rubriques, int i)
        {
            int debut = i;
            while (debut >= 0 && rubriques[debut].Key.StartsWith("S21") && rubriques[debut].Key != "S21.G00.30.001")
            {
                debut--;
            }
            if (debut < 0 || rubriques[debut].Key != "S21.G00.30.001")
            {
                return;
            }
            int fin = debut + 1;
            while (fin < rubriques.Length && rubriques[fin].Key.StartsWith("S21") && rubriques[fin].Key != "S21.G00.30.001")
            {
                fin++;
            }
            string matricule = Chercher(rubriques, debut, fin, "S21.G00.30.019");
            if (matricule == null)
            {
                return;
            }
            xml.WriteStartElement("SALARIE");
            xml.WriteAttributeString("MATRICULE", matricule);
            int contrat = i;
            while (contrat > debut && rubriques[contrat].Key != "S21.G00.40.001" && !rubriques[contrat].Key.StartsWith("S21.G00.50"))
            {
                contrat--;
            }
            if (rubriques[contrat].Key == "S21.G00.40.001")
            {
                int finContrat = contrat + 1;
                while (finContrat < fin && rubriques[finContrat].Key != "S21.G00.40.001" && !rubriques[finContrat].Key.StartsWith("S21.G00.50"))
                {
                    finContrat++;
                }
                xml.WriteAttributeString("DATDEBCONTRAT", rubriques[contrat].Value);
                EcrireAttribut(xml, "NUMCONTRAT", Chercher(rubriques, contrat, finContrat, "S21.G00.40.009"));
                EcrireAttribut(xml, "LIBEMPLOI", Chercher(rubriques, contrat, finContrat, "S21.G00.40.006"));
            }
            xml.WriteEndElement();
        }

        private static string Chercher(KeyValuePair<string, string>[] rubriques, int debut, int fin, string rubrique)
        {
            for (int j = debut; j < fin; j++)
            {
                if (rubriques[j].Key == rubrique)
                {
                    return rubriques[j].Value;
                }
            }
            return null;
        }

        private static void EcrireAttribut(XmlWriter xml, string nom, string valeur)
        {
            if (valeur != null)
            {
                xml.WriteAttributeString(nom, valeur);
            }
        }
    }
}

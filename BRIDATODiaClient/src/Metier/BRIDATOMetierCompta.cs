using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Lecture de la production comptable (programme extérieur) d'un pôle de production : ses
    /// sécurités, ses dossiers et, par cabinet et dossier, les comptes clients et leurs collectifs.
    /// La production tient chaque environnement dans &lt;répertoire&gt;/&lt;code&gt;.xml, où le répertoire
    /// est le paramètre COMPTA / REPERTOIRE_PRODUCTION et le code celui du pôle (POLE) : un code
    /// qui ne désigne aucun environnement donne une FileNotFoundException.
    /// </summary>
    public class BRIDATOMetierCompta
    {
        /// <summary>Une sécurité (profil d'accès) de la production.</summary>
        public class Securite
        {
            public string Code { get; set; }
        }

        /// <summary>Un dossier de la production.</summary>
        public class DossierCompta
        {
            public string Code { get; set; }
        }

        /// <summary>Fichier de l'environnement de la production comptable du pôle.</summary>
        private readonly string sFichierEnvironnement;

        public BRIDATOMetierCompta(int polId, BRIDATOBddDiaClientCnx cnx)
        {
            BRIDATOEnrPole pole = new BRIDATOTablePole(cnx).SelectUnEnregistrement((long)polId)
                ?? throw new BRIDATOException("Le pôle de production " + polId + " n'existe pas.");
            string repertoire = cnx.parametresWeb.getParam("COMPTA", "REPERTOIRE_PRODUCTION");
            if (repertoire == "") throw new BRIDATOException("Le répertoire de la production comptable n'est pas paramétré (COMPTA / REPERTOIRE_PRODUCTION).");
            sFichierEnvironnement = Path.Combine(repertoire, pole.sCodeProdCompta + ".xml");
        }

        public List<Securite> GetSecurites()
        {
            return environnement().Elements("securite").Select(s => new Securite { Code = (string)s.Attribute("code") }).ToList();
        }

        /// <summary>
        /// Les dossiers de tous les cabinets de l'environnement.
        /// </summary>
        public List<DossierCompta> GetDossiersCompta()
        {
            return environnement().Elements("cabinet").Elements("dossier").Select(d => new DossierCompta { Code = (string)d.Attribute("code") }).ToList();
        }

        /// <summary>
        /// Les comptes de tiers du dossier rattachés à un collectif client.
        /// </summary>
        public List<CompteClient> GetComptesClients(string codeCabinet, string codeDossier)
        {
            XElement dossier = trouveDossier(codeCabinet, codeDossier);
            if (dossier == null) return new List<CompteClient>();
            HashSet<string> collectifs = new HashSet<string>(collectifsClients(dossier).Select(c => (string)c.Attribute("code")));
            return dossier.Elements("tiers").Where(t => collectifs.Contains((string)t.Attribute("collectif")))
                .Select(t => new CompteClient { Code = (string)t.Attribute("code"), Libelle = (string)t.Attribute("libelle"), CodeCollectifRattache = (string)t.Attribute("collectif") })
                .ToList();
        }

        /// <summary>
        /// Les comptes collectifs clients du dossier.
        /// </summary>
        public List<CompteClientCollectif> GetComptesClientsCollectifs(string codeCabinet, string codeDossier)
        {
            XElement dossier = trouveDossier(codeCabinet, codeDossier);
            if (dossier == null) return new List<CompteClientCollectif>();
            return collectifsClients(dossier).Select(c => new CompteClientCollectif { Code = (string)c.Attribute("code"), Libelle = (string)c.Attribute("libelle") }).ToList();
        }

        /// <summary>
        /// Les collectifs clients : ceux de la classe 41 (clients et comptes rattachés) du plan comptable.
        /// </summary>
        private static IEnumerable<XElement> collectifsClients(XElement dossier)
        {
            return dossier.Elements("collectif").Where(c => ((string)c.Attribute("code") ?? "").StartsWith("41"));
        }

        /// <summary>
        /// Le dossier du cabinet dans l'environnement ; s'il n'y est pas, l'erreur est journalisée
        /// (métier Compta) et le résultat est null.
        /// </summary>
        private XElement trouveDossier(string codeCabinet, string codeDossier)
        {
            XElement dossier = environnement().Elements("cabinet").Where(c => (string)c.Attribute("code") == codeCabinet)
                .Elements("dossier").FirstOrDefault(d => (string)d.Attribute("code") == codeDossier);
            if (dossier == null)
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Compta, BRIDATOEnumLogClasse.erreur, "Le dossier " + codeDossier + " du cabinet " + codeCabinet + " n'existe pas dans la production comptable.");
            return dossier;
        }

        /// <summary>
        /// L'environnement, relu à chaque appel (la production le modifie).
        /// </summary>
        private XElement environnement()
        {
            return XDocument.Load(sFichierEnvironnement).Root;
        }
    }

    /// <summary>
    /// Un compte client (compte de tiers) d'un dossier de la production comptable.
    /// </summary>
    public class CompteClient
    {
        public string Code { get; set; }
        public string Libelle { get; set; }
        /// <summary>Code du compte collectif auquel le compte est rattaché.</summary>
        public string CodeCollectifRattache { get; set; }
    }

    /// <summary>
    /// Un compte collectif client d'un dossier de la production comptable.
    /// </summary>
    public class CompteClientCollectif
    {
        public string Code { get; set; }
        public string Libelle { get; set; }
    }
}

/*
 * Builds a MetierEditionPaieCT per test over its own temporary directory and two MySQL bases,
 * calls the payroll editions with an output file there, and reads back the lines the engine wrote.
 * erreurs.txt shows the header in full: edition title, cabinet, command directory, dossier base,
 * common base, then the edition's own parameters; the other checks look at one or two lines. The
 * other tests check that a later Jet initialisation replaces the MySQL bases for the next edition,
 * and that a failed write comes back as a DelphiException.
 */
using System;
using System.IO;
using System.Linq;
using Bridato.UtilsDivers.LiaisonDelphi;
using SoltaZa.Metier.Editions;
using Xunit;

namespace Tests.Controle
{
    /// <summary>
    /// The payroll print-outs through MetierEditionPaieCT: MetierEditionPaie builds its engine over the
    /// native BridatoEditionDsn.dll (the stand-in stubs/BridatoEditionDsn, built by
    /// scripts/editiondsn.sh and mapped by BRIDATO.dll.config), which writes what each edition asked.
    /// </summary>
    public class EditionsTests
    {
        /// <summary>
        /// One directory per test class instance; xUnit builds a new instance for each test, so the
        /// tests do not share output files. Ten hex characters of a GUID keep the name short.
        /// </summary>
        private readonly string rep = Path.Combine(Path.GetTempPath(), "editions_" + Guid.NewGuid().ToString("N").Substring(0, 10));

        /// <summary>
        /// Creates the directory before the engine may write in it, and sets cabinet and command
        /// directory before DefinirRepCdeCabinetRs; server, base and user come back in the printed
        /// header, the password does not.
        /// </summary>
        private MetierEditionPaieCT NouvelleEdition()
        {
            Directory.CreateDirectory(rep);
            var edition = new MetierEditionPaieCT { CabinetRs = "CABINET EXEMPLE", RepertoireCde = rep };
            edition.InitialiserStandardMySql("127.0.0.1:3307", "commun", "root", "secret");
            edition.InitialiserDossierMySql("127.0.0.1:3307", "dossier", "root", "secret");
            edition.DefinirRepCdeCabinetRs();
            return edition;
        }

        private string[] Lire(string nom) => File.ReadAllLines(Path.Combine(rep, nom));

        [Fact]
        public void ChaqueEditionEcritSonFichier()
        {
            MetierEditionPaieCT edition = NouvelleEdition();
            string dsn = Path.Combine(rep, "janvier.dsn");
            File.WriteAllText(dsn, "S10.G00.00.001,'PaieExpert'\r\n");
            // The stale content must disappear: the assert below expects exactly the seven header
            // lines, so the edition replaces the file rather than appending to it.
            File.WriteAllText(Path.Combine(rep, "erreurs.txt"), "ancienne liste");

            edition.EditerDsnErreurs(7, Path.Combine(rep, "erreurs.txt"), "S21.G00.40;S21.G00.50");
            edition.EditerDsnFichier(dsn, Path.Combine(rep, "fichier.txt"), 3);
            // Fifteen section flags; only the 1st and the 12th are true, and the expected last
            // line lists Versement then Entrées.
            edition.EditionSynthese(7, Path.Combine(rep, "synthese.txt"), true, false, false, false, false, false, false, false, false, false, false, true, false, false, false);
            edition.EditerTotalCotisations(1, "20250101", "20250131", "01", "URSSAF", Path.Combine(rep, "total.txt"));
            edition.EditerDetailCotisations(1, "20250101", "20250131", "01", "URSSAF", Path.Combine(rep, "detail.txt"));
            edition.EditerCotisationsParSalarie(1, "20250101", "20250131", "01", "URSSAF", true, Path.Combine(rep, "salaries.txt"));
            // An employee of -1 prints as "tous"; Skip(6) passes the six lines before the employee
            // and year.
            edition.EditerRemunerationAnnuelle(1, -1, 2025, Path.Combine(rep, "annuelle.txt"));
            edition.EditerPaiementsDeclaration(7, Path.Combine(rep, "paiements.txt"));
            edition.EditerPrelevementALaSource(1, "20250101", "20250131", "01", false, Path.Combine(rep, "pas.txt"));
            edition.EditerHonoraires(7, Path.Combine(rep, "honoraires.txt"));
            edition.EditerXmlActivitePartielle(dsn, Path.Combine(rep, "activite.txt"));

            Assert.Equal(new[] { "Édition : Liste des erreurs de la déclaration", "Cabinet : CABINET EXEMPLE", "Répertoire des commandes : " + rep,
                "Base dossier : dossier sur 127.0.0.1:3307 (root)", "Base commune : commun sur 127.0.0.1:3307 (root)",
                "Déclaration : 7", "Filtres : S21.G00.40;S21.G00.50" }, Lire("erreurs.txt"));
            // The DSN listing ends with the single line of the source file, its CRLF stripped by
            // ReadAllLines.
            Assert.Equal("S10.G00.00.001,'PaieExpert'", Lire("fichier.txt").Last());
            Assert.Equal("Sections : Versement; Entrées;", Lire("synthese.txt").Last());
            Assert.Equal(new[] { "Édition : Total des cotisations", "Type d'OPS : URSSAF" }, new[] { Lire("total.txt").First(), Lire("total.txt").Last() });
            Assert.Equal("Édition : Détail des cotisations", Lire("detail.txt").First());
            Assert.Equal("Tri par nom : oui", Lire("salaries.txt").Last());
            Assert.Equal(new[] { "Salarié : tous", "Année : 2025" }, Lire("annuelle.txt").Skip(6));
            Assert.Equal("Édition : Paiements de la déclaration", Lire("paiements.txt").First());
            Assert.Equal("Tri par nom : non", Lire("pas.txt").Last());
            Assert.Equal("Édition : Honoraires", Lire("honoraires.txt").First());
            Assert.Equal("Fichier XML : " + dsn, Lire("activite.txt").Last());
        }

        [Fact]
        public void LeDernierInitialiserChoisitLesBasesJetEtLeMoteurEstRecree()
        {
            MetierEditionPaieCT edition = NouvelleEdition();
            // This first edition builds the engine over MySQL, so the Jet calls below have to
            // replace the bases of an engine that already exists.
            edition.EditerHonoraires(7, Path.Combine(rep, "mysql.txt"));

            edition.InitialiserDossierJet("/srv/dossier");
            edition.InitialiserStandardJet("/srv/commun");
            edition.EditerHonoraires(7, Path.Combine(rep, "jet.txt"));

            // The fourth and fifth header lines: each Jet folder gets its fixed database file name
            // appended.
            Assert.Equal(new[] { "Base dossier : /srv/dossier/D_DSN.MDB", "Base commune : /srv/commun/C_PAIE_DSN.MDB" }, Lire("jet.txt").Skip(3).Take(2));
        }

        [Fact]
        public void UneEditionImpossibleRenvoieLeMessageDuMoteur()
        {
            MetierEditionPaieCT edition = NouvelleEdition();
            // A path longer than the 200-byte buffer the message is read through.
            string fichier = Path.Combine(rep, new string('x', 150), new string('y', 150), "paiements.txt");

            // The test creates none of the nested folders, and the edition is expected to fail;
            // Methode names the failed call and the message keeps the whole path beyond the 200
            // bytes.
            var e = Assert.Throws<DelphiException>(() => edition.EditerPaiementsDeclaration(7, fichier));

            Assert.Equal("EditerPaiementsDeclaration", e.Methode);
            Assert.Equal("EditerPaiementsDeclaration : Impossible d'écrire le fichier \"" + fichier + "\".", e.Message);
        }
    }
}

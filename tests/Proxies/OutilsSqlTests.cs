/*
 * Runs ProxyOutilsSQL against a live MariaDB server. Sauvegarde writes a gzipped latin1 dump of
 * three tables to a temporary file. RestaurationPartielle loads the tables named in a
 * comma-separated list from it, and Tables then reads the target schema back through
 * information_schema. VerifStructure compares the real tables with an INI description. Failures
 * come back as a short errmsg plus a detailed errmsgcomplet, and the tests assert both texts
 * exactly as the proxy builds them.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using BRIDATO.Util;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyOutilsSQL as the WinDev program calls it: partial restore of a .gz dump through Debian's
    /// mariadb-client (found on the PATH), and the structure check against a description INI.
    /// </summary>
    public class OutilsSqlTests
    {
        /// <summary>A gzipped dump in mariadb-dump's layout and in latin1 (the backup's character set), three tables.</summary>
        private static string Sauvegarde(string factures = "(10,1),(11,2),(12,1)")
        {
            // Builds one table's section in mariadb-dump's shape: header comment, DROP, latin1
            // CREATE and a locked INSERT. The factures argument lets a test pass a bad VALUES
            // list, such as "(10,1,9)", which has three values for a two-column table.
            string table(string nom, string colonnes, string valeurs) =>
                "--\n-- Table structure for table `" + nom + "`\n--\n\nDROP TABLE IF EXISTS `" + nom + "`;\nCREATE TABLE `" + nom + "` (" + colonnes + ") DEFAULT CHARSET=latin1;\n\n" +
                "LOCK TABLES `" + nom + "` WRITE;\nINSERT INTO `" + nom + "` VALUES " + valeurs + ";\nUNLOCK TABLES;\n\n";
            // The dump opens with a preamble comment and the conditional FOREIGN_KEY_CHECKS line,
            // followed by client, facture and produit in that order.
            string dump = "-- MariaDB dump 10.19  Distrib 10.11\n/*!40014 SET @OLD_FOREIGN_KEY_CHECKS=@@FOREIGN_KEY_CHECKS, FOREIGN_KEY_CHECKS=0 */;\n\n" +
                table("client", "`CLI_ID` int NOT NULL PRIMARY KEY, `CLI_NOM` varchar(60)", "(1,'Société Générale'),(2,'Café du Marché')") +
                table("facture", "`FAC_ID` int NOT NULL PRIMARY KEY, `CLI_ID` int", factures) +
                table("produit", "`PRO_ID` int NOT NULL PRIMARY KEY", "(100)");
            string fichier = Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, "sauvegarde.sql.gz");
            // Disposing the GZipStream writes the gzip trailer and closes the FileStream, so the
            // file is complete before its path is returned.
            using (GZipStream gz = new GZipStream(File.Create(fichier), CompressionMode.Compress))
            {
                // Code page 28591 is ISO-8859-1, so each accented letter of the client names
                // becomes a single byte; the CLI_NOM assertion checks that they survive the
                // restore.
                byte[] octets = Encoding.GetEncoding(28591).GetBytes(dump);
                gz.Write(octets, 0, octets.Length);
            }
            return fichier;
        }

        private static string Tables(string nom)
        {
            // GROUP_CONCAT gives NULL for a schema with no tables, and IFNULL turns that into "".
            // An empty or absent database therefore reads as "", while client plus facture reads
            // as "client,facture".
            return (string)MariaDb.Lire("SELECT IFNULL(GROUP_CONCAT(TABLE_NAME ORDER BY TABLE_NAME), '') FROM information_schema.TABLES WHERE TABLE_SCHEMA = '" + nom + "'", nom);
        }

        [Fact]
        public void SeulesLesTablesDemandeesSontRestaureesDansUneBaseCreeeAuBesoin()
        {
            // The database is not created beforehand, so this test also checks that the restore
            // creates it under the lower-cased random name.
            string nom = ("outilssql_" + Guid.NewGuid().ToString("N").Substring(0, 10)).ToLowerInvariant();
            ProxyOutilsSQL outils = new ProxyOutilsSQL(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur, nom);

            // Passing errmsgcomplet as the assertion message shows the proxy's detail if the
            // restore fails.
            Assert.True(outils.RestaurationPartielle(Sauvegarde(), "client,facture", nom), outils.errmsgcomplet);
            // produit is in the dump but not requested, so it must not appear.
            Assert.Equal("client,facture", Tables(nom));
            Assert.Equal("Société Générale/Café du Marché", MariaDb.Lire("SELECT GROUP_CONCAT(CLI_NOM ORDER BY CLI_ID SEPARATOR '/') FROM client", nom));
            // COUNT(*) comes back boxed as a long; 3L is needed because a boxed int 3 would not
            // equal it.
            Assert.Equal(3L, MariaDb.Lire("SELECT COUNT(*) FROM facture", nom));
        }

        [Fact]
        public void UneRestaurationImpossibleEstSignaleeSansRienRestaurer()
        {
            string nom = MariaDb.NouvelleBase("outilssql");
            // root is one of the accepted administrator logins.
            ProxyOutilsSQL outils = new ProxyOutilsSQL("root", MariaDb.MotDePasse, MariaDb.Serveur, nom);

            // A missing file fails before any SQL runs, and errmsg carries the path.
            Assert.False(outils.RestaurationPartielle("/nulle/part.gz", "client", nom));
            Assert.Equal("Erreur Lors de la restauration partielle: Fichier inxistant : /nulle/part.gz", outils.errmsg);

            // A list naming no table of the dump fails with nothing after the errmsg prefix; the
            // reason is only in errmsgcomplet, and the database stays empty.
            Assert.False(outils.RestaurationPartielle(Sauvegarde(), "fournisseur", nom));
            Assert.Equal("Erreur Lors de la restauration partielle: ", outils.errmsg);
            Assert.Contains("Aucune tables demandées trouvées", outils.errmsgcomplet);
            Assert.Equal("", Tables(nom));

            // A statement the server refuses is reported, not taken for a restore done.
            Assert.False(outils.RestaurationPartielle(Sauvegarde("(10,1,9)"), "facture", nom));
            // The server's own error text reaches errmsgcomplet.
            Assert.Contains("Column count doesn't match", outils.errmsgcomplet);

            // An administrator login only (root, admin or acdsys*).
            Exception refus = Assert.Throws<Exception>(() => new ProxyOutilsSQL("dupont", MariaDb.MotDePasse, MariaDb.Serveur, nom));
            // The refusal arrives as a plain Exception whose message starts with the constructor
            // context.
            Assert.StartsWith("Erreur au constructeur : ProxyOutilsSQL", refus.Message);
            Assert.Contains("Une connexion ADMIN est necessaire", refus.Message);
        }

        [Fact]
        public void LaStructureEstCompareeALaDescription()
        {
            string nom = MariaDb.NouvelleBase("outilssql");
            // Compared with the INI below, CLIENT has an extra CLI_NOM, FACTURE lacks FAC_DATE and
            // PRODUIT is missing, which gives one error per table.
            MariaDb.Executer("CREATE TABLE CLIENT (CLI_ID INT, CLI_NOM VARCHAR(60)); CREATE TABLE FACTURE (FAC_ID INT)", nom);
            string ini = Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, "structure.ini");
            // [@TABLE] lists the expected tables, and each [@RUBRIQUE_<table>] lists that table's
            // columns with their types.
            File.WriteAllText(ini, "[@TABLE]\nCLIENT=\nFACTURE=\nPRODUIT=\n[@RUBRIQUE_CLIENT]\nCLI_ID=INT\n" +
                "[@RUBRIQUE_FACTURE]\nFAC_ID=INT\nFAC_DATE=CHAR(8)\n[@RUBRIQUE_PRODUIT]\nPRO_ID=INT\n");
            ProxyOutilsSQL outils = new ProxyOutilsSQL(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur, nom);

            ProxyOutilsSQL.ErreurTable[] erreurs = outils.VerifStructure(ini);
            // The errors come back one per table, in the INI's order.
            Assert.Equal(new[] { "CLIENT", "FACTURE", "PRODUIT" }, Array.ConvertAll(erreurs, e => e.table));
            Assert.Equal("Le champ CLI_NOM ne fait pas parti de la version actuelle de la définition livrée par BRIDATO", erreurs[0].erreur);
            Assert.Contains("FAC_DATE", erreurs[1].erreur);
            Assert.Equal("La table n'existe pas", erreurs[2].erreur);

            // A missing INI gives null rather than an empty array, with the reason in errmsg.
            Assert.Null(outils.VerifStructure(ini + ".absent"));
            Assert.StartsWith("Erreur Lors de la restauration partielle: Fichier inxistant", outils.errmsg);
        }
    }
}

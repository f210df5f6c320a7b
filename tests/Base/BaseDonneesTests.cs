/*
 * Exercises the BRIDATO data layer against the MariaDB test server. Each test that writes makes a
 * fresh, uniquely named database through MariaDb.NouvelleBase, connects to it with the code's own
 * connection class and builds its tables from D_BASE.INI. Checks read back either through the same
 * classes or, to stay independent of them, through MariaDb.Lire as root. One test covers
 * connecting, one the creation and upgrade of the schema from versioned descriptions, and one the
 * record operations on the log and replication tables.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.SQL;
using Tests.Commun;
using Xunit;

namespace Tests.Base
{
    /// <summary>The base's ORM against the MariaDB server, on the base's own tables.</summary>
    public class BaseDonneesTests
    {
        private static readonly string dossierTests = Path.GetDirectoryName(typeof(BaseDonneesTests).Assembly.Location);
        /// <summary>
        /// Description files are read from the Base folder beside the test assembly.
        /// </summary>
        private static string Ini(string nom) { return Path.Combine(dossierTests, "Base", nom); }

        private static BRIDATOBddMySQLCnx NouvelleBaseDecrite()
        {
            // Root creates the empty database first, then creerBDD builds the tables through the
            // returned connection, so callers get a connection already on a described base.
            BRIDATOBddMySQLCnx cnx = MariaDb.Connecter(MariaDb.NouvelleBase("base"));
            new BRIDATODescriptionModele(cnx).creerBDD(Ini("D_BASE.INI"));
            return cnx;
        }

        /// <summary>Exposes the table's protected aggregate to the test.</summary>
        private class TableLog : BRIDATOTableLog
        {
            public TableLog(BRIDATOBddCnx cnx) : base(cnx) { }
            /// <summary>
            /// Somme always sums LOG_I_TYPEREQ over the rows matching the condition. Selection
            /// loads the matching rows into enregistrements, with LOG_ID passed as its second
            /// argument, and returns how many it loaded.
            /// </summary>
            public decimal Somme(string condition) { return SQLSomme("LOG_I_TYPEREQ", condition); }
            public int Compte(string condition) { return SQLCompte(condition); }
            public int Selection(string condition) { return SQLSelectEnregistrements(condition, "LOG_ID"); }
        }

        [Fact]
        public void LaConnexionLitLesValeursDuServeurEtRefuseUnMauvaisMotDePasse()
        {
            BRIDATOBddMySQLCnx cnx = MariaDb.Connecter("mysql");
            Assert.True(cnx.isConnecte());
            // The server is expected to fold table names to lower case, which the later
            // information_schema query relies on when it looks for log_cles.
            Assert.Equal("1", cnx.getVariable("lower_case_table_names"));
            Assert.Equal("127.0.0.1", cnx.host);

            BRIDATOBddMySQLCnx refusee = new BRIDATOBddMySQLCnx();
            // A wrong password raises the authentication exception and leaves the server's message
            // in err_DernierMsgErreur, while an unknown database raises the general MySQL
            // exception instead.
            Assert.Throws<BRIDATOBddMySQLCnx.BRIDATOMySQLAuthentificationException>(() => refusee.Connect("root", "faux", MariaDb.Serveur, "mysql"));
            Assert.Contains("Access denied", refusee.err_DernierMsgErreur);
            Assert.Throws<BRIDATOBddMySQLCnx.BRIDATOMySQLException>(() => new BRIDATOBddMySQLCnx().Connect("root", MariaDb.MotDePasse, MariaDb.Serveur, "base_absente"));
        }

        [Fact]
        public void UneBaseEstCreeePuisMiseAJourDepuisSaDescription()
        {
            BRIDATOBddMySQLCnx cnx = NouvelleBaseDecrite();
            BRIDATODescriptionModele modele = new BRIDATODescriptionModele(cnx);
            Assert.Equal(1, cnx.getVersionBase(true));
            Assert.False(modele.isMajNecessaire(Ini("D_BASE.INI")));

            // A row is written under version 1 so that the upgrade has data to carry across.
            new BRIDATOTableLogCles(cnx).SauvegardeCles(new[] { new BRIDATOEnrLogCles { idLog = 7, sPrimaryVal = "42", sColCode = "C1" } });
            Assert.True(modele.isMajNecessaire(Ini("D_BASE_V2.INI")));
            modele.majBDD(Ini("D_BASE_V2.INI"));

            Assert.Equal(2, cnx.getVersionBase(true));
            // The row written before the upgrade comes out of it with LOGCLES_COMMENTAIRE set to
            // v2.
            Assert.Equal("v2", MariaDb.Lire("SELECT LOGCLES_COMMENTAIRE FROM LOG_CLES WHERE LOGCLES_PRIMARY_VAL = '42'", cnx.database));
            Assert.False(modele.isMajNecessaire(Ini("D_BASE_V2.INI")));
            // Applying an older description to a newer base is refused with an exception whose
            // message says the base is more recent.
            Exception refus = Assert.ThrowsAny<Exception>(() => modele.majBDD(Ini("D_BASE.INI")));
            Assert.Contains("plus récente", refus.Message);

            // A new description that drops a column: the rows come back without it.
            string v3 = Path.Combine(Path.GetTempPath(), cnx.database + "_V3.INI");
            // The third description is the second with VERSION_BASE raised to 3 and the EXO_CODE
            // column definition removed. The file is named after the database so that runs do not
            // collide.
            File.WriteAllText(v3, File.ReadAllText(Ini("D_BASE_V2.INI")).Replace("VERSION_BASE=2", "VERSION_BASE=3").Replace("EXO_CODE=VARCHAR(20) NOT NULL DEFAULT ''", ""));
            modele.majBDD(v3);
            File.Delete(v3);
            Assert.Equal(3, cnx.getVersionBase(true));
            // After the column is dropped, the row keeps its other values, here COL_CODE C1.
            Assert.Equal("C1", MariaDb.Lire("SELECT COL_CODE FROM LOG_CLES WHERE LOGCLES_PRIMARY_VAL = '42'", cnx.database));
            // COUNT(*) is converted to Int64 before the comparison, so the check does not depend
            // on the boxed type the driver returns.
            Assert.Equal(0L, Convert.ToInt64(MariaDb.Lire("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = '" + cnx.database + "' AND TABLE_NAME = 'log_cles' AND COLUMN_NAME = 'EXO_CODE'", cnx.database)));
            // Whole rows copied by position into a table of another shape: the copy fails, and says so.
            Assert.Throws<BRIDATO.Util.BRIDATOException>(() => cnx.copietable("LOG", "LOG_CLES", new string[0]));
        }

        [Fact]
        public void LesEnregistrementsSontInseresModifiesLusAgregesEtSupprimes()
        {
            BRIDATOBddMySQLCnx cnx = NouvelleBaseDecrite();
            TableLog table = new TableLog(cnx);
            // SauvegardeLog returns the saved record, whose idId is filled in by the insert.
            BRIDATOEnrLog premier = table.SauvegardeLog(new BRIDATOEnrLog { sTable = "SALARIE", iTypereq = 1, sDate = "20240105", sRequete = "INSERT ..." });
            table.SauvegardeLog(new BRIDATOEnrLog { sTable = "SALARIE", iTypereq = 2, sDate = "20240106" });
            table.SauvegardeLog(new BRIDATOEnrLog { sTable = "CONTRAT", iTypereq = 3, sDate = "20240107" });
            Assert.True(premier.idId > 0);
            // A value of the wrong type for a column is refused, and the field keeps its value.
            Assert.ThrowsAny<ArgumentException>(() => premier.setRubrique("LOG_I_TYPEREQ", "deux"));
            Assert.Equal(1, premier.iTypereq);

            // The log record has plain fields, so no change is tracked on it: the update goes by condition.
            table.UpdateEnregistrements("LOG_NOM_PRIMARY", "'SAL_ID'", "LOG_ID = " + premier.idId);
            // The new value is passed as SQL text, quotes included. Rereading the row shows
            // LOG_NOM_PRIMARY changed, while sRequete, set only at insert, is kept.
            BRIDATOEnrLog relu = table.SelectUnEnregistrement(premier.idId);
            Assert.Equal("SAL_ID", relu.sNomPrimary);
            Assert.Equal("INSERT ...", relu.sRequete);

            // Of the three rows, the two SALARIE ones have types 1 and 2, so the sum is 3, and the
            // selection finds those 2 in insertion order.
            Assert.Equal(3m, table.Somme("LOG_TABLE = 'SALARIE'"));
            Assert.Equal(2, table.Selection("LOG_TABLE = 'SALARIE'"));
            Assert.Equal(new[] { 1, 2 }, table.enregistrements.Select(T => T.iTypereq).ToArray());

            Assert.True(table.DeleteEnregistrement(premier.idId));
            // An empty condition counts every row: three inserted minus the deleted first one
            // leaves 2.
            Assert.Equal(2, table.Compte(""));

            BRIDATOTableParamReplique replique = new BRIDATOTableParamReplique(cnx);
            replique.SauvegardeEnregistrements(new[]
            {
                new BRIDATOEnrParamReplique { sTable = "SALARIE", sRubriquesFiltre = "SAL_ID", sTableMaitre = "" },
                new BRIDATOEnrParamReplique { sTable = "ADRESSE", sRubriquesFiltre = "" }
            });
            // Only SALARIE, the row with a filter column, comes back as a key, and ADRESSE, whose
            // sRubriquesFiltre is empty, does not.
            Assert.Equal(new[] { "SALARIE" }, replique.recupParametrageReplique().Keys.ToArray());
        }
    }
}

/*
 * Each test first calls Connecter, which reruns bridato_systeme.sql, clears the ADMIN_SQL
 * parameters and this class's tests_gestion log rows, then opens the base and wraps the connection
 * in a BRIDATOLogSql. That reset is what gives both tests the 30-day default and a log that holds
 * only the rows they insert. LignesRestantes reads back the surviving rows as a sorted,
 * comma-joined list of LGS_TABLE values, so each purge is checked against a single string.
 */
using System.IO;
using BRIDATO.BaseSyteme.Metier;
using BRIDATO.BaseSyteme.Metier.LogSql;
using Tests.Commun;
using Xunit;

namespace Tests.Gestion
{
    /// <summary>
    /// The SQL log of bridato_systeme (015) through BRIDATO.BaseSyteme.Metier, as ProxyBaseSysteme
    /// drives it. The base keeps its name (the purges name bridato_systeme.log_sql), so the test
    /// works on its own rows only.
    /// </summary>
    public class BaseSystemeTests
    {
        private const string Base = "bridato_systeme";

        private static BRIDATOLogSql Connecter()
        {
            MariaDb.Executer(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(BaseSystemeTests).Assembly.Location), "bridato_systeme.sql")));
            // Without these deletes, an earlier run's retention or rows would change the "30"
            // default and the lists of remaining rows.
            MariaDb.Executer("DELETE FROM PARAMETRE WHERE PAR_SECTION='ADMIN_SQL'; DELETE FROM LOG_SQL WHERE LGS_BASE='tests_gestion';", Base);
            BRIDATOBaseSystemeCnx cnx = new BRIDATOBaseSystemeCnx();
            // ConnectSystem must land on the mysql database before Connect switches the same
            // object to the system base.
            Assert.True(cnx.ConnectSystem(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur));
            Assert.Equal("mysql", cnx.database);
            cnx.Connect(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur, Base, true);
            return new BRIDATOLogSql(cnx);
        }

        private static string LignesRestantes()
        {
            // IFNULL turns an empty GROUP_CONCAT (NULL) into "", and the ORDER BY keeps the list
            // stable, for example "b20,c01,d00".
            return (string)MariaDb.Lire("SELECT IFNULL(GROUP_CONCAT(LGS_TABLE ORDER BY LGS_TABLE), '') FROM LOG_SQL WHERE LGS_BASE='tests_gestion'", Base);
        }

        [Fact]
        public void LeDelaiDeRetentionSeLitEtSeModifie()
        {
            BRIDATOLogSql log = Connecter();
            Assert.Equal("30", log.GettDelaisSupLog());
            log.setDelaisSupLog(45);
            Assert.Equal("45", log.GettDelaisSupLog());
            log.setDelaisSupLog(10);
            Assert.Equal("10", log.GettDelaisSupLog());
            // Three writes leave one ADMIN_SQL row, so setDelaisSupLog updates the stored value
            // instead of adding a row.
            Assert.Equal(1L, MariaDb.Lire("SELECT COUNT(*) FROM PARAMETRE WHERE PAR_SECTION='ADMIN_SQL'", Base));
        }

        [Fact]
        public void LesLogsSontPurgesSelonLeDelaiOuParIdentifiants()
        {
            BRIDATOLogSql log = Connecter();
            MariaDb.Executer("INSERT INTO LOG_SQL (LGS_BASE, LGS_TABLE, LGS_DATE) VALUES ('tests_gestion','a50',NOW() - INTERVAL 50 DAY),"
                + "('tests_gestion','b20',NOW() - INTERVAL 20 DAY),('tests_gestion','c01',NOW() - INTERVAL 1 DAY),('tests_gestion','d00',NOW())", Base);

            // No identifiers: the logs older than the retention (30 days when none is set) go.
            Assert.True(log.DelLog(null));
            // With 30 days, only a50 (50 days old) is past the limit; b20 at 20 days stays.
            Assert.Equal("b20,c01,d00", LignesRestantes());
            log.setDelaisSupLog(10);
            Assert.True(log.DelLog(null));
            // Lowering the delay to 10 days makes b20 expire too.
            Assert.Equal("c01,d00", LignesRestantes());

            int id = System.Convert.ToInt32(MariaDb.Lire("SELECT LGS_ID FROM LOG_SQL WHERE LGS_BASE='tests_gestion' AND LGS_TABLE='c01'", Base));
            // c01 is one day old, well inside the 10 days, yet it goes: a list of identifiers
            // deletes those rows whatever their age.
            Assert.True(log.DelLog(new[] { id }));
            Assert.Equal("d00", LignesRestantes());
        }
    }
}

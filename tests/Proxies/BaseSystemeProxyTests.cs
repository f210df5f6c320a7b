/*
 * Checks the proxy over the shared system base: setting the SQL-log retention, purging rows older
 * than it, deleting rows by id, and the errors it reports. Failures come back as false plus a
 * message in errmsg and do not throw. Every test rebuilds its own rows first, because the base is
 * shared and not created per test.
 */
using System;
using System.IO;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyBaseSysteme as the WinDev program calls it: the SQL log of bridato_systeme (its name is
    /// fixed in the proxy), on this test's own log rows only.
    /// </summary>
    public class BaseSystemeProxyTests
    {
        /// <summary>
        /// The base name is fixed and shared, so the tests only touch log rows tagged with their
        /// own base name, tests_proxies2.
        /// </summary>
        private const string Base = "bridato_systeme";

        private static void Preparer()
        {
            // The schema script runs each time so that the base exists. Then the ADMIN_SQL
            // parameters and this test's rows are cleared, and three rows are inserted, 40, 10 and
            // 0 days old, named after their age.
            MariaDb.Executer(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bridato_systeme.sql")));
            MariaDb.Executer("DELETE FROM PARAMETRE WHERE PAR_SECTION='ADMIN_SQL'; DELETE FROM LOG_SQL WHERE LGS_BASE='tests_proxies2';" +
                "INSERT INTO LOG_SQL (LGS_BASE, LGS_TABLE, LGS_DATE) VALUES ('tests_proxies2','a40',NOW() - INTERVAL 40 DAY)," +
                "('tests_proxies2','b10',NOW() - INTERVAL 10 DAY),('tests_proxies2','c00',NOW())", Base);
        }

        private static string Restantes()
        {
            // IFNULL turns an empty result into "" so that an emptied log compares as a string.
            return (string)MariaDb.Lire("SELECT IFNULL(GROUP_CONCAT(LGS_TABLE ORDER BY LGS_TABLE), '') FROM LOG_SQL WHERE LGS_BASE='tests_proxies2'", Base);
        }

        [Fact]
        public void LaRetentionSeRegleEtLaPurgeLaSuit()
        {
            Preparer();
            ProxyBaseSysteme systeme = new ProxyBaseSysteme(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur);
            Assert.Equal("", systeme.errmsg);

            // A 20-day retention purges only the 40-day row and keeps the 10-day and current ones.
            Assert.True(systeme.SetDelaisRetentionLog_SQL(20));
            Assert.Equal("20", systeme.GetDelaisRetentionLog_SQL());
            Assert.True(systeme.DelLogSql());
            Assert.Equal("b10,c00", Restantes());

            int id = Convert.ToInt32(MariaDb.Lire("SELECT LGS_ID FROM LOG_SQL WHERE LGS_BASE='tests_proxies2' AND LGS_TABLE='c00'", Base));
            // Deleting by id removes the current row whatever its age.
            Assert.True(systeme.DelLogSqlByIds(new[] { id }));
            Assert.Equal("b10", Restantes());
        }

        [Fact]
        public void LesErreursSontRapporteesDansErrmsg()
        {
            Preparer();
            ProxyBaseSysteme refus = new ProxyBaseSysteme(MariaDb.Utilisateur, "faux", MariaDb.Serveur);
            // A rejected login does not throw. The constructor stores a short message in errmsg
            // and the server's reason in errmsgcomplet, and later calls return false with their
            // own message.
            Assert.Equal("Erreur au constructeur : ProxyBaseSysteme ", refus.errmsg);
            Assert.Contains("authentification invalide", refus.errmsgcomplet);
            Assert.False(refus.SetDelaisRetentionLog_SQL(20));
            Assert.Equal("Erreur à la modification du délais de rétention des logs SQL.", refus.errmsg);

            ProxyBaseSysteme systeme = new ProxyBaseSysteme(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur);
            // An empty id list is refused, and all three rows stay in place.
            Assert.False(systeme.DelLogSqlByIds(new int[0]));
            Assert.Equal("Erreur à la suppression des logs SQL.", systeme.errmsg);
            Assert.Equal("a40,b10,c00", Restantes());
        }
    }
}

using System;
using System.IO;
using Tests.Commun;

namespace Tests.Proxies
{
    /// <summary>
    /// A new DiaClient database on the MariaDB server, from the schema shipped with the code
    /// (BRIDATODiaClient/sql/DIACLIENT.sql, copied beside the library), with a collaborator who
    /// logs in under his code.
    /// </summary>
    internal static class DiaClient
    {
        public const string Collab = "TESTPROXY";
        public const string MotDePasse = "secret";

        public static string NouvelleBase()
        {
            string nom = MariaDb.NouvelleBase("diaclient");
            MariaDb.Executer(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DIACLIENT.sql")), nom);
            MariaDb.Executer("CREATE USER IF NOT EXISTS 'testproxy'@'localhost' IDENTIFIED BY 'secret'; GRANT ALL ON `" + nom + "`.* TO 'testproxy'@'localhost'");
            MariaDb.Executer("INSERT INTO COLLAB (COL_CODE, COL_EMAIL) VALUES ('TESTPROXY', 'test@cabinet.test')", nom);
            return nom;
        }
    }
}

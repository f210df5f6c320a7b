using System;
using BRIDATO.SQL;
using MySqlConnector;

namespace Tests.Commun
{
    /// <summary>
    /// The private MariaDB server of scripts/mariadb.sh (started by .ci/run): each test that needs
    /// a database makes a new empty one.
    /// </summary>
    public static class MariaDb
    {
        public const string Utilisateur = "root";
        public const string MotDePasse = "bridato";
        public static readonly string Port = Environment.GetEnvironmentVariable("BRIDATO_MYSQL_PORT") ?? "3307";
        public static readonly string Serveur = "127.0.0.1:" + Port;

        /// <summary>Creates an empty database with a unique name and returns the name.</summary>
        public static string NouvelleBase(string prefixe)
        {
            string nom = (prefixe + "_" + Guid.NewGuid().ToString("N").Substring(0, 10)).ToLowerInvariant();
            Executer("CREATE DATABASE `" + nom + "`");
            return nom;
        }

        /// <summary>Runs SQL as root, outside the code under test.</summary>
        public static void Executer(string sql, string baseDeDonnees = "")
        {
            using (MySqlConnection c = new MySqlConnection("server=127.0.0.1;port=" + Port + ";user=root;password=" + MotDePasse + ";database=" + baseDeDonnees + ";AllowUserVariables=true"))
            {
                c.Open();
                using (MySqlCommand cmd = new MySqlCommand(sql, c))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Reads one value as root, outside the code under test.</summary>
        public static object Lire(string sql, string baseDeDonnees)
        {
            using (MySqlConnection c = new MySqlConnection("server=127.0.0.1;port=" + Port + ";user=root;password=" + MotDePasse + ";database=" + baseDeDonnees))
            {
                c.Open();
                using (MySqlCommand cmd = new MySqlCommand(sql, c))
                    return cmd.ExecuteScalar();
            }
        }

        /// <summary>Connects through the code's own connection class.</summary>
        public static BRIDATOBddMySQLCnx Connecter(string baseDeDonnees)
        {
            BRIDATOBddMySQLCnx cnx = new BRIDATOBddMySQLCnx();
            cnx.Connect(Utilisateur, MotDePasse, Serveur, baseDeDonnees);
            return cnx;
        }
    }
}

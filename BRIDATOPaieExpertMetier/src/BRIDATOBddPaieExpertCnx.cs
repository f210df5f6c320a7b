using BRIDATO.SQL;
using MySqlConnector;

namespace BRIDATO.PaieExpert.Metier
{
    /// <summary>
    /// Connexion MySQL à la base BRIDATO Paie d'un dossier (paie_&lt;code dossier&gt;), ouverte sur le
    /// serveur et avec le compte d'une connexion déjà établie (celle de la base DiaClient).
    /// </summary>
    public class BRIDATOBddPaieExpertCnx : BRIDATOBddMySQLCnx
    {
        public BRIDATOBddPaieExpertCnx() : base() { }

        /// <summary>
        /// Ouvre la base psBase avec le compte et le serveur de cnx : la connexion MySQL de cnx est
        /// copiée (avec son mot de passe) sur la base psBase.
        /// </summary>
        public bool Connect(BRIDATOBddMySQLCnx cnx, string psBase)
        {
            mySQlCnx = cnx.mySQlCnx.CloneWith(new MySqlConnectionStringBuilder(cnx.mySQlCnx.ConnectionString) { Database = psBase }.ConnectionString);
            mySQlCnx.Open();
            protected_database = psBase;
            protected_host = cnx.host;
            protected_port = cnx.port;
            protected_user = cnx.user;
            protected_nomserveur = cnx.nomserveur;
            return true;
        }
    }
}

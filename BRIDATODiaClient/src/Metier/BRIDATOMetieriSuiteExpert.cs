using System;
using MySqlConnector;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Le portail web iSuite : son adresse, paramètre de la base (section URL, entrée ISUITEEXPERT),
    /// et l'épuration de ses sessions (WEB_IDENTITY).
    /// </summary>
    public class BRIDATOMetieriSuiteExpert
    {
        private readonly BRIDATOBddDiaClientCnx cnx;

        public BRIDATOMetieriSuiteExpert(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
        }

        /// <summary>
        /// Supprime les sessions web expirées (à l'heure du serveur MySQL) avec leurs variables.
        /// </summary>
        public static void EpureSession(BRIDATOBddDiaClientCnx cnx)
        {
            using (MySqlCommand cmd = new MySqlCommand("DELETE V FROM WEB_SESSION_VAR V JOIN WEB_IDENTITY I ON I.WID_ID = V.WID_ID WHERE I.WID_EXPIRE < NOW();" +
                " DELETE FROM WEB_IDENTITY WHERE WID_EXPIRE < NOW()", cnx.mySQlCnx))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// L'adresse du portail, celle où un UUID de session ouvre la session (sa requête porte la
        /// connexion du cabinet : ...?cnx=...), ou null si le paramètre manque ou n'est pas une URL.
        /// </summary>
        public Uri getUrlIsuite()
        {
            Uri url;
            return Uri.TryCreate(cnx.parametresWeb.getParam("URL", "ISUITEEXPERT"), UriKind.Absolute, out url) ? url : null;
        }
    }
}

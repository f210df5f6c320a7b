using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Administration des utilisateurs web du portail iSuite (table WEBUSER_ISUITE).
    /// </summary>
    public class BRIDATOMetierIAdmin
    {
        private readonly BRIDATOTableWebuser_isuite tableWebuser;

        public BRIDATOMetierIAdmin(BRIDATOBddDiaClientCnx cnx)
        {
            tableWebuser = new BRIDATOTableWebuser_isuite(cnx);
        }

        /// <summary>
        /// L'utilisateur web de cet email (son login), ou null s'il n'existe pas.
        /// </summary>
        public BRIDATOEnrWebuser_isuite RecupererUtilisateur(string email)
        {
            BRIDATOEnrWebuser_isuite utilisateur;
            if (string.IsNullOrEmpty(email)) return null;
            tableWebuser.SQLSelectEnregistrements(new BRIDATOEnrWebuser_isuite[] { new BRIDATOEnrWebuser_isuite { sEmail = email } });
            return tableWebuser.premierEnregistrementExist(out utilisateur) ? utilisateur : null;
        }
    }
}

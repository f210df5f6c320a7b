using BRIDATO.SQL;

namespace BRIDATO.BaseSyteme.Metier
{
    /// <summary>
    /// Connexion MySQL à la base système : ConnectSystem ouvre la session sur la base système du
    /// serveur (mysql), Connect (hérité) sur bridato_systeme, dont les tables sont décrites dans
    /// BRIDATO.BaseSyteme.Gestion.
    /// </summary>
    public class BRIDATOBaseSystemeCnx : BRIDATOBddMySQLCnx
    {
        /// <summary>Base système du serveur MySQL, présente sur tout serveur.</summary>
        public const string BaseSysteme = "mysql";

        public BRIDATOBaseSystemeCnx() : base()
        {
        }

        /// <summary>
        /// Connexion vers la base système du serveur, pour vérifier le serveur et l'utilisateur
        /// avant d'ouvrir une base. Les erreurs sont celles de Connect.
        /// </summary>
        public bool ConnectSystem(string psUser, string psPass, string psServeur)
        {
            return Connect(psUser, psPass, psServeur, BaseSysteme);
        }
    }
}

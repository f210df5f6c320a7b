using System.Globalization;
using BRIDATO.BaseSyteme.Gestion;

namespace BRIDATO.BaseSyteme.Metier.LogSql
{
    /// <summary>
    /// Gestion des logs SQL de bridato_systeme : délai de rétention (paramètre ADMIN_SQL /
    /// DELAIS_SUP_LOG_SQL) et suppression des lignes de LOG_SQL, au travers de BRIDATOTableParam.
    /// </summary>
    public class BRIDATOLogSql
    {
        public const string Section = "ADMIN_SQL";
        public const string Cle = "DELAIS_SUP_LOG_SQL";

        private readonly BRIDATOBaseSystemeCnx cnx;

        public BRIDATOLogSql(BRIDATOBaseSystemeCnx cnx)
        {
            this.cnx = cnx;
        }

        /// <summary>
        /// Enregistre le délai de rétention des logs SQL, en jours (paramètre commun : codes
        /// collaborateur et société vides).
        /// </summary>
        public void setDelaisSupLog(int iDelais)
        {
            new BRIDATOTableParam(cnx).setParam(Section, Cle, "", "", iDelais.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Délai de rétention des logs SQL en jours ; BRIDATOTableParam.DelaisDeRetentionDefaut quand
        /// il n'est pas enregistré.
        /// </summary>
        public string GettDelaisSupLog()
        {
            return new BRIDATOTableParam(cnx).getParam(Section, Cle);
        }

        /// <summary>
        /// Supprime les logs SQL dont les identifiants sont donnés ; sans identifiants (null), purge
        /// tous les logs échus, c'est-à-dire plus anciens que le délai de rétention.
        /// </summary>
        public bool DelLog(int[] tabIds)
        {
            BRIDATOTableParam table = new BRIDATOTableParam(cnx);
            if (tabIds == null)
                return table.DelByDelay();
            return table.DelLogByIds(tabIds);
        }
    }
}

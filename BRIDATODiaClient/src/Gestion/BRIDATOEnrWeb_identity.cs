/*
 * Maps a WEB_IDENTITY row: a session's numeric key, its UUID text, the login and an expiry time,
 * linked to BRIDATOTableWeb_identity. ToString returns the UUID, and setters add a history entry
 * under the private field name only on change.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table WEB_IDENTITY : une session web ouverte sur le portail iSuite, par
    /// son UUID, pour un login, jusqu'à son expiration (heure du serveur MySQL).
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_IDENTITY")]
    public class BRIDATOEnrWeb_identity : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("WID_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>
        /// Text form of the UUID, stored as given. The setter does not parse or check its format.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WID_UUID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 36)]
        private string private_sUuid = "";

        [BRIDATOAttributRubriqueBdd("WID_LOGIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sLogin = "";

        /// <summary>
        /// DateTime.MinValue until assigned. Per the class summary the value follows the MySQL
        /// server's clock, and the setter converts nothing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WID_EXPIRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private DateTime private_dExpire;

        public BRIDATOEnrWeb_identity() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableWeb_identity); }

        public override string ToString() { return private_sUuid; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sUuid
        {
            get { return private_sUuid; }
            set { if (value != private_sUuid) { private_sUuid = value ?? ""; AjouteHistoriqueModification("private_sUuid"); } }
        }

        public string sLogin
        {
            get { return private_sLogin; }
            set { if (value != private_sLogin) { private_sLogin = value ?? ""; AjouteHistoriqueModification("private_sLogin"); } }
        }

        /// <summary>
        /// Change detection compares ticks only, so a value with the same instant but another Kind
        /// is ignored.
        /// </summary>
        public DateTime dExpire
        {
            get { return private_dExpire; }
            set { if (value != private_dExpire) { private_dExpire = value; AjouteHistoriqueModification("private_dExpire"); } }
        }
    }
}

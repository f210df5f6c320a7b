using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table WEBUSER_ISUITE : un utilisateur web du portail iSuite, dont
    /// l'email est le login.
    /// </summary>
    [BRIDATOAttributTableBdd("WEBUSER_ISUITE")]
    public class BRIDATOEnrWebuser_isuite : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("WUI_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("WUI_EMAIL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sEmail = "";

        /// <summary>Mot de passe du portail, crypté (BRIDATODecrypte).</summary>
        [BRIDATOAttributRubriqueBdd("WUI_PASSWORD", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sPasswordCrypte = "";

        public BRIDATOEnrWebuser_isuite() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableWebuser_isuite); }

        public override string ToString() { return private_sEmail; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sEmail
        {
            get { return private_sEmail; }
            set { if (value != private_sEmail) { private_sEmail = value ?? ""; AjouteHistoriqueModification("private_sEmail"); } }
        }

        public string sPasswordCrypte
        {
            get { return private_sPasswordCrypte; }
            set { if (value != private_sPasswordCrypte) { private_sPasswordCrypte = value ?? ""; AjouteHistoriqueModification("private_sPasswordCrypte"); } }
        }

        /// <summary>
        /// Rôles de l'utilisateur sur le dossier avec lequel il est lu (hors base : le masque de
        /// WEBUSER_ADRESSE, de BRIDATOEnrWebuser_adresse.EnumWuserType), 0 sinon.
        /// </summary>
        public int Roles { get; set; }

        /// <summary>Vrai si Roles contient ce rôle.</summary>
        public bool HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType role)
        {
            return (Roles & (int)role) != 0;
        }
    }
}

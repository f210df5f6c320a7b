using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table WEBUSER_ADRESSE : l'accès d'un utilisateur web du portail iSuite
    /// à un dossier, avec ses rôles sur ce dossier (masque de EnumWuserType).
    /// </summary>
    [BRIDATOAttributTableBdd("WEBUSER_ADRESSE")]
    public class BRIDATOEnrWebuser_adresse : BRIDATOEnr
    {
        /// <summary>
        /// Rôles d'un utilisateur web sur un dossier : un bit chacun. Les autres bits sont les rôles
        /// donnés dans i-Admin (2 : utilisateur).
        /// </summary>
        public enum EnumWuserType
        {
            Administrateur = 1
        }

        [BRIDATOAttributRubriqueBdd("WUA_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("WUI_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idWebuser;

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        [BRIDATOAttributRubriqueBdd("WUA_I_ROLES", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iRoles;

        public BRIDATOEnrWebuser_adresse() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableWebuser_adresse); }

        public override string ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idWebuser
        {
            get { return private_idWebuser; }
            set { if (value != private_idWebuser) { private_idWebuser = value; AjouteHistoriqueModification("private_idWebuser"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        public int iRoles
        {
            get { return private_iRoles; }
            set { if (value != private_iRoles) { private_iRoles = value; AjouteHistoriqueModification("private_iRoles"); } }
        }
    }
}

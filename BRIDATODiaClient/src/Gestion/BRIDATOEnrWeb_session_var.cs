/*
 * Maps one WEB_SESSION_VAR row: a name and value pair that belongs to a WEB_IDENTITY session
 * through WID_ID and is attached to a collaborator, a dossier or a web user. The record links to
 * BRIDATOTableWeb_session_var, and ToString returns the variable name. Each setter adds a history
 * entry under the private field name only when the value changes.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table WEB_SESSION_VAR : une variable d'une session web (WEB_IDENTITY),
    /// rattachée à ce pour quoi la session est ouverte : un collaborateur (COL_CODE), un dossier
    /// (ADR_ID) ou un utilisateur web (WUI_ID), les deux autres restant vides.
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_SESSION_VAR")]
    public class BRIDATOEnrWeb_session_var : BRIDATOEnr
    {
        /// <summary>
        /// The row key has no public property in this class, unlike idIdentity and the other
        /// columns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WSV_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>
        /// Key of the owning WEB_IDENTITY row. It is 0 until assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WID_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idIdentity;

        [BRIDATOAttributRubriqueBdd("WSV_NOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sNom = "";

        /// <summary>
        /// Values are plain strings. The setter stores them unchanged, except that null becomes an
        /// empty string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WSV_VALEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 255)]
        private string private_sValeur = "";

        /// <summary>
        /// One of three owner columns. The summary keeps the other two empty, but the setters here
        /// do not clear them, so keeping sColCode, idAdr and idWebuser exclusive rests with whoever
        /// assigns them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sColCode = "";

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        /// <summary>
        /// Web user key, 0 by default as for idAdr.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WUI_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idWebuser;

        public BRIDATOEnrWeb_session_var() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableWeb_session_var); }

        public override string ToString() { return private_sNom; }

        public long idIdentity
        {
            get { return private_idIdentity; }
            set { if (value != private_idIdentity) { private_idIdentity = value; AjouteHistoriqueModification("private_idIdentity"); } }
        }

        public string sNom
        {
            get { return private_sNom; }
            set { if (value != private_sNom) { private_sNom = value ?? ""; AjouteHistoriqueModification("private_sNom"); } }
        }

        public string sValeur
        {
            get { return private_sValeur; }
            set { if (value != private_sValeur) { private_sValeur = value ?? ""; AjouteHistoriqueModification("private_sValeur"); } }
        }

        public string sColCode
        {
            get { return private_sColCode; }
            set { if (value != private_sColCode) { private_sColCode = value ?? ""; AjouteHistoriqueModification("private_sColCode"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        public long idWebuser
        {
            get { return private_idWebuser; }
            set { if (value != private_idWebuser) { private_idWebuser = value; AjouteHistoriqueModification("private_idWebuser"); } }
        }
    }
}

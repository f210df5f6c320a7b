/*
 * Holds one CORRESP row: a contact of a dossier, keyed by COR_ID, with name, email, phones and two
 * linked records, a title and a classification criterion, each reached by a code column. The
 * dossier is kept as a bare ADR_ID number. Every mapped property follows the same setter rule:
 * nothing happens when the value is unchanged. Otherwise the value is stored, with null strings
 * kept as empty, and the backing field's name is passed to AjouteHistoriqueModification. The
 * Webuser property has no column attribute and its setter records nothing, so it only travels with
 * the object in memory.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table CORRESP : un correspondant (une personne à contacter) d'un
    /// dossier, avec son titre et son critère. Son email est aussi son login sur le portail iSuite.
    /// </summary>
    [BRIDATOAttributTableBdd("CORRESP")]
    public class BRIDATOEnrCorresp : BRIDATOEnr
    {
        /// <summary>
        /// ToString returns this identifier as text, so two contacts with the same name still show
        /// as different.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>Le dossier (ADRESSE) du correspondant.</summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        [BRIDATOAttributRubriqueBdd("COR_NOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 60)]
        private string private_sNom = "";

        [BRIDATOAttributRubriqueBdd("COR_PRENOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 60)]
        private string private_sPrenom = "";

        [BRIDATOAttributRubriqueBdd("COR_EMAIL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sEmail = "";

        [BRIDATOAttributRubriqueBdd("COR_TEL1", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 20)]
        private string private_sTel1 = "";

        [BRIDATOAttributRubriqueBdd("COR_GSM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 20)]
        private string private_sGsm = "";

        /// <summary>
        /// The title and criterion links use CORRESP.TIT_CODE and CORRESP.CRC_CODE. Both fields
        /// hold the linked records and stay null until assigned.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("correspondants", "CORRESP.TIT_CODE", "TITRE.TIT_CODE")]
        private BRIDATOEnrTitre private_oTitre;

        [BRIDATOAttributCleExterneBdd("correspondants", "CORRESP.CRC_CODE", "CRITCOR.CRC_CODE")]
        private BRIDATOEnrCritcor private_oCritcor;

        public BRIDATOEnrCorresp() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableCorresp); }

        public override string ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            // idAdr is compared and stored as a plain number; nothing here checks that the dossier
            // exists.
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        public string sNom
        {
            get { return private_sNom; }
            set { if (value != private_sNom) { private_sNom = value ?? ""; AjouteHistoriqueModification("private_sNom"); } }
        }

        public string sPrenom
        {
            get { return private_sPrenom; }
            set { if (value != private_sPrenom) { private_sPrenom = value ?? ""; AjouteHistoriqueModification("private_sPrenom"); } }
        }

        public string sEmail
        {
            get { return private_sEmail; }
            // A null email is kept as an empty string, so a missing email shows as "" after going
            // through this setter.
            set { if (value != private_sEmail) { private_sEmail = value ?? ""; AjouteHistoriqueModification("private_sEmail"); } }
        }

        public string sTel1
        {
            get { return private_sTel1; }
            set { if (value != private_sTel1) { private_sTel1 = value ?? ""; AjouteHistoriqueModification("private_sTel1"); } }
        }

        public string sGsm
        {
            get { return private_sGsm; }
            set { if (value != private_sGsm) { private_sGsm = value ?? ""; AjouteHistoriqueModification("private_sGsm"); } }
        }

        public BRIDATOEnrTitre oTitre
        {
            get { return private_oTitre; }
            set { if (value != private_oTitre) { private_oTitre = value; AjouteHistoriqueModification("private_oTitre"); } }
        }

        public BRIDATOEnrCritcor oCritcor
        {
            get { return private_oCritcor; }
            set { if (value != private_oCritcor) { private_oCritcor = value; AjouteHistoriqueModification("private_oCritcor"); } }
        }

        /// <summary>
        /// L'utilisateur web du correspondant avec ses rôles sur le dossier lu (hors base : rempli
        /// par BRIDATOMetierCorresp), null s'il n'a pas d'accès web à ce dossier.
        /// </summary>
        public BRIDATOEnrWebuser_isuite Webuser { get; set; }
    }
}

/*
 * Holds one ADRESSE row as a BRIDATOEnr. Each private field names its column in its attribute, and
 * each public property wraps one of these fields. A setter does nothing when the new value equals
 * the current one. Otherwise it stores the value and passes the backing field's name to
 * AjouteHistoriqueModification, so the base class learns which field changed. The company and the
 * genre are kept as whole linked records, reached through the SOC_CODE and GEN_CODE columns. The
 * matching table type comes from getTypeBRIDATOTable.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table ADRESSE : un dossier client, avec sa société et son genre.
    /// </summary>
    [BRIDATOAttributTableBdd("ADRESSE")]
    public class BRIDATOEnrAdresse : BRIDATOEnr
    {
        /// <summary>
        /// ADR_ID is the numeric identifier and the only column in this class whose second
        /// attribute argument is true. ToString returns it as text, so 42 gives "42".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("ADR_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("ADR_NOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 60)]
        private string private_sNom = "";

        [BRIDATOAttributRubriqueBdd("ADR_EMAIL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sEmail = "";

        /// <summary>0 : suit la société, 1 : oui, autre : non.</summary>
        [BRIDATOAttributRubriqueBdd("ADR_I_AVAC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iAvac;

        /// <summary>Mot de passe web du dossier, crypté (AZDecrypte55).</summary>
        [BRIDATOAttributRubriqueBdd("ADR_MDPWEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sMdpweb = "";

        /// <summary>
        /// This is not a column of its own. The attribute ties ADRESSE.SOC_CODE to
        /// SOCIETE.SOC_CODE, and the field holds the linked company record, which stays null until
        /// it is assigned.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("adresses", "ADRESSE.SOC_CODE", "SOCIETE.SOC_CODE")]
        private BRIDATOEnrSociete private_oSociete;

        [BRIDATOAttributCleExterneBdd("adresses", "ADRESSE.GEN_CODE", "GENRE.GEN_CODE")]
        private BRIDATOEnrGenre private_oGenre;

        public BRIDATOEnrAdresse() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableAdresse); }

        public override string ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sCode
        {
            get { return private_sCode; }
            // The comparison runs on the raw value, and only then is a null replaced by an empty
            // string. After the setter receives null, the getter therefore returns "" rather than
            // null.
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }

        public string sNom
        {
            get { return private_sNom; }
            set { if (value != private_sNom) { private_sNom = value ?? ""; AjouteHistoriqueModification("private_sNom"); } }
        }

        public string sEmail
        {
            get { return private_sEmail; }
            set { if (value != private_sEmail) { private_sEmail = value ?? ""; AjouteHistoriqueModification("private_sEmail"); } }
        }

        public int iAvac
        {
            get { return private_iAvac; }
            set { if (value != private_iAvac) { private_iAvac = value; AjouteHistoriqueModification("private_iAvac"); } }
        }

        public string sMdpweb
        {
            get { return private_sMdpweb; }
            set { if (value != private_sMdpweb) { private_sMdpweb = value ?? ""; AjouteHistoriqueModification("private_sMdpweb"); } }
        }

        public BRIDATOEnrSociete oSociete
        {
            get { return private_oSociete; }
            // The != test decides whether a change is recorded, so assigning the same company
            // again records nothing.
            set { if (value != private_oSociete) { private_oSociete = value; AjouteHistoriqueModification("private_oSociete"); } }
        }

        public BRIDATOEnrGenre oGenre
        {
            get { return private_oGenre; }
            set { if (value != private_oGenre) { private_oGenre = value; AjouteHistoriqueModification("private_oGenre"); } }
        }
    }
}

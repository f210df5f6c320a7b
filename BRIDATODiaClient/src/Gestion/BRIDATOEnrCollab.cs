/*
 * Holds one COLLAB row: a collaborator keyed by its code, with an email, a web connection mode and
 * two stored password values. The password properties only carry the stored text; nothing here
 * encrypts or decrypts it. Each setter compares the new value with the current one, stores a null
 * string as empty, and signals a change by naming the backing field.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table COLLAB : un collaborateur, dont le code est aussi son login MySQL.
    /// </summary>
    [BRIDATOAttributTableBdd("COLLAB")]
    public class BRIDATOEnrCollab : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("COL_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("COL_EMAIL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sEmail = "";

        /// <summary>Connexion web : 0 mot de passe de l'application, 1 et 2 refusée, 3 mot de passe web.</summary>
        [BRIDATOAttributRubriqueBdd("COL_I_MODECNXWEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iModecnxweb;

        /// <summary>
        /// These are two separate columns: sMotpasseCrypte maps COL_MOTPASSE and sPasswebCrypte
        /// maps COL_PASSWEB. Which one applies to a web login follows iModecnxweb, as its comment
        /// describes.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_MOTPASSE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sMotpasseCrypte = "";

        [BRIDATOAttributRubriqueBdd("COL_PASSWEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sPasswebCrypte = "";

        public BRIDATOEnrCollab() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableCollab); }

        public override string ToString() { return private_sCode; }

        public string sCode
        {
            get { return private_sCode; }
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }

        public string sEmail
        {
            get { return private_sEmail; }
            set { if (value != private_sEmail) { private_sEmail = value ?? ""; AjouteHistoriqueModification("private_sEmail"); } }
        }

        public int iModecnxweb
        {
            get { return private_iModecnxweb; }
            // Values outside 0 to 3 are stored without any check.
            set { if (value != private_iModecnxweb) { private_iModecnxweb = value; AjouteHistoriqueModification("private_iModecnxweb"); } }
        }

        public string sMotpasseCrypte
        {
            get { return private_sMotpasseCrypte; }
            set { if (value != private_sMotpasseCrypte) { private_sMotpasseCrypte = value ?? ""; AjouteHistoriqueModification("private_sMotpasseCrypte"); } }
        }

        public string sPasswebCrypte
        {
            get { return private_sPasswebCrypte; }
            set { if (value != private_sPasswebCrypte) { private_sPasswebCrypte = value ?? ""; AjouteHistoriqueModification("private_sPasswebCrypte"); } }
        }
    }
}

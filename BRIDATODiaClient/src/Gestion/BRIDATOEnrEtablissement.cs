/*
 * Maps one ETABLISSEMENT row: a site of a dossier, keyed by ETAB_ID, tied to its dossier by the
 * bare ADR_ID number, with a name and a SIRET. Setters store null strings as empty. They call
 * AjouteHistoriqueModification with the backing field's name only when the value differs.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table ETABLISSEMENT : un établissement (SIRET) d'un dossier, envoyé à
    /// MEG comme site de l'entreprise du dossier.
    /// </summary>
    [BRIDATOAttributTableBdd("ETABLISSEMENT")]
    public class BRIDATOEnrEtablissement : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("ETAB_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        [BRIDATOAttributRubriqueBdd("ETAB_NOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 60)]
        private string private_sNom = "";

        /// <summary>
        /// The SIRET is kept as text, which preserves leading zeros. The setter checks neither its
        /// length nor its digits.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETAB_SIRET", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 14)]
        private string private_sSiret = "";

        public BRIDATOEnrEtablissement() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableEtablissement); }

        /// <summary>
        /// ToString returns the SIRET, so an establishment without one shows as an empty string.
        /// </summary>
        public override string ToString() { return private_sSiret; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        public string sNom
        {
            get { return private_sNom; }
            set { if (value != private_sNom) { private_sNom = value ?? ""; AjouteHistoriqueModification("private_sNom"); } }
        }

        public string sSiret
        {
            get { return private_sSiret; }
            set { if (value != private_sSiret) { private_sSiret = value ?? ""; AjouteHistoriqueModification("private_sSiret"); } }
        }
    }
}

/*
 * Maps one DOC_CECURITY row, linking a GED document to the archive the archiving service keeps of
 * it. The three source identifiers (document, tree node and dossier) are plain numbers with no
 * linked records. The service's answer is stored as text: its archive id, the file name, the
 * fingerprint and the archive date. ToString returns the service's archive id, not the local
 * DCE_ID. Setters store null strings as empty and signal only real changes.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table DOC_CECURITY : un document de la GED (DAA_ID, dans l'arborescence
    /// ARB_ID du dossier ADR_ID) archivé chez Cecurity, avec l'identifiant de l'archive et
    /// l'empreinte SHA-256 que le service a rendus.
    /// </summary>
    [BRIDATOAttributTableBdd("DOC_CECURITY")]
    public class BRIDATOEnrDoc_cecurity : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("DCE_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>
        /// DAA_ID, ARB_ID and ADR_ID are stored side by side. Nothing in this class checks that the
        /// node belongs to the dossier or that the document belongs to the node.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DAA_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idDaa;

        [BRIDATOAttributRubriqueBdd("ARB_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idArboged;

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        [BRIDATOAttributRubriqueBdd("DCE_IDCECURITY", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 64)]
        private string private_sIdCecurity = "";

        [BRIDATOAttributRubriqueBdd("DCE_NOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 255)]
        private string private_sNom = "";

        /// <summary>
        /// The fingerprint is kept as text exactly as assigned; no hash is computed or compared
        /// here.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DCE_EMPREINTE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 64)]
        private string private_sEmpreinte = "";

        /// <summary>Date de l'archivage donnée par le service (AAAA-MM-JJTHH:MM:SS).</summary>
        [BRIDATOAttributRubriqueBdd("DCE_DATE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 19)]
        private string private_sDate = "";

        public BRIDATOEnrDoc_cecurity() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDoc_cecurity); }

        public override string ToString() { return private_sIdCecurity; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idDaa
        {
            get { return private_idDaa; }
            set { if (value != private_idDaa) { private_idDaa = value; AjouteHistoriqueModification("private_idDaa"); } }
        }

        public long idArboged
        {
            get { return private_idArboged; }
            set { if (value != private_idArboged) { private_idArboged = value; AjouteHistoriqueModification("private_idArboged"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        public string sIdCecurity
        {
            get { return private_sIdCecurity; }
            set { if (value != private_sIdCecurity) { private_sIdCecurity = value ?? ""; AjouteHistoriqueModification("private_sIdCecurity"); } }
        }

        public string sNom
        {
            get { return private_sNom; }
            set { if (value != private_sNom) { private_sNom = value ?? ""; AjouteHistoriqueModification("private_sNom"); } }
        }

        public string sEmpreinte
        {
            get { return private_sEmpreinte; }
            set { if (value != private_sEmpreinte) { private_sEmpreinte = value ?? ""; AjouteHistoriqueModification("private_sEmpreinte"); } }
        }

        public string sDate
        {
            get { return private_sDate; }
            // The date stays a string. In the AAAA-MM-JJTHH:MM:SS form each part has a fixed width
            // and the largest unit comes first, so text order equals time order and rows can be
            // sorted without parsing.
            set { if (value != private_sDate) { private_sDate = value ?? ""; AjouteHistoriqueModification("private_sDate"); } }
        }
    }
}

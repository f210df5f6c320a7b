using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table DOC_ARBO_ADR : le classement d'un document dans une rubrique
    /// (ARB_ID, 0 : à la racine) du plan d'un dossier, lu avec son document. Une nouvelle version
    /// du document est un nouveau classement, que DAA_ID_VERSIONNING de l'ancien désigne (0 : la
    /// dernière version).
    /// </summary>
    [BRIDATOAttributTableBdd("DOC_ARBO_ADR", true)]
    public class BRIDATOEnrDoc_arbo_adr : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("DAA_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("ARB_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idArboged;

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        [BRIDATOAttributRubriqueBdd("DAA_ID_VERSIONNING", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idVersionning;

        [BRIDATOAttributCleExterneBdd("documents", "DOC_ARBO_ADR.DOC_ID", "DOCUMENT.DOC_ID")]
        private BRIDATOEnrDocument private_oDocument;

        /// <summary>La rubrique du classement, quand l'appelant l'a affectée.</summary>
        public BRIDATOEnrArboged oArboged;

        /// <summary>Les critères du document, quand ils ont été demandés.</summary>
        public BRIDATOEnrDoc_crit[] criteres;

        public BRIDATOEnrDoc_arbo_adr() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDoc_arbo_adr); }

        public override string ToString() { return private_oDocument == null ? private_idId.ToString() : private_oDocument.sNom; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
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

        public long idVersionning
        {
            get { return private_idVersionning; }
            set { if (value != private_idVersionning) { private_idVersionning = value; AjouteHistoriqueModification("private_idVersionning"); } }
        }

        public BRIDATOEnrDocument oDocument
        {
            get { return private_oDocument; }
            set { if (value != private_oDocument) { private_oDocument = value; AjouteHistoriqueModification("private_oDocument"); } }
        }
    }
}

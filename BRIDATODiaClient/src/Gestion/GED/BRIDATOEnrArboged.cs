using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table ARBOGED : une rubrique d'un plan de classement, celui d'un genre
    /// de dossier (ADR_ID à 0) ou propre à un dossier (ADR_ID), sous sa rubrique parente
    /// (ARB_ID_PARENT, 0 : à la racine). L'arbre construit par BRIDATOMetierGed y ajoute ses fils,
    /// son parent, ses documents et leur nombre.
    /// </summary>
    [BRIDATOAttributTableBdd("ARBOGED")]
    public class BRIDATOEnrArboged : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("ARB_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("ARB_ID_PARENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idParent;

        [BRIDATOAttributRubriqueBdd("ARB_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sLibelle = "";

        [BRIDATOAttributRubriqueBdd("GEN_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sGenre = "";

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        /// <summary>Les rubriques filles, triées par libellé.</summary>
        public BRIDATOEnrArboged[] fils;

        /// <summary>La rubrique parente dans l'arbre (null à la racine).</summary>
        public BRIDATOEnrArboged parent;

        /// <summary>Les documents classés dans la rubrique, quand ils ont été demandés.</summary>
        public BRIDATOEnrDoc_arbo_adr[] documents;

        /// <summary>Le nombre de documents classés dans la rubrique elle-même (sans ses filles).</summary>
        public int iNbDoc;

        public BRIDATOEnrArboged() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableArboged); }

        public override string ToString() { return private_sLibelle; }

        /// <summary>
        /// Vrai si les documents classés dans la rubrique idarboged sont ceux de cette branche.
        /// </summary>
        public virtual bool isArboGedIdInclue(long idarboged)
        {
            return idarboged == private_idId;
        }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idParent
        {
            get { return private_idParent; }
            set { if (value != private_idParent) { private_idParent = value; AjouteHistoriqueModification("private_idParent"); } }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set { if (value != private_sLibelle) { private_sLibelle = value ?? ""; AjouteHistoriqueModification("private_sLibelle"); } }
        }

        public string sGenre
        {
            get { return private_sGenre; }
            set { if (value != private_sGenre) { private_sGenre = value ?? ""; AjouteHistoriqueModification("private_sGenre"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }
    }
}

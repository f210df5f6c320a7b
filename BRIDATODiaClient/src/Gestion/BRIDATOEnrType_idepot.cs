using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table TYPE_IDEPOT : un type de document que le client dépose dans le
    /// panier iDepot de son dossier (facture d'achat, relevé...).
    /// </summary>
    [BRIDATOAttributTableBdd("TYPE_IDEPOT")]
    public class BRIDATOEnrType_idepot : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("TID_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("TID_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 60)]
        private string private_sLibelle = "";

        /// <summary>Vrai pour le type des factures que le client saisit lui-même.</summary>
        [BRIDATOAttributRubriqueBdd("TID_B_FACTURESAISIECLIENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private bool private_bFactureSaisieClient;

        /// <summary>Profil d'optimisation des PDF de ce type (BRIDATOEnumProfileOptimize).</summary>
        [BRIDATOAttributRubriqueBdd("TID_I_PROFIL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iProfil;

        public BRIDATOEnrType_idepot() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableType_idepot); }

        public override string ToString() { return private_sLibelle; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set { if (value != private_sLibelle) { private_sLibelle = value ?? ""; AjouteHistoriqueModification("private_sLibelle"); } }
        }

        public bool bFactureSaisieClient
        {
            get { return private_bFactureSaisieClient; }
            set { if (value != private_bFactureSaisieClient) { private_bFactureSaisieClient = value; AjouteHistoriqueModification("private_bFactureSaisieClient"); } }
        }

        public int iProfil
        {
            get { return private_iProfil; }
            set { if (value != private_iProfil) { private_iProfil = value; AjouteHistoriqueModification("private_iProfil"); } }
        }
    }
}

using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table MODELE_EMAIL : un modèle d'email web d'un type
    /// (BRIDATOEnumModeleEmail), son sujet et son corps HTML, où [RUBRIQUE] se remplace par la
    /// rubrique du dossier, de l'utilisateur web ou du collaborateur destinataire. Le schéma livre
    /// le modèle par défaut de chaque type (bDefaut) ; un modèle modifié est une seconde ligne du type.
    /// </summary>
    [BRIDATOAttributTableBdd("MODELE_EMAIL")]
    public class BRIDATOModeleEmailModele : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("MEM_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("MEM_I_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iType;

        [BRIDATOAttributRubriqueBdd("MEM_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sLibelle = "";

        [BRIDATOAttributRubriqueBdd("MEM_SUJET", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 255)]
        private string private_sSujet = "";

        [BRIDATOAttributRubriqueBdd("MEM_CORPS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private string private_sCorps = "";

        /// <summary>Modèle par défaut du type, livré par le schéma : il ne se modifie pas.</summary>
        [BRIDATOAttributRubriqueBdd("MEM_B_DEFAUT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private bool private_bDefaut;

        public BRIDATOModeleEmailModele() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableModele_email); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public int iType
        {
            get { return private_iType; }
            set { if (value != private_iType) { private_iType = value; AjouteHistoriqueModification("private_iType"); } }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set { if (value != private_sLibelle) { private_sLibelle = value ?? ""; AjouteHistoriqueModification("private_sLibelle"); } }
        }

        public string sSujet
        {
            get { return private_sSujet; }
            set { if (value != private_sSujet) { private_sSujet = value ?? ""; AjouteHistoriqueModification("private_sSujet"); } }
        }

        public string sCorps
        {
            get { return private_sCorps; }
            set { if (value != private_sCorps) { private_sCorps = value ?? ""; AjouteHistoriqueModification("private_sCorps"); } }
        }

        public bool bDefaut
        {
            get { return private_bDefaut; }
            set { if (value != private_bDefaut) { private_bDefaut = value; AjouteHistoriqueModification("private_bDefaut"); } }
        }
    }
}

using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table TITRE (titre de civilité), lu avec le correspondant qui le référence.
    /// </summary>
    [BRIDATOAttributTableBdd("TITRE")]
    public class BRIDATOEnrTitre : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("TIT_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        /// <summary>Forme abrégée du titre (M., Mme...).</summary>
        [BRIDATOAttributRubriqueBdd("TIT_COURT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 20)]
        private string private_sCourt = "";

        public BRIDATOEnrTitre() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableTitre); }

        public override string ToString() { return private_sCode; }

        public string sCourt
        {
            get { return private_sCourt; }
            set { if (value != private_sCourt) { private_sCourt = value ?? ""; AjouteHistoriqueModification("private_sCourt"); } }
        }
    }
}

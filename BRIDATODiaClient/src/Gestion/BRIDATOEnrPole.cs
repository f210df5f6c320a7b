using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table POLE : un pôle de production du cabinet (l'environnement que
    /// l'hôte désigne par son identifiant), lié à un environnement de la production comptable par
    /// le code de cet environnement (menu Production > Configuration liens SuiteExpert).
    /// </summary>
    [BRIDATOAttributTableBdd("POLE")]
    public class BRIDATOEnrPole : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("POL_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>Code de l'environnement dans la production comptable.</summary>
        [BRIDATOAttributRubriqueBdd("POL_CODEPRODCOMPTA", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 30)]
        private string private_sCodeProdCompta = "";

        public BRIDATOEnrPole() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTablePole); }

        public override string ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sCodeProdCompta
        {
            get { return private_sCodeProdCompta; }
            set { if (value != private_sCodeProdCompta) { private_sCodeProdCompta = value ?? ""; AjouteHistoriqueModification("private_sCodeProdCompta"); } }
        }
    }
}

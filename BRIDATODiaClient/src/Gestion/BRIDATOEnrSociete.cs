using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table SOCIETE, lu avec le dossier qui la référence.
    /// </summary>
    [BRIDATOAttributTableBdd("SOCIETE")]
    public class BRIDATOEnrSociete : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("SOC_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("SOC_I_AVAC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iAvac;

        public BRIDATOEnrSociete() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableSociete); }

        public override string ToString() { return private_sCode; }

        public string sCode
        {
            get { return private_sCode; }
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }

        public int iAvac
        {
            get { return private_iAvac; }
            set { if (value != private_iAvac) { private_iAvac = value; AjouteHistoriqueModification("private_iAvac"); } }
        }
    }
}

using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table CRITCOR (critère de classement d'un correspondant : gérant,
    /// banque...), lu avec le correspondant qui le référence.
    /// </summary>
    [BRIDATOAttributTableBdd("CRITCOR")]
    public class BRIDATOEnrCritcor : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("CRC_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        public BRIDATOEnrCritcor() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableCritcor); }

        public override string ToString() { return private_sCode; }

        public string sCode
        {
            get { return private_sCode; }
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }
    }
}

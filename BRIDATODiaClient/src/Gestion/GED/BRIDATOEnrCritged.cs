using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table CRITGED : un critère de classement des documents (exercice,
    /// salarié...), lu avec les valeurs qui le référencent.
    /// </summary>
    [BRIDATOAttributTableBdd("CRITGED")]
    public class BRIDATOEnrCritged : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("CRI_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        public BRIDATOEnrCritged() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableCritged); }

        public override string ToString() { return private_sCode; }

        public string sCode
        {
            get { return private_sCode; }
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }
    }
}

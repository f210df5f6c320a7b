using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table GENRE (genre de dossier), lu avec le dossier qui le référence.
    /// </summary>
    [BRIDATOAttributTableBdd("GENRE")]
    public class BRIDATOEnrGenre : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("GEN_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        public BRIDATOEnrGenre() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableGenre); }

        public override string ToString() { return private_sCode; }

        public string sCode
        {
            get { return private_sCode; }
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }
    }
}

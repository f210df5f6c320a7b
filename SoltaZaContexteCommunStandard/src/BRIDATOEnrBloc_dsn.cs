using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Row class for BLOC_DSN: one block of the DSN norm (for example S21.G00.30) and the block
    /// it hangs under in a file; the first block of a file (S10.G00.00) has an empty parent.
    /// </summary>
    [BRIDATOAttributTableBdd("BLOC_DSN")]
    public class BRIDATOEnrBloc_dsn : BRIDATOEnr
    {
        public BRIDATOEnrBloc_dsn() : base() { }

        [BRIDATOAttributRubriqueBdd("BD_ID", true)]
        private Int64 private_idId = 0;

        [BRIDATOAttributRubriqueBdd("BD_IDENTIFIANT", pilongueur: 10)]
        private String private_sIdentifiant = "";

        [BRIDATOAttributRubriqueBdd("BD_PARENT", pilongueur: 10)]
        private String private_sParent = "";

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBloc_dsn);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public String sIdentifiant { get { return private_sIdentifiant; } set { if (value == null) { value = ""; } if (value != private_sIdentifiant) { private_sIdentifiant = value; AjouteHistoriqueModification("private_sIdentifiant"); } } }
        public String sParent { get { return private_sParent; } set { if (value == null) { value = ""; } if (value != private_sParent) { private_sParent = value; AjouteHistoriqueModification("private_sParent"); } } }
    }
}

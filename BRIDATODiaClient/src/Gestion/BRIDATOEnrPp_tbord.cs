/*
 * Holds one PP_TBORD row: its key, the dossier it belongs to through ADR_ID, and an origin code,
 * with the table class given by getTypeBRIDATOTable. Setters add a history entry under the private
 * field name only when the value changes.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table PP_TBORD : une ligne du tableau de bord de la production paie
    /// d'un dossier, par origine des données (3 : base BRIDATO Paie paie_&lt;code dossier&gt;).
    /// </summary>
    [BRIDATOAttributTableBdd("PP_TBORD")]
    public class BRIDATOEnrPp_tbord : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("PPTB_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>
        /// Dossier key as a plain long. It is 0 until assigned, and nothing here checks that the
        /// dossier exists.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        /// <summary>
        /// Integer origin code of the data. 3 is the only value named in the class summary, and the
        /// setter accepts any int.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PPTB_I_ORIGINE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iOrigine;

        public BRIDATOEnrPp_tbord() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTablePp_tbord); }

        public override string ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        public int iOrigine
        {
            get { return private_iOrigine; }
            set { if (value != private_iOrigine) { private_iOrigine = value; AjouteHistoriqueModification("private_iOrigine"); } }
        }
    }
}

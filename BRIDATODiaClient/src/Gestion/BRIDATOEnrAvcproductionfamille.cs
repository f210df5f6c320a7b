/*
 * Maps one AVCPRODUCTIONFAMILLE row: a family keyed by its code, with a label. Production codes
 * point to it through AVCF_CODE. Setters store a null as an empty string and signal a change only
 * when the value differs.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table AVCPRODUCTIONFAMILLE : une famille de codes de production (AVC).
    /// </summary>
    [BRIDATOAttributTableBdd("AVCPRODUCTIONFAMILLE")]
    public class BRIDATOEnrAvcproductionfamille : BRIDATOEnr
    {
        /// <summary>
        /// ToString returns this code unchanged, so a family's text form is its code.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AVCF_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("AVCF_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 60)]
        private string private_sLibelle = "";

        public BRIDATOEnrAvcproductionfamille() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableAvcproductionfamille); }

        public override string ToString() { return private_sCode; }

        public string sCode
        {
            get { return private_sCode; }
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set { if (value != private_sLibelle) { private_sLibelle = value ?? ""; AjouteHistoriqueModification("private_sLibelle"); } }
        }
    }
}

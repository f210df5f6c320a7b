/*
 * Maps one AVCPRODUCTION row: a production code keyed by AVCP_CODE, with its label, its kind and
 * its linked family record. The two constants are the values iType takes: 1 for payroll and 2 for
 * accounting. The filter class uses 0 to mean both. Setters signal a change only when the value
 * differs, and they name the backing field when they do.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table AVCPRODUCTION : un code de production (AVC) de la paie ou de la
    /// comptabilité, dans sa famille.
    /// </summary>
    [BRIDATOAttributTableBdd("AVCPRODUCTION")]
    public class BRIDATOEnrAvcproduction : BRIDATOEnr
    {
        /// <summary>Production de la paie (iType).</summary>
        public const int TYPE_PAIE = 1;
        /// <summary>Production de la comptabilité (iType).</summary>
        public const int TYPE_COMPTA = 2;

        /// <summary>
        /// The code is the text key, and ToString returns it unchanged. AVCPRODUCTIONADR rows point
        /// back to it through their own AVCP_CODE column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AVCP_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("AVCP_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 60)]
        private string private_sLibelle = "";

        /// <summary>TYPE_PAIE ou TYPE_COMPTA.</summary>
        [BRIDATOAttributRubriqueBdd("AVCP_I_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iType;

        [BRIDATOAttributCleExterneBdd("avcproductions", "AVCPRODUCTION.AVCF_CODE", "AVCPRODUCTIONFAMILLE.AVCF_CODE")]
        private BRIDATOEnrAvcproductionfamille private_oAvcproductionfamille;

        public BRIDATOEnrAvcproduction() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableAvcproduction); }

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

        public int iType
        {
            get { return private_iType; }
            // No range check is done here, so any int is stored. Only TYPE_PAIE and TYPE_COMPTA
            // carry a meaning in this code.
            set { if (value != private_iType) { private_iType = value; AjouteHistoriqueModification("private_iType"); } }
        }

        public BRIDATOEnrAvcproductionfamille oAvcproductionfamille
        {
            get { return private_oAvcproductionfamille; }
            set { if (value != private_oAvcproductionfamille) { private_oAvcproductionfamille = value; AjouteHistoriqueModification("private_oAvcproductionfamille"); } }
        }
    }
}

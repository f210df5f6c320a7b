/*
 * Holds one value of a production code for one dossier, month, establishment and journal, as a row
 * of AVCPRODUCTIONADR. The dossier is kept as the bare ADR_ID number. The production code is kept
 * as a linked BRIDATOEnrAvcproduction record, reached through AVCP_CODE. ToString builds a short
 * line from the linked code, the month and the value. As in the other records, setters signal a
 * change only when the new value differs.
 */
using System;
using System.Globalization;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table AVCPRODUCTIONADR : la valeur d'un code de production pour un
    /// dossier, un mois (AAAAMM), un établissement (NIC) et un journal (comptabilité).
    /// </summary>
    [BRIDATOAttributTableBdd("AVCPRODUCTIONADR")]
    public class BRIDATOEnrAvcproductionadr : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("AVCPA_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        /// <summary>
        /// The month is text in AAAAMM form, so "202401" sorts before "202412" both as strings and
        /// as months. The setter does not check this format.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AVCPA_PERIODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 6)]
        private string private_sPeriode = "";

        [BRIDATOAttributRubriqueBdd("AVCPA_NIC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 5)]
        private string private_sNic = "";

        [BRIDATOAttributRubriqueBdd("AVCPA_JOURNAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 10)]
        private string private_sJournal = "";

        /// <summary>
        /// The value is a double, and the setter's != test is exact. For example, 0.1 + 0.2 differs
        /// from 0.3, so assigning one over the other counts as a change.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AVCPA_R_VALEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private double private_rValeur;

        [BRIDATOAttributCleExterneBdd("avcproductionadrs", "AVCPRODUCTIONADR.AVCP_CODE", "AVCPRODUCTION.AVCP_CODE")]
        private BRIDATOEnrAvcproduction private_oAvcproduction;

        public BRIDATOEnrAvcproductionadr() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableAvcproductionadr); }

        /// <summary>Code, mois et valeur, par ex. « BUL 202401 = 12 ».</summary>
        public override string ToString()
        {
            // The linked code may be null, in which case the line starts with a space. Code BUL,
            // month 202401 and value 12.5 give "BUL 202401 = 12.5"; without a code the result is "
            // 202401 = 12.5". The invariant culture keeps a dot as the decimal separator whatever
            // the machine's culture.
            return (private_oAvcproduction == null ? "" : private_oAvcproduction.sCode) + " " + private_sPeriode + " = " + private_rValeur.ToString(CultureInfo.InvariantCulture);
        }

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

        public string sPeriode
        {
            get { return private_sPeriode; }
            // A null month is stored as an empty string, so an unset period reads as "" rather
            // than null.
            set { if (value != private_sPeriode) { private_sPeriode = value ?? ""; AjouteHistoriqueModification("private_sPeriode"); } }
        }

        public string sNic
        {
            get { return private_sNic; }
            set { if (value != private_sNic) { private_sNic = value ?? ""; AjouteHistoriqueModification("private_sNic"); } }
        }

        public string sJournal
        {
            get { return private_sJournal; }
            set { if (value != private_sJournal) { private_sJournal = value ?? ""; AjouteHistoriqueModification("private_sJournal"); } }
        }

        public double rValeur
        {
            get { return private_rValeur; }
            set { if (value != private_rValeur) { private_rValeur = value; AjouteHistoriqueModification("private_rValeur"); } }
        }

        public BRIDATOEnrAvcproduction oAvcproduction
        {
            get { return private_oAvcproduction; }
            set { if (value != private_oAvcproduction) { private_oAvcproduction = value; AjouteHistoriqueModification("private_oAvcproduction"); } }
        }
    }
}

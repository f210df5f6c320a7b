/*
 * Maps one row of the DECLARATION_CONTRAT_CAISSE table onto an in-memory record: each private
 * field carries an attribute naming its column, and a public property wraps it. Every setter
 * compares the incoming value with the stored one and, only when they differ, stores it and passes
 * the backing field's name to AjouteHistoriqueModification from the base class. String setters
 * also turn null into an empty string and cut the text to the length given as the last number of
 * the field's attribute, so the setters never store null or a longer string. getTypeBRIDATOTable
 * ties the record to its table class, and ToString shows only the id.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// The class attribute names the table, and each private field below carries the attribute for
    /// one of its columns, so the annotated fields are the whole column set of this record.
    /// </summary>
    [BRIDATOAttributTableBdd("DECLARATION_CONTRAT_CAISSE", false, false)]
    public class BRIDATOEnrDeclaration_contrat_caisse : BRIDATOEnr
    {
        /// <summary>
        /// DCC_ID is the only column here whose second attribute argument is true; its value is
        /// also what ToString returns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DCC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 0)]
        private long private_idId;

        /// <summary>
        /// Long columns such as CC_ID start at 0 and, unlike the strings, get no length cut in
        /// their setters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 0)]
        private long private_idCc;

        [BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 0)]
        private long private_idOlddsn;

        /// <summary>
        /// For string columns the last attribute number matches the cut-off used in the property
        /// setter: DCC_ID_TECH has 3, and sIdTech keeps at most 3 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DCC_ID_TECH", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 3)]
        private string private_sIdTech = "";

        [BRIDATOAttributRubriqueBdd("DCC_PERSONNEL_COUVERT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 2)]
        private string private_sPersonnelCouvert = "";

        [BRIDATOAttributRubriqueBdd("DCC_REFERENCE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 30)]
        private string private_sReference = "";

        [BRIDATOAttributRubriqueBdd("DCC_DELEGATAIRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 6)]
        private string private_sOlddelegataire = "";

        [BRIDATOAttributRubriqueBdd("DCC_ENTITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 14)]
        private string private_sEntite = "";

        [BRIDATOAttributRubriqueBdd("DCC_PERIODICITE_PAIEMENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 1)]
        private string private_sPeriodicitePaiement = "";

        [BRIDATOAttributRubriqueBdd("DCC_MODE_PAIEMENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 2)]
        private string private_sOldmodepaiement = "";

        [BRIDATOAttributRubriqueBdd("DCC_SIRET_PAYEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 14)]
        private string private_sOldsiretpayeur = "";

        [BRIDATOAttributRubriqueBdd("BQE_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 0)]
        private long private_idOldbqe;

        [BRIDATOAttributRubriqueBdd("DCC_OPS_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 14)]
        private string private_sOldopsid = "";

        [BRIDATOAttributRubriqueBdd("DCC_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 255)]
        private string private_sOldlibelle = "";

        [BRIDATOAttributRubriqueBdd("DCC_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 2)]
        private string private_sOldtype = "";

        /// <summary>
        /// DCC_TYPE_POP and DC_ID pass 16 where the other columns pass 10 as the fifth argument;
        /// the setters do not depend on that value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DCC_TYPE_POP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 16, 30)]
        private string private_sTypePop = "";

        [BRIDATOAttributRubriqueBdd("DC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 16, 0)]
        private long private_idDc;

        public BRIDATOEnrDeclaration_contrat_caisse() { }

        /// <summary>
        /// Overrides the base-class hook that pairs this record type with its table class.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDeclaration_contrat_caisse);
        }

        /// <summary>
        /// Shows the record by its id alone, so a record with idId 42 prints as "42" and no other
        /// column appears.
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }

        /// <summary>
        /// Long setters share one rule: assigning the current value does nothing, so
        /// AjouteHistoriqueModification is called only on a real change, and it receives the
        /// private field's name, not the property's.
        /// </summary>
        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        public long idCc
        {
            get { return private_idCc; }
            set
            {
                if (value != private_idCc)
                {
                    private_idCc = value;
                    AjouteHistoriqueModification("private_idCc");
                }
            }
        }
        public long idOlddsn
        {
            get { return private_idOlddsn; }
            set
            {
                if (value != private_idOlddsn)
                {
                    private_idOlddsn = value;
                    AjouteHistoriqueModification("private_idOlddsn");
                }
            }
        }
        public string sIdTech
        {
            get { return private_sIdTech; }
            set
            {
                // Null is turned into an empty string before the comparison, so setting null on a
                // field that is already empty records no change.
                value = value ?? "";
                if (value != private_sIdTech)
                {
                    // Truncation runs after the change test: "ABCDE" assigned to sIdTech is stored
                    // as "ABC".
                    if (!String.IsNullOrEmpty(value) && value.Length > 3) value = value.Substring(0, 3);
                    private_sIdTech = value;
                    AjouteHistoriqueModification("private_sIdTech");
                }
            }
        }
        public string sPersonnelCouvert
        {
            get { return private_sPersonnelCouvert; }
            set
            {
                value = value ?? "";
                if (value != private_sPersonnelCouvert)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    private_sPersonnelCouvert = value;
                    AjouteHistoriqueModification("private_sPersonnelCouvert");
                }
            }
        }
        public string sReference
        {
            get { return private_sReference; }
            set
            {
                value = value ?? "";
                if (value != private_sReference)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 30) value = value.Substring(0, 30);
                    private_sReference = value;
                    AjouteHistoriqueModification("private_sReference");
                }
            }
        }
        public string sOlddelegataire
        {
            get { return private_sOlddelegataire; }
            set
            {
                value = value ?? "";
                if (value != private_sOlddelegataire)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 6) value = value.Substring(0, 6);
                    private_sOlddelegataire = value;
                    AjouteHistoriqueModification("private_sOlddelegataire");
                }
            }
        }
        public string sEntite
        {
            get { return private_sEntite; }
            set
            {
                value = value ?? "";
                if (value != private_sEntite)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_sEntite = value;
                    AjouteHistoriqueModification("private_sEntite");
                }
            }
        }
        public string sPeriodicitePaiement
        {
            get { return private_sPeriodicitePaiement; }
            set
            {
                value = value ?? "";
                if (value != private_sPeriodicitePaiement)
                {
                    // With a limit of 1, any non-empty input keeps only its first character, e.g.
                    // "MX" is stored as "M".
                    if (!String.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sPeriodicitePaiement = value;
                    AjouteHistoriqueModification("private_sPeriodicitePaiement");
                }
            }
        }
        public string sOldmodepaiement
        {
            get { return private_sOldmodepaiement; }
            set
            {
                value = value ?? "";
                if (value != private_sOldmodepaiement)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    private_sOldmodepaiement = value;
                    AjouteHistoriqueModification("private_sOldmodepaiement");
                }
            }
        }
        public string sOldsiretpayeur
        {
            get { return private_sOldsiretpayeur; }
            set
            {
                value = value ?? "";
                if (value != private_sOldsiretpayeur)
                {
                    // sOldsiretpayeur, sEntite and sOldopsid share the 14-character limit; a
                    // 20-character input keeps its first 14 characters.
                    if (!String.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_sOldsiretpayeur = value;
                    AjouteHistoriqueModification("private_sOldsiretpayeur");
                }
            }
        }
        /// <summary>
        /// idOldbqe holds the BQE_ID column; like the other long properties it accepts any value,
        /// including 0 and negatives, without checks.
        /// </summary>
        public long idOldbqe
        {
            get { return private_idOldbqe; }
            set
            {
                if (value != private_idOldbqe)
                {
                    private_idOldbqe = value;
                    AjouteHistoriqueModification("private_idOldbqe");
                }
            }
        }
        public string sOldopsid
        {
            get { return private_sOldopsid; }
            set
            {
                value = value ?? "";
                if (value != private_sOldopsid)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_sOldopsid = value;
                    AjouteHistoriqueModification("private_sOldopsid");
                }
            }
        }
        public string sOldlibelle
        {
            get { return private_sOldlibelle; }
            set
            {
                value = value ?? "";
                if (value != private_sOldlibelle)
                {
                    // sOldlibelle has the largest limit, 255: a 300-character value is stored as
                    // its first 255 characters.
                    if (!String.IsNullOrEmpty(value) && value.Length > 255) value = value.Substring(0, 255);
                    private_sOldlibelle = value;
                    AjouteHistoriqueModification("private_sOldlibelle");
                }
            }
        }
        public string sOldtype
        {
            get { return private_sOldtype; }
            set
            {
                value = value ?? "";
                if (value != private_sOldtype)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    private_sOldtype = value;
                    AjouteHistoriqueModification("private_sOldtype");
                }
            }
        }
        public string sTypePop
        {
            get { return private_sTypePop; }
            set
            {
                value = value ?? "";
                if (value != private_sTypePop)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 30) value = value.Substring(0, 30);
                    private_sTypePop = value;
                    AjouteHistoriqueModification("private_sTypePop");
                }
            }
        }
        /// <summary>
        /// idDc, mapped to DC_ID, follows the same change-only rule as idId.
        /// </summary>
        public long idDc
        {
            get { return private_idDc; }
            set
            {
                if (value != private_idDc)
                {
                    private_idDc = value;
                    AjouteHistoriqueModification("private_idDc");
                }
            }
        }
    }
}

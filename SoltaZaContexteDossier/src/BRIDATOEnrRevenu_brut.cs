/*
 * Holds one row of the REVENU_BRUT table as a record. Each private field is tied to its column by
 * an attribute, and the rest of the code changes it only through the paired public property. Every
 * setter compares the new value with the stored one. Only when they differ does it store the value
 * and pass the private field's name to AjouteHistoriqueModification, so assigning an equal value
 * leaves no trace. getTypeBRIDATOTable ties the record to BRIDATOTableRevenu_brut, which loads,
 * saves and converts these records.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("REVENU_BRUT", false, false)]
    public class BRIDATOEnrRevenu_brut : BRIDATOEnr
    {   
        /// <summary>
        /// Key column RB_ID: the table class builds new records with 0 here before they are saved,
        /// and sorts everything it returns by this value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RB_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 1, 0)]
        private long private_idId;
        [BRIDATOAttributRubriqueBdd("RB_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 4, 2)]
        private string private_sType = "";
        [BRIDATOAttributRubriqueBdd("RB_R_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 1, 0)]
        private double private_rMontantCalc;
        [BRIDATOAttributRubriqueBdd("RB_DATE_DEB_RATT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 4, 8)]
        private string private_dDateDebRatt = "";
        [BRIDATOAttributRubriqueBdd("RB_DATE_FIN_RATT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 4, 8)]
        private string private_dDateFinRatt = "";
        [BRIDATOAttributRubriqueBdd("VER_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 1, 0)]
        private long private_idVer;
        [BRIDATOAttributRubriqueBdd("RB_R_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 4, 0)]
        private Nullable<double> private_rMontantSaisi = null;
        [BRIDATOAttributRubriqueBdd("RB_B_EXCLURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 12, 0)]
        private bool private_bExclure = false;

        public BRIDATOEnrRevenu_brut() { }
        
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableRevenu_brut);
        }
        
        public override String ToString()
        {
            // Returns only the key, so two records not yet saved both print as 0.
            return private_idId.ToString();
        }
        
        public long idId 
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public String sType 
        {
            get { return private_sType; }
            set
            {
                // Null is turned into "" before the comparison, so setting null over an empty type
                // records no change.
                if (value == null)
                    value = "";
                if (value != private_sType)
                {
                    // The cut to 2 characters happens after the comparison. With "AB" stored,
                    // setting "ABC" stores "AB" again and still records a modification.
                    if (value != null && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }

        public double rMontantCalc 
        {
            get { return private_rMontantCalc; }
            set { if (value != private_rMontantCalc) { private_rMontantCalc = value; AjouteHistoriqueModification("private_rMontantCalc"); } }
        }

        public String dDateDebRatt 
        {
            get { return private_dDateDebRatt; }
            // Null becomes an empty string, and an empty value is allowed. Any other value must be
            // a valid AAAAMMJJ date, or an exception is thrown and the field is left as it was.
            set
            {
                if (value == null)
                    value = "";
                if (value != private_dDateDebRatt)
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    private_dDateDebRatt = value;
                    AjouteHistoriqueModification("private_dDateDebRatt");
                }
            }
        }

        public String dDateFinRatt 
        {
            get { return private_dDateFinRatt; }
            // Same rule as the start date: empty is allowed, and anything else must be a valid
            // AAAAMMJJ date. No check is made that the end date comes after the start date.
            set
            {
                if (value == null)
                    value = "";
                if (value != private_dDateFinRatt)
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    private_dDateFinRatt = value;
                    AjouteHistoriqueModification("private_dDateFinRatt");
                }
            }
        }
        
        public long idVer 
        {
            get { return private_idVer; }
            set { if (value != private_idVer) { private_idVer = value; AjouteHistoriqueModification("private_idVer"); } }
        }


        public Nullable<double> rMontantSaisi
        {
            get { return private_rMontantSaisi; }
            // Nullable comparison: null against null counts as equal, while null against 0 counts
            // as a change and is recorded.
            set { if (value != private_rMontantSaisi) { private_rMontantSaisi = value; AjouteHistoriqueModification("private_rMontantSaisi"); } }
        }

        #region [RB_B_EXCLURE]

        public bool bExclure
        {
            get { return private_bExclure; }
            set { if (value != private_bExclure) { private_bExclure = value; AjouteHistoriqueModification("private_bExclure"); } }
        }
        #endregion
    }
}

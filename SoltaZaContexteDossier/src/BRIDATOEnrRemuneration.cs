/*
 * Maps one row of the REMUNERATION table onto fields tagged with column attributes, and exposes
 * each column through a property whose setter stores the value and calls
 * AjouteHistoriqueModification with the private field's name only when the value actually changes.
 * String setters first turn null into an empty string. The two date setters then reject non-empty
 * text that BRIDATODate does not accept as ISO 8601, and the type setter cuts text to three
 * characters. Most amounts come in pairs: a non-nullable *Calc field and a nullable *Saisi field,
 * where the latter can hold null apart from 0. getTypeBRIDATOTable ties the record to
 * BRIDATOTableRemuneration.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("REMUNERATION", false, false)]
    public class BRIDATOEnrRemuneration : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// Column REM_ID is the only one in this class whose second attribute argument is true, and
        /// ToString returns this value.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;
        /// <summary>
        /// Dates are kept as strings that default to "" rather than null, and the setters also turn
        /// null into "", so the comparisons below never meet a null field.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_DATE_DEB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 4, 8)]
        private string private_dDateDeb = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_DATE_FIN", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 4, 8)]
        private string private_dDateFin = "";
        /// <summary>
        /// REM_TYPE text, which its setter caps at three characters, the same number that ends this
        /// attribute.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 4, 3)]
        private string private_sType = "";
        /// <summary>
        /// Calculated hours value; its nullable counterpart rHSuppSaisi is mapped with
        /// BRINORELConst.Null, while this one uses BRINORELConst.Aucune.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_H_SUPP_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private double private_rHSuppCalc;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_MONTANT_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private double private_rMontantCalc;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idVer;
        /// <summary>
        /// Every *Saisi column uses BRINORELConst.Null and a double?, so the field can hold null as
        /// a state distinct from 0.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_H_SUPP_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, true, 4, 0)]
        private double? private_rHSuppSaisi;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_MONTANT_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, true, 4, 0)]
        private double? private_rMontantSaisi;
        /// <summary>
        /// Boolean REM_B_EXCLURE, false on a new record until set.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_B_EXCLURE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 12, 0)]
        private bool private_bExclure;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_FP_TX_REM_POS_STATUT_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 33, 0)]
        private double private_rFpTxRemPosStatutCalc;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_FP_TX_REM_POS_STATUT_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, true, 33, 0)]
        private double? private_rFpTxRemPosStatutSaisi;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_TX_COND_CENT_NUCL_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 33, 0)]
        private double private_rTxCondCentNuclCalc;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_TX_COND_CENT_NUCL_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, true, 33, 0)]
        private double? private_rTxCondCentNuclSaisi;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_TX_MAJ_RESID_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 33, 0)]
        private double private_rTxMajResidCalc;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_TX_MAJ_RESID_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, true, 33, 0)]
        private double? private_rTxMajResidSaisi;
        /// <summary>
        /// LS_ID starts at 0, and its setter does no range check, so any long, negatives included,
        /// is accepted.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LS_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 36, 0)]
        private long private_idLs;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_TX_REM_COT_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 37, 0)]
        private double private_rTxRemCotCalc;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_TX_REM_COT_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, true, 37, 0)]
        private double? private_rTxRemCotSaisi;
        /// <summary>
        /// Unlike the other rate columns, rTxExApp has no *Saisi counterpart.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REM_R_TX_EX_APP", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 39, 0)]
        private double private_rTxExApp;

        /// <summary>
        /// Leaves every field at its initializer: strings "", numbers 0, nullable values null and
        /// bExclure false.
        /// </summary>
        public BRIDATOEnrRemuneration()
        {
        }

        /// <summary>
        /// Returns BRIDATOTableRemuneration as the table type paired with this record class.
        /// </summary>
        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableRemuneration);

        public override string ToString()
        {
            // Gives the key as text, for example "42" for idId 42, or "0" for a record whose key
            // was never set.
            return private_idId.ToString();
        }

        #region Accesseurs

        #region  idId

        /// <summary>
        /// Like every setter in this class, it calls AjouteHistoriqueModification only when the new
        /// value differs, so assigning the current value again leaves no entry.
        /// </summary>
        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    // Passes the private field name (private_idId), not the property name; each
                    // setter here follows the same pattern.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        #endregion

        #region  dDateDeb

        public string dDateDeb
        {
            get
            {
                return private_dDateDeb;
            }
            set
            {
                // Null and empty are treated alike: both become "", so assigning null to a date
                // that is already empty does nothing.
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateDeb)
                {
                    // Validation runs only for a changed, non-empty value. "" clears the date
                    // without any check, while an invalid string throws
                    // BRIDATOEnrExceptionDateInvalide before the assignment, leaving the old date
                    // in place.
                    if (!String.IsNullOrEmpty(value)
                        && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO_8601))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    // The string is stored exactly as given, with no reformatting or trimming.
                    private_dDateDeb = value;
                    AjouteHistoriqueModification("private_dDateDeb");
                }
            }
        }

        #endregion

        #region  dDateFin

        public string dDateFin
        {
            get
            {
                return private_dDateFin;
            }
            set
            {
                // Same rules as dDateDeb: null becomes "", which clears the end date.
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateFin)
                {
                    // No comparison with dDateDeb is made here, so an end date earlier than the
                    // start date is accepted.
                    if (!String.IsNullOrEmpty(value)
                        && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO_8601))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    private_dDateFin = value;
                    AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }

        #endregion

        #region  sType

        public string sType
        {
            get
            {
                return private_sType;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sType)
                {
                    // Truncation comes after the change test, so "ABCDE" is stored as "ABC".
                    // Assigning "ABCD" while "ABC" is stored still records a modification,
                    // although the stored value stays "ABC".
                    if (!String.IsNullOrEmpty(value) && value.Length > 3)
                        value = value.Substring(0, 3);
                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }

        #endregion

        #region  rHSuppCalc

        public double rHSuppCalc
        {
            get
            {
                return private_rHSuppCalc;
            }
            set
            {
                // Plain double comparison: assigning NaN always counts as a change, since NaN
                // never equals itself.
                if (value != private_rHSuppCalc)
                {
                    private_rHSuppCalc = value;
                    AjouteHistoriqueModification("private_rHSuppCalc");
                }
            }
        }

        #endregion

        #region  rMontantCalc

        public double rMontantCalc
        {
            get
            {
                return private_rMontantCalc;
            }
            set
            {
                // Exact comparison with no tolerance, so 0.1 + 0.2 and 0.3 count as different
                // amounts and record a change.
                if (value != private_rMontantCalc)
                {
                    private_rMontantCalc = value;
                    AjouteHistoriqueModification("private_rMontantCalc");
                }
            }
        }

        #endregion

        #region  idVer

        public long idVer
        {
            get
            {
                return private_idVer;
            }
            set
            {
                // Any long is taken as it is; the setter does not check that idVer points to
                // anything.
                if (value != private_idVer)
                {
                    private_idVer = value;
                    AjouteHistoriqueModification("private_idVer");
                }
            }
        }

        #endregion

        #region  rHSuppSaisi

        public double? rHSuppSaisi
        {
            get
            {
                return private_rHSuppSaisi;
            }
            set
            {
                // Lifted comparison on double?: going from null to 2.5 or from 2.5 to null counts
                // as a change and is recorded, while null to null does not.
                if (value != private_rHSuppSaisi)
                {
                    private_rHSuppSaisi = value;
                    AjouteHistoriqueModification("private_rHSuppSaisi");
                }
            }
        }

        #endregion

        #region  rMontantSaisi

        public double? rMontantSaisi
        {
            get
            {
                return private_rMontantSaisi;
            }
            set
            {
                // Setting null clears the entered amount without touching rMontantCalc; the two
                // fields are independent here.
                if (value != private_rMontantSaisi)
                {
                    private_rMontantSaisi = value;
                    AjouteHistoriqueModification("private_rMontantSaisi");
                }
            }
        }

        #endregion

        #region  bExclure

        public bool bExclure
        {
            get
            {
                return private_bExclure;
            }
            set
            {
                // Each actual toggle between true and false is recorded, while reassigning the
                // same value is not.
                if (value != private_bExclure)
                {
                    private_bExclure = value;
                    AjouteHistoriqueModification("private_bExclure");
                }
            }
        }

        #endregion

        #region  rFpTxRemPosStatutCalc

        public double rFpTxRemPosStatutCalc
        {
            get
            {
                return private_rFpTxRemPosStatutCalc;
            }
            set
            {
                // Calculated rate, stored as given with no bounds check.
                if (value != private_rFpTxRemPosStatutCalc)
                {
                    private_rFpTxRemPosStatutCalc = value;
                    AjouteHistoriqueModification("private_rFpTxRemPosStatutCalc");
                }
            }
        }

        #endregion

        #region  rFpTxRemPosStatutSaisi

        public double? rFpTxRemPosStatutSaisi
        {
            get
            {
                return private_rFpTxRemPosStatutSaisi;
            }
            set
            {
                // Null is a value of its own here; assigning null over a stored rate records a
                // modification.
                if (value != private_rFpTxRemPosStatutSaisi)
                {
                    private_rFpTxRemPosStatutSaisi = value;
                    AjouteHistoriqueModification("private_rFpTxRemPosStatutSaisi");
                }
            }
        }

        #endregion

        #region  rTxCondCentNuclCalc

        public double rTxCondCentNuclCalc
        {
            get
            {
                return private_rTxCondCentNuclCalc;
            }
            set
            {
                if (value != private_rTxCondCentNuclCalc)
                {
                    private_rTxCondCentNuclCalc = value;
                    AjouteHistoriqueModification("private_rTxCondCentNuclCalc");
                }
            }
        }

        #endregion

        #region  rTxCondCentNuclSaisi

        public double? rTxCondCentNuclSaisi
        {
            get
            {
                return private_rTxCondCentNuclSaisi;
            }
            set
            {
                // Same null handling as the other *Saisi setters: a change between null and a
                // number is recorded.
                if (value != private_rTxCondCentNuclSaisi)
                {
                    private_rTxCondCentNuclSaisi = value;
                    AjouteHistoriqueModification("private_rTxCondCentNuclSaisi");
                }
            }
        }

        #endregion

        #region  rTxMajResidCalc

        public double rTxMajResidCalc
        {
            get
            {
                return private_rTxMajResidCalc;
            }
            set
            {
                if (value != private_rTxMajResidCalc)
                {
                    private_rTxMajResidCalc = value;
                    AjouteHistoriqueModification("private_rTxMajResidCalc");
                }
            }
        }

        #endregion

        #region  rTxMajResidSaisi

        public double? rTxMajResidSaisi
        {
            get
            {
                return private_rTxMajResidSaisi;
            }
            set
            {
                // No link to rTxMajResidCalc is enforced; either field can change alone.
                if (value != private_rTxMajResidSaisi)
                {
                    private_rTxMajResidSaisi = value;
                    AjouteHistoriqueModification("private_rTxMajResidSaisi");
                }
            }
        }

        #endregion

        #region  idLs

        public long idLs
        {
            get
            {
                return private_idLs;
            }
            set
            {
                // A change of idLs is recorded like any other column; no lookup of the value
                // happens in this setter.
                if (value != private_idLs)
                {
                    private_idLs = value;
                    AjouteHistoriqueModification("private_idLs");
                }
            }
        }

        #endregion

        #region  rTxRemCotCalc

        public double rTxRemCotCalc
        {
            get
            {
                return private_rTxRemCotCalc;
            }
            set
            {
                if (value != private_rTxRemCotCalc)
                {
                    private_rTxRemCotCalc = value;
                    AjouteHistoriqueModification("private_rTxRemCotCalc");
                }
            }
        }

        #endregion

        #region  rTxRemCotSaisi

        public double? rTxRemCotSaisi
        {
            get
            {
                return private_rTxRemCotSaisi;
            }
            set
            {
                // Same null-aware comparison as rTxRemCotCalc's counterpart setters; 0 and null
                // are different values.
                if (value != private_rTxRemCotSaisi)
                {
                    private_rTxRemCotSaisi = value;
                    AjouteHistoriqueModification("private_rTxRemCotSaisi");
                }
            }
        }

        #endregion

        #region  rTxExApp

        public double rTxExApp
        {
            get
            {
                return private_rTxExApp;
            }
            set
            {
                // Last setter in the class; like the others it does no rounding before comparing.
                if (value != private_rTxExApp)
                {
                    private_rTxExApp = value;
                    AjouteHistoriqueModification("private_rTxExApp");
                }
            }
        }

        #endregion

        #endregion

    }
}

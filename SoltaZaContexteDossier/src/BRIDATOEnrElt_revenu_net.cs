/*
 * Holds one row of the ELT_REVENU_NET table as a record the BRIDATO SQL layer can map: each
 * private field carries the column it binds to, and getTypeBRIDATOTable pairs the record with
 * BRIDATOTableElt_revenu_net, which loads, saves and converts these records. Every public setter
 * writes its field only when the incoming value differs from the stored one and then logs the
 * private field's name through AjouteHistoriqueModification, so re-assigning an unchanged value
 * leaves the history untouched. The date setters reject malformed non-empty text, and the type
 * setter cuts its input to the column width.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("ELT_REVENU_NET", false)]
    public class BRIDATOEnrElt_revenu_net : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("ERN_ID", true)]
        private Int64 private_idId = 0;
        [BRIDATOAttributRubriqueBdd("VER_ID")]
        private Int64 private_idVer = 0;
        /// <summary>
        /// Dates are kept as 8-character text; the dDateDeb and dDateFin setters accept only
        /// YYYYMMDD text or the empty string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ERN_DATE_DEB", longueur: 8)]
        private string private_dDateDeb = "";
        [BRIDATOAttributRubriqueBdd("ERN_DATE_FIN", longueur: 8)]
        private string private_dDateFin = "";
        [BRIDATOAttributRubriqueBdd("ERN_TYPE", longueur: 2)]
        private string private_sType = "";
        [BRIDATOAttributRubriqueBdd("ERN_R_MTT_CALC")]
        private double private_rMttCalc = 0;
        /// <summary>
        /// The only nullable column: null means no amount was entered, and the table class stores
        /// null whenever the entered amount equals rMttCalc.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ERN_R_MTT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, bNull: true)]
        private double? private_rMttSaisi = null;
        [BRIDATOAttributRubriqueBdd("ERN_B_EXCLURE")]
        private bool private_bExclure = false;

        #region constructeurs

        public BRIDATOEnrElt_revenu_net()
        {
        }
        #endregion constructeurs
        #region accesseurs : manipulent les valeurs des attributs depuis l'extérieur de l'enregistrement
        /// <summary>
        /// Names the table class paired with this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableElt_revenu_net);
        }
        public override string ToString()
        {
            // Shows only the id, so a record whose idId is still 0 shows "0".
            return this.private_idId.ToString();
        }
        public Int64 idId
        {
            set
            {
                // Equal values return without logging, so assigning an unchanged id adds nothing
                // to the modification history.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    base.AjouteHistoriqueModification("private_idId");
                }
            }
            get { return private_idId; }
        }
        public Int64 idVer
        {
            set
            {
                if (value != this.private_idVer)
                {
                    this.private_idVer = value;
                    base.AjouteHistoriqueModification("private_idVer");
                }
            }
            get { return private_idVer; }
        }
        public string dDateDeb
        {
            set
            {
                // Null is normalised to the empty string before the comparison, so null and ""
                // count as the same stored value and neither logs a change.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_dDateDeb)
                {
                    // Validation runs only when the value changes and skips the empty string, so a
                    // date can always be cleared; any other text must pass DateValide in YYYYMMDD
                    // form, or the setter throws before the field is touched.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.YYYYMMDD))
                        throw new BRIDATOEnrExceptionDateInvalide($"Date invalide  ");

                    this.private_dDateDeb = value;
                    base.AjouteHistoriqueModification("private_dDateDeb");
                }
            }
            get { return private_dDateDeb; }
        }
        public string dDateFin
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_dDateFin)
                {
                    // Same rule as dDateDeb: the empty string clears the date, and anything else
                    // must be a valid YYYYMMDD date.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.YYYYMMDD))
                        throw new BRIDATOEnrExceptionDateInvalide($"Date invalide  ");

                    this.private_dDateFin = value;
                    base.AjouteHistoriqueModification("private_dDateFin");
                }
            }
            get { return private_dDateFin; }
        }
        public string sType
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sType)
                {
                    // Text longer than the 2-character column is truncated, e.g. "ABC" is stored
                    // as "AB".
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);

                    this.private_sType = value;
                    base.AjouteHistoriqueModification("private_sType");
                }
            }
            get => private_sType;
        }
        public double rMttCalc
        {
            set
            {
                if (value != this.private_rMttCalc)
                {
                    this.private_rMttCalc = value;
                    base.AjouteHistoriqueModification("private_rMttCalc");
                }
            }
            get { return private_rMttCalc; }
        }
        public double? rMttSaisi
        {
            set
            {
                // Comparison on double? treats null and a number as different, so switching
                // between no entry and 0 logs a change.
                if (value != this.private_rMttSaisi)
                {
                    this.private_rMttSaisi = value;
                    base.AjouteHistoriqueModification("private_rMttSaisi");
                }
            }
            get { return private_rMttSaisi; }
        }
        public bool bExclure
        {
            set
            {
                if (value != this.private_bExclure)
                {
                    this.private_bExclure = value;
                    base.AjouteHistoriqueModification("private_bExclure");
                }
            }
            get { return private_bExclure; }
        }
        #endregion accesseurs
    }

}

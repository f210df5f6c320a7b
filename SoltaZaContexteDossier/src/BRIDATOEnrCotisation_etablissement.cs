/*
 * Holds one row of the COTISATION_ETABLISSEMENT table as an in-memory record: the attribute on
 * each private field ties it to a column, and the public properties are the only code here that
 * changes those fields. Every setter first normalises its input: null strings become empty, long
 * strings are cut and dates are checked. If the result equals the stored value the setter does
 * nothing; otherwise it assigns it and calls AjouteHistoriqueModification with the private field's
 * name, building a change list on the BRIDATOEnr base. getTypeBRIDATOTable names the table type
 * paired with this record.
 */
using System;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("COTISATION_ETABLISSEMENT", false, false)]
    public class BRIDATOEnrCotisation_etablissement : BRIDATOEnr
    {
        //Déclaration privée des propriétés
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 10, 0)]
        private long private_idId;

        /// <summary>
        /// The sCode setter keeps this to at most 3 characters, the same number as the attribute's
        /// last argument.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 10, 3)]
        private string private_sCode = "";

        /// <summary>
        /// Dates are held as strings, not DateTime. An empty string means not set, and any other
        /// value must pass the DATE_8 check in the setter.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_DATE_DEB_RATT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 10, 8)]
        private string private_dDateDebRatt = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_DATE_FIN_RATT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 10, 8)]
        private string private_dDateFinRatt = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_REFERENCE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 10, 20)]
        private string private_sReference = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_R_VALEUR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 10, 0)]
        private double private_rValeur;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DCC_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 10, 0)]
        private long private_idDcc;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_B_EXCLURE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 18, 0)]
        private bool private_bExclure;

        /// <summary>
        /// This is the only nullable column here: BRINORELConst.NULL together with double? lets the
        /// entered amount be absent, unlike private_rMontantCalc.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_R_MONTANT_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 18, 0)]
        private double? private_rMontantSaisi;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_R_MONTANT_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 18, 0)]
        private double private_rMontantCalc;

        /// <summary>
        /// The sIdCrmReg setter cuts this to 18 characters, again the attribute's last argument.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CE_ID_CRM_REG", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 37, 18)]
        private string private_sIdCrmReg = "";

        //Constructeur 
        public BRIDATOEnrCotisation_etablissement() : base()
        {
        }
        

        //Accesseurs
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCotisation_etablissement);
        }

        /// <summary>
        /// Permet de disposer d'un affichage plus facile à lire pour du debug
        /// </summary>
        /// <returns>Renvoie les données de l'enregistrement en chaine de caractère</returns>
        public override string ToString()
        {
            // Only the key is printed, so two records with the same id look alike in debug output
            // even when their other columns differ.
            return private_idId.ToString();
        }
        public long idId
        {
            get { return this.private_idId; }
            set
            {
                // Unchanged values are ignored so that the change history lists only fields that
                // really moved; every setter in this class has the same guard.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The name recorded is the private field name, the one carrying the column
                    // attribute, not the property name.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public double rValeur
        {
            get { return this.private_rValeur; }
            set
            {
                // This is an exact double comparison, so assigning 0.1 + 0.2 over a stored 0.3
                // counts as a change and is recorded.
                if (value != this.private_rValeur)
                {
                    this.private_rValeur = value;
                    this.AjouteHistoriqueModification("private_rValeur");
                }
            }
        }

        public string sCode
        {
            get { return this.private_sCode; }
            set
            {
                string sValue = value;
                // Null and empty are both stored as "", so the field never holds null.
                if (string.IsNullOrEmpty(sValue))
                {
                    sValue = "";
                }
                // The comparison runs before truncation. With "ABC" stored, setting "ABCD" passes
                // this test, is cut back to "ABC", and still adds a history entry.
                if (sValue != this.private_sCode)
                {
                    if ((!string.IsNullOrEmpty(sValue)) && (sValue.Length > 3))
                    {
                        sValue = sValue.Substring(0, 3);
                    }
                    this.private_sCode = sValue;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string dDateDebRatt
        {
            get { return this.private_dDateDebRatt; }
            set
            {
                string dValue = value;
                if (string.IsNullOrEmpty(dValue))
                {
                    dValue = "";
                }
                if (dValue != this.private_dDateDebRatt)
                {
                    // An invalid date throws before assignment, so the field and the history stay
                    // as they were. Clearing with null or "" skips validation.
                    if ((!string.IsNullOrEmpty(dValue)) && !BRIDATODate.DateValide(dValue, BRIDATODate.Format.DATE_8))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateDebRatt = dValue;
                    this.AjouteHistoriqueModification("private_dDateDebRatt");
                }
            }
        }
        public string dDateFinRatt
        {
            get { return this.private_dDateFinRatt; }
            set
            {
                string dValue = value;
                if (string.IsNullOrEmpty(dValue))
                {
                    dValue = "";
                }
                if (dValue != this.private_dDateFinRatt)
                {
                    // Same rule as dDateDebRatt; nothing here compares the end date with the start
                    // date.
                    if ((!string.IsNullOrEmpty(dValue)) && !BRIDATODate.DateValide(dValue, BRIDATODate.Format.DATE_8))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateFinRatt = dValue;
                    this.AjouteHistoriqueModification("private_dDateFinRatt");
                }
            }
        }
        public string sReference
        {
            get { return this.private_sReference; }
            set
            {
                string sValue = value;
                if (string.IsNullOrEmpty(sValue))
                {
                    sValue = "";
                }
                if (sValue != this.private_sReference)
                {
                    // Longer input keeps its first 20 characters; for example, a 25-character
                    // reference loses its last 5.
                    if ((!string.IsNullOrEmpty(sValue)) && (sValue.Length > 20))
                    {
                        sValue = sValue.Substring(0, 20);
                    }
                    this.private_sReference = sValue;
                    this.AjouteHistoriqueModification("private_sReference");
                }
            }
        }

        public long idDcc
        {
            get { return this.private_idDcc; }
            set
            {
                if (value != this.private_idDcc)
                {
                    this.private_idDcc = value;
                    this.AjouteHistoriqueModification("private_idDcc");
                }
            }
        }

        public bool bExclure
        {
            get { return this.private_bExclure; }
            set
            {
                if (value != this.private_bExclure)
                {
                    this.private_bExclure = value;
                    this.AjouteHistoriqueModification("private_bExclure");
                }
            }
        }

        public double? rMontantSaisi
        {
            get { return this.private_rMontantSaisi; }
            set
            {
                double? dValue = value;
                // Under nullable comparison, null against null counts as equal and null against 0
                // counts as a change, so clearing an entered amount is recorded.
                if (dValue != this.private_rMontantSaisi)
                {                    
                    this.private_rMontantSaisi = value;
                    this.AjouteHistoriqueModification("private_rMontantSaisi");
                }
            }
        }

        public double rMontantCalc
        {
            get { return this.private_rMontantCalc; }
            set
            {
                if (value != this.private_rMontantCalc)
                {
                    this.private_rMontantCalc = value;
                    this.AjouteHistoriqueModification("private_rMontantCalc");
                }
            }
        }

        public string sIdCrmReg
        {
            get { return this.private_sIdCrmReg; }
            set
            {
                string sValue = value;
                if (string.IsNullOrEmpty(sValue))
                {
                    sValue = "";
                }
                if (sValue != this.private_sIdCrmReg)
                {
                    // The value is cut to 18 characters only after the equality test, as in the
                    // other string setters.
                    if ((!string.IsNullOrEmpty(sValue)) && (sValue.Length > 18))
                    {
                        sValue = sValue.Substring(0, 18);
                    }
                    this.private_sIdCrmReg = sValue;
                    this.AjouteHistoriqueModification("private_sIdCrmReg");
                }
            }
        }

    }
}

/*
 * Holds one row of the TITRE table in memory: each private field carries a column attribute naming
 * its database column, and each public property wraps one field. Setters assign only when the new
 * value differs from the stored one, then call AjouteHistoriqueModification with the field's name,
 * so reassigning the same value leaves no history entry. String setters turn null into an empty
 * string, the two code setters keep at most two characters, and the two date setters reject
 * non-empty text that BRIDATODate.DateValide does not accept. BRIDATOTableTitre, returned by
 * getTypeBRIDATOTable, is the table class that loads, saves and converts these records.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Binds the class to the TITRE table; the column attributes on the fields below give each
    /// column's name.
    /// </summary>
    [BRIDATOAttributTableBdd("TITRE", false, false)]
    public class BRIDATOEnrTitre : BRIDATOEnr
    {

        #region Attributs SQL

        /// <summary>
        /// TIT_ID is the only field whose second attribute argument is true; its value is what
        /// ToString returns and what BRIDATOTableTitre sorts records on.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIT_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23)]
        private long private_idId = 0;

        [BRIDATOAttributRubriqueBdd("TIT_CODE_CTX", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23, 2)]
        private string private_sCodeCtx = "";

        [BRIDATOAttributRubriqueBdd("TIT_I_NOMBRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23)]
        private int private_iNombre = 0;

        [BRIDATOAttributRubriqueBdd("TIT_R_MONTANT_UNITAIRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23)]
        private double private_rMontantUnitaire = 0;

        [BRIDATOAttributRubriqueBdd("TIT_R_FRACTION_GAIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23)]
        private double private_rFractionGain = 0;

        [BRIDATOAttributRubriqueBdd("TIT_DATE_ATTRIBUTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23, 8)]
        private string private_dDateAttribution = "";

        [BRIDATOAttributRubriqueBdd("TIT_DATE_ACQUISITION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23, 8)]
        private string private_dDateAcquisition = "";

        [BRIDATOAttributRubriqueBdd("TIT_R_PRIX_SOUSCRIPTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23)]
        private double private_rPrixSouscription = 0;

        [BRIDATOAttributRubriqueBdd("TIT_I_DUREE_EXERCICE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23)]
        private int private_iDureeExercice = 0;

        [BRIDATOAttributRubriqueBdd("TIT_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23, 2)]
        private string private_sType = "";

        /// <summary>
        /// DS_ID ties the row to a declaration; BRIDATOTableTitre selects and deletes rows by this
        /// value through the idDs property.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DS_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 23)]
        private long private_idDs = 0;


        #endregion

        /// <summary>
        /// A parameterless constructor lets BRIDATOTableTitre.EntiteToEnr build a blank record with
        /// new BRIDATOEnrTitre() before copying an entity's values into it.
        /// </summary>
        public BRIDATOEnrTitre() : base() { }
        #region Méthodes protégées
        /// <summary>
        /// Tells the framework which table class manages this record type; it must stay paired with
        /// BRIDATOTableTitre.getTypeEnregistrement, which points back to this class.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableTitre);
        }
        #endregion
        #region Méthodes publiques
        /// <summary>
        /// Returns only the id, e.g. "42"; a record whose id is still 0 shows "0".
        /// </summary>
        public override string ToString()
        {
            return this.private_idId.ToString();
        }
        #endregion

        #region Properties
        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                // Comparing before assigning means setting the same id again neither writes nor
                // records a change.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The argument is a string literal naming the backing field, so renaming the
                    // field means renaming this text with it.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sCodeCtx
        {
            get
            {
                return this.private_sCodeCtx;
            }
            set
            {
                // Null and empty both become "", so the field never holds null and assigning null
                // to an empty code records nothing.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sCodeCtx)
                {
                    // Longer codes are cut to their first two characters: "ABC" is stored as "AB",
                    // while "A" or "" pass unchanged.
                    if (!String.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sCodeCtx = value;
                    AjouteHistoriqueModification("private_sCodeCtx");
                }
            }
        }

        public int iNombre
        {
            get
            {
                return this.private_iNombre;
            }
            set
            {
                if (value != this.private_iNombre)
                {
                    this.private_iNombre = value;
                    AjouteHistoriqueModification("private_iNombre");
                }
            }
        }

        public double rMontantUnitaire
        {
            get
            {
                return this.private_rMontantUnitaire;
            }
            set
            {
                if (value != this.private_rMontantUnitaire)
                {
                    this.private_rMontantUnitaire = value;
                    AjouteHistoriqueModification("private_rMontantUnitaire");
                }
            }
        }

        public double rFractionGain
        {
            get
            {
                return this.private_rFractionGain;
            }
            set
            {
                if (value != this.private_rFractionGain)
                {
                    this.private_rFractionGain = value;
                    AjouteHistoriqueModification("private_rFractionGain");
                }
            }
        }

        public string dDateAttribution
        {
            get
            {
                return this.private_dDateAttribution;
            }
            set
            {
                // Empty text is accepted as "no date" and skips the validation below.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateAttribution)
                {
                    // Non-empty text must pass DateValide in the jj_mm_aaaa format; otherwise
                    // BRIDATOEnrExceptionDateInvalide is thrown before assignment, leaving the
                    // field and the history untouched.
                    if (!String.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.jj_mm_aaaa))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    this.private_dDateAttribution = value;
                    AjouteHistoriqueModification("private_dDateAttribution");
                }
            }
        }

        public string dDateAcquisition
        {
            get
            {
                return this.private_dDateAcquisition;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateAcquisition)
                {
                    // Same check as dDateAttribution, so both date fields hold either "" or text
                    // accepted in the jj_mm_aaaa format.
                    if (!String.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.jj_mm_aaaa))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    this.private_dDateAcquisition = value;
                    AjouteHistoriqueModification("private_dDateAcquisition");
                }
            }
        }

        public double rPrixSouscription
        {
            get
            {
                return this.private_rPrixSouscription;
            }
            set
            {
                if (value != this.private_rPrixSouscription)
                {
                    this.private_rPrixSouscription = value;
                    AjouteHistoriqueModification("private_rPrixSouscription");
                }
            }
        }

        public int iDureeExercice
        {
            get
            {
                return this.private_iDureeExercice;
            }
            set
            {
                if (value != this.private_iDureeExercice)
                {
                    this.private_iDureeExercice = value;
                    AjouteHistoriqueModification("private_iDureeExercice");
                }
            }
        }

        public string sType
        {
            get
            {
                return this.private_sType;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sType)
                {
                    // Same two-character limit as sCodeCtx: "XYZ" is stored as "XY".
                    if (!String.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }

        public long idDs
        {
            get
            {
                return this.private_idDs;
            }
            set
            {
                // Moving the row to another declaration is recorded in the history like any other
                // field change.
                if (value != this.private_idDs)
                {
                    this.private_idDs = value;
                    AjouteHistoriqueModification("private_idDs");
                }
            }
        }

        #endregion
    }
}

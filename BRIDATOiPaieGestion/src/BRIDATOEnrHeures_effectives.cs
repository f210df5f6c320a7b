/*
 * Maps one row of HEURES_EFFECTIVES, a number of hours for an activity on one date, to a record
 * object. Each setter stores a value only when it differs from the current one and then passes the
 * backing field's name to AjouteHistoriqueModification; the date setter turns null into "" and
 * throws on a non-empty value that fails the YYYYMMDD check. BRIDATOTableHeures_effectives, named
 * by getTypeBRIDATOTable, reads these records and creates or updates them one activity and date at
 * a time.
 */
using BRIDATO.Util;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion {
    [BRIDATOAttributTableBdd("HEURES_EFFECTIVES", Transaction = false)]
    public class BRIDATOEnrHeures_effectives : BRIDATOEnr {

        #region Constructor

        public BRIDATOEnrHeures_effectives() : base() { }

        #endregion

        #region Methode Table

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableHeures_effectives); }

        #endregion

        #region Override

        public override string ToString() { return private_idId.ToString(); }

        #endregion

        #region Rubrique
        [BRIDATOAttributRubriqueBdd("HEFF_ID", Cle = true, IdAuto = true, Index = 5)]
        long private_idId;
        public long idId {
            get { return private_idId; }
            set {
                if (value != private_idId) {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }


        /// <summary>
        /// Dates are compared in SQL with BETWEEN on quoted strings; the fixed YYYYMMDD layout
        /// makes that string order match date order.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HEFF_DATE", Index = 4)]
        string private_dDate = "";
        public string dDate {
            get { return private_dDate; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_dDate) {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.YYYYMMDD)) {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date) ");
                    }
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }


        /// <summary>
        /// sauvegardeHeureEffective fills this link by loading the activity through
        /// BRIDATOTableActivite.recupActivite.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("activites", "HEURES_EFFECTIVES.ACT_ID", "ACTIVITE.ACT_ID", 0, Index = 5)]
        BRIDATOEnrActivite private_oActivite = null;
        public BRIDATOEnrActivite oActivite {
            get { return private_oActivite; }
            set {
                if (value != private_oActivite) {
                    private_oActivite = value;
                    AjouteHistoriqueModification("private_oActivite");
                }
            }
        }


        /// <summary>
        /// No range is enforced here; sauvegardeHeureEffective clamps to 0–24 before assigning, but
        /// a direct assignment keeps any double.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HEFF_R_HEURES", Index = 5)]
        double private_rHeures;
        public double rHeures {
            get { return private_rHeures; }
            set {
                if (value != private_rHeures) {
                    private_rHeures = value;
                    AjouteHistoriqueModification("private_rHeures");
                }
            }
        }

        /// <summary>
        /// sauvegardeHeureEffective sets 1 on each row it creates and leaves the value of an
        /// existing row unchanged.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HEFF_I_ETAT", Index = 13)]
        private Int32 private_iEtat;
        public Int32 iEtat {
            get { return private_iEtat; }
            set {
                if (value != private_iEtat) {
                    private_iEtat = value;
                    AjouteHistoriqueModification("private_iEtat");
                }
            }
        }

        #endregion
    }
}

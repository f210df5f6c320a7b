/*
 * Maps one row of the EVENEMENTS table to a record whose properties wrap backing fields tagged
 * with column or foreign-key attributes. Each setter stores a value only when it differs from the
 * current one, then passes the backing field's name to AjouteHistoriqueModification inherited from
 * BRIDATOEnr. The date and hour setters turn null into an empty string and throw when a non-empty
 * value fails the YYYYMMDD or HH24MI check, so a rejected value leaves the field and its history
 * untouched. getTypeBRIDATOTable ties the record to BRIDATOTableEvenements, which reads and saves
 * it and fills the unmapped plage, debut and fin fields.
 */
using BRIDATO.Util;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion {
    [BRIDATOAttributTableBdd("EVENEMENTS", Transaction = false)]
    public class BRIDATOEnrEvenements : BRIDATOEnr {

        #region Constructor

        public BRIDATOEnrEvenements() : base() { }

        #endregion

        #region Methode Table

        /// <summary>
        /// BRIDATOTableEvenements names this record type back from getTypeEnregistrement, so the
        /// two types are paired in both directions and must change together.
        /// </summary>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableEvenements); }

        #endregion

        #region Override

        /// <summary>
        /// Only the numeric key is returned, so a record whose idId has not been set prints as 0.
        /// </summary>
        public override string ToString() { return private_idId.ToString(); }

        #endregion

        #region Rubrique
        [BRIDATOAttributRubriqueBdd("EVTS_ID", Cle = true, IdAuto = true, Index = 5)]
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
        /// The name 'activites' is the key BRIDATOTableEvenements passes to getArrayTableLie to
        /// expose linked activities; the save in that table refuses an event whose activity is null
        /// or has an idId of zero or less.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("activites", "EVENEMENTS.ACT_ID", "ACTIVITE.ACT_ID", 0, Index = 5)]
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
        /// The absence reason is linked by its code, and
        /// BRIDATOTableEvenements.SauvegardeEnregistrement throws when this is null or its sCode is
        /// empty.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("motif_abs", "EVENEMENTS.MOTIFABS_CODE", "MOTIF_ABS.MOTIFABS_CODE", 0, Index = 1)]
        BRIDATOEnrMotif_abs private_oMotif_abs = null;
        public BRIDATOEnrMotif_abs oMotif_abs {
            get { return private_oMotif_abs; }
            set {
                if (value != private_oMotif_abs) {
                    private_oMotif_abs = value;
                    AjouteHistoriqueModification("private_oMotif_abs");
                }
            }
        }

        /// <summary>
        /// These fields are not mapped to columns. They are derived by BRIDATOTableEvenements from
        /// the stored hours and recomputed on every read.
        /// </summary>
        public BRIDATOEnumEvenementsDebutFin debut;
        public BRIDATOEnumEvenementsDebutFin fin;
        public BRIDATOEnumEvenementsPlage plage;


        public bool bHeuresEffectives;

        [BRIDATOAttributRubriqueBdd("EVTS_DATE_DEB", Index = 1)]
        string private_dDateDeb = "";
        /// <summary>
        /// The start date is a YYYYMMDD string; the table class joins it with hHeureDeb and parses
        /// the pair as YYYYMMDD_HH24MI, both to reject an event that ends before it starts and to
        /// classify it.
        /// </summary>
        public string dDateDeb {
            get { return private_dDateDeb; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                // Null and empty are both normalised to "" before the comparison, so clearing an
                // already empty date records no change, and only non-empty values reach
                // DateValide.
                if (value != private_dDateDeb) {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.YYYYMMDD)) {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de debut) ");
                    }
                    private_dDateDeb = value;
                    AjouteHistoriqueModification("private_dDateDeb");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("EVTS_HEURE_DEB", Index = 1)]
        string private_hHeureDeb = "";
        /// <summary>
        /// The hour is an HH24MI string; on read the table class fills an empty start with "0000",
        /// and the pair "0000"–"2359" marks a whole-day event.
        /// </summary>
        public string hHeureDeb {
            get { return private_hHeureDeb; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_hHeureDeb) {
                    // The check runs before assignment, so an invalid hour throws with the old
                    // value and no history entry kept; morning and afternoon hours copied from the
                    // theoretical schedule pass through this check too.
                    if (!string.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HH24MI)) {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure de debut) ");
                    }
                    private_hHeureDeb = value;
                    AjouteHistoriqueModification("private_hHeureDeb");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("EVTS_DATE_FIN", Index = 1)]
        string private_dDateFin = "";
        public string dDateFin {
            get { return private_dDateFin; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_dDateFin) {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.YYYYMMDD)) {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin) ");
                    }
                    private_dDateFin = value;
                    AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("EVTS_HEURE_FIN", Index = 1)]
        string private_hHeureFin = "";
        public string hHeureFin {
            get { return private_hHeureFin; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_hHeureFin) {
                    if (!string.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HH24MI)) {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure de fin) ");
                    }
                    private_hHeureFin = value;
                    AjouteHistoriqueModification("private_hHeureFin");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("EVTS_COMMENT", Index = 5)]
        string private_sComment = "";
        public string sComment {
            get { return private_sComment; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sComment) {
                    // Text over 255 characters is cut to its first 255 instead of being rejected;
                    // the comparison is made against the uncut input, so assigning the same
                    // over-long text again is recorded again.
                    if (!string.IsNullOrEmpty(value) && value.Length > (255)) {
                        value = value.Substring(0, 255);
                    }
                    private_sComment = value;
                    AjouteHistoriqueModification("private_sComment");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("EVTS_I_ETAT", Index = 13)]
        private Int32 private_iEtat;
        /// <summary>
        /// BRIDATOTableEvenements.recupEvenementsEnAnomalies selects only events whose EVTS_I_ETAT
        /// is 1 or 2.
        /// </summary>
        public Int32 iEtat {
            get { return private_iEtat; }
            set {
                if (value != private_iEtat) {
                    private_iEtat = value;
                    AjouteHistoriqueModification("private_iEtat");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("DAA_ID", Index = 21)]
        private long private_idDaa;
        public long idDaa {
            get { return private_idDaa; }
            set {
                if (value != private_idDaa) {
                    private_idDaa = value;
                    // nameof yields "private_idDaa", the same string a literal would give, but it
                    // follows a rename of the field where the literals in the other setters do
                    // not.
                    AjouteHistoriqueModification(nameof(private_idDaa));
                }
            }
        }

        public bool bEvenementEnAnomalie;
        public string nomDocument;

        #endregion
    }
}

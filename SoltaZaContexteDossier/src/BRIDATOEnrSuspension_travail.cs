/*
 * Represents one row of the SUSPENSION_TRAVAIL table as a record whose private fields are bound to
 * columns by attributes and exposed through properties. Each setter first normalises its input and
 * compares it with the stored value. Only on a real change does it write the field and call
 * AjouteHistoriqueModification with that field's name, so assigning the current value again
 * records nothing. String setters store null as "", and the motif and the detached-position flag
 * keep at most three characters. The two dates must be empty or valid YYYYMMDD strings, or the
 * setter throws before anything is stored.
 */
using System;

using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("SUSPENSION_TRAVAIL", false, false)]
    public class BRIDATOEnrSuspension_travail : BRIDATOEnr
    {

        // REFERENCE Suspension_trav
[BRIDATOAttributRubriqueBdd("ST_ID", true, (BRIDATOAttributRubriqueBdd.BRINORELConst)0, true, false,1,0)]
private long private_idId;

// REFERENCE Suspension_trav///<summary>
///Code du contrat de travail
///</summary>
[BRIDATOAttributRubriqueBdd("CT_ID", false, (BRIDATOAttributRubriqueBdd.BRINORELConst)0, true, false,1,0)]
private long private_idCt;

// REFERENCE Suspension_trav///<summary>
///
///Nombre de jour effectif de suspension
///</summary>
[BRIDATOAttributRubriqueBdd("ST_R_NB_JOUR_SUS_FRAC", false, (BRIDATOAttributRubriqueBdd.BRINORELConst)0, true, false,37,0)]
private double private_rNbJoususFrac;

// REFERENCE Suspension_trav///<summary>
///Motif de la suspension
///</summary>
[BRIDATOAttributRubriqueBdd("ST_MOTIF", false, (BRIDATOAttributRubriqueBdd.BRINORELConst)0, true, false,4,3)]
private string private_sMotif = "";

// REFERENCE Suspension_trav///<summary>
///
///Date de début
///</summary>
[BRIDATOAttributRubriqueBdd("ST_DATE_DEB", false, (BRIDATOAttributRubriqueBdd.BRINORELConst)0, true, false,4,8)]
private string private_dDateDeb = "";

// REFERENCE Suspension_trav///<summary>
///Date de fin
///</summary>
[BRIDATOAttributRubriqueBdd("ST_DATE_FIN", false, (BRIDATOAttributRubriqueBdd.BRINORELConst)0, true, false,4,8)]
private string private_dDateFin = "";

// REFERENCE Suspension_trav///<summary>
///Flag de suspension
///position détaché
///</summary>
[BRIDATOAttributRubriqueBdd("ST_FP_POS_DETACH", false, (BRIDATOAttributRubriqueBdd.BRINORELConst)0, true, false,33,3)]
private string private_sFpPosDetach = "";


        #region Constructeur

        public BRIDATOEnrSuspension_travail() : base() { }

        #endregion

        #region Pour BRIDATOTable

        /// <summary>
        /// Pairs with BRIDATOTableSuspension_travail.getTypeEnregistrement, which in turn returns
        /// this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableSuspension_travail);
        }

        #endregion

        #region Méthodes

        public override string ToString()
        {
            // The text form holds only the key, so two records with the same idId but different
            // data print the same.
            return $"{private_idId}";
        }

        #endregion

        #region Accesseurs



        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Assigning the key its current value records no modification.
                if (value != private_idId)
                {
                    private_idId = value;
                    // Passes the private field name, which carries the column attribute, rather
                    // than the property name.
                    AjouteHistoriqueModification(nameof(private_idId));
                }
            }
        }



        public string sMotif
        {
            get
            {
                return private_sMotif;
            }
            set
            {
                // Null and empty both become "", so the field never holds null and the test below
                // treats them as equal.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sMotif)
                {
                    // The cut happens after the change test, so the uncut value is the one
                    // compared; for example "ABCDE" is stored as "ABC".
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                        value = value.Substring(0, 3);
                    private_sMotif = value;
                    AjouteHistoriqueModification(nameof(private_sMotif));
                }
            }
        }



        public string dDateDeb
        {
            get
            {
                return private_dDateDeb;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_dDateDeb)
                {
                    // Only a non-empty value that differs from the stored one is validated; a
                    // string not in YYYYMMDD form throws BRIDATOEnrExceptionDateInvalide and
                    // leaves both the field and the history as they were, while "" clears the date
                    // without any check.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.YYYYMMDD))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    private_dDateDeb = value;
                    AjouteHistoriqueModification(nameof(private_dDateDeb));
                }
            }
        }



        public string dDateFin
        {
            get
            {
                return private_dDateFin;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_dDateFin)
                {
                    // Checked on its own, like dDateDeb; nothing in this setter compares the end
                    // date with the start date.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.YYYYMMDD))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    private_dDateFin = value;
                    AjouteHistoriqueModification(nameof(private_dDateFin));
                }
            }
        }



        public long idCt
        {
            get
            {
                return private_idCt;
            }
            set
            {
                if (value != private_idCt)
                {
                    private_idCt = value;
                    AjouteHistoriqueModification(nameof(private_idCt));
                }
            }
        }



        public string sFpPosDetach
        {
            get
            {
                return private_sFpPosDetach;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sFpPosDetach)
                {
                    // Same three-character rule as sMotif, applied after the change test.
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                        value = value.Substring(0, 3);
                    private_sFpPosDetach = value;
                    AjouteHistoriqueModification(nameof(private_sFpPosDetach));
                }
            }
        }



        public double rNbJoususFrac
        {
            get
            {
                return private_rNbJoususFrac;
            }
            set
            {
                // Exact double comparison, so any difference, however small, counts as a change
                // and is recorded.
                if (value != private_rNbJoususFrac)
                {
                    private_rNbJoususFrac = value;
                    AjouteHistoriqueModification(nameof(private_rNbJoususFrac));
                }
            }
        }



        #endregion Fin Accesseurs
    }
}

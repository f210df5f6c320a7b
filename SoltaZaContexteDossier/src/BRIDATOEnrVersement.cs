/*
 * Holds one row of the VERSEMENT table as a record whose private fields are bound to columns by
 * BRIDATOAttributRubriqueBdd attributes, and ties it to BRIDATOTableVersement through
 * getTypeBRIDATOTable. Each public property reads its field directly. When an assigned value
 * differs from the stored one, the setter stores it and then calls AjouteHistoriqueModification
 * with the field's name as a string literal, reporting the change to the base class BRIDATOEnr.
 * Assigning a value equal to the current one records nothing. String setters first turn null into
 * "", then either check a date format or cut the text to a fixed length before storing it.
 */
using System;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Enregistrement de la table VERSEMENT.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("VERSEMENT", false, false)]
    public class BRIDATOEnrVersement : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// VER_ID is the only column here whose second attribute argument is true. ToString prints
        /// this value, so a record whose identifier is 42 shows as "42".
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 1, 0)]
        private Int64 private_idId;

        /// <summary>
        /// Computed amounts such as this one are plain Double and start at 0. Most of them have a
        /// counterpart ending in Saisi that is a Double? starting at null, so an amount never
        /// entered can be told apart from an entered value of 0.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_NET_VERSE_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 1, 0)]
        private Double private_rNetVerseCalc;

        /// <summary>
        /// CT_ID and DSN_ID hold Int64 values that their setters take without any range check. They
        /// stay at 0 until they are assigned or loaded.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CT_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 1, 0)]
        private Int64 private_idCt;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_NET_FISCAL_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 1, 0)]
        private Double private_rNetFiscalCalc;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_I_NUMERO", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 1, 0)]
        private int private_iNumero;

        /// <summary>
        /// The manually entered amounts are nullable and use the BRINOREL_DEFAUT option, unlike the
        /// computed amounts, which are non-nullable with BRINOREL_RIEN.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_NET_VERSE_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_DEFAUT, true, true, 4, 0)]
        private Double? private_rNetVerseSaisi = null;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_NET_FISCAL_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_DEFAUT, true, true, 4, 0)]
        private Double? private_rNetFiscalSaisi = null;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 4, 0)]
        private Int64 private_idDsn;

        /// <summary>
        /// These three columns share the attribute value 25 with VER_TYPE_TAUX_PAS and
        /// VER_ID_TAUX_PAS. They are non-nullable Double with no range check in their setters, so a
        /// negative value is stored as given.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_NET_FISCAL_POTENTIEL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 25, 0)]
        private Double private_rNetFiscalPotentiel;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_TAUX_PAS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 25, 0)]
        private Double private_rTauxPas;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_MTT_PAS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 25, 0)]
        private Double private_rMttPas;

        /// <summary>
        /// The VER_R_MTT_NON_IMPOSABLE, VER_R_MTT_ABATTEMENT_FISCAL and VER_R_MTT_SOUMIS_PAS
        /// columns each come as a _CALC/_SAISI pair. The _CALC field can never be null, while the
        /// _SAISI field stays null until a value is assigned.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_MTT_NON_IMPOSABLE_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 33, 0)]
        private Double private_rMttNonImposableCalc;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_MTT_NON_IMPOSABLE_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_DEFAUT, true, true, 33, 0)]
        private Double? private_rMttNonImposableSaisi = null;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_MTT_ABATTEMENT_FISCAL_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 33, 0)]
        private Double private_rMttAbattementFiscalCalc;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_MTT_ABATTEMENT_FISCAL_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_DEFAUT, true, true, 33, 0)]
        private Double? private_rMttAbattementFiscalSaisi = null;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_MTT_SOUMIS_PAS_CALC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 33, 0)]
        private Double private_rMttSoumisPasCalc;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_R_MTT_SOUMIS_PAS_SAISI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_DEFAUT, true, true, 33, 0)]
        private Double? private_rMttSoumisPasSaisi = null;

        /// <summary>
        /// VER_B_COPIE_VERS is a bool column with no initializer, so a new record starts with it
        /// false.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_B_COPIE_VERS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 34, 0)]
        private bool private_bCopieVers;

        /// <summary>
        /// Date columns are kept as strings initialised to "" rather than as DateTime. The dDate
        /// and dPasutilise1 setters accept only "" or text that BRIDATODate.DateValide accepts for
        /// the JJMMAAAA_avec_separateur format.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_DATE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 4, 8)]
        private string private_dDate = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_DATE_MOIS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 4, 8)]
        private string private_dPasutilise1 = "";

        /// <summary>
        /// The last attribute argument of these three text columns (2, 18, 2) matches the length to
        /// which the sTypeTauxPas, sIdTauxPas and sMoisRattacheFctu setters truncate their input.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_TYPE_TAUX_PAS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 25, 2)]
        private string private_sTypeTauxPas = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_ID_TAUX_PAS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 25, 18)]
        private string private_sIdTauxPas = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_MOIS_RATTACHE_FCTU", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRINOREL_RIEN, true, false, 44, 2)]
        private string private_sMoisRattacheFctu = "";

        /// <summary>
        /// Builds a record with every field at its initializer or default value: numbers 0, the
        /// bool false, Saisi amounts null and strings "". The string setters also use "" to mean
        /// empty.
        /// </summary>
        public BRIDATOEnrVersement()
        {
        }

        /// <summary>
        /// Links this record type to its table class, BRIDATOTableVersement.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableVersement);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        #region properties

        public Int64 idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Comparing before assigning keeps an assignment of the same value out of the
                // modification history. Every property below follows the same pattern.
                if (value != private_idId)
                {
                    private_idId = value;
                    // The literal names the private field, not the property. The compiler does not
                    // check it, so it must be changed by hand if the field is renamed.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string dDate
        {
            get
            {
                return private_dDate;
            }
            set
            {
                // Null and "" are treated alike. Both become "" before the comparison, so
                // assigning null to an empty date records no change.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_dDate)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Validation runs only for a new non-empty value and before the field is
                        // written. A rejected date throws BRIDATOEnrExceptionDateInvalide and
                        // leaves both the stored date and the history untouched.
                        if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA_avec_separateur))
                        {
                            throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                        }
                    }

                    // The accepted text is stored as given; this setter applies no reformatting.
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }

        public Double rNetVerseCalc
        {
            get
            {
                return private_rNetVerseCalc;
            }
            set
            {
                // Double values are compared with !=, so even a tiny difference counts as a
                // change. For example, 0.1 + 0.2 stored over 0.3 is recorded, because the two
                // doubles are not equal.
                if (value != private_rNetVerseCalc)
                {
                    private_rNetVerseCalc = value;
                    AjouteHistoriqueModification("private_rNetVerseCalc");
                }
            }
        }

        public Int64 idCt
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
                    AjouteHistoriqueModification("private_idCt");
                }
            }
        }

        public Double rNetFiscalCalc
        {
            get
            {
                return private_rNetFiscalCalc;
            }
            set
            {
                if (value != private_rNetFiscalCalc)
                {
                    private_rNetFiscalCalc = value;
                    AjouteHistoriqueModification("private_rNetFiscalCalc");
                }
            }
        }

        public int iNumero
        {
            get
            {
                return private_iNumero;
            }
            set
            {
                if (value != private_iNumero)
                {
                    private_iNumero = value;
                    AjouteHistoriqueModification("private_iNumero");
                }
            }
        }

        public Double? rNetVerseSaisi
        {
            get
            {
                return private_rNetVerseSaisi;
            }
            set
            {
                // For Double? the lifted != treats null as equal only to null. Setting null over
                // null records nothing, setting 0 over null records a change, and setting 5.0 over
                // 5.0 records nothing.
                if (value != private_rNetVerseSaisi)
                {
                    private_rNetVerseSaisi = value;
                    AjouteHistoriqueModification("private_rNetVerseSaisi");
                }
            }
        }

        public Double? rNetFiscalSaisi
        {
            get
            {
                return private_rNetFiscalSaisi;
            }
            set
            {
                if (value != private_rNetFiscalSaisi)
                {
                    private_rNetFiscalSaisi = value;
                    AjouteHistoriqueModification("private_rNetFiscalSaisi");
                }
            }
        }

        /// <summary>
        /// dPasutilise1 follows the same null, comparison and validation rules as dDate, with its
        /// own exception message, and writes the VER_DATE_MOIS column.
        /// </summary>
        public string dPasutilise1
        {
            get
            {
                return private_dPasutilise1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_dPasutilise1)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA_avec_separateur))
                        {
                            throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (PAS UTILISE) ");
                        }
                    }

                    private_dPasutilise1 = value;
                    AjouteHistoriqueModification("private_dPasutilise1");
                }
            }
        }

        public Int64 idDsn
        {
            get
            {
                return private_idDsn;
            }
            set
            {
                // Like idCt, any Int64 is accepted, including 0 and negative values.
                if (value != private_idDsn)
                {
                    private_idDsn = value;
                    AjouteHistoriqueModification("private_idDsn");
                }
            }
        }

        public Double rNetFiscalPotentiel
        {
            get
            {
                return private_rNetFiscalPotentiel;
            }
            set
            {
                // No rounding is applied before the comparison, so a recomputed value that differs
                // only in its last bits is recorded as a change.
                if (value != private_rNetFiscalPotentiel)
                {
                    private_rNetFiscalPotentiel = value;
                    AjouteHistoriqueModification("private_rNetFiscalPotentiel");
                }
            }
        }

        public Double rTauxPas
        {
            get
            {
                return private_rTauxPas;
            }
            set
            {
                if (value != private_rTauxPas)
                {
                    private_rTauxPas = value;
                    AjouteHistoriqueModification("private_rTauxPas");
                }
            }
        }

        public string sTypeTauxPas
        {
            get
            {
                return private_sTypeTauxPas;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                // The comparison happens before truncation. With "AB" stored, assigning "ABC"
                // counts as different, is cut to "AB", and is recorded again even though the
                // stored value stays "AB".
                if (value != private_sTypeTauxPas)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // A value longer than two characters keeps only its first two, so "XYZ"
                        // becomes "XY". Shorter values, including a single character, are kept
                        // unchanged.
                        if (value.Length > 2)
                        {
                            value = value.Substring(0, 2);
                        }
                    }

                    private_sTypeTauxPas = value;
                    AjouteHistoriqueModification("private_sTypeTauxPas");
                }
            }
        }

        public string sIdTauxPas
        {
            get
            {
                return private_sIdTauxPas;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sIdTauxPas)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Cuts input to eighteen characters, so a 20-character value loses its
                        // last two. As in sTypeTauxPas, the cut happens after the change check, so
                        // an over-long assignment can be recorded without altering the stored
                        // text.
                        if (value.Length > 18)
                        {
                            value = value.Substring(0, 18);
                        }
                    }

                    private_sIdTauxPas = value;
                    AjouteHistoriqueModification("private_sIdTauxPas");
                }
            }
        }

        public Double rMttPas
        {
            get
            {
                return private_rMttPas;
            }
            set
            {
                if (value != private_rMttPas)
                {
                    private_rMttPas = value;
                    AjouteHistoriqueModification("private_rMttPas");
                }
            }
        }

        public Double rMttNonImposableCalc
        {
            get
            {
                return private_rMttNonImposableCalc;
            }
            set
            {
                // Each _CALC/_SAISI pair is two independent properties. Setting one never updates,
                // clears or checks the other.
                if (value != private_rMttNonImposableCalc)
                {
                    private_rMttNonImposableCalc = value;
                    AjouteHistoriqueModification("private_rMttNonImposableCalc");
                }
            }
        }

        public Double? rMttNonImposableSaisi
        {
            get
            {
                return private_rMttNonImposableSaisi;
            }
            set
            {
                if (value != private_rMttNonImposableSaisi)
                {
                    private_rMttNonImposableSaisi = value;
                    AjouteHistoriqueModification("private_rMttNonImposableSaisi");
                }
            }
        }

        public Double rMttAbattementFiscalCalc
        {
            get
            {
                return private_rMttAbattementFiscalCalc;
            }
            set
            {
                if (value != private_rMttAbattementFiscalCalc)
                {
                    private_rMttAbattementFiscalCalc = value;
                    AjouteHistoriqueModification("private_rMttAbattementFiscalCalc");
                }
            }
        }

        public Double? rMttAbattementFiscalSaisi
        {
            get
            {
                return private_rMttAbattementFiscalSaisi;
            }
            set
            {
                // Assigning null clears a previously entered amount and is recorded as a change,
                // as long as the field was not already null.
                if (value != private_rMttAbattementFiscalSaisi)
                {
                    private_rMttAbattementFiscalSaisi = value;
                    AjouteHistoriqueModification("private_rMttAbattementFiscalSaisi");
                }
            }
        }

        public Double rMttSoumisPasCalc
        {
            get
            {
                return private_rMttSoumisPasCalc;
            }
            set
            {
                if (value != private_rMttSoumisPasCalc)
                {
                    private_rMttSoumisPasCalc = value;
                    AjouteHistoriqueModification("private_rMttSoumisPasCalc");
                }
            }
        }

        public Double? rMttSoumisPasSaisi
        {
            get
            {
                return private_rMttSoumisPasSaisi;
            }
            set
            {
                // Like the other Saisi properties, this one does no range check, so a negative or
                // zero manual amount is stored as given.
                if (value != private_rMttSoumisPasSaisi)
                {
                    private_rMttSoumisPasSaisi = value;
                    AjouteHistoriqueModification("private_rMttSoumisPasSaisi");
                }
            }
        }

        public bool bCopieVers
        {
            get
            {
                return private_bCopieVers;
            }
            set
            {
                // A bool can only flip between true and false here, so every effective assignment
                // records exactly one history entry.
                if (value != private_bCopieVers)
                {
                    private_bCopieVers = value;
                    AjouteHistoriqueModification("private_bCopieVers");
                }
            }
        }

        public string sMoisRattacheFctu
        {
            get
            {
                return private_sMoisRattacheFctu;
            }
            set
            {
                // Same null-to-"" normalisation as the other string setters, so clearing this
                // month with null or "" records a change only when the field was not already "".
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sMoisRattacheFctu)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 2)
                        {
                            // Same two-character cut as sTypeTauxPas: "123" becomes "12". Nothing
                            // checks what the kept characters contain.
                            value = value.Substring(0, 2);
                        }
                    }

                    private_sMoisRattacheFctu = value;
                    AjouteHistoriqueModification("private_sMoisRattacheFctu");
                }
            }
        }

        #endregion
    }
}

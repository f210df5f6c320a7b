/*
 * Maps one row of the ORGANISME_PREV table onto a record whose attributes give the column names,
 * and whose properties check every write. Each setter normalises its input, which means null
 * becomes empty, strings are cut to a fixed length and dates are validated. It then stores the
 * value and logs the private field name through AjouteHistoriqueModification, but only when the
 * value differs from the one held, so assigning the same value again leaves the history untouched.
 * getTypeBRIDATOTable links the record to its table class, and ToString exposes the key.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    #region Table: ORGANISME_PREV
    [BRIDATOAttributTableBdd("ORGANISME_PREV", false, false)]
    public class BRIDATOEnrOrganisme_prev : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public BRIDATOEnrOrganisme_prev() : base()
        {
        }
        /// <summary>
        /// Renvoi le type de la table associée à l'enregistrement
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // Only the Type is returned; no table object is built here.
            return typeof(BRIDATOTableOrganisme_prev);
        }
        /// <summary>
        /// Renvoi la clé de l'enregistrement sous forme de chaine
        /// </summary>
        public override string ToString()
        {
            // The key rendered as text, for example idId 42 gives "42", while a fresh record keeps
            // the default 0 and gives "0".
            return this.idId.ToString();
        }

        #region champ : idId

        [BRIDATOAttributRubriqueBdd("OP_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 1, 0)]
        private long private_idId = 0;

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public long idId
        {
            get { return (private_idId); }
            set
            {
                // Comparing before assigning keeps the history limited to real changes: setting 5
                // twice logs a single modification.
                if (value != private_idId)
                {
                    private_idId = value;
                    // The logged name is the private field's, written as a literal, not the
                    // property name.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        #endregion
        #region champ : dDateDeb

        [BRIDATOAttributRubriqueBdd("OP_DATE_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 4, 8)]
        private string private_dDateDeb = "";

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public string dDateDeb
        {
            get { return (private_dDateDeb); }
            set
            {
                // Null is turned into "" first, so null and empty compare equal and clearing an
                // already empty date logs nothing.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_dDateDeb)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Only a non-empty value is checked against the BRIDATODate SANS_TIRET format.
                        // An invalid date throws before the field or the history is touched, so
                        // the previous value is kept.
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.SANS_TIRET))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                        }
                    }
                    // Reached only for an empty value or one that passed validation.
                    private_dDateDeb = value;
                    AjouteHistoriqueModification("private_dDateDeb");
                }
            }
        }
        #endregion
        #region champ : dDateFin

        [BRIDATOAttributRubriqueBdd("OP_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 4, 8)]
        private string private_dDateFin = "";

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public string dDateFin
        {
            get { return (private_dDateFin); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_dDateFin)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Each date is checked on its own; nothing here compares dDateFin with
                        // dDateDeb.
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.SANS_TIRET))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                        }
                    }
                    private_dDateFin = value;
                    AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }
        #endregion
        #region champ : sOrganisme

        [BRIDATOAttributRubriqueBdd("OP_ORGANISME", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 4, 9)]
        private string private_sOrganisme = "";

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public string sOrganisme
        {
            get { return (private_sOrganisme); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison uses the value before truncation, so an 11-character string whose
                // first 9 characters equal the stored value still gets stored and logged.
                if (value != private_sOrganisme)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Truncation is silent: "ABCDEFGHIJK" is stored as "ABCDEFGHI", matching
                        // the 9 in the attribute.
                        if (value.Length > 9)
                        {
                            value = value.Substring(0, 9);
                        }
                    }
                    private_sOrganisme = value;
                    AjouteHistoriqueModification("private_sOrganisme");
                }
            }
        }
        #endregion
        #region champ : sDelegataire

        [BRIDATOAttributRubriqueBdd("OP_DELEGATAIRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 4, 6)]
        private string private_sDelegataire = "";

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public string sDelegataire
        {
            get { return (private_sDelegataire); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sDelegataire)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Same silent cut at 6 characters, matching the attribute: "ABCDEFGH" is
                        // stored as "ABCDEF".
                        if (value.Length > 6)
                        {
                            value = value.Substring(0, 6);
                        }
                    }
                    private_sDelegataire = value;
                    AjouteHistoriqueModification("private_sDelegataire");
                }
            }
        }
        #endregion
        #region Cle externe :oContrat_prev

        /// <summary>
        /// Links ORGANISME_PREV.CP_ID to CONTRAT_PREV.CP_ID; the related record is held as an
        /// object and stays null until assigned.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("contrat_prevs", "ORGANISME_PREV.CP_ID", "CONTRAT_PREV.CP_ID", 0, 1)]
        private BRIDATOEnrContrat_prev private_oContrat_prev = null;
        /// <summary>
        /// Récupère ou initialise l'enregistrement associé à l'enregistrement courant
        /// </summary>
        public BRIDATOEnrContrat_prev oContrat_prev
        {
            get { return (private_oContrat_prev); }

            #region Surcharge du SET

            set
            {
                // Uses the == operator of BRIDATOEnrContrat_prev, which is reference equality
                // unless that type overloads it, so another instance for the same contract counts
                // as a change.
                if (value != this.private_oContrat_prev)
                {
                    this.private_oContrat_prev = value;
                    // Assigning null over a linked contract counts as a change and is logged like
                    // any other value.
                    AjouteHistoriqueModification("private_oContrat_prev");
                }
            }

            #endregion
        }
        #endregion
    }
    #endregion
}

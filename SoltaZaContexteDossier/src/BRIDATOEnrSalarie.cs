/*
 * Defines a record type for the SALARIE table. Each private field carries a
 * BRIDATOAttributRubriqueBdd attribute naming a SAL_ column, and each field has a public property
 * that wraps it. Every string setter follows one pattern: null becomes an empty string, the new
 * value is compared with the stored one, and then it is either cut to a fixed maximum length or,
 * for the two date texts, checked as YYYYMMDD. Only after that is the field set and
 * base.AjouteHistoriqueModification called with the field's name, so assigning the value already
 * held leaves the history untouched. getTypeBRIDATOTable links the record to BRIDATOTableSalarie,
 * and ToString renders only the identifier.
 */
namespace SoltaZa.Contexte.Dossier
{
    using BRIDATO.SQL;
    using BRIDATO.Util;
    using System;
    using System.Data.Common;

    /// <summary>
    /// The table attribute ties this class to the name SALARIE. When adding a property, add a
    /// private field with its own rubrique attribute, as every field here has one, and copy the
    /// setter pattern below so that changes are recorded.
    /// </summary>
    [BRIDATOAttributTableBdd("SALARIE", false, false)]
    public class BRIDATOEnrSalarie : BRIDATOEnr
    {
        /// <summary>
        /// SAL_ID is the only field whose second attribute argument is true. Its setter does no
        /// range check, so zero or negative values are stored as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SAL_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 1, 0)]
        private long private_idId;

        /// <summary>
        /// This field is declared ahead of the string fields, but it is handled through a property
        /// like the others. Its setter accepts any int, including negative counts.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SAL_I_NB_ENFANTS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 10, 0)]
        private int private_iNbEnfants;

        /// <summary>
        /// For each string field, the last attribute argument equals the length its setter
        /// truncates to, here 10. Keep both figures equal when changing one of them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SAL_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 10)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("SAL_NOM_USAGE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 80)]
        private string private_sNomUsage = "";

        [BRIDATOAttributRubriqueBdd("SAL_CIVILITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 2)]
        private string private_sCivilite = "";

        [BRIDATOAttributRubriqueBdd("SAL_MAIL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 100)]
        private string private_sMail = "";

        [BRIDATOAttributRubriqueBdd("SAL_NTT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 39)]
        private string private_sNtt = "";

        [BRIDATOAttributRubriqueBdd("SAL_NAISSANCE_DEP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 2)]
        private string private_sNaissanceDep = "";

        [BRIDATOAttributRubriqueBdd("SAL_NAISSANCE_PAYS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 2)]
        private string private_sNaissancePays = "";

        [BRIDATOAttributRubriqueBdd("SAL_NAISSANCE_LIEU", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 30)]
        private string private_sNaissanceLieu = "";

        [BRIDATOAttributRubriqueBdd("SAL_LIB_VOIE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 50)]
        private string private_sLibVoie = "";

        [BRIDATOAttributRubriqueBdd("SAL_CODE_POSTAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 5)]
        private string private_sCodePostal = "";

        [BRIDATOAttributRubriqueBdd("SAL_LOCALITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 50)]
        private string private_sLocalite = "";

        [BRIDATOAttributRubriqueBdd("SAL_PAYS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 2)]
        private string private_sPays = "";

        [BRIDATOAttributRubriqueBdd("SAL_CODE_DISTRIB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 50)]
        private string private_sCodeDistrib = "";

        [BRIDATOAttributRubriqueBdd("SAL_NIR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 15)]
        private string private_sNir = "";

        [BRIDATOAttributRubriqueBdd("SAL_NOM_FAM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 80)]
        private string private_sNomFam = "";

        [BRIDATOAttributRubriqueBdd("SAL_PRENOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 80)]
        private string private_sPrenom = "";

        /// <summary>
        /// The birth date is held as text rather than DateTime. Its attribute's last argument is 8,
        /// the length of a YYYYMMDD string, and its setter validates the value instead of
        /// truncating it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SAL_NAISSANCE_DATE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 8)]
        private string private_dNaissance = "";

        [BRIDATOAttributRubriqueBdd("SAL_CPLT_LOC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 50)]
        private string private_sCpltLoc = "";

        [BRIDATOAttributRubriqueBdd("SAL_SERVICE_DISTRIB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 50)]
        private string private_sServiceDistrib = "";

        [BRIDATOAttributRubriqueBdd("SAL_CODE_UE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 2)]
        private string private_sCodeUe = "";

        /// <summary>
        /// This field uses the same text-date handling as the birth date: 8 characters, validated
        /// as YYYYMMDD by its setter rather than cut.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SAL_DATE_DERNIERE_MODIF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 8)]
        private string private_dDateDerniereModif = "";

        /// <summary>
        /// SAL_STATUT_ETR and SAL_EMBAUCHE carry 10 as their fifth attribute argument, where the
        /// earlier strings carry 4. Their setters ignore that figure and apply only the 2-character
        /// limit.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SAL_STATUT_ETR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 10, 2)]
        private string private_sStatutEtr = "";

        [BRIDATOAttributRubriqueBdd("SAL_EMBAUCHE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 10, 2)]
        private string private_sEmbauche = "";

        [BRIDATOAttributRubriqueBdd("SAL_NIVEAU_FORMATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 33, 2)]
        private string private_sNiveauFormation = "";

        [BRIDATOAttributRubriqueBdd("SAL_NIV_DIPLOME", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 37, 2)]
        private string private_sNivDiplome = "";

        [BRIDATOAttributRubriqueBdd("SAL_LIB_NAISSANCE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 44, 30)]
        private string private_sLibNaissance = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public BRIDATOEnrSalarie()
        {
        }

        /// <summary>
        /// Return type of table.
        /// </summary>
        /// <returns>Return the BRIDATOTable</returns>
        public override Type getTypeBRIDATOTable()
        {
            // Returns the Type object of BRIDATOTableSalarie, not an instance. This override is
            // how the record names its table class to code working through the BRIDATOEnr base.
            return typeof(BRIDATOTableSalarie);
        }

        public override string ToString()
        {
            // Only the identifier is rendered, so records sharing an idId print identically, and a
            // newly constructed record prints "0" until idId is assigned.
            return this.private_idId.ToString();
        }

        public long idId
        {
            get { return private_idId; }
            set
            {
                // Assigning the value already held does nothing and adds no history entry. Any
                // other value, including 0, is stored and recorded.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The field name is passed as a string literal that the compiler does not tie
                    // to the field. Renaming private_idId therefore means updating this string
                    // too, and the same holds for every setter below.
                    base.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sCode
        {
            get { return private_sCode; }
            set
            {
                // Null and empty are both turned into "" before the comparison. Assigning null to
                // a field that already holds "" records nothing, and this setter never stores
                // null.
                if (string.IsNullOrEmpty(value))
                    value = "";

                // The comparison uses the value before truncation. Example: stored "ABCDEFGHIJ",
                // assigned "ABCDEFGHIJK"; the two differ, the new one is cut to "ABCDEFGHIJ" and
                // stored, and a history entry is recorded even though the stored text ends up the
                // same.
                if (value != this.private_sCode)
                {
                    // Longer input is cut silently to its first 10 characters rather than
                    // rejected, so an 11-character code loses its last character with no
                    // exception.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 10))
                        value = value.Substring(0, 10);

                    this.private_sCode = value;
                    base.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string sNomUsage
        {
            get { return private_sNomUsage; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNomUsage)
                {
                    // The usage name is limited to 80 characters; an 85-character input keeps
                    // characters 0 to 79 and drops the last five.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 80))
                        value = value.Substring(0, 80);

                    this.private_sNomUsage = value;
                    base.AjouteHistoriqueModification("private_sNomUsage");
                }
            }
        }

        public string sCivilite
        {
            get { return private_sCivilite; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sCivilite)
                {
                    // Civility keeps 2 characters, so a 3-character input such as "MME" is stored
                    // as "MM".
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sCivilite = value;
                    base.AjouteHistoriqueModification("private_sCivilite");
                }
            }
        }

        public string sMail
        {
            get { return private_sMail; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sMail)
                {
                    // The mail text is cut to 100 characters. No format check is made, so any text
                    // up to that length is accepted.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 100))
                        value = value.Substring(0, 100);

                    this.private_sMail = value;
                    base.AjouteHistoriqueModification("private_sMail");
                }
            }
        }

        public string sNtt
        {
            get { return private_sNtt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNtt)
                {
                    // This value is cut to 39 characters, the same figure as its attribute's last
                    // argument.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 39))
                        value = value.Substring(0, 39);

                    this.private_sNtt = value;
                    base.AjouteHistoriqueModification("private_sNtt");
                }
            }
        }

        public string sNaissanceDep
        {
            get { return private_sNaissanceDep; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNaissanceDep)
                {
                    // The birth department keeps 2 characters, and longer input loses everything
                    // after the second character.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sNaissanceDep = value;
                    base.AjouteHistoriqueModification("private_sNaissanceDep");
                }
            }
        }

        public string sNaissancePays
        {
            get { return private_sNaissancePays; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNaissancePays)
                {
                    // The birth country is cut to 2 characters. Nothing checks the content against
                    // a code list, so any two characters are accepted.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sNaissancePays = value;
                    base.AjouteHistoriqueModification("private_sNaissancePays");
                }
            }
        }

        public string sNaissanceLieu
        {
            get { return private_sNaissanceLieu; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNaissanceLieu)
                {
                    // The birth place is cut to 30 characters. This is the same limit as
                    // sLibNaissance, but the two fields are stored and recorded separately.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 30))
                        value = value.Substring(0, 30);

                    this.private_sNaissanceLieu = value;
                    base.AjouteHistoriqueModification("private_sNaissanceLieu");
                }
            }
        }

        public string sLibVoie
        {
            get { return private_sLibVoie; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sLibVoie)
                {
                    // The street text is limited to 50 characters; characters beyond the fiftieth
                    // are dropped.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 50))
                        value = value.Substring(0, 50);

                    this.private_sLibVoie = value;
                    base.AjouteHistoriqueModification("private_sLibVoie");
                }
            }
        }

        public string sCodePostal
        {
            get { return private_sCodePostal; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sCodePostal)
                {
                    // The postal code is cut to 5 characters, with no digit check, so letters or
                    // spaces are stored as given.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 5))
                        value = value.Substring(0, 5);

                    this.private_sCodePostal = value;
                    base.AjouteHistoriqueModification("private_sCodePostal");
                }
            }
        }

        public string sLocalite
        {
            get { return private_sLocalite; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sLocalite)
                {
                    // The locality keeps at most 50 characters.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 50))
                        value = value.Substring(0, 50);

                    this.private_sLocalite = value;
                    base.AjouteHistoriqueModification("private_sLocalite");
                }
            }
        }

        public string sPays
        {
            get { return private_sPays; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sPays)
                {
                    // The country is cut to 2 characters, the same limit used for the birth
                    // country and sCodeUe.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sPays = value;
                    base.AjouteHistoriqueModification("private_sPays");
                }
            }
        }

        public string sCodeDistrib
        {
            get { return private_sCodeDistrib; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sCodeDistrib)
                {
                    // This distribution text keeps at most 50 characters.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 50))
                        value = value.Substring(0, 50);

                    this.private_sCodeDistrib = value;
                    base.AjouteHistoriqueModification("private_sCodeDistrib");
                }
            }
        }

        public string sNir
        {
            get { return private_sNir; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNir)
                {
                    // The NIR is cut to 15 characters with no format or key check; a longer value
                    // loses its trailing characters.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 15))
                        value = value.Substring(0, 15);

                    this.private_sNir = value;
                    base.AjouteHistoriqueModification("private_sNir");
                }
            }
        }

        public string sNomFam
        {
            get { return private_sNomFam; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNomFam)
                {
                    // The family name is limited to 80 characters, like sNomUsage and sPrenom.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 80))
                        value = value.Substring(0, 80);

                    this.private_sNomFam = value;
                    base.AjouteHistoriqueModification("private_sNomFam");
                }
            }
        }

        public string sPrenom
        {
            get { return private_sPrenom; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sPrenom)
                {
                    // The first name is cut to 80 characters; a shorter value is stored unchanged.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 80))
                        value = value.Substring(0, 80);

                    this.private_sPrenom = value;
                    base.AjouteHistoriqueModification("private_sPrenom");
                }
            }
        }

        public string dNaissance
        {
            get { return private_dNaissance; }
            set
            {
                // Null or empty clears the date to "", and an empty value skips the validity check
                // below.
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_dNaissance)
                {
                    // Non-empty text must pass BRIDATODate.DateValide in YYYYMMDD form. Otherwise
                    // BRIDATOEnrExceptionDateInvalide is thrown before any assignment, so the
                    // field and its history keep their previous state.
                    if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.YYYYMMDD)))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");

                    // No truncation is applied to dates; their length is constrained only through
                    // the validity check above.
                    this.private_dNaissance = value;
                    base.AjouteHistoriqueModification("private_dNaissance");
                }
            }
        }

        public string sCpltLoc
        {
            get { return private_sCpltLoc; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sCpltLoc)
                {
                    // This complement text keeps at most 50 characters.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 50))
                        value = value.Substring(0, 50);

                    this.private_sCpltLoc = value;
                    base.AjouteHistoriqueModification("private_sCpltLoc");
                }
            }
        }

        public string sServiceDistrib
        {
            get { return private_sServiceDistrib; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sServiceDistrib)
                {
                    // This service text is limited to 50 characters.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 50))
                        value = value.Substring(0, 50);

                    this.private_sServiceDistrib = value;
                    base.AjouteHistoriqueModification("private_sServiceDistrib");
                }
            }
        }

        public string sCodeUe
        {
            get { return private_sCodeUe; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sCodeUe)
                {
                    // This code is cut to 2 characters; a 3-character input keeps only its first
                    // two.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sCodeUe = value;
                    base.AjouteHistoriqueModification("private_sCodeUe");
                }
            }
        }

        public string dDateDerniereModif
        {
            get { return private_dDateDerniereModif; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_dDateDerniereModif)
                {
                    // The validation and exception behave as for dNaissance. A rejected value
                    // leaves the previous text in place and records nothing.
                    if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.YYYYMMDD)))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");

                    this.private_dDateDerniereModif = value;
                    base.AjouteHistoriqueModification("private_dDateDerniereModif");
                }
            }
        }

        public int iNbEnfants
        {
            get { return private_iNbEnfants; }
            set
            {
                // There is no range check, so negative counts are stored. Only a change of value
                // adds a history entry.
                if (value != this.private_iNbEnfants)
                {
                    this.private_iNbEnfants = value;
                    base.AjouteHistoriqueModification("private_iNbEnfants");
                }
            }
        }

        public string sStatutEtr
        {
            get { return private_sStatutEtr; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sStatutEtr)
                {
                    // Input longer than 2 characters is cut to its first two.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sStatutEtr = value;
                    base.AjouteHistoriqueModification("private_sStatutEtr");
                }
            }
        }

        public string sEmbauche
        {
            get { return private_sEmbauche; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sEmbauche)
                {
                    // This code keeps at most 2 characters.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sEmbauche = value;
                    base.AjouteHistoriqueModification("private_sEmbauche");
                }
            }
        }

        public string sNiveauFormation
        {
            get { return private_sNiveauFormation; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNiveauFormation)
                {
                    // This setter is cut to 2 characters, so a 3-character code is stored as its
                    // first two characters with no error.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sNiveauFormation = value;
                    base.AjouteHistoriqueModification("private_sNiveauFormation");
                }
            }
        }

        public string sNivDiplome
        {
            get { return private_sNivDiplome; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sNivDiplome)
                {
                    // This code also keeps 2 characters. Like the other setters, it compares
                    // before cutting, so an overlong value whose first two characters match the
                    // stored ones still adds a history entry.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
                        value = value.Substring(0, 2);

                    this.private_sNivDiplome = value;
                    base.AjouteHistoriqueModification("private_sNivDiplome");
                }
            }
        }

        public string sLibNaissance
        {
            get { return private_sLibNaissance; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sLibNaissance)
                {
                    // This text is cut to 30 characters, the same figure as its attribute's last
                    // argument.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 30))
                        value = value.Substring(0, 30);

                    this.private_sLibNaissance = value;
                    base.AjouteHistoriqueModification("private_sLibNaissance");
                }
            }
        }
    }
}

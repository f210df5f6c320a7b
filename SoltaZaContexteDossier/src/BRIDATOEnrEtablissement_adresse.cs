/*
 * Represents one row of the ETABLISSEMENT_ADRESSE table as a record whose private fields are bound
 * to columns by attributes that give each column's name, length and SQL format. Each public setter
 * normalizes its input: null becomes "", strings are cut to the column length, and the start date
 * must be a valid yyyymmdd date. Only when the stored value actually changes does the setter pass
 * the field name to AjouteHistoriqueModification. getTypeBRIDATOTable ties the record to
 * BRIDATOTableEtablissement_adresse, which loads, saves and deletes these records and converts
 * them to and from EtablissementAdresse entities.
 */
using System;
using BRIDATO.SQL;
using static BRIDATO.SQL.BRIDATOAttributRubriqueBdd;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>Définit un enregistrement de la base de données 'etablissement_adresse'</summary>
    [BRIDATOAttributTableBdd("ETABLISSEMENT_ADRESSE")]
    public class BRIDATOEnrEtablissement_adresse : BRIDATOEnr
    {
        /// <summary>
        /// Primary key EA_ID; a fresh record starts at 0, the same value the table's entity
        /// conversion assigns when it builds a new record.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EA_ID", cleprimaire: true)]
        private Int64 private_idId = 0;
        /// <summary>
        /// Foreign key ETA_ID; the table's SelectEnrsParEtablissementId and
        /// DeleteParEtablissementId filter on this column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETA_ID")]
        private Int64 private_idEta = 0;
        /// <summary>
        /// Start date kept as an 8-character yyyymmdd string; "" means no date has been set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EA_DATE_DEB", longueur: 8, formatsqlconst: BRINORELConst.ALPHANUM)]
        private string private_dDateDeb = "";
        [BRIDATOAttributRubriqueBdd("EA_CODE_POSTAL", longueur: 5, formatsqlconst: BRINORELConst.ALPHANUM)]
        private string private_sCodePostal = "";
        [BRIDATOAttributRubriqueBdd("EA_LOCALITE", longueur: 50, formatsqlconst: BRINORELConst.ALPHANUM)]
        private string private_sLocalite = "";
        [BRIDATOAttributRubriqueBdd("EA_CPLT_LOC", longueur: 50, formatsqlconst: BRINORELConst.ALPHANUM)]
        private string private_sCpltLoc = "";
        [BRIDATOAttributRubriqueBdd("EA_SERVICE_DISTRIB", longueur: 50, formatsqlconst: BRINORELConst.ALPHANUM)]
        private string private_sServiceDistrib = "";
        [BRIDATOAttributRubriqueBdd("EA_LIB_VOIE", longueur: 50, formatsqlconst: BRINORELConst.ALPHANUM)]
        private string private_sLibVoie = "";
        [BRIDATOAttributRubriqueBdd("EA_PAYS", longueur: 2, formatsqlconst: BRINORELConst.ALPHANUM)]
        private string private_sPays = "";
        /// <summary>
        /// Unlike the other string columns, this one is declared without an explicit SQL format
        /// argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EA_CODE_DISTRIB", longueur: 50)]
        private string private_sCodeDistrib = "";

        /// <summary>Initialise une nouvelle instance de la classe BRIDATOEnrEtablissement_adresse.</summary>
        public BRIDATOEnrEtablissement_adresse() : base()
        {
        }
        public override Type getTypeBRIDATOTable()
        {
            // Lets the base record find the table class that manages this record type.
            return typeof(BRIDATOTableEtablissement_adresse);
        }

        public override string ToString()
        {
            // Shows only the primary key, so a record with id 42 prints as "42".
            return private_idId.ToString();
        }

        /// <summary>
        ///   rubrique EA_ID (int64) clé primaire, valeur unique
        /// </summary>
        public Int64 idId
        {
            get { return private_idId; }
            set
            {
                // Assigning the current value again changes nothing and adds nothing to the
                // modification history.
                if (value != private_idId)
                {
                    private_idId = value;
                    // Logs the private field's name, not the column name or the property name.
                    AjouteHistoriqueModification(nameof(private_idId));
                }
            }
        }

        /// <summary>
        ///   rubrique EA_DATE_DEB (chaine) date au format sql de type yyyymmdd
        /// </summary>
        public string dDateDeb
        {
            get { return private_dDateDeb; }
            set
            {
                // Both null and "" become "", so the field never holds null and the two inputs
                // compare as equal.
                if (string.IsNullOrEmpty(value))
                    value = "";
                // The comparison runs before validation, so setting the date it already holds
                // skips the date check.
                if (value != private_dDateDeb)
                {
                    // A non-empty value must parse as yyyymmdd, or the setter throws and the field
                    // and its history stay as they were.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    private_dDateDeb = value;
                    AjouteHistoriqueModification(nameof(private_dDateDeb));
                }
            }
        }

        /// <summary>
        ///   rubrique EA_CODE_POSTAL (chaine) format alpha numérique, longueur maximum : 5
        /// </summary>
        public string sCodePostal
        {
            get { return private_sCodePostal; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCodePostal)
                {
                    // Keeps only the first 5 characters, so "1234567" is stored as "12345". The
                    // truncation happens after the equality test.
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    private_sCodePostal = value;
                    AjouteHistoriqueModification(nameof(private_sCodePostal));
                }
            }
        }

        /// <summary>
        ///   rubrique EA_LOCALITE (chaine) format alpha numérique, longueur maximum : 50
        /// </summary>
        public string sLocalite
        {
            get { return private_sLocalite; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sLocalite)
                {
                    // Values longer than 50 characters keep only their first 50 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sLocalite = value;
                    AjouteHistoriqueModification(nameof(private_sLocalite));
                }
            }
        }

        /// <summary>
        ///   rubrique EA_CPLT_LOC (chaine) format alpha numérique, longueur maximum : 50
        /// </summary>
        public string sCpltLoc
        {
            get { return private_sCpltLoc; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCpltLoc)
                {
                    // Same 50-character limit as the locality; a 60-character input keeps its
                    // first 50 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sCpltLoc = value;
                    AjouteHistoriqueModification(nameof(private_sCpltLoc));
                }
            }
        }

        /// <summary>
        ///   rubrique EA_SERVICE_DISTRIB (chaine) format alpha numérique, longueur maximum : 50
        /// </summary>
        public string sServiceDistrib
        {
            get { return private_sServiceDistrib; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sServiceDistrib)
                {
                    // Cut to 50 characters, the declared column length.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sServiceDistrib = value;
                    AjouteHistoriqueModification(nameof(private_sServiceDistrib));
                }
            }
        }

        /// <summary>
        ///   rubrique EA_LIB_VOIE (chaine) format alpha numérique, longueur maximum : 50
        /// </summary>
        public string sLibVoie
        {
            get { return private_sLibVoie; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sLibVoie)
                {
                    // Street label cut to 50 characters before it is stored and logged.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sLibVoie = value;
                    AjouteHistoriqueModification(nameof(private_sLibVoie));
                }
            }
        }

        /// <summary>
        ///   rubrique ETA_ID (int64) 
        /// </summary>
        public Int64 idEta
        {
            get { return private_idEta; }
            set
            {
                // Only a different establishment id is stored and recorded in the history.
                if (value != private_idEta)
                {
                    private_idEta = value;
                    AjouteHistoriqueModification(nameof(private_idEta));
                }
            }
        }

        /// <summary>
        ///   rubrique EA_PAYS (chaine) format alpha numérique, longueur maximum : 2
        /// </summary>
        public string sPays
        {
            get { return private_sPays; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sPays)
                {
                    // Keeps at most 2 characters, so "FRA" is stored as "FR".
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sPays = value;
                    AjouteHistoriqueModification(nameof(private_sPays));
                }
            }
        }


        /// <summary>
        ///   rubrique EA_CODE_DISTRIB (chaine) longueur maximum : 50
        /// </summary>
        public string sCodeDistrib
        {
            get { return private_sCodeDistrib; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCodeDistrib)
                {
                    // Cut to 50 characters even though the column declares no SQL format.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sCodeDistrib = value;
                    AjouteHistoriqueModification(nameof(private_sCodeDistrib));
                }
            }
        }

    }
}

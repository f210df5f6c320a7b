/*
 * Defines database records for the PARAMETRE, PAYS, SERVICE, SITUATIONFAM, TITRE, TYPE_CONTRAT and
 * WUSER_DROIT tables, plus table classes for all of them except PARAMETRE. Each record names its
 * table class through getTypeBRIDATOTable, and each table class names its record type back through
 * getTypeEnregistrement. Property setters turn null into an empty string, cut some strings to a
 * fixed length, and call AjouteHistoriqueModification only when the value really changes. The
 * WUSER_DROIT table stores per-user rights as a type and a code, and its methods read, reconcile
 * and turn those rights into SQL conditions. Most of its queries replace the records loaded in the
 * table instance, so methods that read enregistrements depend on which select ran last.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.Util;

using BRIDATO.SQL;

using BRIDATO.iPaie.Gestion.Securite;

namespace BRIDATO.iPaie.Gestion {
    /// <summary>
    /// Enregistrements des Paramétres.
    /// Voir dcumentation technique pour information sur les paramtres iSuite.
    /// </summary>
    [BRIDATOAttributTableBdd("PARAMETRE", false)]
    public class BRIDATOEnrParametre : BRIDATOEnr, BRIDATO.Util.Parametres.IACDEnrParametre {
        /// <summary>
        /// Identifier of the parameter row; idId exposes it and ToString returns it as text.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false,1,0)]
        private Int64 private_idId = 0;

        /// <summary>
        /// Section, entry and value start as empty strings and change only through their setters,
        /// so they are never null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_SECTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sSection = "";
        [BRIDATOAttributRubriqueBdd("PAR_ENTREE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sEntree = "";
        [BRIDATOAttributRubriqueBdd("PAR_VAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sVal = "";
        /// <summary>
        /// Company and collaborator codes, cut to 100 characters by their setters like the other
        /// strings of this record.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 18, 0)]
        private string private_sSoccode = "";
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 18, 0)]
        private string private_sColcode = "";


        //! Constructeur
        public BRIDATOEnrParametre() : base() { }

        //! Gestion du type de table associe
        public override Type getTypeBRIDATOTable() { return (typeof(BRIDATOTableParametre)); }
        //! Surcharge ToString();
        /*!
         * \return id.ToString()
         */
        public override string ToString() { return private_idId.ToString(); }

        /// <summary>
        /// AjouteHistoriqueModification is called only when the new id differs, so assigning the
        /// same value leaves the modification history unchanged.
        /// </summary>
        public Int64 idId {
            get { return private_idId; }
            set {
                if (value != private_idId) {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// Section
        /// </summary>
        public string sSection {
            get {return(private_sSection);}
            set {
                // Null becomes empty before the comparison, so setting null on an empty section
                // counts as no change and the field never holds null.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sSection) {
                    // Longer values keep only their first 100 characters; a 130-character section
                    // is stored as characters 0 to 99. The cut comes after the change test, so a
                    // long value whose first 100 characters match the stored one still adds a
                    // history entry.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    private_sSection = value;
                    // The name given to the history is the private field name, not the property
                    // name; every setter in this document follows that convention.
                    AjouteHistoriqueModification("private_sSection");
                }
            }
        }
        /// <summary>
        /// Entrée
        /// </summary>
        public string sEntree {
            get{return(private_sEntree);}
            set{
                // Same null-to-empty rule and 100-character cut as sSection.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sEntree) {
                    if (!String.IsNullOrEmpty(value) && value.Length>100) value = value.Substring(0, 100);
                    private_sEntree = value;
                    AjouteHistoriqueModification("private_sEntree");
                }
            }
        }
        /// <summary>
        /// Valeur
        /// </summary>
        public string sVal {
            get{return(private_sVal);}
            set{
                // Same null-to-empty rule and 100-character cut as sSection.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sVal) {
                    if (!String.IsNullOrEmpty(value) && value.Length>100) value = value.Substring(0, 100);
                    private_sVal = value;
                    AjouteHistoriqueModification("private_sVal");
                }
            }
        }
        /// <summary>
        /// Code de la société
        /// </summary>
        public string sSocCode {
            get{return(private_sSoccode);}
            set{
                // Same null-to-empty rule and 100-character cut as sSection.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sSoccode) {
                    if (!String.IsNullOrEmpty(value) && value.Length>100) value = value.Substring(0, 100);
                    private_sSoccode = value;
                    AjouteHistoriqueModification("private_sSoccode");
                }
            }
        }
        /// <summary>
        /// Code du collaborateur
        /// </summary>
        public string sColCode {
            get{return(private_sColcode);}
            set{
                // Same null-to-empty rule and 100-character cut as sSection.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sColcode) {
                    if (!String.IsNullOrEmpty(value) && value.Length>100) value = value.Substring(0, 100);
                    private_sColcode = value;
                    AjouteHistoriqueModification("private_sColcode");
                }
            }
        }
        /// <summary>
        /// Valeur
        /// </summary>
        public string sValeur
        {
            // sValeur reads and writes through sVal, so it shares the same field, the same cut and
            // the same history entry "private_sVal".
            get { return sVal;  }
            set {sVal = value; }
        }
    }


    /// <summary>
    /// Table class for PAYS; it adds nothing to the generic base except the record type it builds.
    /// </summary>
    internal class BRIDATOTablePays : BRIDATOTable<BRIDATOEnrPays> {
        /// <summary>
        /// The public constructor always passes false for barchive, while the internal one lets
        /// code in the same assembly pass true. With a single argument, C# picks the public
        /// overload because it needs no omitted optional parameter.
        /// </summary>
        public BRIDATOTablePays(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTablePays(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        /// <summary>
        /// Mirrors BRIDATOEnrPays.getTypeBRIDATOTable, so the record and table types point at each
        /// other.
        /// </summary>
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrPays)); }
    }
    /// <summary>
    /// Enregistrement Table PAYS
    /// </summary>
    [BRIDATOAttributTableBdd("PAYS", false)]
    public class BRIDATOEnrPays : BRIDATOEnr {
        /// <summary>
        /// Country code, returned by ToString.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAYS_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 5, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("PAYS_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 14, 0)]
        private string private_sLibelle = "";
        /// <summary>
        /// Record for one country row; the code setter keeps its value whole, while the label
        /// setter cuts it.
        /// </summary>
        public BRIDATOEnrPays():base() { }
        public override System.Type getTypeBRIDATOTable() { return (typeof(BRIDATOTablePays)); }
        public override string ToString() { return private_sCode.ToString(); }
        /// <summary>
        /// Unlike the label, the code is never cut; only null is replaced with an empty string.
        /// </summary>
        public string sCode {
            get { return private_sCode; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCode) {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public string sLibelle {
            get { return private_sLibelle; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLibelle) {
                    // A label over 100 characters keeps its first 100.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

    }

    /// <summary>
    /// Table class for SERVICE, built the same way as the PAYS table.
    /// </summary>
    internal class BRIDATOTableService : BRIDATOTable<BRIDATOEnrService> {
        /// <summary>
        /// Public constructor with barchive fixed to false.
        /// </summary>
        public BRIDATOTableService(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableService(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrService)); }
    }
    /// <summary>
    /// Enregistrement Table SERVICE
    /// </summary>
    [BRIDATOAttributTableBdd("SERVICE", false)]
    public class BRIDATOEnrService : BRIDATOEnr {
        /// <summary>
        /// Service code, returned by ToString.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SERVICE_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 9, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("SERVICE_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false,14,0)]
        private string private_sLibelle = "";
        public BRIDATOEnrService() : base() { }
        public override System.Type getTypeBRIDATOTable() { return (typeof(BRIDATOTableService)); }
        public override string ToString() { return private_sCode.ToString(); }
        /// <summary>
        /// Null becomes empty; no length cut is applied to the code.
        /// </summary>
        public string sCode {
            get { return private_sCode; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCode) {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public string sLibelle {
            get { return private_sLibelle; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLibelle) {
                    // A label over 100 characters keeps its first 100.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
    }
    /// <summary>
    /// Table class for SITUATIONFAM, built the same way as the PAYS table.
    /// </summary>
    internal class BRIDATOTableSituationfam : BRIDATOTable<BRIDATOEnrSituationfam> {
        public BRIDATOTableSituationfam(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableSituationfam(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrSituationfam)); }
    }

    /// <summary>
    /// Enregistrement Table SITUATIONFAM
    /// </summary>
    [BRIDATOAttributTableBdd("SITUATIONFAM", false)]
    public class BRIDATOEnrSituationfam : BRIDATOEnr {
        /// <summary>
        /// Family situation code, returned by ToString.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SITFAM_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("SITFAM_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 14, 0)]
        private string private_sLibelle = "";
        public BRIDATOEnrSituationfam() : base() { }
        public override System.Type getTypeBRIDATOTable() { return (typeof(BRIDATOTableSituationfam)); }
        public override string ToString() { return private_sCode.ToString(); }
        /// <summary>
        /// Null becomes empty; no length cut is applied to the code.
        /// </summary>
        public string sCode {
            get { return private_sCode; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCode) {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public string sLibelle {
            get { return private_sLibelle; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLibelle) {
                    // Labels here are cut at 50 characters rather than 100, so a 60-character
                    // label keeps its first 50.
                    if (!String.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

    }

    /// <summary>
    /// Table class for TITRE, built the same way as the PAYS table.
    /// </summary>
    internal class BRIDATOTableTitre : BRIDATOTable<BRIDATOEnrTitre> {
        public BRIDATOTableTitre(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableTitre(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrTitre)); }
    }

    /// <summary>
    /// Enregistrement Table TITRE
    /// </summary>
    [BRIDATOAttributTableBdd("TITRE", false)]
    public class BRIDATOEnrTitre : BRIDATOEnr {
        /// <summary>
        /// Title code, returned by ToString.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TITRE_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 5, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("TITRE_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 14, 0)]
        private string private_sLibelle = "";
        public BRIDATOEnrTitre() : base() { }
        public override System.Type getTypeBRIDATOTable() { return (typeof(BRIDATOTableTitre)); }
        public override string ToString() { return private_sCode.ToString(); }
        /// <summary>
        /// Null becomes empty; no length cut is applied to the code.
        /// </summary>
        public string sCode {
            get { return private_sCode; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCode) {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public string sLibelle {
            get { return private_sLibelle; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLibelle) {
                    // Labels here are cut at 50 characters, the same limit as SITUATIONFAM.
                    if (!String.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
    }

    /// <summary>
    /// Table class for TYPE_CONTRAT, built the same way as the PAYS table.
    /// </summary>
    internal class BRIDATOTableType_contrat : BRIDATOTable<BRIDATOEnrType_contrat> {
        public BRIDATOTableType_contrat(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableType_contrat(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrType_contrat)); }
    }

    /// <summary>
    /// Enregistrement Table TYPE_CONTRAT
    /// </summary>
    [BRIDATOAttributTableBdd("TYPE_CONTRAT", false)]
    public class BRIDATOEnrType_contrat : BRIDATOEnr {
        /// <summary>
        /// Contract type code, returned by ToString.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TYPECONTRAT_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 5, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("TYPECONTRAT_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 14, 0)]
        private string private_sLibelle = "";
        public BRIDATOEnrType_contrat() : base() { }
        public override System.Type getTypeBRIDATOTable() { return (typeof(BRIDATOTableType_contrat)); }
        public override string ToString() { return private_sCode.ToString(); }
        /// <summary>
        /// Null becomes empty; no length cut is applied to the code.
        /// </summary>
        public string sCode {
            get { return private_sCode; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCode) {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public string sLibelle {
            get { return private_sLibelle; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLibelle) {
                    // A label over 100 characters keeps its first 100.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

    }

    /// <summary>
    /// Table WUSER_DROIT
    /// </summary>
    internal class BRIDATOTableWuser_droit : BRIDATOTable<BRIDATOEnrWuser_droit> {
        /// <summary>
        /// Constructeur
        /// </summary>
        public BRIDATOTableWuser_droit(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// Same pair of constructors as the other tables: the public one fixes barchive to false.
        /// </summary>
        internal BRIDATOTableWuser_droit(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrWuser_droit)); }
        /// <summary>
        /// retourne true si le user est restreint.
        /// </summary>
        public bool isUserAvecLimitation(Int64 idUser) {
            // SQLCompte counts the user's rows across every right type, so any row at all,
            // including a NOPERMISSIONS row, makes the user limited.
            int i = SQLCompte("WUSER_ID=" + idUser.ToString());
            return i > 0;
        }

        /// <summary>
        /// Récupère la liste des id des user avec droit
        /// </summary>
        public Int64[] recupUserIdAvecLimitation() {
            // Does not query; it reads the records already loaded in this instance, so the result
            // depends on the last select made on it. Duplicate user ids are removed with Distinct.
            return enregistrements.Select(T => T.idWuser).Distinct().ToArray();
        }

        /// <summary>
        /// Récupère les fonctionnalités autorisées pour l'utilisateur 
        /// </summary>
        public BRIDATOEnrWuser_droit[] getFonctionsAutorisees(Int64 userISuiteID) {
            // Type 1 rows hold the functions allowed to the user, as gestionSecurite writes them.
            // The loaded records are replaced by this query's result.
            SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)CodeSecuriteTable.Fonctions).ToString() + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
            // Returns the table's own loaded array, which the next select on this instance
            // replaces.
            return enregistrements;
        }

        /// <summary>
        /// Retourne true si la fonctionnalité est autorisée pour l'utilisateur 
        /// </summary>
        public Boolean isFonctionAutorise(Int64 userISuiteID,BRIDATOEnumSecuriteFct myFct) {
            // This call reloads the table, so records loaded earlier on this instance are lost.
            BRIDATOEnrWuser_droit[] lstFct = getFonctionsAutorisees(userISuiteID);
            // A user with no function rows is unrestricted, so every function is allowed.
            if (lstFct.Length == 0) return true;
            // Otherwise a function is allowed only if some row's code equals the enum member's
            // name by plain string equality; member X matches only the code "X".
            return lstFct.Where(T => T.sCode == myFct.ToString()).ToArray().Length>0;
        }

        /// <summary>
        /// Retourne true si la table de sécurité est active.
        /// </summary>
        public bool isSecuriteAffecte(CodeSecuriteTable codeSecuriteTable) {
            string[] motifAbsCode;
            string sCriteres = "WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString();
            // The criterion has no WUSER_ID, so rows of every user for this type are loaded.
            SQLSelectEnregistrements(sCriteres, "", "");
            if (enregistrements == null)return false;
            // The absence-reason codes come from a new BRIDATOTableMotif_abs on the same
            // connection.
            motifAbsCode = new BRIDATOTableMotif_abs(cnx).recupMotifAbs().Select(T => T.sCode).ToArray();
            // Returns true when at least one loaded code is also an absence-reason code, whatever
            // type was passed; rows "A" and "B" with reason codes "B" and "C" give true.
            return(enregistrements.Any(T=>motifAbsCode.Contains(T.sCode)));
        }

        /// <summary>
        /// Récupère les codes de sécurités autorisés pour l'utilisateur 
        /// </summary>
        public string[] getCodesAutorises(Int64 userISuiteID, CodeSecuriteTable codeSecuriteTable) {
            // A non-negative type reads only the user's own rows.
            if ((int)codeSecuriteTable >= 0) {
                SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString() + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
            }
            else {
                //Enregistrements généraux ou utilisateur spécifique.
                SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString() + " AND ( WUSER_ID=" + userISuiteID.ToString() + " OR WUSER_ID=0)", "", "");
            }
            // If no record was loaded, the result is an empty array. Otherwise codes are
            // de-duplicated, so "A" held both by the user and by WUSER_ID 0 gives ["A"].
            if (premierEnregistrementExist()) {
                return enregistrements.Select(T => T.sCode).Distinct().ToArray();
            }
            else {
                return new string[0];
            }
        }
        /// <summary>
        /// Genere la condition SQL pour le code sécurité.
        /// </summary>
        public static string genereConditionSQLSecurite(BRIDATO.SQL.BRIDATOBddCnx cnx, Int64 userISuiteID, CodeSecuriteTable codeSecuriteTable) {

            List<string> lstCodes = new List<string>();
            //Récupère la liste des codes autorisés
            BRIDATOTableWuser_droit tabl = new BRIDATOTableWuser_droit(cnx);
            // Uses its own table instance, so records loaded on other instances are left as they
            // are.
            lstCodes = new List<string>(tabl.getCodesAutorises(userISuiteID, codeSecuriteTable));
            BRIDATO.Util.BRIDATOChaineSQL sqler = new Util.BRIDATOChaineSQL(cnx);
            string sSql = "";
            // Only a non-empty code list produces an IN condition through construitConditionIn on
            // the column matching the type.
            if (lstCodes.Count > 0) {
                // A type with codes that has no case here falls through and returns an empty
                // string.
                switch (codeSecuriteTable) {
                    case CodeSecuriteTable.Service:
                        // An empty code is added so rows with a blank SERVICE_CODE also pass;
                        // ["S1","S2"] becomes ["S1","S2",""].
                        lstCodes.Add("");
                        sSql = sqler.construitConditionIn(lstCodes.ToArray(), "SERVICE_CODE");
                        break;
                    case CodeSecuriteTable.Categorie:
                        // Blank CATEG_CODE rows are admitted the same way.
                        lstCodes.Add("");
                        sSql = sqler.construitConditionIn(lstCodes.ToArray(), "CATEG_CODE");
                        break;
                    case CodeSecuriteTable.Etablissement:
                        // Blank ETAB_CODE rows are admitted the same way.
                        lstCodes.Add("");
                        sSql = sqler.construitConditionIn(lstCodes.ToArray(), "ETAB_CODE");
                        break;
                    case CodeSecuriteTable.Motif_Absence:
                        // No empty code is added, so a blank MOTIFABS_CODE is not admitted by this
                        // condition.
                        sSql = sqler.construitConditionIn(lstCodes.ToArray(), "MOTIFABS_CODE");
                        break;
                }
            }
            else
            {
                // Without codes, a negative type yields "0", a condition that matches no row. A
                // non-negative type yields an empty string, meaning no condition.
                if ((int)codeSecuriteTable < 0) sSql += "0";
            }
            // Callers must handle the empty string, which is not a condition in itself.
            return sSql;
        }

        /// <summary>
        /// Récupère les Droits Associé au User
        /// </summary>
        public BRIDATOEnrWuser_droit[] getWuser_droits(Int64 userISuiteID) {
            // Loads every type of right for the user; the column carries the table prefix.
            SQLSelectEnregistrements("WUSER_DROIT.WUSER_ID=" + userISuiteID.ToString(), "", "");
            return enregistrements;
        }
        /// <summary>
        /// Récupère les Droits Associé au User
        /// </summary>
        public BRIDATOEnrWuser_droit[] getWuser_droits(Int64 userISuiteID, CodeSecuriteTable codeSecuriteTable) {
            // Loads only the user's rows of the given type; gestionSecurite uses this to learn the
            // stored codes.
            SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString() + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
            return enregistrements;
        }

        /// <summary>
        /// Récupère les droits associé à l'utilisateur.
        /// </summary>
        public BRIDATOEnrWuser_droit[] getWuser_droits(Int64 userISuiteID, CodeSecuriteTable codeSecuriteTable, string sCode) {
            // The code goes through outilSQL.Quote, while the numeric ids and the type are
            // appended with ToString.
            SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString() + " AND WUSERDRT_CODE=" + outilSQL.Quote(sCode) + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
            return enregistrements;
        }

        /// <summary>
        /// Supprimer un Wuser_droit
        /// </summary>
        public bool SupprimerWuser_droits(Int64 webUserId) {
            // Deletes every right of the user, whatever its type, and returns the result of
            // DeleteEnregistrements.
            return DeleteEnregistrements("WUSER_DROIT.WUSER_ID=" + webUserId.ToString());
        }

        /// <summary>
        /// Gestion
        /// </summary>
        /// <param name="autorises"></param>
        /// <param name="codeSecuriteTable"></param>
        /// <param name="wuser_id"></param>
        public void gestionSecurite(string[] autorises, CodeSecuriteTable codeSecuriteTable, Int64 wuser_id) {
            // reconstruit la liste des code sécurite.
            List<string> lstCodeSecuriteDroits = getWuser_droits(wuser_id, codeSecuriteTable).Select(T=>T.sCode).ToList();
            // The two lists hold the difference between the stored codes and the requested ones.
            List<string> lstCodeSecuriteAjouter = new List<string>();
            List<string> lstCodeSecuriteSupprimer = new List<string>();
            // An empty request is stored as one NOPERMISSIONS row rather than no row. For the
            // function type, that keeps isFonctionAutorise from treating the user as unrestricted.
            if (autorises.Count() == 0) {
                // If NOPERMISSIONS is already stored, the method returns at once and removes no
                // other stored code.
                if (lstCodeSecuriteDroits.Contains("NOPERMISSIONS")) return; //on est dejà bon.
                lstCodeSecuriteAjouter.Add("NOPERMISSIONS");
            }

            // Calcul les services à supprimer.
            foreach (string sMot in lstCodeSecuriteDroits) {
                // Each stored code missing from the request is deleted; with an empty request that
                // means every stored code, leaving NOPERMISSIONS alone.
                if (!autorises.Contains(sMot)) {
                    lstCodeSecuriteSupprimer.Add(sMot);
                }
            }
            // Calcul les services à ajouter.
            foreach (string sMot in autorises) {
                // Each requested code not yet stored is added. Stored {A,B} and requested {B,C}
                // delete A, add C and keep B; a stored NOPERMISSIONS row is deleted unless the
                // request contains it.
                if (!lstCodeSecuriteDroits.Contains(sMot)) {
                    lstCodeSecuriteAjouter.Add(sMot);
                }
            }
            if (lstCodeSecuriteSupprimer.Count > 0) {
                // Duplicates are removed so each code appears once in the IN condition.
                lstCodeSecuriteSupprimer = lstCodeSecuriteSupprimer.Distinct().ToList();
                //Supprime les services des wuser_droit
                SQLSelectEnregistrements(outilSQL.construitConditionIn(lstCodeSecuriteSupprimer.ToArray(), "WUSERDRT_CODE") +
                    " AND WUSER_ID = " + wuser_id.ToString() + " AND WUSERDRT_I_TYPE = " + ((int)codeSecuriteTable).ToString(), "", "");
                // The select reloads the table with just the rows to remove, limited to this user
                // and type, and deletes those loaded records; an empty reload skips the delete.
                if (enregistrements.Length>0)DeleteEnregistrements(enregistrements);
            }
            if (lstCodeSecuriteAjouter.Count > 0) {
                List<BRIDATOEnrWuser_droit> lst = new List<BRIDATOEnrWuser_droit>();
                foreach (string sMot in lstCodeSecuriteAjouter) {
                    // New rows carry only the user id, type and code; idId keeps its default of 0.
                    BRIDATOEnrWuser_droit enr = new BRIDATOEnrWuser_droit();
                    enr.idWuser = wuser_id;
                    enr.iType = (int)codeSecuriteTable;
                    enr.sCode = sMot;
                    lst.Add(enr);
                }
                // All additions are saved in one call after the deletion.
                SauvegardeEnregistrements(lst.ToArray());
            }
        }


    }
    /// <summary>
    /// Enregistrement WUSER_DROIT
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("WUSER_DROIT", false)]
    public class BRIDATOEnrWuser_droit : BRIDATOEnr {
        /// <summary>
        /// Row identifier, returned by ToString.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WUSERDRT_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 12, 0)]
        private Int64 private_idId = 0;
        /// <summary>
        /// User owning the right; 0 marks general rows that getCodesAutorises includes for negative
        /// types.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WUSER_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 12, 0)]
        private Int64 private_idWuser = 0;

        /// <summary>
        /// Kind of right, compared with the integer value of CodeSecuriteTable in every query.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WUSERDRT_I_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 12, 0)]
        private int private_iType = 0;
        /// <summary>
        /// Right code; for the function type it is compared with the enum member's name, and
        /// NOPERMISSIONS stands for an empty set of rights.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WUSERDRT_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 12, 0)]
        private string private_sCode = "";



        public BRIDATOEnrWuser_droit() : base() { }
        public override Type getTypeBRIDATOTable() { return (typeof(BRIDATOTableWuser_droit)); }
        /// <summary>
        /// ToString gives the row id, not the code.
        /// </summary>
        public override string ToString() { return private_idId.ToString(); }
        public Int64 idId {
            get { return private_idId; }
            set {
                if (value != private_idId) {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// The history is updated only when the user id changes.
        /// </summary>
        public Int64 idWuser {
            get { return private_idWuser; }
            set {
                if (value != private_idWuser) {
                    private_idWuser = value;
                    AjouteHistoriqueModification("private_idWuser");
                }
            }
        }
        public string sCode {
            get { return private_sCode; }
            set {
                // Null becomes empty; the code is never cut.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCode) {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public int iType {
            get { return private_iType; }
            set {
                // The history is updated only when the type changes.
                if (value != private_iType) {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

    }


}

/*
 * Maps three record types (LOG_SQL, PARAMETRE, PARAM_LOG_SQL) onto BRIDATOEnr subclasses, each
 * paired with a BRIDATOTable subclass through matching getTypeBRIDATOTable and
 * getTypeEnregistrement overrides. BRIDATOTableParam adds reading and writing of settings and
 * purging of log_sql rows. Every property setter stores only a changed value and then calls
 * AjouteHistoriqueModification with the backing field's name; string setters also turn null into
 * "" and cut the value to a fixed length first. DelByDelay depends on getParam: it reads the
 * retention setting and falls back to the default of 30 when no row matches. Both purge methods
 * build raw SQL against bridato_systeme.log_sql and rethrow any failure as a plain Exception
 * carrying only the message.
 */
using BRIDATO.SQL;
using System;
using System.Globalization;

namespace BRIDATO.BaseSyteme.Gestion
{
    public class VersionBase
    {
        public const int CurrentVersion = 4;
    }

    [BRIDATOAttributTableBdd("LOG_SQL", false)]
    public class BRIDATOEnrLog_sql : BRIDATOEnr
    {

        #region Getter Setter
        /// <summary>
        /// Links the record to its table class; BRIDATOTableLog_sql.getTypeEnregistrement points
        /// back to this record, so the two overrides name each other and should change together.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableLog_sql);
        }
        #endregion
        #region To String

        public override String ToString()
        {
            return private_idId.ToString();
        }

        #endregion

        #region Toutes Rubriques

        /// <summary>
        /// Unlike the other two records, the id here is a plain long tagged NOT_NULL, so a new
        /// record starts with 0 rather than null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGS_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private long private_idId;
        public long idId { get { return private_idId; } set { if (value != this.private_idId) { this.private_idId = value; AjouteHistoriqueModification("private_idId"); } } }

        [BRIDATOAttributRubriqueBdd("LGS_BASE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sBase = "";
        /// <summary>
        /// Null becomes "", and a value longer than 100 characters keeps only its first 100, e.g. a
        /// 130-character base name is stored cut at 100; the other string setters follow the same
        /// pattern with their own limits.
        /// </summary>
        public String sBase { get { return private_sBase; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sBase) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sBase = value; AjouteHistoriqueModification("private_sBase"); } } }

        [BRIDATOAttributRubriqueBdd("LGS_TABLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sTable = "";
        public String sTable { get { return private_sTable; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sTable) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sTable = value; AjouteHistoriqueModification("private_sTable"); } } }

        [BRIDATOAttributRubriqueBdd("LGS_UTILISATEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sUtilisateur = "";
        public String sUtilisateur { get { return private_sUtilisateur; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sUtilisateur) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sUtilisateur = value; AjouteHistoriqueModification("private_sUtilisateur"); } } }

        [BRIDATOAttributRubriqueBdd("LGS_ACTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sAction = "";
        public String sAction { get { return private_sAction; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sAction) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sAction = value; AjouteHistoriqueModification("private_sAction"); } } }

        [BRIDATOAttributRubriqueBdd("LGS_CLE_PRIMAIRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sClePrimaire = "";
        public String sClePrimaire { get { return private_sClePrimaire; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sClePrimaire) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sClePrimaire = value; AjouteHistoriqueModification("private_sClePrimaire"); } } }

        [BRIDATOAttributRubriqueBdd("LGS_DATE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.DATETIME_AND_NOT_NULL)]
        private DateTime private_timestpDate;
        public DateTime timestpDate { get { return private_timestpDate; } set { if (value != this.private_timestpDate) { this.private_timestpDate = value; AjouteHistoriqueModification("private_timestpDate"); } } }
        public BRIDATOEnrLog_sql()
        {
        }

        #endregion
    }

    internal class BRIDATOTableLog_sql : BRIDATOTable<BRIDATOEnrLog_sql>
    {
        #region Propriétés
        #endregion

        #region Constructeur
        /// <summary>
        /// A call with only a connection binds to this public constructor, so the archive flag is
        /// false; the internal overload takes the flag explicitly.
        /// </summary>
        public BRIDATOTableLog_sql(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableLog_sql(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

        #region Getter & Setter
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrLog_sql); }
        #endregion
    }

    [BRIDATOAttributTableBdd("PARAMETRE", false)]
    public class BRIDATOEnrParametre : BRIDATOEnr
    {

        #region Getter Setter
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableParametre);
        }
        #endregion
        #region To String

        /// <summary>
        /// With idId null, Nullable&lt;long&gt;.ToString yields an empty string, so a record whose
        /// id is still unset prints as "".
        /// </summary>
        public override String ToString()
        {
            return private_idId.ToString();
        }

        #endregion

        #region Toutes Rubriques

        /// <summary>
        /// Nullable key, so a freshly built record, such as the one setParam creates, has no id
        /// value until one is assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.PRIMARY_KEY_AND_NULLABLE, true, true)]
        private long? private_idId;
        public long? idId { get { return private_idId; } set { if (value != this.private_idId) { this.private_idId = value; AjouteHistoriqueModification("private_idId"); } } }

        [BRIDATOAttributRubriqueBdd("PAR_SECTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sSection = "";
        public String sSection { get { return private_sSection; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sSection) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sSection = value; AjouteHistoriqueModification("private_sSection"); } } }

        [BRIDATOAttributRubriqueBdd("PAR_ENTREE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sEntree = "";
        public String sEntree { get { return private_sEntree; } set { if (String.IsNullOrEmpty(value)) value = "";  if (value != this.private_sEntree) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sEntree = value; AjouteHistoriqueModification("private_sEntree"); } } }

        [BRIDATOAttributRubriqueBdd("PAR_VAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sVal = "";
        /// <summary>
        /// Allows 255 characters, wider than the other columns; this is the value getParam returns.
        /// </summary>
        public String sVal { get { return private_sVal; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sVal) { if (!String.IsNullOrEmpty(value) && value.Length > 255) value = value.Substring(0, 255); this.private_sVal = value; AjouteHistoriqueModification("private_sVal"); } } }

        [BRIDATOAttributRubriqueBdd("PAR_MEMO", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_s = "";
        public String s { get { return private_s; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_s) { if (!String.IsNullOrEmpty(value) && value.Length > 16777216) value = value.Substring(0, 16777216); this.private_s = value; AjouteHistoriqueModification("private_s"); } } }

        [BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sSocCode = "";
        /// <summary>
        /// Company and collaborator codes hold at most 10 characters.
        /// </summary>
        public String sSocCode { get { return private_sSocCode; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sSocCode) { if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10); this.private_sSocCode = value; AjouteHistoriqueModification("private_sSocCode"); } } }

        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sColCode = "";
        public String sColCode { get { return private_sColCode; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sColCode) { if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10); this.private_sColCode = value; AjouteHistoriqueModification("private_sColCode"); } } }

        public BRIDATOEnrParametre()
        {
        }

        #endregion
    }

    internal class BRIDATOTableParametre : BRIDATOTable<BRIDATOEnrParametre>
    {
        #region Propriétés
        #endregion

        #region Constructeur
        public BRIDATOTableParametre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableParametre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

        #region Getter & Setter
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrParametre); }
        #endregion
    }

    [BRIDATOAttributTableBdd("PARAM_LOG_SQL", false)]
    public class BRIDATOEnrParam_log_sql : BRIDATOEnr
    {

        #region Getter Setter
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableParam_log_sql);
        }
        #endregion
        #region To String

        public override String ToString()
        {
            return private_idId.ToString();
        }

        #endregion

        #region Toutes Rubriques

        [BRIDATOAttributRubriqueBdd("PLS_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.PRIMARY_KEY_AND_NULLABLE, true, true)]
        private long? private_idId;
        public long? idId { get { return private_idId; } set { if (value != this.private_idId) { this.private_idId = value; AjouteHistoriqueModification("private_idId"); } } }

        [BRIDATOAttributRubriqueBdd("PLS_REQUETE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private bool private_bRequete;
        public bool bRequete { get { return private_bRequete; } set { if (value != this.private_bRequete) { this.private_bRequete = value; AjouteHistoriqueModification("private_bRequete"); } } }

        [BRIDATOAttributRubriqueBdd("PLS_BASE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sBase = "";
        public String sBase { get { return private_sBase; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sBase) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sBase = value; AjouteHistoriqueModification("private_sBase"); } } }

        [BRIDATOAttributRubriqueBdd("PLS_TABLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sTable = "";
        public String sTable { get { return private_sTable; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sTable) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sTable = value; AjouteHistoriqueModification("private_sTable"); } } }

        [BRIDATOAttributRubriqueBdd("PLS_ACTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL)]
        private String private_sAction = "";
        public String sAction { get { return private_sAction; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sAction) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); this.private_sAction = value; AjouteHistoriqueModification("private_sAction"); } } }

        public BRIDATOEnrParam_log_sql()
        {
        }

        #endregion


    }
    internal class BRIDATOTableParam_log_sql : BRIDATOTable<BRIDATOEnrParam_log_sql>
    {
        #region Propriétés
        #endregion

        #region Constructeur
        public BRIDATOTableParam_log_sql(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableParam_log_sql(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

        #region Getter & Setter
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrParam_log_sql); }
        #endregion
    }

    /// <summary>
    /// Public table over PARAMETRE that adds setting access and log_sql purging. The internal
    /// BRIDATOTableParametre maps the same record type.
    /// </summary>
    public class BRIDATOTableParam : BRIDATOTable<BRIDATOEnrParametre>
    {
        #region Constructeur
        public BRIDATOTableParam(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        #endregion
        #region Getter & Setter
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrParametre); }
        #endregion

        /// <summary>
        /// Returned by getParam for any section and key with no matching row, not only for the
        /// retention delay; it is a string so it can stand in for sVal.
        /// </summary>
        public const string DelaisDeRetentionDefaut = "30";

        /// <summary>
        /// Upserts one setting: builds a quoted WHERE on collaborator, company, section and key,
        /// reuses the first matching row or a new record, overwrites all five fields and saves it.
        /// With duplicate rows, only the first returned row is updated.
        /// </summary>
        public void setParam(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur)
        {
            string sWhere = "COL_CODE=" + outilSQL.Quote(sCodeCollab) + " AND SOC_CODE="
                + outilSQL.Quote(sCodeSociete) + " AND PAR_SECTION=" + outilSQL.Quote(sSection)
                + " AND PAR_ENTREE=" + outilSQL.Quote(sCle);
            // The lookup filters on the given collaborator and company codes, and the record is
            // then saved with those same codes.
            SQLSelectEnregistrements(sWhere);
            BRIDATOEnrParametre param;
            // enregistrements is filled by SQLSelectEnregistrements; null and empty both mean no
            // row, in which case a new record with a null id goes to SauvegardeEnregistrement.
            if (enregistrements == null || enregistrements.Length == 0)
            {
                 param = new BRIDATOEnrParametre();
            }
            else
                param = enregistrements[0];
            param.sColCode = sCodeCollab;
            param.sEntree = sCle;
            param.sSocCode = sCodeSociete;
            param.sVal = sValeur;
            param.sSection = sSection;
            SauvegardeEnregistrement(param);

        }


        /// <summary>
        /// Reads one setting by passing a record carrying section, key, company and collaborator
        /// codes as the query model with a LIMIT 1 suffix; the codes default to "". Returns the
        /// first row's sVal, or DelaisDeRetentionDefaut when premierEnregistrementExist reports no
        /// row.
        /// </summary>
        public string getParam(string sSection, string sCle, string sCodeCollab = "", string sCodeSociete = "")
        {
            BRIDATOEnrParametre param = new BRIDATOEnrParametre();
            param.sSection = sSection;
            param.sEntree = sCle;
            param.sSocCode = sCodeSociete;
            param.sColCode = sCodeCollab;

            this.SQLSelectEnregistrements(new BRIDATOEnrParametre[] { param }, "", "LIMIT 1");
            if (this.premierEnregistrementExist())
            {
                return enregistrements[0].sVal;
            }
            else return DelaisDeRetentionDefaut;

        }
        public bool DelByDelay()
        {
            // With no ADMIN_SQL / DELAIS_SUP_LOG_SQL row, getParam returns "30", so rows dated 30
            // days or more before NOW() are deleted.
            string sDelai = getParam("ADMIN_SQL", "DELAIS_SUP_LOG_SQL");
            try
            {
                // Parsed with the invariant culture; a non-numeric value throws FormatException,
                // which the catch below rewraps.
                int iDelai = int.Parse(sDelai, CultureInfo.InvariantCulture);
                // ADDDATE with a negative DAY interval gives the cutoff: for a delay of 30 it is
                // NOW() minus 30 days, and the <= test also removes rows dated exactly at that
                // cutoff.
                ExecuteCommandSQL("delete FROM  bridato_systeme.log_sql WHERE bridato_systeme.log_sql.LGS_DATE <= ADDDATE( NOW(), INTERVAL -" + iDelai.ToString(CultureInfo.InvariantCulture) + " DAY)");
            }
            catch (Exception e)
            {
                // Only the message is kept; the caught exception is not attached as
                // InnerException, so its type and stack trace are lost to the caller.
                throw new Exception("Impossible de supprimer la table log_sql :" + e.Message);
            }

            // Reached only on success; failures throw instead of returning false.
            return true;

        }


        public bool DelLogByIds(int[] tabIds)
        {
            // Joins the ints with commas, e.g. {3, 7} becomes "3,7" and the query reads IN (3,7);
            // integers need no quoting. A null array throws here, before the try, so that error is
            // not rewrapped.
            string sLstIds = string.Join(",", tabIds);
            try
            {
                ExecuteCommandSQL("delete FROM bridato_systeme.log_sql WHERE bridato_systeme.log_sql.LGS_ID IN (" + sLstIds + ")");
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de supprimer la table log_sql :" + e.Message);
            }
            return true;
        }
    }
}

/*
 * Turns schema descriptions and record objects into SQL text for inserts, updates, deletes,
 * selects, aggregates and function or procedure calls, and leaves engine-specific work to the
 * abstract members of concrete connections. A table schema carries its columns, alias and primary
 * key, plus a tree of joined schemas in tabTables. The builders walk that tree recursively for
 * column lists, FROM/JOIN text, filters and alias rewriting. Column values are read, and in
 * inserts sometimes written, by reflection on the record. Every literal passes through
 * getValeurPourRq and every foreign key through getvalueClefExt. A non-zero iVersionBase on a
 * schema drops or blanks the columns and keys tagged with a later version.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    /// <summary>
    /// IDisposable is met only through the abstract Dispose, so each concrete connection decides
    /// what it releases.
    /// </summary>
    public abstract class BRIDATOBddCnx : IDisposable
    {
        #region DECLARATION
        public string err_DernierMsgErreur;
        protected int protected_port = 0;
        /// <summary>
        /// The lower and upper bounds are passed to BRINOREL.getAZUUID each time getAzUUID
        /// generates a primary key.
        /// </summary>
        protected int protected_iIdServeurMin;
        protected int protected_iIdServeurMax;
        protected string protected_host;
        protected string protected_nomserveur;
	    protected string protected_database;
	    protected string protected_user;

        /// <summary>
        /// Created on the first call to getObjectSynchro and reused after that for this connection.
        /// </summary>
        BRIDATOSync _sync;

        /// <summary>
        /// Each connection owns its own event source, so handlers subscribed on one connection are
        /// not called for queries raised on another.
        /// </summary>
        public BRIDATOLogRequete evenementsSQL = new BRIDATOLogRequete();
        #endregion

        #region ABSTRAIT

        /// <summary>
        /// These operations depend on the database engine and are supplied by each concrete
        /// connection. getNow gives the text that getValeurPourRq emits for the NOW constant.
        /// </summary>
        public abstract string getVariable(string nomvariable);
        public abstract void setVariable(string nomvariable, string valeur);
        internal abstract void supprimetableBck();
        internal abstract void locktable(TableLock[] locks);
        internal abstract void unlocktable(TableLock[] unlocks);
        internal abstract string getEngine(string psnomtable);
        internal abstract bool setEngine(string psnomtable, string engine);
        internal abstract bool renameTable(string tablesource, string tabledestination);
        internal abstract bool genererequeteCreatetable(string snomtable, BRIDATODescriptionModele.rubrique[] tabrubrique, BRIDATODescriptionModele.index[] tabindex = null, BRIDATODescriptionModele.option[] taboption = null);
        internal abstract bool tableexiste(string nomtable);
        internal abstract bool creetabledepuismodele(string tablesource, string tabledestination);
        internal abstract bool copietable(string tablesource, string tabledestination, string[] tabrubrique);
        internal abstract string getSizeRubrique(string sRubrique);
        internal abstract string getNow();
        public abstract string valideCharacteres(string psMot);
        public abstract void Dispose();

        #endregion

        #region VIRTUAL

        /// <summary>
        /// The base answer is true for every key, so construitRequeteInsert replaces every non-null
        /// primary key value with a generated one. An override returning false keeps the key set by
        /// the caller.
        /// </summary>
        public virtual bool isAzUUID(BRIDATOAttributTableBdd shema, Object champClePrimaire)
        {
            return true;
        }

        public virtual bool logRequetes()
        {
            return false;
        }

        public virtual long getRepId()
        {
            return 0;
        }

        public virtual int getVersionBase (bool pbrefresh = false)
        {
            return  0;
        }

        public virtual bool isMultiInsert()
        {
            return true;
        }

        public virtual string getIdentifiantSessionWeb()
        {
            return "";
        }

        public virtual string getIdentifiantBase()
        {
            return "";
        }

        #endregion

        #region ACCESSEUR

        public int iIdServeurMin
        {
            get { return  protected_iIdServeurMin;   }
        }
        public int iIdServeurMax
        {
            get { return protected_iIdServeurMax; }
        }

        public string host
        {
            get { return protected_host;  }
        }

        public int  port
        {
            get { return protected_port;   }
        }

        public string nomserveur
        {
            get { return protected_nomserveur; }

        }

        public string database
        {
            get { return protected_database;   }

        }
        public string user
        {
            get { return protected_user;   }

        }
        /// <summary>
        /// Returns the local machine clock, not the database server's, unless a subclass overrides
        /// it.
        /// </summary>
        public virtual DateTime getDateHeureServer()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Reconnecte une connexion SQL maintenue trop longtemps
        /// </summary>
        public virtual void Reconnect()
        {
        }

        #endregion

        #region VIRTUAL FUNCTION

        /// <summary>
        /// Builds one INSERT with one value per version-eligible column, followed by one per
        /// version-eligible foreign key, in the same order as the column names. The trailing commas
        /// are cut with Substring(Length - 1), which assumes at least one name was listed; with
        /// none, Substring throws ArgumentOutOfRangeException. Foreign-key values are whatever
        /// cle.sValeurJointure already holds, whereas the multi-row overload fills it from each
        /// record.
        /// </summary>
        internal virtual string construitRequeteInsert(
            BRIDATOEnr enregistrement,
            BRIDATOAttributTableBdd shemaAUtiliser)
        {
            string query = "INSERT INTO " + shemaAUtiliser.sNomTable +
                           " (";
            string listerubrique = "";
            string listevaleur = "";


            foreach (BRIDATOAttributRubriqueBdd maRubrique in shemaAUtiliser.tabRubrique)
            {
                // An iVersionBase of 0 on the schema means no filtering. Otherwise a column tagged
                // with a later version is left out of the INSERT, e.g. a column of version 4
                // against a schema of version 3.
                if (shemaAUtiliser.iVersionBase == 0 || maRubrique.iVersionBase <= shemaAUtiliser.iVersionBase)
                {
                    Object valeur = maRubrique.property.GetValue(enregistrement);
                    // A column with a default is sent with ValeurSQL only while the record does
                    // not mark it as modified, so an explicit assignment wins over the default.
                    if (maRubrique.haveDefaultValue && !enregistrement.gestionEnr.isRubriqueModifiee(maRubrique.sNomRubrique))
                    { // valeur par défaut 
                        valeur = maRubrique.ValeurSQL;
                        // BRINORELConst markers stay enums so getValeurPourRq can render them, and
                        // DateTime fields skip conversion. Other defaults are converted to the
                        // field's CLR type so they render like a real value, e.g. a ValeurSQL of
                        // the string "1" on an int field becomes the int 1 and is emitted
                        // unquoted.
                        if (!(maRubrique.ValeurSQL is BRIDATOAttributRubriqueBdd.BRINORELConst))
                        {
                            if (maRubrique.property.FieldType != typeof(DateTime) && maRubrique.property.FieldType != typeof(DateTime?))
                            {
                                valeur = Convert.ChangeType(valeur, maRubrique.property.FieldType);
                            }
                        }
                    }
                    if (valeur != null)
                    {
                        // With the base isAzUUID this test passes for any non-null key. The key is
                        // then replaced by getAzUUID's value, converted to the key field's type
                        // and written back into the record, so the caller sees the generated key.
                        // A null key is never replaced here.
                        if (maRubrique == shemaAUtiliser.rubriqueClePrimaire && isAzUUID( shemaAUtiliser,valeur))
                        {
                            valeur = getAzUUID(shemaAUtiliser.sNomTable, 1);
                            valeur = Convert.ChangeType(valeur, shemaAUtiliser.rubriqueClePrimaire.property.FieldType);
                            maRubrique.property.SetValue(enregistrement, valeur);
                        }
                    } else
                    {
                        // A null in a nullable column is written NULL ('' fails on a numeric one).
                        valeur = maRubrique.bNullable ? (object)BRIDATOAttributRubriqueBdd.BRINORELConst.Null : "";
                    }

                        listerubrique += maRubrique.sNomRubrique + ",";
                        listevaleur += getValeurPourRq(valeur) + ",";

                }
            }
            foreach (BRIDATOAttributTableBdd targ in shemaAUtiliser.tabTables)
           {
                BRIDATOAttributCleExterneBdd cle = targ.conditionJointure;
                if (shemaAUtiliser.iVersionBase == 0 || cle.iVersionBase <= shemaAUtiliser.iVersionBase)
                {
                    string rubrique;
                    // IndexOf > 0 cuts a qualifier such as "client.id_client" down to "id_client"
                    // for the column list; a dot at position 0 is not treated as a qualifier.
                    if (cle.sNomRubriqueLocal.IndexOf(".") > 0)
                    {
                        rubrique = cle.sNomRubriqueLocal.Substring(cle.sNomRubriqueLocal.IndexOf(".") + 1);
                    }
                    else
                    {
                        rubrique = cle.sNomRubriqueLocal;
                    }

                    listerubrique += rubrique + ",";
                    // getvalueClefExt throws when the join is strict (iTypeJointure 1) and the
                    // stored value is empty.
                    listevaleur += getvalueClefExt(cle) + ",";
                }
            }

            query += listerubrique.Substring(0, listerubrique.Length - 1) + ") VALUES (" +
                     listevaleur.Substring(0, listevaleur.Length - 1) + ")";
            return query;
        }

        /// <summary>
        /// Builds one INSERT with a shared column list and one parenthesised value tuple per
        /// record, e.g. two records give INSERT INTO t (a,b) VALUES (1,10),(2,20). The names and
        /// each tuple apply the same version rule in the same order, so a change to one filter must
        /// be mirrored in the other. Records are processed in array order, and generated keys are
        /// written back into each record.
        /// </summary>
        internal virtual string construitRequeteInsert(
            BRIDATOEnr[] enregistrements,
            BRIDATOAttributTableBdd shemaAUtiliser)
        {
            BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);
            StringBuilder query = new StringBuilder( "INSERT INTO " + shemaAUtiliser.sNomTable+ " (");
            string listerubrique = "";
            string listevaleur = "";

            foreach (BRIDATOAttributRubriqueBdd maRubrique in shemaAUtiliser.tabRubrique)
            {
                if (shemaAUtiliser.iVersionBase == 0 || maRubrique.iVersionBase <= shemaAUtiliser.iVersionBase)
                {
                    listerubrique += maRubrique.sNomRubrique + ",";
                }
            }
            foreach (BRIDATOAttributTableBdd targ in shemaAUtiliser.tabTables)
            {
                BRIDATOAttributCleExterneBdd cle = targ.conditionJointure;
                if (shemaAUtiliser.iVersionBase == 0 || cle.iVersionBase <= shemaAUtiliser.iVersionBase)
                {
                    string rubrique;
                    if (cle.sNomRubriqueLocal.IndexOf(".") > 0)
                    {
                        rubrique = cle.sNomRubriqueLocal.Substring(cle.sNomRubriqueLocal.IndexOf(".") + 1);
                    }
                    else
                    {
                        rubrique = cle.sNomRubriqueLocal;
                    }

                    listerubrique += rubrique + ",";
                }
            }
            query.Append(listerubrique.Substring(0, listerubrique.Length - 1) + ") VALUES ");

            foreach (BRIDATOEnr enregistrement in enregistrements)
            {
                listevaleur = "";

                foreach (BRIDATOAttributRubriqueBdd maRubrique in shemaAUtiliser.tabRubrique)
                {
                    // This inverted test is the same rule as the column-list filter above, so each
                    // tuple has exactly as many values as there are names.
                    if (shemaAUtiliser.iVersionBase != 0 && maRubrique.iVersionBase > shemaAUtiliser.iVersionBase)
                        continue;
                    Object valeur = maRubrique.property.GetValue(enregistrement);
                    if (maRubrique.haveDefaultValue && !enregistrement.gestionEnr.isRubriqueModifiee(maRubrique.sNomRubrique))
                    { // valeur par défaut 
                        valeur = maRubrique.ValeurSQL;
                        if (! (maRubrique.ValeurSQL is BRIDATOAttributRubriqueBdd.BRINORELConst) && maRubrique.property.FieldType != typeof(DateTime) && maRubrique.property.FieldType != typeof(DateTime?))
                        {
                            valeur = Convert.ChangeType(valeur, maRubrique.property.FieldType);
                        }
                    }

                    if (valeur != null)
                    {
                        if (maRubrique == shemaAUtiliser.rubriqueClePrimaire && isAzUUID(shemaAUtiliser,valeur))
                        {
                            valeur = getAzUUID(shemaAUtiliser.sNomTable, 1);
                            valeur = Convert.ChangeType(valeur, shemaAUtiliser.rubriqueClePrimaire.property.FieldType);
                            maRubrique.property.SetValue(enregistrement, valeur);
                        }
                        listevaleur += getValeurPourRq(valeur) + ",";
                    }
                    else
                    {
                        // A nullable column gets the literal null and any other gets an empty
                        // quoted string, the same result the single-row overload reaches through
                        // getValeurPourRq.
                        listevaleur += (maRubrique.bNullable ? "null" : sql.Quote("")) + ",";
                    }
                }
                foreach (BRIDATOAttributTableBdd targ  in shemaAUtiliser.tabTables)
                {
                    BRIDATOAttributCleExterneBdd cle =targ.conditionJointure;
                    if (shemaAUtiliser.iVersionBase != 0 && cle.iVersionBase > shemaAUtiliser.iVersionBase)
                        continue;

                    Object valeur = null;

                        // The foreign-key value is the primary key of the related record held in
                        // the join's property. A missing related record gives an empty value,
                        // which getvalueClefExt turns into 0 for integer keys, or rejects with an
                        // exception for a strict join.
                        BRIDATOEnr table=(BRIDATOEnr)targ.conditionJointure.property.GetValue(enregistrement);
                        if (table != null)
                        {
                            valeur = targ.rubriqueClePrimaire.property.GetValue(table);
                        }

                    if (valeur == null) valeur = "";

                    // This writes into the key attribute taken from the schema, which is reused
                    // for every record, right before getvalueClefExt reads it. After the loop the
                    // attribute holds the last record's value.
                    cle.sValeurJointure = valeur.ToString();
                    listevaleur += getvalueClefExt(cle) + ",";
                }
                query.Append("(" + listevaleur.Substring(0, listevaleur.Length - 1) + "),");
            }

            // ToString(0, Length - 1) drops the comma after the last tuple.
            return query.ToString(0,query.Length-1) ;
        }


        /// <summary>
        /// Builds a single-column UPDATE; valeur is inserted as given, so it must already be SQL
        /// text, e.g. from getValeurPourRq. Each security attribute adds its join after "table AS
        /// alias", and its non-empty WHERE terms are combined with AND. Example: champs "etat",
        /// valeur "2", an empty condition and no security give UPDATE t AS a SET etat = 2 WHERE 1,
        /// with alias rewriting applied to the condition part only.
        /// </summary>
        internal virtual string construitRequeteUpdate(string champs, string valeur, string condition,BRIDATOAttributTableBdd shemaAUtiliser, IACDAttributSecurite[] securites=null)
        {

            BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);
            string query = "UPDATE " + shemaAUtiliser.sNomTable + " AS " + shemaAUtiliser.sNomAlias;

            string whereSecu = "";
            if (securites != null && securites.Length > 0)
            {
                foreach (IACDAttributSecurite securite in securites)
                {
                    query += securite.getJointureSecurite(this,shemaAUtiliser)+" ";
                    if (whereSecu.Trim() == "")
                    {
                        whereSecu = securite.getWhereSecurite(this,shemaAUtiliser);
                    }
                    else
                    {
                        String whereSecuA=securite.getWhereSecurite(this, shemaAUtiliser);
                        if (whereSecuA.Trim() != "")
                            whereSecu += " AND " + securite.getWhereSecurite(this, shemaAUtiliser);
                    }
                }
            }
            query += " SET " + champs + " = " + valeur;


            String cond = condition;
            // An empty condition becomes the literal 1, so the WHERE clause always has a first
            // term and any security terms can follow it with AND.
            if (string.IsNullOrEmpty(cond))
            {
                cond = "1";
            }
            if (!string.IsNullOrEmpty(whereSecu))
            {
                cond += " AND "+whereSecu;
            }

            return query + " WHERE " + transformeNomTableEnAlias(shemaAUtiliser, cond);
        }

        /// <summary>
        /// Sets only the columns and foreign keys the record marks as modified, filtered by schema
        /// version, and targets the row by its primary key qualified with the table name. At least
        /// one modified item must pass the filter, otherwise Substring(Length - 1) throws. The
        /// primary key value must be non-null, since ToString is called on it.
        /// </summary>
        internal virtual string construitRequeteUpdate(BRIDATOEnr enregistrement,BRIDATOAttributTableBdd shemaAUtiliser)
        {

            BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);
            string query = "UPDATE " + shemaAUtiliser.sNomTable + " SET ";
            string listevaleur = "";
            foreach (BRIDATOAttributRubriqueBdd maRubrique in enregistrement.gestionEnr.tabRubriquesModifies)
            {
                if (shemaAUtiliser.iVersionBase == 0 || maRubrique.iVersionBase <= shemaAUtiliser.iVersionBase)
                {
                    Object valeur = maRubrique.property.GetValue(enregistrement);
                    string sValeur;
                    if (valeur != null)
                    {
                        sValeur = getValeurPourRq(valeur);
                    }
                    else
                    {
                        // A null value falls back to the SQL of the column's default. Without a
                        // default, it becomes null or Quote("") depending on bNullable, e.g. a
                        // null, non-nullable text column with no default is written as an empty
                        // quoted string.
                        if (maRubrique.haveDefaultValue)
                        {
                            sValeur = getValeurPourRq(maRubrique.ValeurSQL);
                        }
                        else
                        {
                            sValeur = maRubrique.bNullable ? "null" : sql.Quote("");
                        }
                    }
                    listevaleur += maRubrique.sNomRubrique + "=" + sValeur + ",";
                }
            }

            foreach (BRIDATOAttributCleExterneBdd cle in enregistrement.gestionEnr.tabClesExternesModifies)
            {

                if (shemaAUtiliser.iVersionBase == 0 || cle.iVersionBase <= shemaAUtiliser.iVersionBase)
                {
                    // Unlike in the inserts, the local key name is used as written here, qualifier
                    // included.
                    listevaleur += cle.sNomRubriqueLocal + "=" + getvalueClefExt(cle) + ",";
                }
            }

            query += listevaleur.Substring(0, listevaleur.Length - 1);
            query += " WHERE " + shemaAUtiliser.sNomTable + "." +shemaAUtiliser.rubriqueClePrimaire.sNomRubrique + "=";
            // A string key is quoted; a key of any other type is written from its ToString text.
            if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(string))
            {
                query += sql.Quote(shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement).ToString());
            }
            else
            {
                query += shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement).ToString();
            }

            return query;
        }

        /// <summary>
        /// Selects distinct values of the given columns, which calculSelect rewrites to aliases.
        /// With pbAvecJointures the FROM clause comes from construitFromEtJointure, with the alias
        /// and all joins; otherwise only the bare table name follows FROM. An empty condition adds
        /// no WHERE.
        /// </summary>
        internal virtual string construitRequeteDistinct(
            BRIDATOAttributTableBdd shemaAUtiliser,
            String[] listeRubriques,
            String psCondition = "",
            String psOrderBy = "", Boolean pbAvecJointures=false)
        {

            string query = "SELECT DISTINCT " + calculSelect(shemaAUtiliser, listeRubriques);

            if (pbAvecJointures)
            {
                query += construitFromEtJointure(shemaAUtiliser) ;
            }
            else
            {
                query += " FROM " + shemaAUtiliser.sNomTable;
            }
            if (psCondition != "")
            {
                query += " WHERE " + transformeNomTableEnAlias(shemaAUtiliser, psCondition);

            }

            return query ;
        }

        /// <summary>
        /// Deletes one row by primary key and quotes a string key. A null key value throws
        /// NullReferenceException on ToString.
        /// </summary>
        internal virtual string construitRequeteDelete(BRIDATOEnr enregistrement,BRIDATOAttributTableBdd shemaAUtiliser)
        {
            BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);

            string query = "DELETE FROM " + shemaAUtiliser.sNomTable + " WHERE ";
            string valeurCle = shemaAUtiliser.rubriqueClePrimaire.sNomRubrique;
            Object valeur = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
            if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(string))
            {
                query += valeurCle + "=" + sql.Quote(valeur.ToString());
            }
            else
            {
                query += valeurCle + "=" + valeur.ToString();
            }

            return query;
        }

        /// <summary>
        /// Deletes every row whose key is in the list; a comma follows each value except the last.
        /// Example: keys 4, 7 and 9 give DELETE FROM t WHERE id in (4,7,9). With no records the
        /// list is empty, giving in ().
        /// </summary>
        internal virtual string construitRequeteDelete(BRIDATOEnr[] enregistrements,
            BRIDATOAttributTableBdd shemaAUtiliser)
        {
            BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);

            string query = "DELETE FROM " + shemaAUtiliser.sNomTable + " WHERE ";
            string valeurCle = shemaAUtiliser.rubriqueClePrimaire.sNomRubrique;
            query += valeurCle + " in (";
            for (int i=0; i< enregistrements.Count();i++)
            {
                BRIDATOEnr enregistrement=enregistrements[i];
                Object valeur = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
                if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    query += sql.Quote(valeur.ToString()) ;
                }
                else
                {
                    query += valeur.ToString();
                }
                if (i < enregistrements.Count() - 1)
                {
                    query += ",";
                }

            }
            query += ")";

            return query;
        }



        /// <summary>
        /// Uses the form DELETE alias FROM table AS alias, so security joins can follow the table
        /// while only rows of the aliased table are targeted. Security WHERE terms are combined
        /// with AND as in the condition-based update. The caller's condition is used as given.
        /// </summary>
        internal virtual string construitRequeteDelete(string condition, BRIDATOAttributTableBdd shemaAUtiliser, IACDAttributSecurite[] securites = null)
        {
            BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);
            String requete = "DELETE " + shemaAUtiliser.sNomAlias + " FROM " + shemaAUtiliser.sNomTable + " AS " + shemaAUtiliser.sNomAlias;

            String whereSecu = "";
            if (securites != null && securites.Length > 0)
            {
                foreach (IACDAttributSecurite securite in securites)
                {
                    requete += securite.getJointureSecurite(this, shemaAUtiliser) + " ";
                    if (whereSecu.Trim() == "")
                    {
                        whereSecu = securite.getWhereSecurite(this, shemaAUtiliser);
                    }
                    else
                    {
                        String whereSecuA = securite.getWhereSecurite(this, shemaAUtiliser);
                        if (whereSecuA.Trim() != "")
                            whereSecu += " AND " + securite.getWhereSecurite(this, shemaAUtiliser);
                    }
                }
            }

            string cond = condition;
            if (!string.IsNullOrEmpty(whereSecu))
            {
                cond += " AND " + whereSecu;
            }
            return requete + " WHERE " + transformeNomTableEnAlias(shemaAUtiliser, cond);
        }

        /// <summary>
        /// Builds the SELECT used to load records. The leading constant 0 lets listeRubriquesTable
        /// prefix every column with a comma, e.g. SELECT 0,a.id,a.nom FROM t as a, so the first
        /// real column sits at index 1 of each row. Columns from the whole join tree come first,
        /// then the security joins, the WHERE clause, the ORDER BY clause and the raw limit text.
        /// </summary>
        internal virtual string construitRequeteSelect(
            BRIDATOAttributTableBdd shemaAUtiliser,
            String psCondition = "",
            String psOrderBy = "",
            IACDAttributSecurite[] securites = null,
            string psLimit="")
        {

            string requete = "SELECT 0";

            requete += listeRubriquesTable(shemaAUtiliser);
            requete+=construitFromEtJointure(shemaAUtiliser);


            string whereSecu = "";
            if (securites != null && securites.Length > 0)
            {
                foreach (IACDAttributSecurite securite in securites)
                {
                    requete += " "+securite.getJointureSecurite(this, shemaAUtiliser)+" ";
                    if (whereSecu.Trim() == "")
                    {
                        whereSecu = securite.getWhereSecurite(this, shemaAUtiliser);
                    }
                    else
                    {
                        String whereSecuA=securite.getWhereSecurite(this, shemaAUtiliser);
                        if (whereSecuA.Trim() != "")
                            whereSecu += " AND " + securite.getWhereSecurite(this, shemaAUtiliser);
                    }
                }
            }

            // The caller's condition and the security terms are joined with AND only when both are
            // present, e.g. "a.x=1" and "s.u=5" give WHERE a.x=1 AND s.u=5 before alias rewriting.
            // Either one alone is used as it is.
            if (psCondition != "" || whereSecu.Trim() != "")
            {

                if (psCondition != "" && whereSecu.Trim() != "")
                {
                    whereSecu = " AND " + whereSecu;
                }

                requete += " WHERE " + transformeNomTableEnAlias(shemaAUtiliser, psCondition + whereSecu);
            }

            if (psOrderBy != "")
            {
                requete += " ORDER BY " + transformeNomTableEnAlias(shemaAUtiliser, psOrderBy);
            }
            else
            {
                // Without an explicit order, rows are ordered by primary key, prefixed with the
                // alias when the key column is marked bAvecAliasDeTable. A schema without a
                // primary key gets no ORDER BY.
                if (shemaAUtiliser.rubriqueClePrimaire != null)
                {
                    if (shemaAUtiliser.rubriqueClePrimaire.bAvecAliasDeTable)
                    {
                        requete += " ORDER BY " + shemaAUtiliser.sNomAlias + "." +
                                   shemaAUtiliser.rubriqueClePrimaire.sNomRubrique;
                    }
                    else
                    {
                        requete += " ORDER BY " + shemaAUtiliser.rubriqueClePrimaire.sNomRubrique;
                    }
                }
            }

            // psLimit is appended verbatim after ORDER BY, so it must already hold the engine's
            // full limit clause.
            if (psLimit != "")
            {
                requete += " "+ psLimit;
            }

            return requete;
        }

        /// <summary>
        /// Applies the operator to one column over the joined tables, e.g. "COUNT" with "*" gives
        /// SELECT COUNT(*) FROM ... WHERE .... psRubrique is inserted as given; only the WHERE text
        /// is rewritten to aliases.
        /// </summary>
        internal virtual string ConstruitRequeteOperation(BRIDATOAttributTableBdd shemaAUtiliser, string psRubrique, string psCondition,
            string psOperateur)
        {

            return "SELECT " + psOperateur + "(" + psRubrique + ") " +
                   construitFromEtJointure(shemaAUtiliser) + calculWhere(shemaAUtiliser, psCondition);
        }

        /// <summary>
        /// Grouped aggregate: the grouping columns are selected, grouped and ordered in one shared
        /// order, and the aggregate comes after them. Example: grouping ["t.c"] with SUM on "t.m"
        /// gives the shape SELECT t.c, SUM(t.m) FROM ... GROUP BY t.c ORDER BY t.c before alias
        /// rewriting.
        /// </summary>
        internal virtual string ConstruitRequeteOperation(
            BRIDATOAttributTableBdd shemaAUtiliser, 
            String psRubrique,
            string[] rubriquesRegroupement,
            string psCondition,
            string psOperateur)
        {

            return "SELECT " + calculSelect(shemaAUtiliser, rubriquesRegroupement) + ", " + psOperateur +"(" + transformeNomTableEnAlias(shemaAUtiliser,psRubrique) + ") " +
                   construitFromEtJointure(shemaAUtiliser) + calculWhere(shemaAUtiliser, psCondition) + calculGroupBy(shemaAUtiliser, rubriquesRegroupement)+calculOrderBy(shemaAUtiliser,rubriquesRegroupement);
        }


        /// <summary>
        /// Renders each parameter with getValeurPourRq and separates them with commas, e.g. "f"
        /// with 5 and true gives SELECT f (5,1);. The trailing comma is removed only when there are
        /// parameters, so an empty array gives SELECT f ();.
        /// </summary>
        internal virtual string construitRequeteFonction(string snomfonction, object[] parametre)
        {
            string query = "SELECT " + snomfonction + " (";
            foreach (Object param in parametre)
            {
                query = query + getValeurPourRq(param) + ",";
            }
            return (parametre.Length > 0 ? query.Substring(0, query.Length - 1) : query) + ");";
        }

        /// <summary>
        /// Built the same way as construitRequeteFonction, with CALL in place of SELECT.
        /// </summary>
        internal virtual string construitRequeteProcedure(string snomfonction, object[] parametre)
        {
            string query = "CALL " + snomfonction + " (";
            foreach (Object param in parametre)
            {
                query = query + getValeurPourRq(param) + ",";
            }
            return (parametre.Length > 0 ? query.Substring(0, query.Length - 1) : query) + ");";
        }

        /// <summary>
        /// Joins the columns with commas behind a leading space, e.g. ["a","b"] gives " a, b", then
        /// rewrites table names to aliases.
        /// </summary>
        string calculSelect(BRIDATOAttributTableBdd shemaAUtiliser, string[] rubriquesRegroupement)
        {
            String maChaine = "";
            foreach (String chaine in rubriquesRegroupement)
            {
                if (maChaine == "")
                {
                    maChaine = " " + chaine;
                }
                else
                {
                    maChaine+= ", " + chaine;
                }
            }
            return transformeNomTableEnAlias(shemaAUtiliser, maChaine);
        }
        /// <summary>
        /// calculOrderBy and calculGroupBy build the same list behind ORDER BY or GROUP BY; no
        /// keyword is added when the array is empty.
        /// </summary>
        string calculOrderBy(BRIDATOAttributTableBdd shemaAUtiliser, string[] rubriquesRegroupement)
        {
            String maChaine = "";
            foreach (String chaine in rubriquesRegroupement)
            {
                if (maChaine == "")
                {
                    maChaine = " ORDER BY " + chaine ;
                }
                else
                {
                    maChaine += ", " + chaine;
                }
            }
            return transformeNomTableEnAlias(shemaAUtiliser, maChaine);
        }
        string calculGroupBy(BRIDATOAttributTableBdd shemaAUtiliser, string[] rubriquesRegroupement)
        {
            String maChaine = "";
            foreach (String chaine in rubriquesRegroupement)
            {
                if (maChaine == "")
                {
                    maChaine = " GROUP BY "+ chaine;
                }
                else
                {
                    maChaine += ", " + chaine;
                }
            }
            return transformeNomTableEnAlias(shemaAUtiliser, maChaine);
        }

        /// <summary>
        /// Adds WHERE only for a non-empty condition, and the alias rewrite runs on the whole text,
        /// keyword included.
        /// </summary>
        private string calculWhere(BRIDATOAttributTableBdd shemaAUtiliser, String psCondition)
        {
            string requete;
            if (psCondition != "")
            {
                requete = " WHERE " + psCondition;
            }
            else
            {
                requete = "";
            }

            requete = transformeNomTableEnAlias(shemaAUtiliser, requete);
            return requete;
        }
        /// <summary>
        /// Each column contributes ",text". When bAvecAliasDeTable is set the text is alias.name;
        /// otherwise sNomRubrique is used as a String.Format template with the alias as {0}, e.g.
        /// "UPPER({0}.nom)" with alias a gives UPPER(a.nom).
        /// </summary>
        private static String listeRubriquesTable(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            String retourRubrique = "";
            foreach (BRIDATOAttributRubriqueBdd maRubrique in shemaAUtiliser.tabRubrique)
            {
                // A column from a later version is replaced by an empty-string placeholder instead
                // of being dropped. The result therefore keeps one column per declared column, and
                // positions still follow tabRubrique.
                if (shemaAUtiliser.iVersionBase == 0 || maRubrique.iVersionBase <= shemaAUtiliser.iVersionBase)
                {
                    if (maRubrique.bAvecAliasDeTable)
                    {
                        retourRubrique += "," + shemaAUtiliser.sNomAlias + "." + maRubrique.sNomRubrique;
                    }
                    else
                    {
                        retourRubrique += "," + String.Format(maRubrique.sNomRubrique, shemaAUtiliser.sNomAlias);
                    }
                }
                else
                    retourRubrique += ",''";
            }


            // The recursion lists the parent's columns first, then each joined table's columns,
            // depth first.
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd maJointure in shemaAUtiliser.tabTables)
                {
                    retourRubrique += listeRubriquesTable(maJointure);
                }
            }
            return retourRubrique;
        }
        /// <summary>
        /// Builds an AND filter from the columns the record marks as modified, then recurses into
        /// each non-null related record held by a join and adds its filter. A null value gives IS
        /// NULL, a value whose text contains % gives LIKE, and anything else gives =, e.g. nom set
        /// to "Dur%" yields a.nom like followed by the quoted value. Columns not marked as modified
        /// are never filtered on, whatever their value.
        /// </summary>
        internal virtual string construitConditionFiltre(BRIDATOAttributTableBdd shemaAUtiliser, BRIDATOEnr enr)
        {
            BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);

            String listefiltre = "";
            foreach (BRIDATOAttributRubriqueBdd maRubrique in shemaAUtiliser.tabRubrique)
            {
                if (enr.gestionEnr.isRubriqueModifiee(maRubrique.sNomRubrique))
                {
                    if (shemaAUtiliser.iVersionBase == 0 || maRubrique.iVersionBase <= shemaAUtiliser.iVersionBase)
                    {
                        //traitement de la version de base pour les mises à jours si la table n'existe pas encore on ne filtre pas sur cette rubriques
                        if (maRubrique.bAvecAliasDeTable)
                        {
                            if (maRubrique.property.GetValue(enr) == null)
                            {
                                listefiltre = sql.ajouteCondition(listefiltre,
                                    shemaAUtiliser.sNomAlias + "." + maRubrique.sNomRubrique + " IS NULL", "AND");
                            }
                            else if (maRubrique.property.GetValue(enr).ToString().IndexOf('%') >= 0)
                            {
                                listefiltre = sql.ajouteCondition(listefiltre,
                                    shemaAUtiliser.sNomAlias + "." + maRubrique.sNomRubrique + " like " +
                                    getValeurPourRq(maRubrique.property.GetValue(enr)), "AND");
                            }
                            else
                            {
                                listefiltre = sql.ajouteCondition(listefiltre,
                                    shemaAUtiliser.sNomAlias + "." + maRubrique.sNomRubrique + " = " +
                                    getValeurPourRq(maRubrique.property.GetValue(enr)), "AND");}
                        }
                        else
                        {
                            // Same three cases, with sNomRubrique used as a String.Format template
                            // on the alias, as in listeRubriquesTable.
                            if (maRubrique.property.GetValue(enr) == null)
                            {
                                listefiltre = sql.ajouteCondition(listefiltre,
                                    String.Format(maRubrique.sNomRubrique, shemaAUtiliser.sNomAlias) + " IS NULL", "AND");
                            }
                            else if (maRubrique.property.GetValue(enr).ToString().IndexOf('%') >= 0)
                            {
                                listefiltre = sql.ajouteCondition(listefiltre,
                                    String.Format(maRubrique.sNomRubrique, shemaAUtiliser.sNomAlias) + " like " +
                                    getValeurPourRq(maRubrique.property.GetValue(enr)), "AND");
                            }
                            else
                            {
                                listefiltre = sql.ajouteCondition(listefiltre,
                                    String.Format(maRubrique.sNomRubrique, shemaAUtiliser.sNomAlias) + " = "+ getValeurPourRq(maRubrique.property.GetValue(enr)), "AND");}


                        }
                    }
                }
            }
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd maJointure in shemaAUtiliser.tabTables)
                {
                    BRIDATOEnr tableFilleEnr = (BRIDATOEnr) maJointure.conditionJointure.property.GetValue(enr);
                    if (tableFilleEnr != null)
                    {
                        listefiltre = sql.ajouteCondition(listefiltre,
                            construitConditionFiltre(maJointure, tableFilleEnr), "AND");
                    }
                }
            }
            return listefiltre;
        }

        /// <summary>
        /// Appends one fragment per joined table, depth first, each ending in ") ", and counts the
        /// joins through pinbjointure. Every call starts its result with a space, even for a table
        /// with no joins, so each leaf adds one more space after its ") ".
        /// </summary>
        private static String listeJointuresTable(BRIDATOAttributTableBdd shemaAUtiliser, ref int pinbjointure)
        {
            String retourJointure = " ";
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd maJointure in shemaAUtiliser.tabTables)
                {
                    pinbjointure++;
                    retourJointure += maJointure.conditionJointure.getTypeJointure() + maJointure.sNomTable + " as " +
                                      maJointure.sNomAlias + " ON " + maJointure.conditionJointure.sConditionJointure + ") ";
                    retourJointure += listeJointuresTable(maJointure, ref pinbjointure);
                }
            }
            return retourJointure;
        }
        /// <summary>
        /// Builds the nested-parenthesis join form. The last three characters (")" plus two spaces)
        /// are cut, and one "(" is opened for each join after the first. Example with joins B and C
        /// under T: FROM (T as t J B as b ON c1)  J C as c ON c2, where J is the text from
        /// getTypeJointure. With no joins the result is FROM T as t followed by a space.
        /// </summary>
        private static String construitFromEtJointure(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            int jointures = 0;
            String requete = "";
            String retourJointure = listeJointuresTable(shemaAUtiliser, ref jointures);
            if (retourJointure.Length > 1)
            {
                retourJointure = retourJointure.Substring(0, retourJointure.Length - 3);
            }
            requete = " FROM ";
            for (int i = 1; i < jointures; i++)
            {
                requete += "(";
            }
            requete += shemaAUtiliser.sNomTable + " as " + shemaAUtiliser.sNomAlias + retourJointure;
            return requete;
        }
        /// <summary>
        /// Applies the schema's replaceTable, then repeats on every joined schema recursively, so
        /// names from the whole join tree are rewritten. tabTables must be non-null here, since
        /// foreach throws on null.
        /// </summary>
        internal static string transformeNomTableEnAlias(BRIDATOAttributTableBdd shemaAUtiliser, String p)
        {
            String retour = p;

            retour = shemaAUtiliser.replaceTable(retour);

            foreach (BRIDATOAttributTableBdd maJointure in shemaAUtiliser.tabTables)
            {
                retour = transformeNomTableEnAlias(maJointure, retour);
            }
            return retour;
        }
        #endregion

        #region FUNCTION PUBLIC

        /// <summary>
        /// Opens a BRINOREL on this connection for a single call and passes this connection's
        /// server id bounds and the step. The using block disposes the BRINOREL even when getAZUUID
        /// throws.
        /// </summary>
        public long getAzUUID(String sNomTable, int iPasIncrementation = 1)
        {
                using (BRINOREL cnxSQLAzUUID = new BRINOREL(this))
                {
                    return cnxSQLAzUUID.getAZUUID(sNomTable,iIdServeurMin, iIdServeurMax,iPasIncrementation);
                }
        }

        /// <summary>
        /// Turns a CLR value into SQL literal text. null yields an empty string, not the keyword
        /// null; that keyword comes only from BRINORELConst.Null. The BRINORELConst test must stay
        /// first, because an enum value would otherwise reach the final branch and be quoted as
        /// text.
        /// </summary>
        public string getValeurPourRq(object oValeur)
        {
            if (oValeur == null)
            {
                return "";
            }

            string requete;
            if (oValeur is BRIDATOAttributRubriqueBdd.BRINORELConst)
            {
                switch ((BRIDATOAttributRubriqueBdd.BRINORELConst)oValeur)
                {
                    case BRIDATOAttributRubriqueBdd.BRINORELConst.NOW:
                        requete = getNow();
                        break;
                    case BRIDATOAttributRubriqueBdd.BRINORELConst.Null:
                        requete = "null";
                        break;
                    default:
                        throw new BRIDATOException("Constante BRINOREL non définit.");
                }
            }
            else if (oValeur is double)
            {
                // A double is formatted with the current culture and any comma is swapped for a
                // dot, e.g. 3.5 prints as 3,5 under a decimal-comma culture and becomes 3.5.
                string floatvalue = ((double)oValeur).ToString();
                floatvalue = floatvalue.Replace(",", ".");
                requete = floatvalue;
            }
            else if (oValeur is bool)
            {
                if ((bool)oValeur == true)
                {
                    requete = "1";
                }
                else
                {
                    requete = "0";
                }
            }
            else if (oValeur is int || oValeur is long)
            {
                requete = oValeur.ToString();
            }
            else if (oValeur is decimal || oValeur is float)
            {
                // decimal and float use the invariant culture, which gives a dot separator
                // directly.
                requete = Convert.ToString(oValeur, CultureInfo.InvariantCulture);
            }
            else if (oValeur is DateTime)
            {
                // A DateTime is sent as quoted yyyy-MM-dd HH:mm:ss text, so fractions of a second
                // are dropped.
                BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);
                requete =
                    sql.Quote(((DateTime)oValeur).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else //String type
            {
                // Every other type, strings included, is quoted from its ToString text.
                BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);
                requete = sql.Quote(oValeur.ToString());
            }
            return requete;
        }
        #endregion

        #region FUNCTION PRIVATE

        /// <summary>
        /// Formats a foreign-key value according to the type of the related table's primary key.
        /// iTypeJointure 1 with an empty value throws a BRIDATOException naming the local column.
        /// For Int32 or Int64 keys an empty value becomes 0 and any other text is written unquoted,
        /// e.g. "42" gives 42; keys of any other type are quoted.
        /// </summary>
        private string getvalueClefExt(BRIDATOAttributCleExterneBdd maCleExt)
        {

            if (maCleExt.iTypeJointure == 1 && (maCleExt.sValeurJointure == ""))
            {
                throw new BRIDATOException("La rubrique " + maCleExt.sNomRubriqueLocal +
                                          " est obligatoire. (jointure stricte)");
            }

            string valeur = maCleExt.sValeurJointure;

            Type typeDeLaRubrique = maCleExt.tableLie.rubriqueClePrimaire.property.FieldType;
            switch (typeDeLaRubrique.Name)
            {
                case "Int64":
                case "Int32":
                case "Int":
                    if (string.IsNullOrEmpty(valeur))
                    {
                        return "0";
                    }
                    else
                    {
                        return valeur.ToString();
                    }
                default:
                    BRIDATOChaineSQL sql = new BRIDATOChaineSQL(this);
                    return sql.Quote(valeur);

            }
        }
        #endregion

        /// <summary>
        /// Creates the connection's BRIDATOSync on the first request and returns that same instance
        /// on every later call.
        /// </summary>
        internal BRIDATOSync getObjectSynchro()
        {
            if (_sync == null) _sync = new BRIDATOSync(this);
            return _sync;
        }

        /// <summary>
        /// Describes one table for locktable and unlocktable: its name, its alias and a write flag.
        /// </summary>
        internal class TableLock
        {
            public string snomTable;
            public string snomAlias;
            public bool write;
        }


    }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Data;
using ADODB;
using System.Data.Odbc;
using MySqlConnector;
using BRIDATO.Util;
using System.Linq;

using static BRIDATO.SQL.BRIDATOBddCnx;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Classe de manipulation de connexion JeT
    /// </summary>
    public class BRIDATOBddJetCnx : BRIDATOBddCnx
    {
        /// <summary>
        /// Pointeur sur la connexion courante
        /// </summary>
        [NonSerialized]
        [CLSCompliant(false)]
        public OleDbConnection JetCnx;

        /// <summary>
        /// One row per column of a foreign key: a key on several columns shows up as several
        /// entries sharing the same Name.
        /// </summary>
        class ForeignKey
        {
            public string Name;
            public string PrimaryTable;
            public string PrimaryField;
            public string PrimaryIndex;
            public string ForeignTable;
            public string ForeignField;
            public string OnUpdate;
            public string OnDelete;
        }
        private List<ForeignKey> myFKs;
        private Dictionary<String, String> variables;
        internal ADODB.Connection conCompteur;
        /// <summary>
        /// Effectue la connexion à Jet
        /// </summary>
        /// <param name="psBase">Nom de la base</param>
        /// <param name="psUser">utilisateur</param>
        /// <param name="psPass">Mot de pass</param>
        /// <returns>renvoie vrai si la connexion a réussi </returns>
        public virtual Boolean Connect(string psBase, string psUser = "", string psPass = "")
        {
            // An open connection is closed first so this object never holds two connections.
            if (isConnecte())
            {
                Deconnect();
            }

            err_DernierMsgErreur = "";

            String sBase = psBase;
            String user = psUser;
            String password = psPass;
            String sconn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sBase + ";User Id=" + user + ";Password=" + password + ";";
            // Copy of the connection string with the password masked; it is not used further in
            // this method.
            String sconn2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sBase + ";User Id=" + user + ";Password=********;";


            JetCnx = new OleDbConnection(sconn);
            try
            {
                JetCnx.Open();
                protected_database = psBase;
                protected_host = "";
                protected_user = user;
            }
            catch (Exception e)
            {
                err_DernierMsgErreur = e.Message;
                // The provider message is kept in err_DernierMsgErreur before being wrapped in the
                // exception.
                throw new BRIDATO.Util.BRIDATOException("Erreur de connection Jet", err_DernierMsgErreur);
            }
            return true;
        }


        /// <summary>
        /// Effectue la connexion à Jet
        /// </summary>
        /// <param name="psBase">Nom de la base</param>
        /// <param name="psPass">Mot de pass</param>
        /// <returns>renvoie vrai si la connexion a réussi</returns>

        public virtual Boolean Connect(string psBase, string psPass)
        {
            if (isConnecte())
            {
                Deconnect();
            }
            err_DernierMsgErreur = "";
            // This overload uses the database password of the file, not a user and password from a
            // workgroup file.
            JetCnx = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + psBase + ";Jet OLEDB:Database Password=" + psPass + ";");
            try
            {
                JetCnx.Open();
                protected_database = psBase;
                protected_user = "";
                protected_host = "";
            }
            catch (Exception e)
            {
                err_DernierMsgErreur = e.Message;
                throw new BRIDATO.Util.BRIDATOException("Erreur de connexion Jet", err_DernierMsgErreur);
            }
            return true;
        }

        /// <summary>
        /// Deconnecte de la base Jet
        /// </summary>
        public void Deconnect()
        {
            String sIdEventLog = getIdConnection().ToString();
            try
            {
                // The counter connection is closed first and its errors are ignored so the main
                // connection is still closed.
                if (conCompteur != null)
                {
                    try
                    {
                        conCompteur.Close();
                    }
                    catch { }
                }
                // Errors on close are swallowed, so Deconnect can run from the destructor and from
                // Dispose without throwing.
                JetCnx.Close();
                JetCnx.Dispose();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Vérifie que la connection est réousets
        /// </summary>
        /// <returns></returns>
        public bool isConnecte()
        {
            bool bconnect = false;
            if (JetCnx != null)
            {
                // Only the Open state counts; a broken or closed connection reads as not
                // connected.
                bconnect = JetCnx.State.Equals(ConnectionState.Open);
            }
            return bconnect;
        }



        /// <summary>
        /// retourne la valeur d'une variable
        /// </summary>
        /// <param name="nomvariable"></param>
        /// <returns></returns>
        public override String getVariable(String nomvariable)
        {
            // Jet has no server variables: wait_timeout reads as 0 so callers comparing timeouts
            // see none, every other name gives an empty string.
            if (nomvariable == "wait_timeout") return "0";
            else return "";
        }

        /// <summary>
        /// modifie la valeur d'une variable
        /// </summary>
        /// <param name="nomvariable"></param>
        /// <param name="valeur"></param>
        public override void setVariable(String nomvariable, String valeur)
        {
        }

        /// <summary>
        /// retourne l'id de la connection
        /// </summary>
        /// <returns></returns>
        public long getIdConnection()
        {
            return 0;
        }

        /// <summary>
        /// retourne true si la base supporte la multi instruction dans une requête
        /// </summary>
        /// <returns></returns>
        public override bool isMultiInsert()
        {
            // Jet runs one statement per command, so callers must send statements one at a time.
            return false;
        }


        /// <summary>
        /// supprime les tables BCK créees par BRIDATO lors d'une copie de table
        /// </summary>

        internal override void supprimetableBck()
        {
            if (!isConnecte()) return;
            try
            {
                DataTable tables = null;
                //On récupère la liste des tables
                tables = JetCnx.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                List<String> supptables = new List<string>();

                foreach (System.Data.DataRow dr in tables.Rows)
                {
                    // On vérifie qu'il s'agit bien d'une table (et non d'une vue)
                    String sTableName = dr["TABLE_NAME"].ToString();
                    // The length check guards Substring against names shorter than four
                    // characters; only real tables whose name ends in _bck are dropped, never
                    // views.
                    if (dr["TABLE_TYPE"].ToString() == "TABLE"
                        && sTableName.Length >= 4
                        && sTableName.Substring(sTableName.Length - 4, 4) == "_bck")
                    {
                        //ajoute la table à supprimer si elle est se termine par _bck
                        supptables.Add(sTableName);
                    }
                }
                BRIDATOBddJet cmd = new BRIDATOBddJet(this);
                foreach (String del in supptables)
                {
                    // Names are collected first and dropped after the loop so the schema table is
                    // not read while tables are being removed.
                    cmd.ExecClose("drop table [" + del + "]");
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Reads every foreign key of every table into myFKs; the list is built once and reused by
        /// rename and recreate.
        /// </summary>
        private void getFK()
        {
            DataTable tables = null;
            //On récupère la liste des tables
            tables = JetCnx.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            List<String> FKTables = new List<string>();

            foreach (System.Data.DataRow dr in tables.Rows)
            {
                // On vérifie qu'il s'agit bien d'une table (et non d'une vue)
                String sTableName = dr["TABLE_NAME"].ToString();
                if (dr["TABLE_TYPE"].ToString() == "TABLE")
                {
                    FKTables.Add(sTableName);
                }
            }
            myFKs = new List<ForeignKey>();
            foreach (String FKTable in FKTables)
            {
                // The third restriction of the Foreign_Keys schema filters on the primary key
                // table name.
                String[] mesrestrictions = { null, null, FKTable };
                using (DataTable dt = JetCnx.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, mesrestrictions))
                {
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            ForeignKey fk = new ForeignKey();
                            // These casts throw on a DBNull value; such an exception reaches the
                            // caller of getFK.
                            fk.Name = (string)dr["FK_NAME"];
                            fk.PrimaryTable = (string)dr["PK_TABLE_NAME"];
                            fk.PrimaryField = (string)dr["PK_COLUMN_NAME"];
                            fk.PrimaryIndex = (string)dr["PK_NAME"];
                            fk.ForeignTable = (string)dr["FK_TABLE_NAME"];
                            fk.ForeignField = (string)dr["FK_COLUMN_NAME"];
                            fk.OnUpdate = (string)dr["UPDATE_RULE"];
                            fk.OnDelete = (string)dr["DELETE_RULE"];
                            myFKs.Add(fk);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// With an empty name every known key is dropped; otherwise only the keys whose foreign
        /// or primary side is that table.
        /// </summary>
        private void deleteFK(String table = "")
        {
            BRIDATOBddJet cmd = new BRIDATOBddJet(this);
            foreach (ForeignKey fk in myFKs)
            {
                // Each drop is tried on its own so one missing constraint does not stop the
                // others.
                try
                {
                    if (String.IsNullOrEmpty(table) || table == fk.ForeignTable || table == fk.PrimaryTable)
                    {
                        cmd.ExecClose("ALTER TABLE [" + fk.ForeignTable + "] DROP CONSTRAINT " + fk.Name);
                    }
                }
                catch (Exception e3)
                {
                }
            }
        }
        private void createFK()
        {
            BRIDATOBddJet cmd = new BRIDATOBddJet(this);
            // Grouping by key name rebuilds keys on several columns as one constraint with the
            // columns in the order they were read.
            var gFks = myFKs.GroupBy(T => T.Name);
            foreach (var grp in gFks)
            {
                try
                {
                    ForeignKey[] fk = grp.ToArray();
                    string request = "ALTER TABLE [" + fk[0].ForeignTable + "] ADD  FOREIGN KEY (";
                    foreach (ForeignKey f in fk)
                    {
                        request += f.ForeignField + ",";
                    }
                    // Substring removes the trailing comma left by the loop, for example "(A,B,"
                    // becomes "(A,B) REFERENCES T(".
                    request = request.Substring(0, request.Length - 1) + ") REFERENCES " + fk[0].PrimaryTable + "(";
                    foreach (ForeignKey f in fk)
                    {
                        request += f.PrimaryField + ",";
                    }
                    request = request.Substring(0, request.Length - 1) + ")";
                    // NO ACTION is the default and is left out; other rules such as CASCADE are
                    // written back as read.
                    if (fk[0].OnUpdate != "NO ACTION")
                    {
                        request += " ON UPDATE " + fk[0].OnUpdate;
                    }
                    if (fk[0].OnDelete != "NO ACTION")
                    {
                        request += " ON DELETE " + fk[0].OnDelete;
                    }
                    cmd.ExecClose(request);
                }
                catch (Exception e)
                {
                }
            }
        }
        /// <summary>
        /// rename une table
        /// </summary>
        /// <param name="tablesource"></param>
        /// <param name="tabledestination"></param>
        internal override bool renameTable(string tablesource, string tabledestination)
        {
            if (!isConnecte()) return false;
            // Foreign keys are read only on the first rename, so keys created later in this
            // connection are not in myFKs.
            if (myFKs == null) { getFK(); }

            //tables
            try
            {
                // Keys on the source must be dropped first, otherwise DROP TABLE fails while a
                // constraint still refers to it.
                deleteFK(tablesource);
                BRIDATOBddJet cmd = new BRIDATOBddJet(this);
                // SELECT INTO copies columns and data but not indexes, keys or counters, so the
                // destination has none of them.
                cmd.ExecClose("SELECT * INTO [" + tabledestination + "] FROM [" + tablesource + "];");
                cmd.ExecClose("DROP TABLE [" + tablesource + "];");
                return true;
            }
            catch (Exception e223)
            {
                // Any failure returns false; if it happens after the copy, both tables may exist.
                return false;
            }
        }


        /// <summary>
        /// genere les requetes de creation de la table et de ses index
        /// </summary>
        internal override Boolean genererequeteCreatetable(String snomtable, BRIDATODescriptionModele.rubrique[] tabrubrique, BRIDATODescriptionModele.index[] tabindex = null, BRIDATODescriptionModele.option[] taboption = null)
        {
            if (!isConnecte()) return false;
            try
            {
                BRIDATOBddJet cmd = new BRIDATOBddJet(this);
                String request = "CREATE TABLE [" + snomtable + "] (";


                foreach (BRIDATODescriptionModele.rubrique r in tabrubrique)
                {
                    if (!String.IsNullOrEmpty(r.definition))
                    {
                        // The MySQL column definition is mapped to the Jet type: AUTO_INCREMENT
                        // becomes an AutoIncrement counter with its original type dropped.
                        if (r.definition.IndexOf("AUTO_INCREMENT") > -1)
                        {
                            // This changes the definition stored in the model entry too, not only
                            // the query text.
                            r.definition = "AutoIncrement";
                        }
                        if (r.definition.IndexOf("OLEobject") > -1)
                        {
                            r.definition = "OLEobject DEFAULT NULL";
                        }

                        // Entries with an empty definition are skipped, so they produce no column.
                        request += "[" + r.nom + "] " + r.definition + " ,";
                    }
                }
                // The loop leaves " ," at the end; dropping the last character leaves a trailing
                // space, which Jet accepts.
                if (request.Substring(request.Length - 1, 1) == ",")//supprimer la derniere virgule
                {
                    request = request.Substring(0, request.Length - 1);
                }
                request += ");";
                //erreur ignorée si la requête contient des DEFAULT
                if (request.IndexOf("DEFAULT") > -1)
                {
                    try
                    {
                        cmd.ExecClose(request); // construction de la requete create
                    }
                    catch { }
                }
                else
                {
                    cmd.ExecClose(request); // construction de la requete create
                }

                // A null index list is treated as empty.
                foreach (BRIDATODescriptionModele.index i in tabindex ?? new BRIDATODescriptionModele.index[0])
                {
                    if (!String.IsNullOrEmpty(i.definition))
                    {
                        // A primary index is unique already, so it is written as a plain index
                        // WITH PRIMARY instead of UNIQUE.
                        if (i.bunique && !i.bprimary)
                        {
                            request = "CREATE UNIQUE INDEX [";
                        }
                        else
                        {
                            request = "CREATE INDEX [";
                        }
                        // Spaces are removed from the index name; the columns keep their names
                        // inside brackets.
                        request += i.nom.Replace(" ", "") + "]" + " ON [" + snomtable + "]" + " (";
                        foreach (String n in i.rubriques)
                            request += "[" + n + "],";
                        // If the index has no columns the parenthesis is never closed and the
                        // query fails, which is ignored below.
                        if (request.Substring(request.Length - 1, 1) == ",")//supprimer la derniere virgule
                            request = request.Substring(0, request.Length - 1) + ")";
                        if (i.bprimary) request += "  WITH PRIMARY";
                        request += ";";


                        // Index errors are ignored so one bad index does not stop the others or
                        // the table creation.
                        try
                        {
                            cmd.ExecClose(request);
                        }
                        catch { }
                    }

                }
                return true;
            }

            catch (Exception e4)
            {
                // Only a failure of the create itself, without DEFAULT, reaches here with the
                // table name in the message.
                throw new BRIDATOException("Erreur lors de la création de la table " + snomtable + ".\r\n" + e4.Message);
            }


        }

        /// <summary>
        /// Copie d'une table dans une autre
        /// </summary>
        /// <param name="tablesource"></param>
        /// <param name="tabledestination"></param>
        internal override Boolean copietable(string tablesource, string tabledestination, String[] tabrubrique)
        {
            try
            {

                String snombrerubrique = "";

                // The same column list is used on both sides, so both tables must have those
                // columns; names are not bracketed.
                foreach (String r in tabrubrique)
                {
                    snombrerubrique += r + ",";
                }
                // An empty column list leaves an empty string, and Substring with length -1
                // throws, which ends in the exception below.
                snombrerubrique = snombrerubrique.Substring(0, snombrerubrique.Length - 1);
                String srequete = "INSERT  INTO " + tabledestination + " (" + snombrerubrique + ") SELECT " + snombrerubrique + " FROM " + tablesource;
                //execution de la requête sans message d'erreur
                BRIDATOBddJet cmd = new BRIDATOBddJet(this);
                cmd.ExecClose(srequete);
                return true;
            }
            catch (Exception e2)
            {
                throw new BRIDATOException("Erreur lors de la copie de la table " + tablesource + " vers la table " + tabledestination + ".\r\n" + e2.Message);
            }
        }

        /// <summary>
        /// Trouve la taille de la rubrique
        /// </summary>
        /// <param name="sRubrique"></param>
        /// <returns></returns>
        internal override string getSizeRubrique(string sRubrique)
        {
            // len returns the length in characters of the column expression.
            return "len(" + sRubrique + ")";
        }

        /// <summary>
        /// text de NOW
        /// </summary>
        /// <returns></returns>
        internal override string getNow()
        {
            return "Now()";
        }

        /// <summary>
        /// Cached version: read once from the PARAMETRE table, then reused until a refresh is
        /// asked.
        /// </summary>
        private int? _versionBase = null;
        /// <summary>
        /// retourne la version de la base
        /// </summary>
        /// <returns></returns>
        public override int getVersionBase(Boolean pbrefresh = false){
            if (pbrefresh) _versionBase = null;
            // The cached value is read as a 16-bit integer, so a version above 32767 would
            // overflow.
            if(_versionBase != null) return Convert.ToInt16(_versionBase);
            if(!isConnecte()) return 0;
            try
            {
                BRIDATOChaineSQL cs = new BRIDATOChaineSQL(this);
                BRIDATOBddJet z = new BRIDATOBddJet(this);
                if (z.Exec("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION=" + cs.Quote("VERSION") + " AND PAR_ENTREE = " + cs.Quote("VERSION_BASE")))
                {
                }
                // If several rows match, the last one read wins; with no row the version stays
                // null.
                while (z.Suivant())
                {
                    _versionBase = Convert.ToInt16(z.Col(0));
                }
            }
            catch
            {
            }
            // A null cache converts to 0, so 0 means no version found or a read error.
            return Convert.ToInt16(_versionBase);
        }

        /// <summary>
        /// valide les caractères d'une chaine
        /// </summary>
        /// <param name="psMot"></param>
        /// <returns></returns>
        public override string valideCharacteres(string psMot)
        {
            String resultat = psMot;
            // Doubling single quotes lets the text sit inside a quoted SQL literal, for example
            // O'Neil becomes O''Neil.
            resultat = resultat.Replace("'", "''");
            return resultat;
        }

        /// <summary>
        /// génére les requetes insert des enregistrements
        /// </summary>
        /// <param name="enregistrements"></param>
        /// <param name="shemaAUtiliser"></param>
        /// <returns></returns>
        internal override string construitRequeteInsert(BRIDATOEnr[] enregistrements,BRIDATOAttributTableBdd shemaAUtiliser)
        {
            StringBuilder builder = new StringBuilder();
            foreach (BRIDATOEnr enr in enregistrements)
            {
                builder.Append(construitRequeteInsert(enr, shemaAUtiliser));
                // Each insert ends with ";\r\n" so the text can be split back into single
                // statements, since Jet runs one at a time.
                builder.Append(";\r\n");
            }
            return builder.ToString();
        }

        /// <summary>
        /// vérifie l'existence d'une table dans la base
        /// </summary>
        /// <param name="nomtable"></param>
        /// <returns></returns>
        internal override bool tableexiste(string nomtable)
        {
            try
            {
                BRIDATOBddJet cmd = new BRIDATOBddJet(this);
                // Any failure, not only a missing table, returns false.
                cmd.ExecClose("SELECT TOP 1 1 from " + nomtable);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// cette méthode créée une table à partir des rubriquesdu modele en cache
        /// </summary>
        /// <param name="tablesource"></param>
        /// <param name="tabledestination"></param>
        /// <returns></returns>
        internal override bool creetabledepuismodele(string tablesource, string tabledestination)
        {
            // Always throws: the Jet connection has no model cache to build from.
            throw new BRIDATOException("Methode creetabledepuismodele non gérée en Jet");
        }

        /// <summary>
        /// Verouille des tables en écriture
        /// </summary>
        /// <param name="locks"></param>
        override internal void locktable(TableLock[] locks)
        {
        }

        /// <summary>
        /// va libérer les tables en écriture
        /// </summary>
        internal override void unlocktable(TableLock[] unlocks)
        {
        }

        /// <summary>
        /// retourne le moteur d'une table
        /// </summary>
        /// <param name="snomtable"></param>
        /// <returns></returns>
        override internal string getEngine(string snomtable)
        {
            return "";
        }

        /// <summary>
        /// spécifie le moteur d'une table
        /// </summary>
        /// <param name="snomtable"></param>
        /// <param name="engine"></param>
        internal override bool setEngine(string snomtable, string engine)
        {

            return true;
        }

        /// <summary>
        /// Destructeur
        /// </summary>
        ~BRIDATOBddJetCnx()
        {
            // The finalizer closes the connection if Dispose was never called; Deconnect swallows
            // its own errors so the finalizer never throws.
            Deconnect();
        }

        /// <summary>
        /// s'assure de la fermeture de la connexion
        /// </summary>
        public override void Dispose()
        {
            Deconnect();
        }
    }
}

/*
 * Manages a MySQL connection through MySqlConnector. It resolves a server name into a host and
 * port, builds a connection string, opens the connection and turns driver error numbers into its
 * own exception types. Once connected, the other members send SQL through BRIDATOBddMySQL objects
 * built on this instance, which share the mySQlCnx field: server variables, table locks, table
 * creation, copy and rename, engine changes and user creation. Many helpers first check isConnecte
 * and return an empty or false result when no connection is open. Server variables are cached in a
 * dictionary loaded on first lookup, and Dispose and the finalizer both end in Deconnect.
 */
using BRIDATO.Util;
using System;
using System.Net.Sockets;

using System.Collections.Generic;

using BRIDATO.Log;
using MySqlConnector;
using BRIDATO;
using System.Data.Common;


namespace BRIDATO.SQL
{
    public class BRIDATOBddMySQLCnx : BRIDATOBddCnx
    {
        /// <summary>
        /// Reconnect acts only when this is true. It starts false, so a lost connection is not
        /// reopened unless a caller enables it.
        /// </summary>
        public bool bgereReconnection = false;

        #region variables
        /// <summary>
        /// Set by each public Connect call. It then decides whether every later log call of this
        /// instance writes, including those in Deconnect and in the private Connect used by
        /// Reconnect.
        /// </summary>
        private bool blog;

        /// <summary>
        /// Null until the public Connect runs, which isConnecte treats as not connected. Each
        /// public Connect replaces it with a new MySqlConnection. NonSerialized keeps the field out
        /// of binary serialization.
        /// </summary>
        [NonSerialized]
        [System.CLSCompliant(false)]
        public MySqlConnection mySQlCnx;

        /// <summary>
        /// Cache for getVersionBase. Null means the value has not been read yet, or the read found
        /// no row.
        /// </summary>
        private int? _versionBase = null;

        /// <summary>
        /// Maps lowercase variable names to lowercase values taken from "show variables". It stays
        /// null until the first getVariable or setVariable call.
        /// </summary>
        private Dictionary<string, string> variables;
        #endregion

        #region constructeur/destructeur
        public BRIDATOBddMySQLCnx() : base()
        {
        }
        #endregion Constructeur/Destructeur 

        #region Classes exceptions perso

        /// <summary>
        /// Thrown for the two authentication error numbers. It derives from BRIDATOMySQLException,
        /// so a catch of that type also receives it.
        /// </summary>
        public class BRIDATOMySQLAuthentificationException : BRIDATOMySQLException {
            public BRIDATOMySQLAuthentificationException(string psMessage) : base(psMessage) { }
        }

        /// <summary>
        /// Thrown when the driver reports too many connections. It also derives from
        /// BRIDATOMySQLException.
        /// </summary>
        public class BRIDATOMySQLTooManyConnectionsException : BRIDATOMySQLException {
            public BRIDATOMySQLTooManyConnectionsException(string psMessage) : base(psMessage) { }
        }

        /// <summary>
        /// Derives directly from BRIDATOException, so a catch limited to BRIDATOMySQLException does
        /// not receive an unreachable-server failure.
        /// </summary>
        public class BRIDATOMySQLServeurIndisponible : BRIDATOException {
            public BRIDATOMySQLServeurIndisponible(string psMessage) : base(psMessage) { }
        }

        public class BRIDATOMySQLException : BRIDATOException {
            public BRIDATOMySQLException(string psMessage) : base(psMessage) { }
        }

        #endregion

        #region Classe perso BRIDATOMySQLCnx =============================
        /// <summary>
        /// Host and port pair returned by getIPPort. host holds the address found by the DNS
        /// helper, not the name that was passed in.
        /// </summary>
        public class MySQLServeur
        {
            public string host;
            public int port;
            public MySQLServeur() { }
        }

        #endregion

        #region Connect / Deconnect / Reconnect ===================================

        /// <summary>
        /// Closes any live connection first, then normalizes the user and password, resolves the
        /// server and builds the connection string. It then delegates to the private overload. The
        /// protected_* fields are set only after a successful open. Because the private overload
        /// throws on every failure, in practice this returns true or throws.
        /// </summary>
        public virtual bool Connect(string psUser, string psPass, string psServeur, string psBase, bool log = true)
        {
            blog = log;

            if (isConnecte())
            {
                Deconnect();
            }

            if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Debut connection MySQL");

            err_DernierMsgErreur = "";
            string lUser = psUser;
            lUser = lUser.ToLower();
            // The comparison runs after lowercasing, so "Admin" and "ADMIN" also become root.
            if (lUser=="admin") {
                lUser = "root";
            }
            string lPass = psPass;
            // The password is lowercased here as well. creerUtilisateur lowercases it the same
            // way, so the two agree.
            lPass = lPass.ToLower();
            BRIDATOBddMySQLCnx.MySQLServeur infos;
            try
            {
                // Any failure from name resolution or port parsing becomes the same generic
                // exception, and the inner cause is dropped.
                infos = getIPPort(psServeur);
                // Every ":3306" is stripped, but any other port stays in the stored name. For
                // example, "db:3306" gives "db", while "db:3307" is kept whole. The field is set
                // even if opening fails later.
                protected_nomserveur = psServeur.Replace(":3306", "");
            }
            catch
            {
                throw new BRIDATOMySQLException("Connexion impossible, Vérifier le nom du serveur et vos paramètres réseau.");
            }

            // Pooling=False makes each Close end the server session instead of returning it to a
            // pool. The password goes through Quote before it is placed in the string.
            string lChaineCnx = "server=" + infos.host + ";user=" + lUser + ";database=" + psBase + ";port=" + infos.port + ";password=" + new BRIDATOChaineSQL(this).Quote(lPass) + "; convert zero datetime=True;Pooling=False;";
            // Same string with the password masked. It is used only for the log line.
            string lChaineCnxLog = "server=" + infos.host + ";user=" + lUser + ";database=" + psBase + ";port=" + infos.port + ";password=******; convert zero datetime=True";
            if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL : " + lChaineCnxLog);

            if (Connect(lChaineCnx))
            {
                protected_database = psBase;
                protected_host = infos.host;
                protected_user = lUser;
                protected_port = infos.port;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// When pbnew is false, the existing mySQlCnx and its stored string are reused; this is how
        /// Reconnect calls it, with an empty connStr. On success it returns true; every failure
        /// throws. MySqlException numbers map to the specific exception types below, and any other
        /// exception becomes a BRIDATOException.
        /// </summary>
        private bool Connect(string connStr, bool pbnew = true)
        {
            if (pbnew) mySQlCnx = new MySqlConnection(connStr);
            try
            {

                mySQlCnx.Open();
                // getIdConnection runs a query, so this log line costs an extra round trip to the
                // server.
                if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ok - Id : " + getIdConnection());

            }
            catch (MySqlException excep)
            {
                string msg = excep.Message;
                int ierr = excep.Number;

                // web connector ...
                if (excep.InnerException != null && excep.InnerException is MySqlException)
                {
                    ierr = ((MySqlException)excep.InnerException).Number;
                }

                // The raw driver message is kept in the field for callers, while each exception
                // thrown below carries a fixed French text.
                err_DernierMsgErreur = msg;
                switch (ierr)
                {
                  case 1049:
                        if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : Base inexistante : " + msg);
                        throw new BRIDATOMySQLException("Connexion impossible, base inexistante, vérifier le nom de la base.");
                       
                    case 1042:
                    case 2003:
                        if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : impossible de se connecter : " + msg);
                        throw new BRIDATOMySQLServeurIndisponible("Connexion impossible, serveur introuvable, vérifier que le service MySQL est bien actif sur ce poste.");
                    case 2005: // hote inconnu
                        if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : impossible de se connecter : " + msg);
                        throw new BRIDATOMySQLException("Connexion impossible, vérifier le nom du serveur et vos paramètres réseau.");
                   
                    case 1040:
                        if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : TooManyConnections : " + msg);
                        throw new BRIDATOMySQLTooManyConnectionsException("Connexion impossible, trop de connexions sur le serveur MySql.");
                   
                    case 1044: // utilisateur invalide
                    case 1045: // password incorrect
                        if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : User/Password Invalide : " + msg);
                        throw new BRIDATOMySQLAuthentificationException("Connexion impossible, authentification invalide.");
                    default:
                        if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : " + msg);
                        // Error numbers not listed above end here, with the number included in the
                        // message.
                        throw new BRIDATOMySQLException("Connexion impossible, erreur MySQL " + ierr);

                }
            }
            catch (Exception excep)
            {
                // This clause catches only exceptions that are not MySqlException, raised by Open
                // or by logging. Exceptions thrown inside the sibling clause above are not caught
                // here and propagate unchanged.
                err_DernierMsgErreur = excep.Message;
                throw new BRIDATOException("Erreur de connection MySQL", err_DernierMsgErreur);
            }
            return true;
        }

        /// <summary>
        /// Never throws. Any failure is logged when logging is on and also written to the console,
        /// which lets Dispose and the finalizer call it freely. If no connection was ever opened,
        /// the null field makes the Close call fail, and that failure takes the logging path.
        /// </summary>
        public void Deconnect()
        {
            try
            {
                string lID = getIdConnection().ToString();
                mySQlCnx.Close();
                mySQlCnx.Dispose();
                // Clearing the pool after Dispose releases any pooled connection that shares this
                // connection string.
                MySqlConnection.ClearPool(mySQlCnx);
            }
            catch (Exception ge)
            {
                if (blog) BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Déconnection MySQL Ko : " + ge.ToString());
                Console.WriteLine(ge.ToString());
            }
        }

        /// <summary>
        /// Force une reconnection si besoin.
        /// Ne fait rien si pas besoin.
        /// Ne fait rien si la gestion de la reconnexion est désactivée.
        /// </summary>
        /// 
        public override void Reconnect()
        {
            // isConnecte sends a ping, so each call costs a round trip. Reconnection reuses the
            // stored connection object, and its failures throw the same exceptions as Connect.
            if (bgereReconnection && !isConnecte())
            {
                // il n'y a plus de connexion => on la recréée
                Connect("", false);
            }
        }
        #endregion

        /// <summary>
        /// Always reports false for this engine.
        /// </summary>
        public override bool isAzUUID(BRIDATOAttributTableBdd shema, object champClePrimaire)
        {
            /* non implémenté */
            return false;
        }

     

        #region Serveur
        /// <summary>
        /// Retourne les composants d'un serveur MySQL : adresse IP et port
        /// </summary>
        /// <param name="psServeur">Nom du serveur avec ou sans le port MySQL</param>
        /// <returns></returns>
        public static BRIDATOBddMySQLCnx.MySQLServeur getIPPort(string psServeur)
        {
            // Defaults to 3306. When a colon is present, the count passed is the number of
            // characters after the first colon. For example, "db:3307" gives 7 - 2 - 1 = 4, so the
            // port is 3307 and the name is "db". A non-numeric port makes Convert.ToInt32 throw.
            BRIDATOBddMySQLCnx.MySQLServeur infos = new MySQLServeur();
            infos.port = 3306;
            // récupère le port si existant
            if (psServeur.Contains(":"))
            {
                infos.port = Convert.ToInt32(BRIDATOChaine.Droite(psServeur, psServeur.Length - psServeur.IndexOf(":") - 1));
                psServeur = BRIDATOChaine.Gauche(psServeur, psServeur.IndexOf(":"));
            }
            infos.host = ACDDNS.GetIpv4ByName(psServeur);

            // An IPv6 lookup is tried only when the IPv4 lookup returns null or an empty string.
            if (string.IsNullOrEmpty(infos.host)) infos.host = ACDDNS.GetIpv6ByName(psServeur);
            return infos;
        }

        /// <summary>
        /// Teste si un port est accessible sur un hôte
        /// </summary>
        /// <param name="psServeur">Nom de l'hote, peux contenir ou pas le port, si pas spécifié, prend le port par défaut MySQL</param>
        /// <returns></returns>
        public static bool isAccessible(string psServeur)
        {
            // Failures from getIPPort are not caught here and propagate. Only a failed TCP connect
            // gives false. The check opens and closes a plain socket, with no MySQL handshake.
            BRIDATOBddMySQLCnx.MySQLServeur infos = getIPPort(psServeur);
            try
            {
                var client = new TcpClient(infos.host, infos.port);
                client.Close();
                return true;
            }
            catch
            {
                ;
            }
            return false;
        }


        #endregion

        #region Divers
        /// <summary>
        /// Returns false when the field is null or the ping throws. Otherwise the result depends on
        /// the connection state being Open. Each call makes a round trip to the server.
        /// </summary>
        public bool isConnecte()
        {
            var r = false;
            if (mySQlCnx != null)
            {
                try
                {
                    mySQlCnx.Ping();
                }
                catch
                {
                    return false;
                }
                r = mySQlCnx.State == System.Data.ConnectionState.Open;
            }
            return (r);
        }

        /// <summary>
        /// Replaces the whole map on each call. If Exec returns false, the map is left empty. Add
        /// would throw on a name repeated in the result set.
        /// </summary>
        private void initialiseVariables()
        {
            variables = new Dictionary<string, string>();
            var req = new BRIDATOBddMySQL(this);
            if (req.Exec("show variables;"))
            {
                while (req.Suivant())
                {
                    variables.Add(req.Col(0).ToLower(), req.Col(1).ToLower());
                }
            }
        }

        /// <summary>
        /// A missing name triggers a full reload, so asking for an unknown name runs "show
        /// variables" on every call. It returns "" when the name is still absent after the reload.
        /// </summary>
        public override string getVariable(string nomvariable)
        {
            string r = "";
            if (variables == null || !variables.ContainsKey(nomvariable.ToLower()))
            {
                initialiseVariables();
            }
            if (variables.ContainsKey(nomvariable.ToLower()))
            {
                r = variables[nomvariable.ToLower()];
            }
            return r;
        }

        public override void setVariable(string nomvariable, string valeur)
        {
            var req = new BRIDATOBddMySQL(this);
            // ReSharper disable once UnusedVariable
            var r = req.ExecClose("set @@" + nomvariable + "=" + valeur + ";");
            if (variables == null) initialiseVariables();
            if (variables.ContainsKey(nomvariable.ToLower()))
            {
                variables[nomvariable.ToLower()] = valeur;
            }
            else
            {
                variables.Add(nomvariable.ToLower(), valeur);
            }
        }
        /// <summary>
        /// Returns 0 when not connected or on any error. If several rows came back, the last one
        /// would win.
        /// </summary>
        public long getIdConnection()
        {
            Int64 iRepval = 0;
            if (!isConnecte()) return 0;
            try
            {
                var req = new BRIDATOBddMySQL(this);
                if (req.Exec("SELECT CONNECTION_ID();"))
                {
                    while (req.Suivant())
                    {
                        iRepval = Convert.ToInt64(req.Col(0));
                    }
                }
            }
            catch
            {
                ;
            }
            return iRepval;
        }

        /// <summary>
        /// In the LIKE pattern the underscore is escaped, so only names ending in a literal "_bck"
        /// match. All names are collected before any drop because the same req object then runs the
        /// DROP statements. Errors are swallowed, and a failed drop stops the remaining ones.
        /// </summary>
        internal override void supprimetableBck()
        {
            if (!isConnecte()) return;
            try
            {
                var req = new BRIDATOBddMySQL(this);
                if (req.Exec("show tables like '%\\_bck';"))
                {
                    var listetable = new List<string>();
                    while (req.Suivant())
                    {
                        listetable.Add(req.Col(0).ToString());
                    }
                    foreach (var st in listetable)
                    {
                        req.ExecClose("drop table " + st + ";");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds, for example, "LOCK TABLES t AS a WRITE ,u READ" and removes the final comma. An
        /// empty array leaves "LOCK TABLES" with no table, and the error that follows is swallowed
        /// like any other.
        /// </summary>
        internal override void locktable(TableLock[] locks)
        {
            try
            {
                var strlock = "LOCK TABLES ";
                foreach (var tl in locks)
                {
                    strlock += tl.snomTable + (string.IsNullOrEmpty(tl.snomAlias) ? "" : " AS " + tl.snomAlias) + (tl.write ? " WRITE " : " READ") + ",";
                }
                strlock = strlock.Substring(0, strlock.Length - 1);

                var req = new BRIDATOBddMySQL(this);
                req.ExecClose(strlock);
            }
            catch { }
        }

        /// <summary>
        /// The argument is not used. UNLOCK TABLES releases every table lock held by this session.
        /// </summary>
        internal override void unlocktable(TableLock[] unlocks)
        {
            try
            {
                var req = new BRIDATOBddMySQL(this);
                req.ExecClose("UNLOCK TABLES ");
            }
            catch { }
        }

        /// <summary>
        /// Queries information_schema for the current database and reads only the first row. It
        /// closes dataReader itself after reading, since the query ran through Exec rather than
        /// ExecClose. Returns "" when not connected or on any error.
        /// </summary>
        internal override string getEngine(string psnomtable)
        {
            if (!isConnecte()) return "";
            try
            {
                var req = new BRIDATOBddMySQL(this);
                if (req.Exec("SELECT ENGINE FROM information_schema.`TABLES` where table_schema= " + new BRIDATOChaineSQL(this).Quote(database) + " and table_name=" + new BRIDATOChaineSQL(this).Quote(psnomtable) + ";"))
                {
                    req.Suivant();
                    var engine = req.Col(0).ToString();
                    req.dataReader.Close();
                    return engine;
                }
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// The table name and engine are inserted as given. Returns false when not connected or
        /// when the statement fails.
        /// </summary>
        internal override bool setEngine(string psnomtable, string sengine)
        {
            if (!isConnecte()) return false;
            try
            {
                var req = new BRIDATOBddMySQL(this);
                req.ExecClose("ALTER TABLE " + psnomtable + " ENGINE=" + sengine);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The destination is dropped before the rename so that its name is free. Returns false
        /// when not connected or on any error.
        /// </summary>
        internal override bool renameTable(string tablesource, string tabledestination)
        {
            if (!isConnecte()) return false;
            try
            {
                var req = new BRIDATOBddMySQL(this);
                req.ExecClose("DROP TABLE IF EXISTS " + tabledestination + ";");
                req.ExecClose("ALTER TABLE " + tablesource + " RENAME " + tabledestination + ";");
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Builds "CREATE TABLE name (col def ,idx def )" followed by "opt = val" pairs, then runs
        /// it. For example, one column "id" with definition "int" and option ENGINE=InnoDB gives
        /// "CREATE TABLE t (id int ) ENGINE = InnoDB;". Entries with empty definitions or values
        /// are skipped. Any error is rethrown with the table name added.
        /// </summary>
        internal override bool genererequeteCreatetable(string snomtable, BRIDATODescriptionModele.rubrique[] tabrubrique, BRIDATODescriptionModele.index[] tabindex = null, BRIDATODescriptionModele.option[] taboption = null)
        {
            if (!isConnecte()) return false;
            try
            {
                var req = new BRIDATOBddMySQL(this);
                string sSQL = "CREATE TABLE " + snomtable + " (";
                foreach (var rub in tabrubrique)
                {
                    if (!string.IsNullOrEmpty(rub.definition))
                    {
                        sSQL += rub.nom + " " + rub.definition + " ,";
                    }
                }

                // A null index or option array is treated as empty.
                foreach (var index in tabindex ?? new BRIDATODescriptionModele.index[0])
                {
                    if (!string.IsNullOrEmpty(index.definition))
                    {
                        sSQL += " " + index.definition + " ,";
                    }
                }
                // Each column and index part ends with a comma. The last comma is replaced with
                // the closing parenthesis.
                if (sSQL.Substring(sSQL.Length - 1, 1) == ",")
                {
                    sSQL = sSQL.Substring(0, sSQL.Length - 1) + ")";
                }
                foreach (var option in taboption ?? new BRIDATODescriptionModele.option[0])
                {
                    if (!string.IsNullOrEmpty(option.valeur))
                    {
                        sSQL += " " + option.nom + " = " + option.valeur;
                    }
                }

                sSQL += ";";
                req.ExecClose(sSQL);
                return true;
            }
            catch (Exception e)
            {
                throw new BRIDATOException("Erreur lors de la création de la table " + snomtable + ".\r\n" + e.Message);
            }
        }

        /// <summary>
        /// INSERT IGNORE skips source rows that clash with existing keys in the destination. With
        /// columns ["a","b"], the statement becomes "INSERT IGNORE INTO d (a,b) SELECT a,b FROM s".
        /// Any failure, including a null array, is rethrown with both table names.
        /// </summary>
        internal override bool copietable(string tablesource, string tabledestination, string[] tabrubrique)
        {
            try
            {
                string sSQLcopy;
                // With no column list, whole rows are copied by position. An error here ends in
                // the exception below, as with a column list.
                if (tabrubrique.Length == 0)
                {
                    try
                    {
                        sSQLcopy = "INSERT IGNORE INTO " + tabledestination + " SELECT * FROM " + tablesource;
                        var req = new BRIDATOBddMySQL(this);
                        // ReSharper disable once UnusedVariable
                        var r = req.ExecClose(sSQLcopy);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return true;
                }

                string strCol = "";
                foreach (var struberique in tabrubrique)
                {
                    strCol += struberique+",";
                }
                strCol = strCol.Substring(0, strCol.Length - 1);

                sSQLcopy = "INSERT IGNORE INTO " + tabledestination + " (" + strCol + ") SELECT " + strCol + " FROM " + tablesource;
                var req1 = new BRIDATOBddMySQL(this);
                // ReSharper disable once UnusedVariable
                var r1 = req1.ExecClose(sSQLcopy);
                return true;
            }
            catch (Exception e)
            {
                throw new BRIDATOException("Erreur lors de la copie de la table " + tablesource + " vers la table " + tabledestination + ".\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Returns an SQL fragment for callers to embed in their own statements.
        /// </summary>
        internal override string getSizeRubrique(string sRubrique)
        {
            return "length(" + sRubrique + ")";
        }
        /// <summary>
        /// Returns the server-side current-time expression, not a value computed on the client.
        /// </summary>
        internal override string getNow()
        {
            return ("now()");
        }


        /// <summary>
        /// pbrefresh clears the cache before reading. When no row is found, _versionBase stays
        /// null, Convert.ToInt16 turns that null into 0, and the next call queries again. Errors
        /// are swallowed and give the cached value or 0.
        /// </summary>
        public override int getVersionBase(bool pbrefresh = false)
        {
            if (pbrefresh) _versionBase = null;
            if (_versionBase != null) return (Convert.ToInt16(_versionBase));
            if (!isConnecte()) return 0;
            try
            {
                var req = new BRIDATOBddMySQL(this);
                if (req.Exec("SELECT PAR_VAL from parametre where par_section='VERSION' and par_entree = 'VERSION_BASE' LIMIT 1;"))
                {
                    while (req.Suivant())
                    {
                        _versionBase = Convert.ToInt16(req.Col(0));
                    }
                }
            }
            catch (Exception)
            {
                ;
            }
            return (Convert.ToInt16(_versionBase));
        }

        /// <summary>
        /// Backslashes are doubled first, so the backslashes added by the later replacements are
        /// not doubled again. Single quotes are doubled, so for example O'Neil becomes O''Neil.
        /// </summary>
        public override string valideCharacteres(string psMot)
        {
            string sMot = psMot;
            sMot = sMot.Replace("\\", "\\\\");
            sMot = sMot.Replace("'", "''");
            sMot = sMot.Replace("\"", "\\\"");
            sMot = sMot.Replace("\x0000", "\\0");
            sMot = sMot.Replace("\x0013", "\\r");
            sMot = sMot.Replace("\x0010", "\\n");
            sMot = sMot.Replace("\x0008", "\\b");
            sMot = sMot.Replace("\x0009", "\\t");
            return sMot;

        }

        /// <summary>
        /// Tests for the table by selecting one row. Any error, including a permission error, is
        /// reported as a missing table.
        /// </summary>
        internal override bool tableexiste(string nomtable)
        {
            try
            {
                var req = new BRIDATOBddMySQL(this);
                req.ExecClose("SELECT 1 from " + nomtable + " LIMIT 1;");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Column 1 of SHOW CREATE TABLE holds the full statement. Only its header is renamed.
        /// Regex.Escape makes the source name match literally, and the lambda means a '$' in the
        /// destination name is not read as a substitution. Returns false when no statement was
        /// found or on any error.
        /// </summary>
        internal override bool creetabledepuismodele(string tablesource, string tabledestination)
        {
            try
            {
                var strSQLcreate = "";
                var req = new BRIDATOBddMySQL(this);
                if (req.Exec("SHOW CREATE TABLE " + tablesource))
                {
                    while (req.Suivant()) strSQLcreate = req.Col(1);
                }
                // The string stays empty when SHOW CREATE TABLE gave no row, and then nothing is
                // executed.
                if (!string.IsNullOrEmpty(strSQLcreate))
                {
                    // The name is swapped, ignoring case, only when the backquoted source name
                    // matches; the rest of the statement is kept as is.
                    strSQLcreate = System.Text.RegularExpressions.Regex.Replace(strSQLcreate, System.Text.RegularExpressions.Regex.Escape("CREATE TABLE `" + tablesource + "`"), m => "CREATE TABLE " + tabledestination, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    req.ExecClose(strSQLcreate);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Renvoi la date & heure du serveur
        /// </summary>
        /// <returns></returns>
        public override DateTime getDateHeureServer()
        {
            // The local clock is the fallback when the query returns nothing. CURDATE()+0 gives
            // the date as a number such as 20240105.
            DateTime lDateTime = DateTime.Now;
            var req = new BRIDATOBddMySQL(this);
            if (req.Exec("Select CURDATE() + 0 , CURTIME() + 0;"))
            {
                while (req.Suivant())
                {
                    var date = req.Col(0);
                    var heure = req.Col(1);
                    // CURTIME()+0 may carry a fraction, which is dropped. Before 10:00 it has fewer
                    // than six digits and is padded with leading zeros, e.g. 93015 gives "093015". That makes
                    // "20240105"+"093015" in AAAAMMJJHHMMSS form.
                    heure = heure.Split('.')[0];
                    heure = heure.PadLeft(6, '0');
                    lDateTime = BRIDATODate.DateChaineVersDateTime(date + heure, BRIDATODate.Format.AAAAMMJJHHMMSS);
                }
            }
            return lDateTime;
        }

        /// <summary>
        /// Créée l'utilisateur en paramètre sur le serveur si il n'existe pas.
        /// Ne créée pas les tables.
        /// </summary>
        /// <param name="login"></param>
        /// <param name="spass"></param>
        public void creerUtilisateur(string login, string spass) {
            // Root gets its password column updated and all privileges on four host forms. Names
            // containing the substring checked below get global ALL. Other users get USAGE and
            // EXECUTE globally, plus data privileges on the current database only. In every case
            // the password is then set for each host form and privileges are flushed.
            if (string.IsNullOrWhiteSpace(login)) throw new BRIDATOException("Impossible de créer un utilisateur vide!");

            // The admin check is case-insensitive through ToUpper. Any other name is lowercased,
            // matching the public Connect.
            var user = login.ToUpper() == "ADMIN" ? "root" : login.ToLower();
            var pass = spass.ToLower();
            var cquote = new BRIDATOChaineSQL(this);
            var req = new BRIDATOBddMySQL(this);

            if (user == "root") {
                req.ExecClose($"UPDATE mysql.user set password=password({cquote.Quote(pass)}) where user='root';");
                req.ExecClose($"GRANT ALL ON *.* TO {cquote.Quote(user)}@'localhost' IDENTIFIED BY {cquote.Quote(pass)};");
                req.ExecClose($"GRANT ALL ON *.* TO {cquote.Quote(user)}@'%' IDENTIFIED BY {cquote.Quote(pass)};");
                req.ExecClose($"GRANT ALL ON *.* TO {cquote.Quote(user)}@'::1' IDENTIFIED BY {cquote.Quote(pass)};");
                req.ExecClose($"GRANT ALL ON *.* TO {cquote.Quote(user)}@'127.0.01' IDENTIFIED BY {cquote.Quote(pass)};");
            }else{
                // The account is created only for localhost and %. The grants and SET PASSWORD
                // statements below also target other host forms.
                req.ExecClose($"CREATE USER IF NOT EXISTS {cquote.Quote(user)}@'localhost' IDENTIFIED BY {cquote.Quote(pass)}, {cquote.Quote(user)}@'%' IDENTIFIED BY {cquote.Quote(pass)} ;");
                if (user.IndexOf("acdsys") >= 0) { 
                    req.ExecClose($"GRANT ALL ON *.* TO {cquote.Quote(user)}@'localhost' IDENTIFIED BY {cquote.Quote(pass)};");
                    req.ExecClose($"GRANT ALL ON *.* TO {cquote.Quote(user)}@'%' IDENTIFIED BY {cquote.Quote(pass)};");
                    req.ExecClose($"GRANT ALL ON *.* TO {cquote.Quote(user)}@'::1' IDENTIFIED BY {cquote.Quote(pass)};");
                    req.ExecClose($"GRANT ALL ON *.* TO {cquote.Quote(user)}@'127.0.01' IDENTIFIED BY {cquote.Quote(pass)};");
                }else {
                    // The current database name is inserted into the GRANT statements unquoted.
                    var bdd = database;
                    req.ExecClose($"GRANT USAGE,EXECUTE ON *.* TO {cquote.Quote(user)}@'localhost' IDENTIFIED BY {cquote.Quote(pass)}, {cquote.Quote(user)}@'%' IDENTIFIED BY {cquote.Quote(pass)} ;");
                    req.ExecClose($"GRANT  SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES, CREATE VIEW,  DROP, EXECUTE ON {bdd}.* TO {cquote.Quote(user)}@'localhost' IDENTIFIED BY {cquote.Quote(pass)};");
                    req.ExecClose($"GRANT  SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES, CREATE VIEW,  DROP, EXECUTE ON {bdd}.* TO {cquote.Quote(user)}@'%' IDENTIFIED BY {cquote.Quote(pass)};");
                    req.ExecClose($"GRANT  SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES, CREATE VIEW,  DROP, EXECUTE ON {bdd}.* TO {cquote.Quote(user)}@'::1' IDENTIFIED BY {cquote.Quote(pass)};");
                    req.ExecClose($"GRANT  SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES, CREATE VIEW,  DROP, EXECUTE ON {bdd}.* TO {cquote.Quote(user)}@'127.0.01' IDENTIFIED BY {cquote.Quote(pass)};");
                }
            }
            req.ExecClose($"SET PASSWORD FOR  {cquote.Quote(user)}@'127.0.01' = PASSWORD({cquote.Quote(pass)});");
            req.ExecClose($"SET PASSWORD FOR  {cquote.Quote(user)}@'%' = PASSWORD({cquote.Quote(pass)});");
            req.ExecClose($"SET PASSWORD FOR  {cquote.Quote(user)}@'localhost' = PASSWORD({cquote.Quote(pass)});");
            req.ExecClose($"SET PASSWORD FOR  {cquote.Quote(user)}@'::1' = PASSWORD({cquote.Quote(pass)});");
            // Flushing reloads the grant tables, so the direct update of mysql.user made above
            // takes effect.
            req.ExecClose("flush privileges;");

        }
        #endregion




        /// <summary>
        /// The finalizer also ends in Deconnect. Deconnect catches its own errors, so running after
        /// Dispose only logs them.
        /// </summary>
        ~BRIDATOBddMySQLCnx()
        {
            Deconnect();
        }

        /// <summary>
        /// Fermeture sauvage de l'objet
        /// </summary>
        public override void Dispose()
        {
            // Delegates to Deconnect, the same path the finalizer takes.
            Deconnect();
        }
    }
}

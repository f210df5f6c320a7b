/*
 * Opens a system-level connection and then a connection to the bridato_systeme database, and
 * exposes reading and changing the SQL log retention delay and deleting SQL logs. It does not use
 * ProxyBase.Connect, so the inherited cnx stays null and isConnecte returns false. Each method
 * catches exceptions, keeps the full text in _errmsgcomplet and a short message in _errmsg, and
 * returns false or an empty string. Error-level library log messages for this business area are
 * also appended to _errmsg through ecritLog.
 */
using BRIDATO.BaseSyteme.Metier;
using BRIDATO.BaseSyteme.Metier.LogSql;
using System;
using BRIDATO.SQL;
using BRIDATO.Log;

namespace ProxyWdl
{
    /// <summary>
    /// Classe proxy pour utiliser les fonction de base systeme
    /// </summary>
    public class ProxyBaseSysteme : ProxyBase
    {
        internal string _errmsg;
        internal string _errmsgcomplet;
        /// <summary>
        /// Null if the constructor failed before creating it; every method builds its log object on
        /// this connection.
        /// </summary>
        internal BRIDATOBaseSystemeCnx oCnxBridatoSysteme;
        public string errmsg { get {return _errmsg; } }
        public string errmsgcomplet { get { return _errmsgcomplet; } }

        public ProxyBaseSysteme(string psUser, string psPass, string psServeur)
        {
            try
            {
                _errmsgcomplet = "";
                _errmsg = "";
                
                BRIDATOOutilsMySql outilsql = new BRIDATOOutilsMySql(psUser, psPass, psServeur);

                // The ProxyBase constructor has already assigned logErreur to the callback; +=
                // adds ecritLog, so both receive each message.
                BRIDATOLog.callbackLog += new BRIDATOLog.ecritLog(ecritLog);

                oCnxBridatoSysteme = new BRIDATOBaseSystemeCnx();
                // Cnx vers la base systeme
                oCnxBridatoSysteme.ConnectSystem(psUser, psPass, psServeur);
                // Cnx vers la base bridato_systeme ( en principe existe toujours )
                oCnxBridatoSysteme.Connect(psUser, psPass, psServeur, "bridato_systeme", true);
            }
            catch(Exception ex)
            {
                // The constructor does not throw; callers must check errmsg, which now holds only
                // the short message and drops any log text appended before it.
                _errmsgcomplet = ex.ToString();
                _errmsg = "Erreur au constructeur : ProxyBaseSysteme ";
            }
        }

        /// <summary>
        /// Permet de modifier le délais de rétention des logs sql
        /// </summary>
        /// <param name="iDelais"></param>
        /// <returns></returns>
        public bool SetDelaisRetentionLog_SQL(int iDelais)
        {
            try
            {
                // A new log object is created on each call, so no state is kept between calls.
                BRIDATOLogSql oLogSql = new BRIDATOLogSql(oCnxBridatoSysteme);
                oLogSql.setDelaisSupLog(iDelais);
                return true;
            }
            catch(Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                // The assignment replaces any log error text that ecritLog appended during this
                // call.
                _errmsg = "Erreur à la modification du délais de rétention des logs SQL.";
                return false;
            }
        }


        /// <summary>
        /// Permet de récupérer le délais de rétention des logs sql
        /// </summary>
        /// <returns></returns>
        public string GetDelaisRetentionLog_SQL()
        {
            try
            {
                BRIDATOLogSql oLogSql = new BRIDATOLogSql(oCnxBridatoSysteme);
                // The delay is returned as a string, and an empty string means failure.
                return oLogSql.GettDelaisSupLog();
            }
            catch(Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                _errmsg = "Erreur à la récupération du délais de rétention des logs SQL.";
                return "";
            }
        }


        /// <summary>
        /// Permet de supprimer tous les logs sql en base
        /// </summary>
        /// <returns></returns>
        public bool DelLogSql()
        {
            try
            {
                BRIDATOLogSql oLogSql = new BRIDATOLogSql(oCnxBridatoSysteme);
                // A null id list is passed here for the delete-everything case.
                return oLogSql.DelLog(null);
            }
            catch(Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                _errmsg = "Erreur à la suppression des logs SQL.";
                return false;
            }
        }

        /// <summary>
        /// Permet de supprmier une sélection de logs sql en base
        /// </summary>
        /// <param name="tabIds"></param>
        /// <returns></returns>
        public bool DelLogSqlByIds(int[] tabIds)
        {
            try
            {
                BRIDATOLogSql oLogSql = new BRIDATOLogSql(oCnxBridatoSysteme);
                // Only the logs whose ids are listed are deleted.
                return oLogSql.DelLog(tabIds);
            }
            catch (Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                _errmsg = "Erreur à la suppression des logs SQL.";
                return false;
            }
        }

        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            // Only non-empty Erreur messages from this business area are appended, each followed
            // by CRLF. No method clears _errmsg on success, so these messages build up until a
            // caught exception replaces them.
            if (metier == BRIDATOEnumLogMetier.BridatoSysteme_metier)
            {
                if(!String.IsNullOrEmpty(message))
                {
                    switch (classe)
                    {
                        case BRIDATOEnumLogClasse.Erreur:
                            _errmsg += message + "\r\n";
                            break;
                    }
                }
            }
        }
    }
}

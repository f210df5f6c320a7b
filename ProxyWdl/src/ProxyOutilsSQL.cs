/*
 * Provides MySQL maintenance operations through a BRIDATOOutilsMySql built from the credentials:
 * partial restore of listed tables from a file, and structure verification against an ini file.
 * Connect is not used. The database name given to the constructor is only remembered for
 * VerifStructure, while RestaurationPartielle receives its target database as an argument. Results
 * are a boolean or an array, with details in errmsg and errmsgcomplet. ecritLog, hooked into the
 * shared log callback, appends _MEGCREMAJ error messages to the short message during a call.
 */
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.IO;
using System.Linq;

namespace ProxyWdl
{
    public class ProxyOutilsSQL : ProxyBase
    {
        /// <summary>
        /// Built from user, password and server only. The database is chosen per operation.
        /// </summary>
        private BRIDATOOutilsMySql oOutilsSQL;
        /// <summary>
        /// Database checked by VerifStructure, fixed at construction.
        /// </summary>
        private string _sbase;
        internal string _errmsg;
        internal string _errmsgcomplet;

        /// <summary>
        /// Unlike the sibling proxies, a failure here is rethrown as a new Exception carrying the
        /// wrapper text and the full exception text. The caller gets an exception instead of an
        /// instance.
        /// </summary>
        public ProxyOutilsSQL(string psUser, string psPass, string psServeur, string psBase)
        {
            try
            {
                _errmsgcomplet = "";
                _sbase = psBase;
                oOutilsSQL = new BRIDATOOutilsMySql(psUser, psPass, psServeur);
                BRIDATOLog.callbackLog += ecritLog;
            }
            catch (System.Exception err)
            {
                _errmsgcomplet = err.ToString();
                _errmsg = "Erreur au constructeur : ProxyOutilsSQL";
                throw new Exception(_errmsg + "\n" + _errmsgcomplet);

            }
        }

        public string errmsg
        {
            get
            {
                return _errmsg;
            }
        }

        public string errmsgcomplet
        {
            get
            {
                return _errmsgcomplet;
            }
        }

        public Boolean RestaurationPartielle(string sFichGZ, string listeTables, string sBase)
        {
            // Both messages are cleared so each call reports only its own problems. The log
            // callback may still append to _errmsg during the call.
            _errmsg = "";
            _errmsgcomplet = "";
            BRIDATOLog.Log("restauration partielle");
            try
            {
                // A missing file returns false before the tool is used, with the same text in both
                // messages.
                if (File.Exists(sFichGZ) == false)
                {
                    _errmsg = "Erreur Lors de la restauration partielle: Fichier inxistant : " + sFichGZ;
                    _errmsgcomplet = _errmsg;
                    return false;
                }
                var info = new FileInfo(sFichGZ);
                // Splits on commas without trimming. "clients,factures" gives two names, while
                // "clients, factures" keeps a leading space on the second. An empty string gives
                // one empty name.
                var tablelist = listeTables.Split(',');
                oOutilsSQL.RestaurationPartielle(info, tablelist, sBase);
            }
            catch (System.Exception err)
            {
                // err.ToString() keeps the exception type and stack trace. The short message is
                // overwritten here, which discards errors logged earlier in the call.
                _errmsgcomplet = err.ToString();
                _errmsg = "Erreur Lors de la restauration partielle: ";
                return false;
            }
            // Reached only when the restore call returned without throwing.
            return true;
        }

        public ProxyOutilsSQL.ErreurTable[] VerifStructure(string sFichierIni)
        {
            _errmsg = "";
            _errmsgcomplet = "";
            BRIDATOLog.Log("vérification structure");
            try
            {
                if (File.Exists(sFichierIni) == false)
                {
                    _errmsg = "Erreur Lors de la restauration partielle: Fichier inxistant : " + sFichierIni;
                    _errmsgcomplet = _errmsg;
                    // A missing ini file gives null. An array, possibly empty, is returned only
                    // when verifStructure ran.
                    return null;
                }

                var fichierInit = new BRIDATOFichierIni(sFichierIni);
                // Checks the database named at construction, not a per-call argument.
                var listeProbleme = oOutilsSQL.verifStructure(fichierInit, _sbase);
                return listeProbleme.Select(T => new ErreurTable(T.table, T.erreur)).ToArray();
                
            }
            catch (System.Exception err)
            {
                _errmsgcomplet = err.ToString();
                _errmsg = "Erreur Lors de la vérification de la structure : ";
                return null;
            }

        }


        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            // Only _ERREUR messages tagged _MEGCREMAJ are kept, each followed by CRLF.
            if(metier==BRIDATOEnumLogMetier._MEGCREMAJ && !String.IsNullOrEmpty(message))
            {
                switch (classe)
                {                   
                    case BRIDATOEnumLogClasse._ERREUR:
                        _errmsg += message + "\r\n";
                        break;

                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Pair of table name and problem text, copied from each item returned by verifStructure.
        /// </summary>
        public class ErreurTable
        {
            public string table;
            public string erreur;

            public ErreurTable(string table, string erreur)
            {
                this.table = table;
                this.erreur = erreur;
            }

        }
    }
}

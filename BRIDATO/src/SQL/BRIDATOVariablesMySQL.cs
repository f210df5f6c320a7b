/*
 * Reads MySQL server variables over a given connection and returns them as a name-to-value
 * dictionary, either all of them or those whose name starts with a prefix.
 */
using System.Collections.Generic;
using System;
using System.Data.Common;

namespace BRIDATO.SQL
{
    public class BRIDATOVariablesMySQL
    {
        #region ATTRIBUTS
        private BRIDATOBddMySQLCnx _cnx;

        #endregion

        #region CONSTRUCTEUR ET DESTRUCTEUR

        /*****************************************************************
        // EFFET  : Constructeur d'un objet de la classe BRIDATOVariablesMySQL
        ******************************************************************/
        public BRIDATOVariablesMySQL(BRIDATOBddMySQLCnx cnx)
        {
            _cnx = cnx;
        }
        #endregion


        /// <summary>
        /// Retourne les variables MySql suivant le filtre ou toutes
        /// </summary>
        /// <param name="psCommencePar">filtre sql</param>
        /// <returns></returns>
        public Dictionary<string,string> showVariables(string psCommencePar="")
        {
            Dictionary<string, string> a = new Dictionary<string, string>();
            BRINOREL oSql = new BRINOREL(_cnx);

            string sReq = "show variables";
            // The prefix is escaped as in IsBaseExiste and followed by %: max gives show variables
            // like 'max%'. Underscores in it still match any one character.
            if(!string.IsNullOrEmpty(psCommencePar)) { sReq = sReq + " like '" + psCommencePar.Replace("\\", "\\\\").Replace("'", "\\'") + "%'"; }
            // A failed query returns an empty dictionary; a repeated name would make Add throw.
            if (oSql.Exec(sReq))
            { 
                while (oSql.Suivant())
                {
                    a.Add(oSql.Col(0), oSql.Col(1));
                }
            }
            return a;
        }
    }
}

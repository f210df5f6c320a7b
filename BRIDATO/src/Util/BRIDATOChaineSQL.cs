/*
 * Builds SQL WHERE fragments as plain strings: equality, IN, NOT IN and range conditions, joined
 * with ajouteCondition. String values go through Quote, which wraps them in apostrophes and hands
 * escaping to the database connection given to the constructor. Numeric and boolean values are
 * written unquoted. Column names and subqueries are inserted verbatim.
 */
using System;

namespace BRIDATO.Util
{
    public class BRIDATOChaineSQL
    {
        /// <summary>
        /// Connection whose valideCharacteres does the escaping in Quote; every string-valued
        /// builder below depends on it.
        /// </summary>
        BRIDATO.SQL.BRIDATOBddCnx cnx;

        public BRIDATOChaineSQL(BRIDATO.SQL.BRIDATOBddCnx cnx)
        {
            this.cnx = cnx;
        }
        /// <summary>
        /// Sécurise une chaine pour insertion dans une requête SQL en l’entourant d’apostrophes, et le cas échéant en doublant les apostrophes située dans la chaîne à sécuriser
        /// </summary>
        /// <param name="psParametre">Chaîne à sécuriser</param>
        /// <returns>Chaîne sécurisée</returns>
        public string Quote(Object psParametre)
        { 
            // Null and empty input both become the empty SQL literal '' without touching the
            // connection.
            if (string.IsNullOrEmpty((string)psParametre)) return "''";
            string stmp = cnx.valideCharacteres((string)psParametre);
            return "'" + stmp + "'";  
        }

        /// <summary>
        /// The subquery text is pasted as is between the parentheses, with no quoting or escaping.
        /// </summary>
        public string construitConditionIn(string subquery, string nomrubrique)
        {
            string sValeur;
            sValeur = nomrubrique + " IN ( ";
            sValeur = sValeur + subquery + " )";
            return sValeur;
        }

        public string construitConditionIn(long[] tabcle, string nomrubrique)
        {
            // Keys are written unquoted through ToString; for example {3,7} with "ID" gives "ID IN
            // (3,7)".
            string sValeur = nomrubrique + " IN (";

            foreach (long icle in tabcle)
            {
                sValeur = sValeur + icle.ToString() + ",";
            }

            // Drops the comma that the loop leaves after the last key before closing the list.
            sValeur = sValeur.Substring(0, sValeur.Length - 1) + ")";

            return sValeur;
        }

        public string construitConditionIn(string[] tabcle, string nomrubrique)
        {
            string sValeur = nomrubrique + " IN (";

            foreach (string icle in tabcle)
            {
                // Each key is quoted, so {"a","b"} with "CODE" gives "CODE IN ('a','b')".
                sValeur = sValeur + Quote(icle) + ",";
            }

            sValeur = sValeur.Substring(0, sValeur.Length - 1) + ")";

            return sValeur;
        }

        public string construitConditionNotIn(string[] tabcle, string nomrubrique)
        {
            string sValeur = nomrubrique + " NOT IN (";

            foreach (string icle in tabcle)
            {
                sValeur = sValeur + Quote(icle) + ",";
            }

            // Same trailing-comma removal as the IN builders.
            sValeur = sValeur.Substring(0, sValeur.Length - 1) + ")";

            return sValeur;
        }

        /// <summary>
        /// Construit une condition qui permet de de couvrir un intervalle ouvert 
        /// </summary>
        /// <param name="sValMin">minimum</param>
        /// <param name="sValMax">maximum</param>
        /// <param name="sNomRubrique"></param>
        /// <returns></returns>
        public string construitConditionBetween(string sValMin, string sValMax, string sNomRubrique)
        {
            // A missing bound turns the range into a one-sided comparison: ("A", "") gives "X >=
            // 'A'" and ("", "Z") gives "X <= 'Z'".
            if (!string.IsNullOrEmpty(sValMin) && string.IsNullOrEmpty(sValMax))
            {
                
                return sNomRubrique + " >= " + Quote(sValMin);              
            }
            else if (string.IsNullOrEmpty(sValMin) && !string.IsNullOrEmpty(sValMax))
            {
               
                return sNomRubrique + " <= " + Quote(sValMax);                
            }
            else
            {
                // Reached when both bounds are set, and also when both are empty, which yields "X
                // between '' and ''".
                return sNomRubrique + " between " + Quote(sValMin) + " and " + Quote(sValMax);
            }
        }

        /// <summary>
        /// Construit une condition qui permet de de couvrir un intervalle ouvert 
        /// </summary>
        /// <param name="ValMin">minimum</param>
        /// <param name="ValMax">maximum</param>
        /// <param name="sNomRubrique"></param>
        /// <returns></returns>
        public string construitConditionBetween(long ValMin, long ValMax, string sNomRubrique)
        {
            // Zero means "no bound" here: (5, 0) gives "X >= 5" and (0, 9) gives "X <= 9".
            if (ValMin != 0 && ValMax == 0)
            {
                return sNomRubrique + " >= " + ValMin.ToString();
            }
            else if (ValMin == 0 && ValMax != 0)
            {
                return sNomRubrique + " <= " + ValMax.ToString();
            }
            else
            {
                // Both non-zero, or both zero, which gives "X between 0 and 0"; a real bound of 0
                // cannot be expressed on its own side.
                return sNomRubrique + " between " + ValMin.ToString() + " and " + ValMax.ToString();
            }
        }

        
        public string construitConditionEgal(string sValeur, string sNomRubrique)
        {
            
            return sNomRubrique + "=" + Quote(sValeur);            
        }

        public string construitConditionEgal(int iValeur, string sNomRubrique)
        {            
            return sNomRubrique + "=" + iValeur.ToString();            
        }
        public string construitConditionEgal(decimal rValeur, string sNomRubrique)
        {            
            // Invariant culture keeps the decimal point, so 1.5 is written "1.5" and not "1,5"
            // under a French culture.
            return sNomRubrique + "=" + rValeur.ToString(System.Globalization.CultureInfo.InvariantCulture);            
        }
        public string construitConditionEgal(bool bValeur, string sNomRubrique)
        {            
            // bool.ToString writes True or False, so the column must accept those literals.
            return sNomRubrique + "=" + bValeur.ToString();            
        }

        /// <summary>
        /// Joins two fragments with operateur, defaulting to AND. A blank side is dropped, so
        /// conditions can be built up starting from an empty string.
        /// </summary>
        public string ajouteCondition(string condition, string conditionsup, string operateur = "AND")
        {
            if (string.IsNullOrWhiteSpace(condition))
            {
                return conditionsup;
            }
            if (string.IsNullOrWhiteSpace(conditionsup))
            {
                return condition;
            }
            
            // No parentheses are added, so mixing AND and OR across calls follows SQL precedence;
            // "a OR b" then AND c gives "a OR b AND c".
            return condition + " "+operateur+" " + conditionsup;
        }
    }

   
}

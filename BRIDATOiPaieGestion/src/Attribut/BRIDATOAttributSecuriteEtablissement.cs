/*
 * Restricts tables by establishment through a WHERE condition alone, with no join. The condition
 * comes from BRIDATOTableWuser_droit.genereConditionSQLSecurite for the connected user and the
 * Etablissement code, and is empty when no user is set.
 */
using BRIDATO.SQL;
using BRIDATO.iPaie.Gestion.Securite;
using System;

namespace BRIDATO.iPaie.Gestion.Attribut
{
    /// <summary>
    /// Security attribute for establishments: WHERE condition only, built for each user on every call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    class BRIDATOAttributSecuriteEtablissement : Attribute, IACDAttributSecurite
    {
        static string sCond = "";
        static long userId;

        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            // The cast throws InvalidCastException unless the connection is a BRIDATOBddiPaieCnx.
            BRIDATOBddiPaieCnx c = (BRIDATOBddiPaieCnx)cnx;
            // A zero or negative user id means no user filtering, so an empty condition is
            // returned.
            if (c.UserIdISuite > 0)
            {
                if (c.UserIdISuite != userId)
                {
                    return BRIDATOTableWuser_droit.genereConditionSQLSecurite(cnx, c.UserIdISuite, CodeSecuriteTable.Etablissement);
                }
                return sCond;
            }
            else
                return "";
        }

        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            // Null tells the caller that this filter needs no join table.
            return null;
        }
    }
}

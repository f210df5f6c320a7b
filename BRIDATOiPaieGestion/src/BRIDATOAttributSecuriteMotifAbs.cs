/*
 * Restricts tables by absence reason through a WHERE condition alone, with no join and no join
 * tables. For each call with a positive user id, the condition is generated anew from the user's
 * rights for the Motif_Absence code.
 */
using BRIDATO.SQL;
using BRIDATO.iPaie.Gestion.Securite;
using System;

namespace BRIDATO.iPaie.Gestion
{
    [AttributeUsage(AttributeTargets.Class)]
    class BRIDATOAttributSecuriteMotifAbs : Attribute, IACDAttributSecurite
    {
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            // The cast throws InvalidCastException unless the connection is a BRIDATOBddiPaieCnx;
            // a user id of zero or less gives an empty condition.
            BRIDATOBddiPaieCnx c = (BRIDATOBddiPaieCnx)cnx;
            if (c.UserIdISuite > 0)
            {
                return BRIDATOTableWuser_droit.genereConditionSQLSecurite(cnx, c.UserIdISuite, CodeSecuriteTable.Motif_Absence);
            }
            else
                return "";
        }
        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            return null;
        }
    }
}

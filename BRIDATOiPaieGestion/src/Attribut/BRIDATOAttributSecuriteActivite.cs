/*
 * Restricts a secured table to allowed activities by joining it to ACTIVITE_FILTREE on ACT_ID,
 * with no WHERE part; ACTIVITE_FILTREE is also reported as its join table.
 */
using BRIDATO.SQL;
using BRIDATO.iPaie.Gestion.Securite;
using System;

namespace BRIDATO.iPaie.Gestion.Attribut
{
    [AttributeUsage(AttributeTargets.Class)]
    class BRIDATOAttributSecuriteActivite : Attribute, IACDAttributSecurite
    {
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
                // The alias is prefixed so the join fits an aliased query: alias S gives
                // "S.ACT_ID=ACTIVITE_FILTREE.ACT_ID".
                return " JOIN ACTIVITE_FILTREE ON (" + tableASecuriser.sNomAlias + ".ACT_ID=ACTIVITE_FILTREE.ACT_ID)";
        }

        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
                return "";
        }
        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            return new string[] { "ACTIVITE_FILTREE" };
        }
    }
}

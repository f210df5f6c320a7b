/*
 * Maps one row of the LOG table to public fields, each tagged with its column name, and links the
 * record to BRIDATOTableLog through getTypeBRIDATOTable.
 */
using BRIDATO.Util;
using System;
using BRIDATO.SQL;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Enregistrement  BASE
    /// </summary>
    [BRIDATOAttributTableBdd("LOG")]
    public class BRIDATOEnrLog : BRIDATOEnr
    {
        /// <summary>
        /// Only this field passes three more arguments to the column attribute than the plain
        /// mappings below.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOG_ID", true, null, true)]
        public long idId;

        [BRIDATOAttributRubriqueBdd("REP_ID")]
        public long idRep;

        [BRIDATOAttributRubriqueBdd("LOG_TABLE")]
        public string sTable;

        [BRIDATOAttributRubriqueBdd("LOG_I_TYPEREQ")]


        public int iTypereq;

        [BRIDATOAttributRubriqueBdd("LOG_DATE")]
        public string sDate;

        [BRIDATOAttributRubriqueBdd("LOG_HEURE")]
        public string sHeure;

        [BRIDATOAttributRubriqueBdd("LOG_NOM_PRIMARY")]
        public string sNomPrimary;

        [BRIDATOAttributRubriqueBdd("LOG_MEMO_SQL")]
        public string sRequete;

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableLog);
        }


    }
}

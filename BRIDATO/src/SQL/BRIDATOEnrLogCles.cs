/*
 * Maps one row of LOG_CLES to fields tagged with their column names and ties the record to
 * BRIDATOTableLogCles; idLog reads the same LOG_ID column name that BRIDATOEnrLog uses for its
 * first mapping.
 */
using BRIDATO.Util;
using System;
using BRIDATO.SQL;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Enregistrement  BASE
    /// </summary>
    [BRIDATOAttributTableBdd("LOG_CLES")]
    class BRIDATOEnrLogCles : BRIDATOEnr
    {
        /// <summary>
        /// Unlike every other field here, idId is private, so code outside this class cannot read
        /// or set it directly.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOGCLES_ID", true, null, true)]
        private long idId;

        [BRIDATOAttributRubriqueBdd("LOG_ID")]
        public long idLog;

        [BRIDATOAttributRubriqueBdd("LOGCLES_PRIMARY_VAL")]
        public string sPrimaryVal;

        [BRIDATOAttributRubriqueBdd("COL_CODE")]
        public string sColCode;

        [BRIDATOAttributRubriqueBdd("ADR_ID")]
        public long idAdr;

        [BRIDATOAttributRubriqueBdd("EXO_CODE")]
        public string sExoCode;
        
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableLogCles);
        }

    }
}

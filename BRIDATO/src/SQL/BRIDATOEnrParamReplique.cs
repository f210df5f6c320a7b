/*
 * Maps one PARAM_REPLIQUE row to tagged fields, ties it to BRIDATOTableParamReplique and derives
 * three flags from the text of the filter column.
 */
using BRIDATO.Util;
using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Enregistrement  BASE
    /// </summary>
    [BRIDATOAttributTableBdd("PARAM_REPLIQUE")]
    class BRIDATOEnrParamReplique : BRIDATOEnr
    {
        /// <summary>
        /// This is the only field whose column attribute takes a second argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PARAMREP_TABLE",true)]
        public string sTable;

        [BRIDATOAttributRubriqueBdd("PARAMREP_RUBRIQUE")]
        public string sRubriquesFiltre;

        [BRIDATOAttributRubriqueBdd("PARAMREP_RUBRIQUELIAISON")]
        public string sRubriquesLiée;

        [BRIDATOAttributRubriqueBdd("PARAMREP_TABLEMAITRE")]
        public string sTableMaitre;

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableParamReplique);
        }
        /// <summary>
        /// Each flag is a case-sensitive substring test on sRubriquesFiltre: with
        /// "ADR_ID,EXO_CODE", bAdrId and bExoCode are true and bColCode is false; a null filter
        /// makes all three throw.
        /// </summary>
        public  bool bAdrId => sRubriquesFiltre.Contains("ADR_ID");
        public bool bExoCode => sRubriquesFiltre.Contains("EXO_CODE");
        public bool bColCode => sRubriquesFiltre.Contains("COL_CODE");

    }
}

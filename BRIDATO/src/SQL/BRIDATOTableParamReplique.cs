/*
 * Loads replication settings: it selects the records whose PARAMREP_RUBRIQUE is not empty and
 * indexes them by sTable into a dictionary that BRIDATOSync caches. ToDictionary throws
 * ArgumentException if two selected records share the same sTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Table du parametrage de la replication
    /// </summary>
    class BRIDATOTableParamReplique : BRIDATOTable<BRIDATOEnrParamReplique>
    {
        public BRIDATOTableParamReplique(BRIDATOBddCnx bddcnx): base(bddcnx, false)
        {
        }
        #region Overrides of BRIDATOTable<BRIDATOEnrParamReplique>

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrParamReplique);
        }

        #endregion


        public Dictionary<string,BRIDATOEnrParamReplique> recupParametrageReplique()
        {
            //recupere les parametres du nomade
            SQLSelectEnregistrements("PARAMREP_RUBRIQUE<>''");

            Dictionary<string, BRIDATOEnrParamReplique> dicoRetour = enregistrements.ToDictionary(T => T.sTable, U => U);

            return dicoRetour;
        }
    }
}

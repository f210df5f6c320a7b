/*
 * Gives BRIDATOSync a table over BRIDATOEnrLog headers: SauvegardeLog hands a header to the
 * inherited save and returns the record it yields, from which the caller reads the new idId. The
 * constructor clears _bLogRequeteSiNomade.
 */
using System;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Table des log
    /// </summary>
    class BRIDATOTableLog : BRIDATOTable<BRIDATOEnrLog>
    {
        public BRIDATOTableLog(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
            this._bLogRequeteSiNomade=false;
        }
        #region Overrides of BRIDATOTable<BRIDATOEnrLog>

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLog);
        }

        #endregion

        internal BRIDATOEnrLog SauvegardeLog(BRIDATOEnrLog log)
        {
            return SauvegardeEnregistrement(log);
        }
    }
}

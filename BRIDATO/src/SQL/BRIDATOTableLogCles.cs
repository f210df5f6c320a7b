/*
 * Gives BRIDATOSync a table over BRIDATOEnrLogCles rows: SauvegardeCles passes a whole array of
 * keys to the inherited batch save in a single call. The constructor clears _bLogRequeteSiNomade,
 * as the log table does.
 */
using System;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Table des cles des log
    /// </summary>
    class BRIDATOTableLogCles : BRIDATOTable<BRIDATOEnrLogCles>
    {
        public BRIDATOTableLogCles(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
            this._bLogRequeteSiNomade = false;
        }
        #region Overrides of BRIDATOTable<BRIDATOEnrLogCles>

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLogCles);
        }

        #endregion

        internal void SauvegardeCles(BRIDATOEnrLogCles[] cles)
        {
            SauvegardeEnregistrements(cles);
        }
    }
}

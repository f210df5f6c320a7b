/*
 * A payment method as a code, with its label looked up through BRIDATOChaine when built from a
 * code.
 */
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    public class BRIDATOReglement
    {
        public string sCode;
        public string sLibelle;
        public BRIDATOReglement()
        {
        }
        /// <summary>
        /// The label is resolved once, here, and is not refreshed if sCode is later changed.
        /// </summary>
        public BRIDATOReglement(string code)
        {
            sLibelle = BRIDATOChaine.getlibelleReglement(code);
            sCode = code;
        }
    }
}

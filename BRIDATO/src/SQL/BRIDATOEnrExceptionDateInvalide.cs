/*
 * Exception type derived from BRIDATOException; its constructor only forwards the message to the
 * base.
 */
using BRIDATO.Util;
using System;

namespace BRIDATO.SQL
{
    [Serializable]
    public class BRIDATOEnrExceptionDateInvalide : BRIDATOException
    {
        public BRIDATOEnrExceptionDateInvalide(string psMessage)
            : base(psMessage)
        {
        }
    }
}

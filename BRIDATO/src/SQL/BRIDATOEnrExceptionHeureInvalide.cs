/*
 * A second BRIDATOException subtype; its single constructor only passes the given message to the
 * base.
 */
using BRIDATO.Util;
using System;

namespace BRIDATO.SQL
{
    [Serializable]
    public class BRIDATOEnrExceptionHeureInvalide : BRIDATOException
    {
        public BRIDATOEnrExceptionHeureInvalide(string psMessage)
            : base(psMessage)
        {
        }
    }
}

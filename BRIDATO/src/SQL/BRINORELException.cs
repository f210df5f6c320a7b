/*
 * Error that carries the failing SQL text: getMessage appends the query under the base message,
 * and faultException throws this object wrapped in a WCF FaultException.
 */
using BRIDATO.Util;
using System;
using System.ServiceModel;

namespace BRIDATO.SQL
{
    [Serializable]
    public class BRINORELException : BRIDATOErrorException
    {
        public string sSQL;

        public BRINORELException(string psMessage, string psSQL) : base(psMessage)
        {
            this.sSQL = psSQL;
        }

        public override string getMessage()
        {
            return sMessage + "\n\nRequête en erreur :\n" + sSQL;
        }

        public override void faultException()
        {
            throw new FaultException<BRINORELException>(this);
        }
    }
}

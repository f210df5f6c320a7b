/*
 * Serializable error payload carrying a message; faultException throws the object itself wrapped
 * in a WCF FaultException<T>, so the message can reach a service client as a typed fault.
 */
using System;
using System.ServiceModel;

namespace BRIDATO.Util
{
    [Serializable]
    public class BRIDATOErrorException
    {
        public string sMessage;

        public BRIDATOErrorException()
        {
        }
        public BRIDATOErrorException(string psMessage)
        {
            sMessage = psMessage;
        }

        public virtual string getMessage()
        {
            return sMessage;
        }
        public virtual void faultException()
        {
            throw new FaultException<BRIDATOErrorException>(this);
        }
    }
}

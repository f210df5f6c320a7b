/*
 * Application exception that logs its message through BRIDATOLog as soon as it is built. It keeps
 * a BRIDATOErrorException payload, a BRINOREL one when SQL text is given, and getMessage and
 * ToString read their message from it.
 */
using BRIDATO.Log;
using System;
namespace BRIDATO.Util
{
    public class BRIDATOException : ApplicationException
    {
        public BRIDATOErrorException exception;
        /// <summary>
        /// Set only by the two-argument constructor, which marks errors raised with SQL text.
        /// </summary>
        public bool bSQL = false;
      
        public BRIDATOException(String psMessage) : base(psMessage)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.Exception, BRIDATOEnumLogClasse.General, psMessage + "\r\n" + this.StackTrace);
            exception = new BRIDATOErrorException(psMessage);
        }
        public BRIDATOException(String psMessage, String psSql) : base(psMessage)
        {           
            bSQL = true;
            BRIDATOLog.Log(BRIDATOEnumLogMetier.Exception, BRIDATOEnumLogClasse.Requete, psMessage + " - " + psSql);
            // The SQL text and the stack trace go into the payload's second argument; the first
            // keeps only the message.
            exception = new SQL.BRINORELException(psMessage, psSql + "\r\n" + this.StackTrace);
        }
        public String getMessage()
        {
            return exception.getMessage();
        }
        public override string ToString()
        {
            return getMessage();
        }
    }
    class BRIDATOExceptionRubriqueInexistante : BRIDATOException
    {
        public BRIDATOExceptionRubriqueInexistante(String message) : base(message) { }
    }
    class BRIDATOExceptionTableInexistante : BRIDATOException
    {
        public BRIDATOExceptionTableInexistante(String message) : base(message) { }
    }
}

/*
 * Serializable base holding a connection that is excluded from serialization, so deserialized
 * copies have none.
 */
using System;

namespace BRIDATO.SQL
{
    [Serializable]
    public abstract class BRIDATOEntite
    {
        [NonSerialized]
        protected BRIDATOBddCnx cnx;

        public BRIDATOEntite() { }

        public BRIDATOEntite(BRIDATOBddCnx cnx)
        {
            this.cnx = cnx;
        }
    }
}

/*
 * Abstract base sharing a connection field, which the parameterless constructor leaves null.
 */
namespace BRIDATO.SQL
{
    public abstract class BRIDATOMetier
    {
        protected BRIDATOBddCnx cnx;

        public BRIDATOMetier()
        {
        }

        public BRIDATOMetier(BRIDATOBddCnx cnx)
        {
            this.cnx = cnx;
        }
    }
}

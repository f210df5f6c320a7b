namespace ProxyWdl
{
    /// <summary>
    /// Contient les règles de sécurité
    /// </summary>
    public class BRIDATOReglesSecurite
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public BRIDATOReglesSecurite()
        {

        }
    }
}

using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Accès aux collaborateurs de la base DiaClient.
    /// </summary>
    public class BRIDATOMetierCollab
    {
        private readonly BRIDATOTableCollab tableCollab;

        public BRIDATOMetierCollab(BRIDATOBddDiaClientCnx cnx)
        {
            tableCollab = new BRIDATOTableCollab(cnx);
        }

        /// <summary>
        /// Le collaborateur de ce code, ou null s'il n'existe pas.
        /// </summary>
        public BRIDATOEnrCollab getCollab(string code)
        {
            return tableCollab.SelectUnEnregistrement(code ?? "");
        }
    }
}

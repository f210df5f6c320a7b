using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Accès aux cabinets (table SOCIETE) de la base DiaClient.
    /// </summary>
    public class BRIDATOMetierCabinet
    {
        private readonly BRIDATOTableSociete tableSociete;

        public BRIDATOMetierCabinet(BRIDATOBddDiaClientCnx cnx)
        {
            tableSociete = new BRIDATOTableSociete(cnx);
        }

        /// <summary>
        /// Le cabinet de ce code société, ou null s'il n'existe pas.
        /// </summary>
        public BRIDATOEnrSociete getCabinet(string soccode)
        {
            return tableSociete.SelectUnEnregistrement(soccode ?? "");
        }
    }
}

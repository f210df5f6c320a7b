using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Accès au tableau de bord de la production paie (PP_TBORD) de la base DiaClient.
    /// </summary>
    public class BRIDATOMetierPptBord
    {
        private readonly BRIDATOTablePp_tbord tablePp_tbord;

        public BRIDATOMetierPptBord(BRIDATOBddDiaClientCnx cnx)
        {
            tablePp_tbord = new BRIDATOTablePp_tbord(cnx);
        }

        /// <summary>
        /// Les lignes qui répondent à l'un des filtres (les rubriques renseignées de chacun).
        /// </summary>
        public BRIDATOEnrPp_tbord[] recupPp_tbord(BRIDATOEnrPp_tbord[] filtres)
        {
            tablePp_tbord.SQLSelectEnregistrements(filtres);
            return tablePp_tbord.enregistrements;
        }

        /// <summary>
        /// Supprime la ligne d'identifiant idId.
        /// </summary>
        public bool SupprimePp_tbord(long idId)
        {
            return tablePp_tbord.DeleteEnregistrement(idId);
        }
    }
}

namespace BRIDATO.SQL
{
    /// <summary>
    /// Interface permettant de sécuriser une table
    /// </summary>
    public interface IACDAttributSecurite
    {
        /// <summary>
        /// Produire la jointure permettant d'accère à la table de sécurité
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="tableASecuriser"></param>
        /// <returns></returns>
        string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser);

        /// <summary>
        /// Produire le where permettant d'accèder à la table de sécurité
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="tableASecuriser"></param>
        /// <returns></returns>
        string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser);

        /// <summary>
        /// Donner la liste des noms des tables utilisées par le where et la jointure
        /// </summary>
        /// <param name="cnx"></param>
        /// <returns></returns>
        string[] getTablesJointureSecurite(BRIDATOBddCnx cnx);
    }
}

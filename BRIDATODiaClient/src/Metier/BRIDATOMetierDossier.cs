using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Accès aux dossiers clients (table ADRESSE) de la base DiaClient.
    /// </summary>
    public class BRIDATOMetierDossier
    {
        private readonly BRIDATOTableAdresse tableAdresse;

        public BRIDATOMetierDossier(BRIDATOBddDiaClientCnx cnx)
        {
            tableAdresse = new BRIDATOTableAdresse(cnx);
        }

        /// <summary>
        /// Le dossier d'identifiant adrid, avec sa société et son genre, ou null s'il n'existe pas.
        /// bavecsecurite : la sécurité que porte la table s'applique (aucune sinon).
        /// </summary>
        public BRIDATOEnrAdresse getDossier(long adrid, bool bavecsecurite)
        {
            return tableAdresse.SelectUnEnregistrement(adrid, bavecsecurite ? (bool?)null : false);
        }

        /// <summary>
        /// Le dossier de ce code, ou null s'il n'existe pas.
        /// </summary>
        public BRIDATOEnrAdresse getDossier(string code, bool bavecsecurite)
        {
            BRIDATOEnrAdresse dossier;
            if (string.IsNullOrEmpty(code)) return null;
            tableAdresse.SQLSelectEnregistrements(new BRIDATOEnrAdresse[] { new BRIDATOEnrAdresse { sCode = code } });
            if (!tableAdresse.premierEnregistrementExist(out dossier)) return null;
            return bavecsecurite ? getDossier(dossier.idId, true) : dossier;
        }
    }
}

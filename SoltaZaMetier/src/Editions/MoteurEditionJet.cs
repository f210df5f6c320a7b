namespace SoltaZa.Metier.Editions
{
    /// <summary>
    /// Engine backed by Jet files. The object exists only if the native creation succeeded.
    /// </summary>
    internal class MoteurEditionJet : MoteurEdition
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="MoteurEditionJet"/> pour se connecter avec des moteurs jet.
        /// </summary>
        /// <param name="rsCabinet">Raison sociale du cabinet.</param>
        /// <param name="repertoireCde">Répertoire des commandes.</param>
        /// <param name="bddDossier">Base de données dossier.</param>
        /// <param name="mdpDossier">Mot de passe dossier.</param>
        /// <param name="bddCommun">Base de données commun.</param>
        public MoteurEditionJet(string rsCabinet, string repertoireCde, string bddDossier, string mdpDossier, string bddCommun)
        {
            // On failure the constructor throws, so the caller never gets an object to dispose.
            if (CreerMoteurEditionJet(rsCabinet, repertoireCde, bddDossier, mdpDossier, bddCommun, out this.adrMoteur) != 0)
            {
                RenvoyerException("CreerMoteurEditionJet");
            }
        }
    }
}

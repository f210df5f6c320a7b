using SoltaZa.Entites.Dossier;

namespace SoltaZa.Metier
{
    /// <summary>
    /// Interface permettant de controller la correspondance des méthodes de la classe MetierEditionPaie.
    /// </summary>
    public interface IMetierEditionPaie
    {
        #region Methodes publiques

        /// <summary>
        /// Initialiser standard MySql.
        /// </summary>
        /// <param name="serveur">Serveur.</param>
        /// <param name="nomBase">Base de données.</param>
        /// <param name="utilisateur">Utilisateur.</param>
        /// <param name="motDePasse">Mot de passe.</param>
        void InitialiserStandardMySql(string serveur, string nomBase, string utilisateur, string motDePasse);

        /// <summary>
        /// Initialiser standard avec jet.
        /// </summary>
        /// <param name="repertoireCommun">Repertoire commun: Repertoire d'où sont localisé les fichier mdbs (BridatoStandard.mdb ...).</param>
        void InitialiserStandardJet(string repertoireCommun);

        /// <summary>
        /// A partir de là nous utilisons la base de données dossier.
        /// </summary>
        /// <param name="serveur">Serveur.</param>
        /// <param name="nomBase">Base de données.</param>
        /// <param name="utilisateur">Utilisateur.</param>
        /// <param name="motDePasse">Mot de passe.</param>
        void InitialiserDossierMySql(string serveur, string nomBase, string utilisateur, string motDePasse);

        /// <summary>
        /// A partir de là nous utilisons la base de données dossier.
        /// </summary>
        /// <param name="repertoireDossier">Repertoire du dossier.</param>
        void InitialiserDossierJet(string repertoireDossier);

        /// <summary>
        /// Editer DSN erreurs.
        /// </summary>
        /// <param name="dsnId">DSN id.</param>
        /// <param name="nomFichier">Fichier de destination.</param>
        /// <param name="filtres">Filtre pour les erreurs.</param>
        void EditerDsnErreurs(long dsnId, string nomFichier, string filtres);

        /// <summary>
        /// Editer le fichier DSN.
        /// </summary>
        /// <param name="fichierDsn">Fichier DSN.</param>
        /// <param name="nomFichier">Fichier de destination.</param>
        /// <param name="phaseDsn">Phase Dsn.</param>
        void EditerDsnFichier(string fichierDsn, string nomFichier, long phaseDsn);

        /// <summary>
        /// Editer la synthese d'une dsn.
        /// </summary>
        /// <param name="dsnId">Identifiant de la dsn.</param>
        /// <param name="nomFichier">Nom du fichier en destination.</param>
        /// <param name="secVersement">Présence section versement.</param>
        /// <param name="secRemuneration">Présence section rémunération.</param>
        /// <param name="secRevenuNet">Présence section revenu net.</param>
        /// <param name="secPrime">Présence section prime.</param>
        /// <param name="secActivite">Présence section activite.</param>
        /// <param name="secAutreRevenu">Présence section autre revenu.</param>
        /// <param name="secBaseAssujettie">Présence section base assujettie.</param>
        /// <param name="secCompltBaseAssujettie">Présence section complt base assujettie.</param>
        /// <param name="secCotisationIndiv">Présence section cotisation individ.</param>
        /// <param name="secDelcarationAT">Présence section déclaration AT.</param>
        /// <param name="secAutreSuspension">Présence section autre suspension.</param>
        /// <param name="secEntree">Présence section entrées.</param>
        /// <param name="secSortie">Présence section sorties.</param>
        /// <param name="secChangIndiv">Présence section changement individ.</param>
        /// <param name="secChangContrat">Présence section changement contrat.</param>
        void EditionSynthese(long dsnId, string nomFichier, bool secVersement, bool secRemuneration,
            bool secRevenuNet, bool secPrime, bool secActivite, bool secAutreRevenu, bool secBaseAssujettie,
            bool secCompltBaseAssujettie, bool secCotisationIndiv, bool secDelcarationAT,
            bool secAutreSuspension, bool secEntree, bool secSortie, bool secChangIndiv, bool secChangContrat);

        /// <summary>
        /// Edition du total des cotisations d'un cabinet.
        /// </summary>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">Date de début.</param>
        /// <param name="dateFin">Date de fin.</param>
        /// <param name="champ">Abréviation de la médecine professionnelle.</param>
        /// <param name="typeOps">Type d'ops.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        void EditerTotalCotisations(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest);

        /// <summary>
        /// Edition du détail des cotisations d'un cabinet.
        /// </summary>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">Date de début.</param>
        /// <param name="dateFin">Date de fin.</param>
        /// <param name="champ">Abréviation de la médecine professionnelle.</param>
        /// <param name="typeOps">Type d'ops.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        void EditerDetailCotisations(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest);

        /// <summary>
        /// Edition des cotisations par salarié d'un cabinet.
        /// </summary>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">Date de début.</param>
        /// <param name="dateFin">Date de fin.</param>
        /// <param name="champ">Abréviation de la médecine professionnelle.</param>
        /// <param name="typeOps">Type d'ops.</param>
        /// <param name="triParNom">Pour les cotisations d'un établissement: true si tri par nom false sinon, sinon false.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        void EditerCotisationsParSalarie(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, bool triParNom, string fichierDest);

        /// <summary>
        /// Edition des rémunérations annuelles.
        /// </summary>
        /// <param name="etablissementId">Id établissement.</param>
        /// <param name="salarieId">Id salarié (-1 si tous les salariés).</param>
        /// <param name="annee">Année de traitement.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        void EditerRemunerationAnnuelle(long etablissementId, long salarieId, int annee, string fichierDest);

        /// <summary>
        /// Edition des paiement à effectuer pour une déclaration.
        /// </summary>
        /// <param name="dsnId">Id DSN.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        void EditerPaiementsDeclaration(long dsnId, string fichierDest);

        /// <summary>
        /// Editer le prélèèment à la source des salariés.
        /// </summary>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">L a date de début de la période (au format AAAAMMJJ).</param>
        /// <param name="dateFin">La date de fin de la période (au format AAAAMMJJ).</param>
        /// <param name="champ">Le champ du contrat assocaié à la déclaration (attribut "03" de la balise "CAISSE_RETRAITE").</param>
        /// <param name="triParNom">Indique si le résultat doit être trié par nom et prénom (TRUE) ou non (FALSE).</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        void EditerPrelevementALaSource(long etablissementId, string dateDeb, string dateFin, string champ, bool triParNom, string fichierDest);

        /// <summary>
        ///  Édition des montants des honoraires.
        /// </summary>
        /// <param name="dsnId">Identifiant Dsn.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        void EditerHonoraires(long dsnId, string fichierDest);

        /// <summary>
        /// Edition du fichier XML d'activité partielle.
        /// </summary>
        /// <param name="fichierXml">Fichier xml en source.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        void EditerXmlActivitePartielle(string fichierXml, string fichierDest);

        #endregion Methodes publiques

        /// <summary>
        /// Nom du répertoire où sont générées les commandes.
        /// </summary>
        /// <remarks>Ce chemin ne sert que pour la référence aux documents de la commande.</remarks>
        string RepertoireCde { set; }

        /// <summary>
        /// Raison sociale du cabinet.
        /// </summary>
        string CabinetRs { set; }
    }
}

using SoltaZa.Entites.Dossier;

namespace SoltaZa.Metier
{
    /// <summary>
    /// Interface permettant de controller la correspondance des méthodes de la classe MetierDsn.
    /// </summary>
    public interface IMetierDsn
    {
        #region Methodes publiques

        /// <summary>
        /// Génération d'un fichier dsn.
        /// </summary>
        /// <param name="dsn">Dsn.</param>
        /// <param name="repertoireSortie">Répertoire de sortie.</param>
        /// <param name="envoiReel">Si c'est un envoi réel.</param>
        /// <returns>Le nom du fichier généré.</returns>
        string GenererDsn(SoltaZa.Entites.Dossier.Dsn dsn, string repertoireSortie, bool envoiReel);

        /// <summary>
        /// Générer DSNs.
        /// </summary>
        /// <param name="dsns">DSNs.</param>
        /// <param name="repertoireSortie">Répertoire de sortie.</param>
        /// <param name="envoiReel">Si c'est un envoi réel.</param>
        /// <param name="unFichierParDecl">Si c'est un fichier par declaration.</param>
        /// <returns>Le nom du fichier généré.</returns>
        string GenererDsns(SoltaZa.Entites.Dossier.Dsn[] dsns, string repertoireSortie, bool envoiReel, bool unFichierParDecl);

        /// <summary>
        /// Contrôler fichier.
        /// </summary>
        /// <param name="fichierAControler">Fichier à contrôler.</param>
        /// <param name="autoriseMajControleur">Si mise à jour controleur autorisée.</param>
        void ControlerFichier(string fichierAControler, bool autoriseMajControleur);

        /// <summary>
        /// Contrôler fichiers.
        /// </summary>
        /// <param name="fichiersAControler">Fichiers à contrôler.</param>
        /// <param name="autoriseMajControleur">Si mise à jour controleur autorisée.</param>
        void ControlerFichiers(string[] fichiersAControler, bool autoriseMajControleur);

        /// <summary>
        /// Controler dsn.
        /// </summary>
        /// <param name="idDsn">identifiant dsn.</param>
        /// <param name="repTemporaire">repertoire temporaire.</param>
        /// <param name="autoriseMajControleur">Si mise à jour controler autorisée.</param>
        void ControlerDsn(long idDsn, string repTemporaire, bool autoriseMajControleur);

        /// <summary>
        /// Versions controleur.
        /// </summary>
        /// <param name="phase">Phase de controle.</param>
        /// <returns>Le numéro de version du controleur.</returns>
        int VersionControleur(int phase);

        /// <summary>
        /// Liste des paiements à effectuer.
        /// </summary>
        /// <param name="etabId">Id établissement.</param>
        /// <param name="identifiantOps">Identifiant ops.</param>
        /// <param name="annee">Année déclaration.</param>
        /// <returns>La liste des versements ops.</returns>
        string ListePaiementOps(long etabId, string identifiantOps, int annee);

        /// <summary>
        /// DSN phase 3 générée.
        /// </summary>
        /// <param name="etabId">identifiant établissement.</param>
        /// <returns>Si une DSN de phase 3 a déjà été générée.</returns>
        bool PresenceDsnPhase3Generees(long etabId);

        /// <summary>
        /// Clotoruer déclaration.
        /// </summary>
        /// <param name="dsnId">Dsn Id.</param>
        /// <param name="etabIdVLU">Etablissement Id VLU.</param>
        void TerminerDeclaration(long dsnId, int etabIdVLU);

        /// <summary>
        /// Calculer versements ops d'une declaration de caisse.
        /// </summary>
        /// <param name="declCaisse">Déclaration caisse.</param>
        void CalculerVersementsOpsDeclarationCaisse(DeclarationCaisse declCaisse);

        /// <summary>
        /// Parses the named file and returns one row per payment key, plus one placeholder row for
        /// each establishment without a payment. The flag is copied into the Automatique field of
        /// every row.
        /// </summary>
        ValidationVersementOps[] ValiderFichierDsn(string nomfichier, bool pValidationVersementAuto);

        /// <summary>
        /// Point dépot par défaut pour un établissement et d'une période donnée.
        /// </summary>
        /// <param name="etablissementId">identifiant établissement.</param>
        /// <param name="dateMois">Date du mois AAAAMM.</param>
        /// <returns>Le point de depot par defaut.</returns>
        string PointDepotParDefaut(long etablissementId, string dateMois);

        /// <summary>
        /// Returns the last valid monthly DSN of the contract dated on or before dateLimite, given
        /// as YYYYMM.
        /// </summary>
        Entites.Dossier.Dsn TrouverDsnMensuellePrecedente(long idContrat, string dateLimite);

        #endregion Methodes publiques

        #region Proprietés
        /// <summary>
        /// Name of the calling program used by the implementation.
        /// </summary>
        string ProgAppelant
        {
            get;
            set;
        }
        /// <summary>
        /// Accès aux données.
        /// </summary>
        IMetierPaieAccesDonnees MetierAccesDonnees
        {
            // Must be set before any method that reads data. MetierDSNCT sets it when the facade
            // is initialised.
            get;
            set;
        }

        #endregion Proprietés
    }
}

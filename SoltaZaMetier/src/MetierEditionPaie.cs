using System.IO;
using Bridato.UtilsDivers;
using SoltaZa.Metier.Editions;

namespace SoltaZa.Metier {
    /// <summary>
    /// Métier pour créer les éditions de Paie DSN.
    /// Les propriétés devront être renseignées avant d'utiliser une édition
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class MetierEditionPaie : IMetierEditionPaie {
        /// <summary>
        /// Connection settings for the dossier base and the common base. They are read only when
        /// the engine is built, so changing them takes effect only through the Initialiser methods,
        /// which reset the engine.
        /// </summary>
        private string SrvDossier;
        private string BddDossier;
        private string UtilDossier;
        private string MdpDossier;
        private string SrvCommun;
        private string BddCommun;
        private string UtilCommun;
        private string MdpCommun;
        /// <summary>
        /// Set by the last Initialiser call, so that call alone decides whether the next engine is
        /// the MySql one or the Jet one.
        /// </summary>
        private bool estMySql;
        #region "Moteurs Edition

        private MoteurEdition moteurEdition;

        /// <summary>
        /// Propriété du moteur
        /// </summary>
        private MoteurEdition MoteurEdition {
            get {
                // The engine is built lazily from the current field values and then reused.
                // RepertoireCde and CabinetRs are also captured at this point, so setting them
                // after the first edition does not reach the engine until an Initialiser call
                // resets it.
                if(this.moteurEdition == null) {
                    if(this.estMySql) {
                        this.moteurEdition = new MoteurEditionMySql(
                            this.CabinetRs,
                            this.RepertoireCde,
                            this.SrvDossier,
                            this.BddDossier,
                            this.UtilDossier,
                            this.MdpDossier,
                            this.SrvCommun,
                            this.BddCommun,
                            this.UtilCommun,
                            this.MdpCommun
                        );
                    } else {
                        // Jet uses only file paths and the dossier password. The server and user
                        // fields are ignored here.
                        this.moteurEdition = new MoteurEditionJet(
                            this.CabinetRs,
                            this.RepertoireCde,
                            this.BddDossier,
                            this.MdpDossier,
                            this.BddCommun
                        );
                    }
                }
                return this.moteurEdition;
            }
        }

        /// <summary>
        /// re initialiser le moteur
        /// </summary>
        private void RazMoteurEdition(bool estSql) {
            // The kind is recorded before the null check, so it applies even when no engine has
            // been built yet.
            this.estMySql = estSql;
            if(this.moteurEdition == null) {
                return;
            }
            // The engine is disposed and dropped, so the next access to MoteurEdition rebuilds it
            // with the new settings.
            this.moteurEdition.Dispose();
            this.moteurEdition = null;
        }
        #endregion
        /// <summary>
        /// Destructeur de la paie dsn
        /// </summary>
        ~MetierEditionPaie() {
            // The finalizer releases an engine that is still open. Passing the current kind keeps
            // the flag unchanged.
            this.RazMoteurEdition(this.estMySql);
        }



        #region Méthodes publiques

        /// <summary>
        /// initialiser les paramètres de connexion à Mysql des fichiers de base commune
        /// </summary>
        public void InitialiserStandardMySql(string serveur, string nomBase, string utilisateur, string motDePasse) {
            // The common and dossier settings are set by separate calls, and each call resets the
            // engine. Both calls should be made before the first edition.
            this.SrvCommun = serveur;
            this.BddCommun = nomBase;
            this.UtilCommun = utilisateur;
            this.MdpCommun = motDePasse;
            this.RazMoteurEdition(true);
        }

        /// <summary>
        /// initialiser les paramètres de connexion à Mysql des fichiers de dossier
        /// </summary>
        public void InitialiserDossierMySql(string serveur, string nomBase, string utilisateur, string motDePasse) {
            this.SrvDossier = serveur;
            this.BddDossier = nomBase;
            this.UtilDossier = utilisateur;
            this.MdpDossier = motDePasse;
            this.RazMoteurEdition(true);
        }

        /// <summary>
        /// initialiser les paramètres de connexion à Jet des fichiers de base commune
        /// </summary>
        public void InitialiserStandardJet(string repertoireCommun) {
            this.SrvCommun = string.Empty;
            // For Jet, the base name is a full file path built from the given directory and a
            // fixed file name.
            this.BddCommun = Path.Combine(repertoireCommun, Constantes.BaseCPaieDsnJet);
            this.UtilCommun = string.Empty;
            this.MdpCommun = string.Empty;
            this.RazMoteurEdition(false);
        }

        /// <summary>
        /// initialiser les paramètres de connexion à Jet des fichiers de dossier
        /// </summary>
        public void InitialiserDossierJet(string repertoireDossier) {
            this.SrvDossier = string.Empty;
            this.BddDossier = Path.Combine(repertoireDossier, Constantes.BaseDossierDsnJet);
            this.UtilDossier = string.Empty;
            // The dossier Jet base always opens with a fixed password, whatever was set before.
            this.MdpDossier = Constantes.MdpDossierBridato;
            this.RazMoteurEdition(false);
        }
        #endregion
        #region "Méthodes priorétés"

        /// <summary>
        /// Propriété du chemin du répertoire des fichiers com
        /// </summary>
        public string RepertoireCde { get; set; }

        /// <summary>
        /// Propriété du nom du cabinet
        /// </summary>
        public string CabinetRs { get; set; }

        #endregion
        #region "Les éditions de Paie"

        /// <summary>
        /// Méthode pour l'édition de la liste des erreurs dans la Paie DSN
        /// </summary>
        public void EditerDsnErreurs(long dsnId, string nomFichier, string filtres) {
            // Any existing output file is removed first, so the engine always writes a new file.
            if(File.Exists(nomFichier)) {
                File.Delete(nomFichier);
            }
            this.MoteurEdition.EditerListeDesErreursDeclaration(dsnId, nomFichier, filtres);
        }

        /// <summary>
        /// Méthode pour l'édition de la paie DSN
        /// </summary>
        public void EditerDsnFichier(string fichierDsn, string nomFichier, long phaseDsn) {
            if(File.Exists(nomFichier)) {
                File.Delete(nomFichier);
            }
            this.MoteurEdition.EditerLeFichierDsn(fichierDsn, nomFichier);
        }

        /// <summary>
        /// Méthode pour l'édition de la synthèse
        /// </summary>
        public void EditionSynthese(
            long dsnId,
            string nomFichier,
            bool secVersement,
            bool secRemuneration,
            bool secRevenuNet,
            bool secPrime,
            bool secActivite,
            bool secAutreRevenu,
            bool secBaseAssujettie,
            bool secCompltBaseAssujettie,
            bool secCotisationIndiv,
            bool secDelcarationAT,
            bool secAutreSuspension,
            bool secEntree,
            bool secSortie,
            bool secChangIndiv,
            bool secChangContrat
        ) {
            this.MoteurEdition.EditerLaSynthese(
                dsnId,
                nomFichier,
                secVersement,
                secRemuneration,
                secRevenuNet,
                secPrime,
                secActivite,
                secAutreRevenu,
                secBaseAssujettie,
                secCompltBaseAssujettie,
                secCotisationIndiv,
                secDelcarationAT,
                secAutreSuspension,
                secEntree,
                secSortie,
                secChangIndiv,
                secChangContrat
            );
        }

        /// <summary>
        /// Méthode pour l'édition du totale des cotisations
        /// </summary>
        public void EditerTotalCotisations(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest) {
            // Dates, field and operation type are passed through unchanged as strings, so their
            // format is the engine's concern.
            this.MoteurEdition.EditerTotalDesCotisations(etablissementId, dateDeb, dateFin, champ, typeOps, fichierDest);
        }

        /// <summary>
        /// Méthode pour l'édition du détail des cotisations
        /// </summary>
        public void EditerDetailCotisations(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest) {
            this.MoteurEdition.EditerDetailDesCotisations(etablissementId, dateDeb, dateFin, champ, typeOps, fichierDest);
        }

        /// <summary>
        /// Méthode pour l'édition des cotisations pour chaque salarié
        /// </summary>
        public void EditerCotisationsParSalarie(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, bool triParNom, string fichierDest) {
            this.MoteurEdition.EditerLesCotisationsParSalarie(etablissementId, dateDeb, dateFin, champ, typeOps, triParNom, fichierDest);
        }

        /// <summary>
        /// Méthode pour l'édition de la rémunération annuelle pour un salarié
        /// </summary>
        public void EditerRemunerationAnnuelle(long etablissementId, long salarieId, int annee, string fichierDest) {
            this.MoteurEdition.EditerLaRemunerationAnnuelle(etablissementId, salarieId, annee, fichierDest);
        }

        /// <summary>
        /// Méthode pour l'édition des paiements de la déclaration
        /// </summary>
        public void EditerPaiementsDeclaration(long dsnId, string fichierDest) {
            this.MoteurEdition.EditerLesPaiementsDeclaration(dsnId, fichierDest);
        }

        /// <summary>
        /// Méthode pour l'édition du prélèvement à la source
        /// </summary>
        public void EditerPrelevementALaSource(long etablissementId, string dateDeb, string dateFin, string champ, bool triParNom, string fichierDest) {
            this.MoteurEdition.EditerLePrelevementALaSource(etablissementId, dateDeb, dateFin, champ, triParNom, fichierDest);
        }

        /// <summary>
        /// Méthode pour l'édition des honoraires
        /// </summary>
        public void EditerHonoraires(long dsnId, string fichierDest) {
            this.MoteurEdition.EditerLesHonoraires(dsnId, fichierDest);

        }
      
        /// <summary>
        /// Méthode pour l'édition du fichier XML d'activité partielle
        /// </summary>
        public void EditerXmlActivitePartielle(string fichierXml, string fichierDest) {
            this.MoteurEdition.EditerFichierXmlActivitePartielle(fichierXml, fichierDest);

        }
        #endregion
    }
}

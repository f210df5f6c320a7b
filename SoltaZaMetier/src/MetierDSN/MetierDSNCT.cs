using SoltaZa.Entites.Dossier;
using System;
using System.Linq;

namespace SoltaZa.Metier.MetierDSN
{
    /// <summary>
    /// Facade over MetierDsn that keeps the result of the last file validation, so callers can read
    /// it by count and index. Every method except ProgAppelant and the result readers needs
    /// InitialiserMetierDSN to have been called first; otherwise the call throws
    /// NullReferenceException.
    /// </summary>
    public class MetierDSNCT
    {
        /// <summary>
        /// Métier DSN.
        /// </summary>
        private MetierDsn metier;

        /// <summary>
        /// Programme appelant.
        /// </summary>
        private string progAppelant;

        /// <summary>
        /// Validation d'un fichier DSN.
        /// </summary>
        private ValidationVersementOps[] fValiderFichierDsn;

        #region Methodes publiques

        /// <summary>
        /// The property stores only its own field. It is not passed to the wrapped MetierDsn.
        /// </summary>
        public string ProgAppelant
        {
            // A null or empty value reads back as "BridatoPaie", so setting "" restores the
            // default.
            get => string.IsNullOrEmpty(progAppelant) ? "BridatoPaie" : progAppelant;
            set => progAppelant = value;
        }

        /// <summary>
        /// Génération d'un fichier dsn.
        /// </summary>
        /// <param name="dsn">Dsn.</param>
        /// <param name="repertoireSortie">Répertoire de sortie.</param>
        /// <param name="envoiReel">Si c'est un envoi réel.</param>
        /// <returns>Le nom du fichier généré.</returns>
        public string GenererDsn(Dsn dsn, string repertoireSortie, bool envoiReel)
        {
            return this.metier.GenererDsn(dsn, repertoireSortie, envoiReel);
        }

        /// <summary>
        /// Générer DSNs.
        /// </summary>
        /// <param name="dsns">DSNs.</param>
        /// <param name="repertoireSortie">Répertoire de sortie.</param>
        /// <param name="envoiReel">Si c'est un envoi réel.</param>
        /// <param name="unFichierParDecl">Si c'est un fichier par declaration.</param>
        /// <returns>Le nom du fichier généré.</returns>
        public string GenererDsns(Dsn[] dsns, string repertoireSortie, bool envoiReel, bool unFichierParDecl)
        {
            return this.metier.GenererDsns(dsns, repertoireSortie, envoiReel, unFichierParDecl);
        }

        /// <summary>
        /// Contrôler fichier.
        /// </summary>
        /// <param name="fichierAControler">Fichier à contrôler.</param>
        /// <param name="autoriseMajControleur">Si mise à jour controleur autorisée.</param>
        public void ControlerFichier(string fichierAControler, bool autoriseMajControleur)
        {
            this.metier.ControlerFichier(fichierAControler, autoriseMajControleur);
        }

        /// <summary>
        /// Contrôler fichiers.
        /// </summary>
        /// <param name="fichiersAControler">Fichiers à contrôler.</param>
        /// <param name="autoriseMajControleur">Si mise à jour controleur autorisée.</param>
        public void ControlerFichiers(string[] fichiersAControler, bool autoriseMajControleur)
        {
            this.metier.ControlerFichiers(fichiersAControler, autoriseMajControleur);
        }

        /// <summary>
        /// Controler dsn.
        /// </summary>
        /// <param name="idDsn">identifiant dsn.</param>
        /// <param name="repTemporaire">repertoire temporaire.</param>
        /// <param name="autoriseMajControleur">Si mise à jour controleur autorisée.</param>
        public void ControlerDsn(long idDsn, string repTemporaire, bool autoriseMajControleur)
        {
            this.metier.ControlerDsn(idDsn, repTemporaire, autoriseMajControleur);
        }

        /// <summary>
        /// Versions controleur.
        /// </summary>
        /// <param name="phase">Phase de controle.</param>
        /// <returns>Le numéro de version du controleur.</returns>
        public int VersionControleur(int phase)
        {
            return this.metier.VersionControleur(phase);
        }

        /// <summary>
        /// Liste des paiements à effectuer.
        /// </summary>
        /// <param name="etabId">Id établissement.</param>
        /// <param name="identifiantOps">Identifiant ops.</param>
        /// <param name="annee">Année déclaration.</param>
        /// <returns>La liste des versements ops.</returns>
        public string ListePaiementOps(long etabId, string identifiantOps, int annee)
        {
            return this.metier.ListePaiementOps(etabId, identifiantOps, annee);
        }

        /// <summary>
        /// DSN phase 3 générée.
        /// </summary>
        /// <param name="etabId">identifiant établissement.</param>
        /// <returns>Si une DSN de phase 3 a déjà été générée.</returns>
        public bool PresenceDsnPhase3Generees(long etabId)
        {
            return this.metier.PresenceDsnPhase3Generees(etabId);
        }

        /// <summary>
        /// Clotoruer déclaration.
        /// </summary>
        /// <param name="dsnId">Dsn Id.</param>
        /// <param name="etabIdVLU">Etablissement Id VLU.</param>
        public void TerminerDeclaration(long dsnId, int etabIdVLU)
        {
            this.metier.TerminerDeclaration(dsnId, etabIdVLU);
        }

        /// <summary>
        /// Traiter une declaration de caisse.
        /// </summary>
        /// <param name="declCaisse">Déclaration caisse.</param>
        public void CalculerVersementsOpsDeclarationCaisse(DeclarationCaisse declCaisse)
        {
            this.metier.CalculerVersementsOpsDeclarationCaisse(declCaisse);
        }

        /// <summary>
        /// Valider Fichier Dsn.
        /// </summary>
        /// <param name="nomfichier">Nom du fichier.</param>
        /// <param name="pValidationVersementAuto">Validation auto versement.</param>
        public void ValiderFichierDsn(string nomfichier, bool pValidationVersementAuto)
        {
            // Each call replaces the previous result. If validation throws, the earlier result
            // stays in place.
            this.fValiderFichierDsn = this.metier.ValiderFichierDsn(nomfichier, pValidationVersementAuto);
        }

        /// <summary>
        /// Retourner le nombre de versement validé.
        /// </summary>
        /// <returns>Nombre de versements DSN.</returns>
        public int CompterValiderFichierDsn()
        {
            // Returns 0 both before any validation and when the file yielded no row.
            return this.fValiderFichierDsn == null ? 0 : this.fValiderFichierDsn.Count();
        }

        /// <summary>
        /// Retourner le versement validé à l'index donné.
        /// </summary>
        /// <param name="index">index de l'objet dans le tableau.</param>
        /// <returns>Un objet correspondant à un versement DSN.</returns>
        public ValidationVersementOps RecupValiderFichierDsnParIndex(int index)
        {
            // Returns null only before any validation. Once a result exists, an index outside 0 to
            // count-1 throws IndexOutOfRangeException.
            return this.fValiderFichierDsn == null ? null : this.fValiderFichierDsn[index];
        }

        /// <summary>
        /// Point de dépot par défaut pour un établissement et d'une période donnée.
        /// </summary>
        /// <param name="etablissementId">identifiant établissement.</param>
        /// <param name="dateMois">Date du mois AAAAMM.</param>
        /// <returns>Le point de depot par defaut.</returns>
        public string PointDepotParDefaut(long etablissementId, string dateMois)
        {
            return this.metier.PointDepotParDefaut(etablissementId, dateMois);
        }

        /// <summary>
        /// Retourner la dernière dsn mensuelle valide inférieure ou égale à la date donnée en paramètre
        /// </summary>
        /// <param name="idContrat">identifiant contrat</param>
        /// <param name="dateLimite">date limite d'un dsn (format YYYYMM)</param>
        public Dsn TrouverDsnMensuellePrecedente(long idContrat, string dateLimite)
        {
            return this.metier.TrouverDsnMensuellePrecedente(idContrat, dateLimite);
        }

        #endregion Methodes publiques
        
        /// <summary>
        /// Initialise accèss aux données.
        /// </summary>
        public void InitialiserMetierDSN(MetierPaieAccesDonneesCT metierPaieAccesDonneesCT)
        {
            // Only MetierAccesDonnees is set, taken from the field of the given object. If that
            // object is null, this throws.
            this.metier = new MetierDsn
            {
                MetierAccesDonnees = metierPaieAccesDonneesCT.metier
            };
        }
    }
}

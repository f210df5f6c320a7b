using SoltaZa.Entites.Dossier;
using System;

namespace SoltaZa.Metier.Editions
{
    /// <summary>
    /// Facade over MetierEditionPaie. The databases and the folder settings must be set up before
    /// any report is printed.
    /// </summary>
    public class MetierEditionPaieCT
    {
        #region Fields

        /// <summary>
        /// Métier d'édition.
        /// </summary>
        private readonly MetierEditionPaie metier = new MetierEditionPaie();

        #endregion Fields

        #region Properties

        /// <summary>
        /// Stored here only. It reaches the report layer only when DefinirRepCdeCabinetRs is
        /// called.
        /// </summary>
        public string RepertoireCde
        {
            get;
            set;
        }

        /// <summary>
        /// Same as RepertoireCde: it has no effect until DefinirRepCdeCabinetRs copies it.
        /// </summary>
        public string CabinetRs
        {
            get; set;
        }
        #endregion Properties

        #region Methodes publiques

        /// <summary>
        /// Initialiser standard MySql.
        /// </summary>
        /// <param name="serveur">Serveur.</param>
        /// <param name="nomBase">Base de données.</param>
        /// <param name="utilisateur">Utilisateur.</param>
        /// <param name="motDePasse">Mot de passe.</param>
        public void InitialiserStandardMySql(string serveur, string nomBase, string utilisateur, string motDePasse)
        {
            // The common data can come from MySQL or from Jet. Which call was made last cannot be
            // told from this class.
            this.metier.InitialiserStandardMySql(serveur, nomBase, utilisateur, motDePasse);
        }

        /// <summary>
        /// Initialiser standard avec jet.
        /// </summary>
        /// <param name="repertoireCommun">Repertoire commun: Repertoire où sont localisé les fichier mdbs (BridatoStandard.mdb ...).</param>
        public void InitialiserStandardJet(string repertoireCommun)
        {
            this.metier.InitialiserStandardJet(repertoireCommun);
        }

        /// <summary>
        /// A partir de là nous utilisons la base de données dossier.
        /// </summary>
        /// <param name="serveur">Serveur.</param>
        /// <param name="nomBase">Base de données.</param>
        /// <param name="utilisateur">Utilisateur.</param>
        /// <param name="motDePasse">Mot de passe.</param>
        public void InitialiserDossierMySql(string serveur, string nomBase, string utilisateur, string motDePasse)
        {
            // The folder data is set up separately from the common data, so MySQL and Jet calls
            // can be mixed here.
            this.metier.InitialiserDossierMySql(serveur, nomBase, utilisateur, motDePasse);
        }

        /// <summary>
        /// A partir de là nous utilisons la base de données dossier.
        /// </summary>
        /// <param name="repertoireDossier">Répertoire du dossier.</param>
        public void InitialiserDossierJet(string repertoireDossier)
        {
            this.metier.InitialiserDossierJet(repertoireDossier);
        }

        /// <summary>
        /// Editer DSN erreurs.
        /// </summary>
        /// <param name="dsnId">DSN id.</param>
        /// <param name="nomFichier">Fichier de destination.</param>
        /// <param name="filtres">Filtre pour les erreurs.</param>
        public void EditerDsnErreurs(long dsnId, string nomFichier, string filtres)
        {
            this.metier.EditerDsnErreurs(dsnId, nomFichier, filtres);
        }

        /// <summary>
        /// Editer le fichier DSN.
        /// </summary>
        /// <param name="fichierDsn">Fichier DSN.</param>
        /// <param name="nomFichier">Fichier de destination.</param>
        /// <param name="phaseDsn">Phase Dsn.</param>
        public void EditerDsnFichier(string fichierDsn, string nomFichier, long phaseDsn)
        {
            this.metier.EditerDsnFichier(fichierDsn, nomFichier, phaseDsn);
        }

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
        public void EditionSynthese(long dsnId, string nomFichier, bool secVersement, bool secRemuneration,
            bool secRevenuNet, bool secPrime, bool secActivite, bool secAutreRevenu, bool secBaseAssujettie,
            bool secCompltBaseAssujettie, bool secCotisationIndiv, bool secDelcarationAT, bool secAutreSuspension,
            bool secEntree, bool secSortie, bool secChangIndiv, bool secChangContrat)
	    {
            // The sixteen flags are passed in the same order as the native export. Reordering any
            // of them here or in the interface would switch report sections without any compile
            // error.
            this.metier.EditionSynthese(dsnId, nomFichier, secVersement, secRemuneration, secRevenuNet, secPrime, secActivite, secAutreRevenu, secBaseAssujettie, secCompltBaseAssujettie, secCotisationIndiv, secDelcarationAT, secAutreSuspension, secEntree, secSortie, secChangIndiv, secChangContrat);
        }

        /// <summary>
        /// Edition du total des cotisations d'un cabinet.
        /// </summary>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">Date de début.</param>
        /// <param name="dateFin">Date de fin.</param>
        /// <param name="champ">Abréviation de la médecine professionnelle.</param>
        /// <param name="typeOps">Type d'ops.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerTotalCotisations(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest)
        {
            this.metier.EditerTotalCotisations(etablissementId, dateDeb, dateFin, champ, typeOps, fichierDest);
        }

        /// <summary>
        /// Edition du détail des cotisations d'un cabinet.
        /// </summary>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">Date de début.</param>
        /// <param name="dateFin">Date de fin.</param>
        /// <param name="champ">Abréviation de la médecine professionnelle.</param>
        /// <param name="typeOps">Type d'ops.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerDetailCotisations(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest)
        {
            this.metier.EditerDetailCotisations(etablissementId, dateDeb, dateFin, champ, typeOps, fichierDest);
        }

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
        public void EditerCotisationsParSalarie(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, bool triParNom, string fichierDest)
        {
            this.metier.EditerCotisationsParSalarie(etablissementId, dateDeb, dateFin, champ, typeOps, triParNom, fichierDest);
        }

        /// <summary>
        /// Edition des rémunérations annuelles.
        /// </summary>
        /// <param name="etablissementId">Id établissement.</param>
        /// <param name="salarieId">Id salarié (-1 si tous les salariés).</param>
        /// <param name="annee">Année de traitement.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerRemunerationAnnuelle(long etablissementId, long salarieId, int annee, string fichierDest)
        {
            this.metier.EditerRemunerationAnnuelle(etablissementId, salarieId, annee, fichierDest);
        }

        /// <summary>
        /// Edition des paiement à effectuer pour une déclaration.
        /// </summary>
        /// <param name="dsnId">Id DSN.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerPaiementsDeclaration(long dsnId, string fichierDest)
        {
            this.metier.EditerPaiementsDeclaration(dsnId, fichierDest);
        }

        /// <summary>
        /// Edition des montants dus sur chaque salariés.
        /// </summary>
        /// <param name="etablissementId">Id entreprise.</param>
        /// <param name="dateDeb">Date début.</param>
        /// <param name="dateFin">Date fin.</param>
        /// <param name="champ">Champ.</param>
        /// <param name="triParNom">Tri par nom des salariés.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerPrelevementALaSource(long etablissementId, string dateDeb, string dateFin, string champ, bool triParNom, string fichierDest)
        {
            this.metier.EditerPrelevementALaSource(etablissementId, dateDeb, dateFin, champ, triParNom, fichierDest);
        }

        /// <summary>
        ///  Édition des montants des honoraires.
        /// </summary>
        /// <param name="dsnId">Identifiant Dsn.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerHonoraires(long dsnId, string fichierDest)
        {
            this.metier.EditerHonoraires(dsnId, fichierDest);
        }

        /// <summary>
        /// Edition du fichier XML d'activité partielle.
        /// </summary>
        /// <param name="fichierXml">Fichier xml en source.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerXmlActivitePartielle(string fichierXml, string fichierDest)
        {
            this.metier.EditerXmlActivitePartielle(fichierXml, fichierDest);
        }
        /// <summary>
        /// Définition du répertoire des commandes et de la raison sociale du cabinet.
        /// </summary>
        public void DefinirRepCdeCabinetRs()
        {
            this.metier.CabinetRs = this.CabinetRs;
            this.metier.RepertoireCde = this.RepertoireCde;
        }

        #endregion Methodes publiques
    }
}

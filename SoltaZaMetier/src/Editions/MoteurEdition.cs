using Bridato.UtilsDivers.LiaisonDelphi;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SoltaZa.Metier.Editions
{
    /// <summary>
    /// Owns one native report engine, held by its address in adrMoteur. Subclasses create it in
    /// their constructor, and Dispose releases it. Every report method checks the native return
    /// code and throws on any value other than 0.
    /// </summary>
    internal abstract class MoteurEdition : IDisposable
    {
        #region Fields

        #region Constants

        /// <summary>
        /// Edition DSN dll.
        /// </summary>
        public const string EditionDsnDll = "BridatoEditionDsn.dll";

        #endregion Constants

        /// <summary>
        /// Adresse du moteur des éditions.
        /// </summary>
        private protected uint adrMoteur;

        #endregion Fields

        #region DollImport

        /// <summary>
        /// Libérer le moteur d'édition.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <returns>0 si ok.</returns>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint LibererMoteurEdition(uint adrMoteur);

        /// <summary>
        /// Créer le moteur d'édition avec la base jet.
        /// </summary>
        /// <param name="rsCabinet">Raison sociale du cabinet.</param>
        /// <param name="repertoireCde">Répertoire des commandes.</param>
        /// <param name="bddDossier">Base de données dossier.</param>
        /// <param name="mdpDossier">Mot de passe dossier.</param>
        /// <param name="bddCommun">Base de données commun.</param>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <returns>0 si ok.</returns>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint CreerMoteurEditionJet(string rsCabinet, string repertoireCde, string bddDossier, string mdpDossier, string bddCommun, out uint adrMoteur);

        /// <summary>
        /// Créer le moteur d'édition avec la base MySql.
        /// </summary>
        /// <param name="rsCabinet">Raison sociale du cabinet.</param>
        /// <param name="repertoireCde">Répertoire des commandes.</param>
        /// <param name="srvDossier">Serveur du dossier.</param>
        /// <param name="bddDossier">Base de données dossier.</param>
        /// <param name="utilDossier">Utilisateur du dossier.</param>
        /// <param name="mdpDossier">Mot de passe dossier.</param>
        /// <param name="srvCommun">Serveur commun.</param>
        /// <param name="bddCommun">Base de données commun.</param>
        /// <param name="utilCommun">Utilisateur commun.</param>
        /// <param name="mdpCommun">Mot de passe commun.</param>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <returns>0 si ok.</returns>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint CreerMoteurEditionMySql(string rsCabinet, string repertoireCde,
          string srvDossier, string bddDossier, string utilDossier, string mdpDossier,
          string srvCommun, string bddCommun, string utilCommun, string mdpCommun, out uint adrMoteur);

        /// <summary>
        /// Retourner message erreur.
        /// </summary>
        /// <param name="buff">Buffer pour récupérer le message d'erreur.</param>
        /// <param name="idx">Index dans le buffer.</param>
        /// <param name="tailleBuff">Taille du buffer.</param>
        /// <returns>Le nombre de bytes renvoyq.</returns>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern int RetournerMessageErreur(byte[] buff, int idx, int tailleBuff);

        /// <summary>
        /// Edition de la liste des erreurs d'une déclaration.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="id">Id Dsn .</param>
        /// <param name="fichierDest">Fichier destinataire.</param>
        /// <param name="filtres">Filtre pour les blocs: liste des moteurs à considérer séparée par virgules ou point virgules.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerListeErreursDeclaration(uint adrMoteur, long id, string fichierDest, string filtres);

        /// <summary>
        /// Edition d'un fichier DSN au format pdf.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="fichierSrc">Fichier dsn source.</param>
        /// <param name="fichierDest">Fichier destinataire.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerFichierDsn(uint adrMoteur, string fichierSrc, string fichierDest);

        /// <summary>
        /// Edition de la synthese du contenu d'un fichier DSN.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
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
        /// <param name="secDeclarationAT">Présence section déclaration AT.</param>
        /// <param name="secAutreSuspension">Présence section autre suspension.</param>
        /// <param name="secEntree">Présence section entrées.</param>
        /// <param name="secSortie">Présence section sorties.</param>
        /// <param name="secChangIndiv">Présence section changement individ.</param>
        /// <param name="secChangContrat">Présence section changement contrat.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerSynthese(uint adrMoteur, long dsnId, string nomFichier, bool secVersement, bool secRemuneration,
            bool secRevenuNet, bool secPrime, bool secActivite, bool secAutreRevenu, bool secBaseAssujettie,
            bool secCompltBaseAssujettie, bool secCotisationIndiv, bool secDeclarationAT, bool secAutreSuspension,
            bool secEntree, bool secSortie, bool secChangIndiv, bool secChangContrat);

        /// <summary>
        /// Edition du total des cotisations d'un cabinet.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">Date de début.</param>
        /// <param name="dateFin">Date de fin.</param>
        /// <param name="champ">Abréviation de la médecine professionnelle.</param>
        /// <param name="typeOps">Type d'ops.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerTotalCotisations(uint adrMoteur, long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest);

        /// <summary>
        /// Edition du détail des cotisations d'un cabinet.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">Date de début.</param>
        /// <param name="dateFin">Date de fin.</param>
        /// <param name="champ">Abréviation de la médecine professionnelle.</param>
        /// <param name="typeOps">Type d'ops.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerDetailCotisations(uint adrMoteur, long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest);

        /// <summary>
        /// Edition des cotisations par salarié d'un cabinet.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">Date de début.</param>
        /// <param name="dateFin">Date de fin.</param>
        /// <param name="champ">Abréviation de la médecine professionnelle.</param>
        /// <param name="typeOps">Type d'ops.</param>
        /// <param name="triParNom">Pour les cotisations d'un établissement: true si tri par nom false sinon, sinon false.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerCotisationsParSalarie(uint adrMoteur, long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, bool triParNom, string fichierDest);

        /// <summary>
        /// Edition des rémunérations annuelles.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="etablissementId">Id établissement.</param>
        /// <param name="salarieId">Id salarié (-1 si tous les salariés).</param>
        /// <param name="annee">Année de traitement.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerRemunerationAnnuelle(uint adrMoteur, long etablissementId, long salarieId, int annee, string fichierDest);

        /// <summary>
        /// Edition des paiement à effectuer pour une déclaration.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="dsnId">Id DSN.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerPaiementsDeclaration(uint adrMoteur, long dsnId, string fichierDest);

        /// <summary>
        /// Edition des montants dus sur chaque salariés.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="etablissementId">Id établissement.</param>
        /// <param name="dateDeb">Date début.</param>
        /// <param name="dateFin">Date fin.</param>
        /// <param name="champ">Champ.</param>
        /// <param name="triParNom">Tri par nom des salariés.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerPrelevementALaSource(uint adrMoteur, long etablissementId, string dateDeb, string dateFin, string champ, bool triParNom, string fichierDest);

        /// <summary>
        /// Edition du fichier XML d'activité partielle.
        /// </summary>
        /// <param name="adrMoteur">Adresse du moteur.</param>
        /// <param name="fichierXml">Fichier xml en source.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerXmlActivitePartielle(uint adrMoteur, string fichierXml, string fichierDest);

        /// <summary>
        /// Prints the fee report for one declaration. It returns 0 on success, like the other
        /// exports.
        /// </summary>
        [DllImport(EditionDsnDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        protected static extern uint EditerHonoraires(uint adrMoteur, long dsnId, string fichierDest);

        #endregion DollImport

        #region Methodes publiques

        /// <summary>
        /// Libérer le moteur d'édition.
        /// </summary>
        public void Dispose()
        {
            // Uses whatever address the constructor stored. A second Dispose passes the same
            // address again.
            LibererMoteurEdition(this.adrMoteur);

            // Passer le membre Finalize de l'objet actuel à tous les objets non gérés géré par l'objet actuel, afin que le garbage collector ne l'appelle pas
            GC.SuppressFinalize(this);
        }

        #endregion Methodes publiques

        #region Methodes privees

        /// <summary>
        /// Retourner le message d'erreur.
        /// </summary>
        /// <returns>Message d'erreur.</returns>
        protected static string RetournerMessageErreur()
        {
            int tailleBuffer = 200;

            byte[] buffer = new byte[tailleBuffer];
            string messageErreurs = string.Empty;

            int nbBytesRenvoyes;
            int index = 0;

            // The loop ends as soon as the native side returns 0 or a negative count. If nothing
            // is pending, the result is an empty string.
            while ((nbBytesRenvoyes = RetournerMessageErreur(buffer, index, tailleBuffer)) > 0)
            {
                // Each chunk is decoded on its own, so a multi-byte character split across two
                // chunks may come out garbled.
                messageErreurs += AppelDelphi.GetString(buffer, 0, nbBytesRenvoyes);
                // The index advances by the count returned, so the native side resumes where the
                // previous chunk ended.
                index += nbBytesRenvoyes;
            }

            return messageErreurs;
        }

        /// <summary>
        /// Renvoyer l'erreur dûe dans la méthode <paramref name="nomMethode"/>.
        /// </summary>
        /// <param name="nomMethode">Nom de la méthode où a eu lieu l'exception.</param>
        /// <exception cref="DelphiException">Exception delphi.</exception>
        protected static void RenvoyerException(string nomMethode)
        {
            // The message is read right after the failing call, before any other native call can
            // overwrite it.
            throw new DelphiException(EditionDsnDll, RetournerMessageErreur(), EditionDsnDll, nomMethode);
        }

        /// <summary>
        /// Editer listes erreurs declaration.
        /// </summary>
        /// <param name="id">Id de la déclaration.</param>
        /// <param name="fichierDest">Fichier demandé.</param>
        /// <param name="filtres">Filtres.</param>
        public void EditerListeDesErreursDeclaration(long id, string fichierDest, string filtres)
        {
            // Any nonzero code counts as a failure, and the partial output file, if any, is left
            // as it is.
            if (EditerListeErreursDeclaration(this.adrMoteur, id, fichierDest, filtres) != 0)
            {
                RenvoyerException("EditerListeErreursDeclaration");
            }
        }

        /// <summary>
        /// Editer le fichier dsn.
        /// </summary>
        /// <param name="fichierSrc">Fichier source.</param>
        /// <param name="fichierDest">Fichier destination.</param>
        public void EditerLeFichierDsn(string fichierSrc, string fichierDest)
        {
            if (EditerFichierDsn(this.adrMoteur, fichierSrc, fichierDest) != 0)
            {
                RenvoyerException("EditerFichierDsn");
            }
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
        /// <param name="secDeclarationAT">Présence section déclaration AT.</param>
        /// <param name="secAutreSuspension">Présence section autre suspension.</param>
        /// <param name="secEntree">Présence section entrées.</param>
        /// <param name="secSortie">Présence section sorties.</param>
        /// <param name="secChangIndiv">Présence section changement individ.</param>
        /// <param name="secChangContrat">Présence section changement contrat.</param>
        public void EditerLaSynthese(long dsnId, string nomFichier, bool secVersement, bool secRemuneration,
            bool secRevenuNet, bool secPrime, bool secActivite, bool secAutreRevenu, bool secBaseAssujettie,
            bool secCompltBaseAssujettie, bool secCotisationIndiv, bool secDeclarationAT, bool secAutreSuspension,
            bool secEntree, bool secSortie, bool secChangIndiv, bool secChangContrat)
        {
            // The argument order must match the native EditerSynthese export exactly, flag by
            // flag.
            if (EditerSynthese(this.adrMoteur, dsnId, nomFichier, secVersement, secRemuneration, secRevenuNet, secPrime, secActivite, secAutreRevenu, secBaseAssujettie, secCompltBaseAssujettie, secCotisationIndiv, secDeclarationAT, secAutreSuspension, secEntree, secSortie, secChangIndiv, secChangContrat) != 0)
            {
                RenvoyerException("EditerSynthese");
            }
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
        public void EditerTotalDesCotisations(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest)
        {
            if (EditerTotalCotisations(this.adrMoteur, etablissementId, dateDeb, dateFin, champ, typeOps, fichierDest) != 0)
            {
                RenvoyerException("EditerTotalCotisations");
            }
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
        public void EditerDetailDesCotisations(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, string fichierDest)
        {
            if (EditerDetailCotisations(this.adrMoteur, etablissementId, dateDeb, dateFin, champ, typeOps, fichierDest) != 0)
            {
                RenvoyerException("EditerDetailCotisations");
            }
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
        public void EditerLesCotisationsParSalarie(long etablissementId, string dateDeb, string dateFin, string champ, string typeOps, bool triParNom, string fichierDest)
        {
            if (EditerCotisationsParSalarie(this.adrMoteur, etablissementId, dateDeb, dateFin, champ, typeOps, triParNom, fichierDest) != 0)
            {
                RenvoyerException("EditerCotisationsParSalarie");
            }
        }

        /// <summary>
        /// Edition des rémunérations annuelles.
        /// </summary>
        /// <param name="etablissementId">Id établissement.</param>
        /// <param name="salarieId">Id salarié (-1 si tous les salariés).</param>
        /// <param name="annee">Année de traitement.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerLaRemunerationAnnuelle(long etablissementId, long salarieId, int annee, string fichierDest)
        {
            if (EditerRemunerationAnnuelle(this.adrMoteur, etablissementId, salarieId, annee, fichierDest) != 0)
            {
                RenvoyerException("EditerRemunerationAnnuelle");
            }
        }

        /// <summary>
        /// Edition des paiement à effectuer pour une déclaration.
        /// </summary>
        /// <param name="dsnId">Id DSN.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerLesPaiementsDeclaration(long dsnId, string fichierDest)
        {
            if (EditerPaiementsDeclaration(this.adrMoteur, dsnId, fichierDest) != 0)
            {
                RenvoyerException("EditerPaiementsDeclaration");
            }
        }

        /// <summary>
        /// Editer le prélèèment à la source des salariés.
        /// </summary>
        /// <param name="etablissementId">Identifiant établissement.</param>
        /// <param name="dateDeb">L a date de début de la période (au format AAAAMMJJ).</param>
        /// <param name="dateFin">La date de fin de la période (au format AAAAMMJJ).</param>
        /// <param name="champ">Le champ du contrat assocaié à la déclaration (attribut "03" de la balise "CAISSE_RETRAITE").</param>
        /// <param name="triParNom">Indique si le résultat doit être trié par nom et prénom (TRUE) ou non (FALSE).</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerLePrelevementALaSource(long etablissementId, string dateDeb, string dateFin, string champ, bool triParNom, string fichierDest)
        {
            if (EditerPrelevementALaSource(this.adrMoteur, etablissementId, dateDeb, dateFin, champ, triParNom, fichierDest) != 0)
            {
                RenvoyerException("EditerPrelevementALaSource");
            }
        }

        /// <summary>
        ///  Édition des montants des honoraires.
        /// </summary>
        /// <param name="dsnId">Identifiant Dsn.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerLesHonoraires(long dsnId, string fichierDest)
        {
            if (EditerHonoraires(this.adrMoteur, dsnId, fichierDest) != 0)
            {
                RenvoyerException("EditerHonoraires");
            }
        }

        /// <summary>
        /// Edition du fichier XML d'activité partielle.
        /// </summary>
        /// <param name="fichierXml">Fichier xml en source.</param>
        /// <param name="fichierDest">Fichier PDF de sortie.</param>
        public void EditerFichierXmlActivitePartielle(string fichierXml, string fichierDest)
        {
            if (EditerXmlActivitePartielle(this.adrMoteur, fichierXml, fichierDest) != 0)
            {
                RenvoyerException("EditerXmlActivitePartielle");
            }
        }

        #endregion Methodes privees
    }
}

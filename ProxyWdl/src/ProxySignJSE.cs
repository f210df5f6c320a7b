/*
 * Exposes electronic signing and sealing through a call-by-call interface that keeps state between
 * calls. Callers register signers, a stamp position and files through ajouteSignataire,
 * definiPositionTampon, ajouteDocumentASigner or ajouteDocumentASceller, then submit them with
 * signeDocuments or scelleDocuments. Each public method first clears errmsg and errmsgComplet,
 * checks the connection state inherited from ProxyBase, creates BRIDATOMetierJSE on demand and
 * delegates to it. Public methods other than the constructor catch exceptions: a failure leaves a
 * short message in errmsg, the exception text in errmsgComplet, and a sentinel return such as
 * false, null, an empty string or -1. JSE error log lines emitted during a call are also appended
 * to errmsg.
 */
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;
using System.IO;

namespace ProxyWdl
{
    public class ProxySignJSE : ProxyBase
    {
        /// <summary>
        /// Created in the constructor when Connect succeeds; otherwise the first method that needs
        /// it creates it.
        /// </summary>
        private BRIDATOMetierJSE metierJSE;

        /// <summary>
        /// These three lists are created on the first add and never emptied here, so each submit
        /// call sends everything added during the instance's lifetime.
        /// </summary>
        private List<BRIDATOScelleFileJSE> scelleFiles;

        private List<BRIDATOSigneFileJSE> signeFiles;

        private List<BRIDATOSignataireJSE> signataires;

        /// <summary>
        /// Optional. When it is unset, signeDocuments defaults it to page -1 and scelleDocuments to
        /// page 1, both with positionDefaut, and that default then stays for later calls.
        /// </summary>
        private BRIDATOPositionTamponJSE positionTampon;

        /// <summary>
        /// Short message of the last failure, plus any JSE error log lines appended by ecritLog.
        /// </summary>
        public string errmsg = "";

        /// <summary>
        /// Exception text only; validation failures leave it empty.
        /// </summary>
        public string errmsgComplet = "";

        /// <summary>
        /// If Connect fails, metierJSE stays null and later methods create it once their connection
        /// checks pass.
        /// </summary>
        public ProxySignJSE(string psUser, string psPass, string psServeur, string psBase)
        {
            raz();
            if (Connect(psUser, psPass, psServeur, psBase, false))
            {
                metierJSE = new BRIDATOMetierJSE(cnx);
            }
            // Adds ecritLog to the static multicast log callback. Each instance constructed adds
            // its own handler, and every handler receives each log message.
            BRIDATOLog.callbackLog = (BRIDATOLog.ecritLog)Delegate.Combine(BRIDATOLog.callbackLog, new BRIDATOLog.ecritLog(ecritLog));
        }

        public bool verifieAuthentification()
        {
            raz();
            try
            {
                // The checks run in sequence and each overwrites errmsg, so when several fail only
                // the last message is kept. For example, with no connection and no collaborator,
                // errmsg reads "Aucun collaborateur en cours".
                if (!cnx.isConnecte())
                {
                    errmsg = "Aucune connexion";
                }
                if (cnx.collabEnCours == null)
                {
                    errmsg = "Aucun collaborateur en cours";
                }
                if (!string.IsNullOrEmpty(errmsg))
                {
                    return false;
                }
                if (metierJSE == null)
                {
                    metierJSE = new BRIDATOMetierJSE(cnx);
                }
                return metierJSE.IsAuthApi(false);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la vérification de l'authentification";
                errmsgComplet = ex.Message;
                return false;
            }
        }

        public string recupereUrlAuthentification()
        {
            raz();
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Aucune connexion";
                }
                if (cnx.collabEnCours == null)
                {
                    errmsg = "Aucun collaborateur en cours";
                }
                if (!string.IsNullOrEmpty(errmsg))
                {
                    return "";
                }
                if (metierJSE == null)
                {
                    metierJSE = new BRIDATOMetierJSE(cnx);
                }
                // Returns the absolute form of the Uri from AuthApiJse; an empty string signals
                // failure.
                return metierJSE.AuthApiJse().AbsoluteUri;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récupération de l'url de génération des tokens";
                errmsgComplet = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// position is cast to BRIDATOEnumPositionJSE with no range check, and casting an int to an
        /// enum does not throw. The first call creates the stamp settings, and later calls
        /// overwrite them.
        /// </summary>
        public void definiPositionTampon(int page, int position)
        {
            raz();
            try
            {
                if (positionTampon == null)
                {
                    positionTampon = new BRIDATOPositionTamponJSE(page, (BRIDATOEnumPositionJSE)position);
                }
                else
                {
                    positionTampon.page = page;
                    positionTampon.position = (BRIDATOEnumPositionJSE)position;
                }
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition des paramètres de signature visuel";
                errmsgComplet = ex.Message;
            }
        }

        public bool ajouteSignataire(string prenom, string nom, string email, string mobile)
        {
            raz();
            try
            {
                // The same overwrite rule applies: if both nom and mobile are empty, errmsg ends
                // as the mobile message.
                if (string.IsNullOrEmpty(prenom))
                {
                    errmsg = "Le prénom n'est pas défini";
                }
                if (string.IsNullOrEmpty(nom))
                {
                    errmsg = "Le nom n'est pas défini";
                }
                if (string.IsNullOrEmpty(email))
                {
                    errmsg = "L'email n'est pas défini";
                }
                if (string.IsNullOrEmpty(mobile))
                {
                    errmsg = "Le mobile n'est pas défini";
                }
                if (!string.IsNullOrEmpty(errmsg))
                {
                    return false;
                }
                if (signataires == null)
                {
                    signataires = new List<BRIDATOSignataireJSE>();
                }
                else if (signataires.Where((BRIDATOSignataireJSE T) => T.email == email).FirstOrDefault() != null)
                {
                    errmsg = "Le signataire a déjà été ajouté";
                    return false;
                }
                signataires.Add(new BRIDATOSignataireJSE(prenom, nom, email, mobile));
                return true;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'ajout d'un signataire";
                errmsgComplet = ex.Message;
                return false;
            }
        }

        public bool ajouteDocumentASigner(long daaId)
        {
            raz();
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Aucune connexion";
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "Aucune adresse en cours";
                }
                if (!string.IsNullOrEmpty(errmsg))
                {
                    return false;
                }
                BRIDATOMetierGed metierGed = new BRIDATOMetierGed(cnx);
                BRIDATOEnrDoc_arbo_adr document = metierGed.getDocument(daaId, new BRIDATOGedFiltre(), false);
                if (document == null)
                {
                    errmsg = "Le daaid ne correspond à aucun document";
                    return false;
                }
                // Follows idVersionning links until it reaches a record whose idVersionning is 0,
                // and signs that record's file and id rather than those of the daaId passed in.
                while (document.idVersionning != 0L)
                {
                    document = metierGed.getDocument(document.idVersionning, new BRIDATOGedFiltre(), false);
                }
                FileInfo fileInfo = metierGed.recupereDocument(document.idId, false, false);
                if (!fileInfo.Exists)
                {
                    errmsg = "Impossible de récupérer le document dans la ged";
                    return false;
                }
                fileInfo = BRIDATOMetierJSE.VerifieReparePDF(fileInfo);
                if (signeFiles == null)
                {
                    signeFiles = new List<BRIDATOSigneFileJSE>();
                }
                // Each entry pairs the document name, the FileInfo returned by VerifieReparePDF
                // and the id of the record reached above.
                signeFiles.Add(new BRIDATOSigneFileJSE(document.oDocument.sNom, fileInfo, document.idId));
                return true;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'ajout d'un document à signer";
                errmsgComplet = ex.Message;
                return false;
            }
        }

        public BRIDATORetourSignature[] signeDocuments(bool brouillon)
        {
            raz();
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Aucune connexion";
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "Aucune adresse en cours";
                }
                // This check only tests that at least one document was added.
                if (signeFiles == null || signeFiles.Count < 1)
                {
                    errmsg = "Impossible d'effectuer la collecte de signature, le document sélectionné n'est pas conforme au format PDF.";
                }
                if (signataires == null || signataires.Count < 1)
                {
                    errmsg = "Aucun signataire n'est défini";
                }
                if (!string.IsNullOrEmpty(errmsg))
                {
                    return null;
                }
                if (metierJSE == null)
                {
                    metierJSE = new BRIDATOMetierJSE(cnx);
                }
                if (positionTampon == null)
                {
                    positionTampon = new BRIDATOPositionTamponJSE(-1, BRIDATOEnumPositionJSE.positionDefaut);
                }
                // brouillon is passed through unchanged, and the result array comes straight from
                // BRIDATOMetierJSE; null here means failure.
                return metierJSE.SigneDocuments(signeFiles.ToArray(), signataires.ToArray(), positionTampon, brouillon);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la signature des documents";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Passes -1 as daaId.
        /// </summary>
        public int miseAJourTransactionAttente()
        {
            return miseAJourTransactionAttente(-1L);
        }

        public int miseAJourTransactionAttente(long daaId)
        {
            raz();
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Aucune connexion";
                }
                if (cnx.collabEnCours == null)
                {
                    errmsg = "Aucun collaborateur en cours";
                }
                if (!string.IsNullOrEmpty(errmsg))
                {
                    return -1;
                }
                if (metierJSE == null)
                {
                    metierJSE = new BRIDATOMetierJSE(cnx);
                }
                // Returns BRIDATOMetierJSE's result directly; this method itself returns -1 for
                // every failure.
                return metierJSE.MiseAJourTransactionAttente(daaId);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la mise à jour des status";
                errmsgComplet = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Queues a local file for sealing. The source must exist; the destination only needs a
        /// non-empty name and need not exist yet.
        /// </summary>
        public bool ajouteDocumentASceller(string fileSource, string fileDestination, string nomOriginal)
        {
            raz();
            try
            {
                FileInfo fileInfo = new FileInfo(fileSource);
                if (!fileInfo.Exists)
                {
                    errmsg = "Erreur lors de la définition des paramètres de signature le fichier source n'existe pas";
                    return false;
                }
                if (string.IsNullOrEmpty(fileDestination))
                {
                    errmsg = "Erreur lors de la définition des paramètres de signature le fichier destination n'est pas défini";
                    return false;
                }
                // The source path is taken before fileInfo is replaced by VerifieReparePDF's
                // result, so the entry keeps both the original path and the checked file.
                string fullName = fileInfo.FullName;
                fileInfo = BRIDATOMetierJSE.VerifieReparePDF(fileInfo);
                if (scelleFiles == null)
                {
                    scelleFiles = new List<BRIDATOScelleFileJSE>();
                }
                scelleFiles.Add(new BRIDATOScelleFileJSE(fullName, fileInfo, new FileInfo(fileDestination), nomOriginal));
                return true;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'ajout d'un document à sceller";
                errmsgComplet = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Unlike signeDocuments, this requires a current collaborator rather than a current
        /// address, and needs no signers.
        /// </summary>
        public BRIDATORetourSignature[] scelleDocuments()
        {
            raz();
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Aucune connexion";
                }
                if (cnx.collabEnCours == null)
                {
                    errmsg = "Aucun collaborateur en cours";
                }
                if (scelleFiles == null || scelleFiles.Count() < 1)
                {
                    errmsg = "Impossible d'effectuer le scellement, le document sélectionné n'est pas conforme au format PDF.";
                }
                if (!string.IsNullOrEmpty(errmsg))
                {
                    return null;
                }
                if (metierJSE == null)
                {
                    metierJSE = new BRIDATOMetierJSE(cnx);
                }
                if (positionTampon == null)
                {
                    // Sealing defaults to page 1, whereas signing defaults to page -1.
                    positionTampon = new BRIDATOPositionTamponJSE(1, BRIDATOEnumPositionJSE.positionDefaut);
                }
                return metierJSE.ScelleDocuments(scelleFiles.ToArray(), positionTampon);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors du scellement des documents";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Called first by the constructor and by each public method, so the messages and log lines
        /// from one call stay readable until the next call.
        /// </summary>
        private void raz()
        {
            errmsg = "";
            errmsgComplet = "";
        }

        /// <summary>
        /// Keeps only error-level entries from the JSE domain with non-empty text, each appended as
        /// its own CRLF-terminated line. Because it appends, errmsg can hold several lines, or a
        /// validation message followed by log lines.
        /// </summary>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.METIER_JSE && classe == BRIDATOEnumLogClasse.Erreur && !string.IsNullOrEmpty(message))
            {
                errmsg = errmsg + message + "\r\n";
            }
        }
    }
}

/*
 * Manages the link between a firm, found by its société code through BRIDATOMetierCabinet, and its
 * archiving account, and archives or fetches GED documents through BRIDATOMetierCecurity.
 * Documents are queued in memory by ajouteDocumentCecurity and sent in one batch by
 * archiverDocuments. Each public method first resets errmsg and errmsgComplet, then reports
 * failure through false, null or an empty string with errmsg set. Error messages logged for this
 * business area are appended to errmsg by ecritLog. When the constructor's connection fails, most
 * methods create the business object on demand.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using System;
using System.Collections.Generic;
using BRIDATO.Log;

namespace ProxyWdl
{
    /// <summary>
    /// Classe permettant de gérer la cecurity
    /// </summary>
    public class ProxyCecurity : ProxyBase
    {
        /// <summary>
        /// Null when Connect failed in the constructor; most methods create it when needed, but
        /// archiverDocuments uses it as it is.
        /// </summary>
        private BRIDATOMetierCecurity _metierCecurity;
        /// <summary>
        /// Queue of documents waiting to be archived; stays null until the first successful add.
        /// </summary>
        private List<BRIDATOMetierCecurity.BRIDATODocCecurity> _documentsCecurity;

        /// <summary>
        /// Short message for the caller; ecritLog also appends library error text to it while a
        /// call runs.
        /// </summary>
        public string errmsg = "";
        public string errmsgComplet = "";
        public ProxyCecurity(string psUser, string psPass, string psServeur, string psBase)
        {
            errDernierMessageErreur = "";
            if (Connect(psUser, psPass, psServeur, psBase))
            {
                _metierCecurity = new BRIDATOMetierCecurity(cnx);
            }

            // Added to the callback that ProxyBase just assigned, so logErreur and ecritLog both
            // receive each message.
            BRIDATOLog.callbackLog += new BRIDATOLog.ecritLog(ecritLog);
        }
        public string getDerniereErreur()
        {
            if (_metierCecurity != null)
                return _metierCecurity.GetDerniereErreur();
            else
                return string.Empty;
        }

        /// <summary>
        /// Supprime le compte cecurity du cabinet
        /// </summary>
        /// <param name="soccode"></param>
        /// <returns></returns>
        public bool supprimeCompteCecurity(string soccode)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {

                // Connect creates cnx before it tries to connect, so cnx exists after the
                // constructor and this checks the real connection state.
                if (!cnx.isConnecte())
                {
                    errmsg = ("aucune connexion");
                    return false;
                }


                BRIDATOMetierCabinet metcabinet = new BRIDATOMetierCabinet(cnx);
                // The firm is looked up by société code, and null means no firm uses that code.
                BRIDATOEnrSociete soc = metcabinet.getCabinet(soccode);
                if (soc == null)
                {
                    errmsg = "aucun cabinet n'a été trouvé avec le code société";
                    return false;
                }

                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }

                // Supprime la souscription dans la table societe
                _metierCecurity.SupprimeLienCecurity(soc);
                // Success means SupprimeLienCecurity did not throw.
                return true;

            }
            catch (Exception ex)
            {   
                // The exception message goes before any text ecritLog appended during the call.
                errmsg = ex.Message + "\r\n" + errmsg;
                return false;
            }
        }



        /// <summary>
        /// Enregistre les accès cecurity
        /// </summary>
        /// <param name="compte"></param>
        /// <param name="pass"></param>
        /// <param name="soccode"></param>
        /// <returns></returns>
        public bool enregistreCompteCecurity(string compte, string pass, string soccode)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {

                // The checks do not return one by one, so the last failing check sets the message;
                // for example, no connection plus an empty password leaves "un mot de passe est
                // obligatoire".
                if (!cnx.isConnecte())

                {
                    errmsg = ("aucune connexion");
                }
                if (string.IsNullOrEmpty(compte))
                {
                    errmsg = ("un compte est obligatoire");
                }
                if (string.IsNullOrEmpty(pass))
                {
                    errmsg = ("un mot de passe est obligatoire");
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return false;
                }



                BRIDATOMetierCabinet metcabinet = new BRIDATOMetierCabinet(cnx);
                BRIDATOEnrSociete soc = metcabinet.getCabinet(soccode);
                if (soc == null)
                {
                    errmsg = "aucun cabinet n'a été trouvé avec le code société";
                    return false;
                }

                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }

                // Stores the account and password against the firm found above.
                _metierCecurity.EnregistreLienCecurity(compte, pass, soc);

                return true;

            }
            catch (Exception ex)
            {
                errmsg = ex.Message + "\r\n" + errmsg;
                return false;
            }
        }


        /// <summary>
        /// Permet de verifier que le compte cecurity est accessible
        /// </summary>
        /// <returns></returns>
        public bool isCompteCecurityAccessible(string soccode)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {

                if (!cnx.isConnecte())
                {
                    errmsg = ("aucune connexion");
                    return false;
                }


                BRIDATOMetierCabinet metcabinet = new BRIDATOMetierCabinet(cnx);
                BRIDATOEnrSociete soc = metcabinet.getCabinet(soccode);
                if(soc==null)
                {
                    errmsg = "aucun cabinet n'a été trouvé avec le code société";
                    return false;
                }

                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }

                // VerifieCompte returns nothing that is used, so the account counts as accessible
                // whenever this call does not throw.
                _metierCecurity.VerifieCompte(soc);

                return true;

            }
            catch(Exception ex)
            {
                // Unlike the other methods, no line break separates the exception message from the
                // logged text.
                errmsg = ex.Message + errmsg;
                return false;
            }
        }



        /// <summary>
        /// Ajouter un document à la liste en mémoire
        /// </summary>
        /// <param name="daaId"></param>
        /// <returns></returns>
        public bool ajouteDocumentCecurity(long daaId)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                // As in enregistreCompteCecurity, the last failing check wins, so a missing
                // current address hides a lost connection in the message.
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


                BRIDATOMetierGed metGed = new BRIDATOMetierGed(cnx);
                // Looks up the GED entry with an empty filter.
                BRIDATOEnrDoc_arbo_adr docadr = metGed.getDocument(daaId, new BRIDATOGedFiltre(), false);
                if (docadr == null)
                {
                    errmsg = "Le daaid ne correspond à aucun document";
                    return false;
                }


                // Follows idVersionning until it reaches 0, so the last version is queued; for
                // example, id 10 pointing to 12, and 12 pointing to 0, queues document 12.
                while (docadr.idVersionning != 0)
                    docadr = metGed.getDocument(docadr.idVersionning, new BRIDATOGedFiltre(), false);


                // Recup sur le disque
                System.IO.FileInfo fileinfo = metGed.recupereDocument(docadr.idId, false, false);
                if (!fileinfo.Exists)
                {
                    errmsg = "Impossible de récupérer le document dans la ged";
                    return false;
                }

                if (_documentsCecurity == null)
                    _documentsCecurity = new List<BRIDATOMetierCecurity.BRIDATODocCecurity>();

                // Construction nom document
                string sNomDocument = docadr.oDocument.sNom + (string.IsNullOrEmpty(docadr.oDocument.sType) ? "" : "." + docadr.oDocument.sType);
                // Each queued entry holds the display name, the local file, the document id and
                // its GED tree id.
                _documentsCecurity.Add(new BRIDATOMetierCecurity.BRIDATODocCecurity(sNomDocument, fileinfo, docadr.idId,docadr.idArboged));

                return true;
            }
            catch(Exception ex)
            {
                errmsg = "Erreur lors de l'ajout d'un document à signer";
                errmsgComplet = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Archiver les documents
        /// </summary>
        /// <returns></returns>
        public BRIDATOMetierCecurity.BRIDATORetourArchiveDoc[] archiverDocuments()
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "aucune adresse en cours";
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return null;
                }

                // Sends all queued documents in one call; the queue is cleared only after
                // ArchiveDocuments returns, so after an exception the documents are still queued.
                BRIDATOMetierCecurity.BRIDATORetourArchiveDoc[] lstretour = _metierCecurity.ArchiveDocuments(_documentsCecurity);

                // clear les doc
                _documentsCecurity.Clear();

                return lstretour;

            }
            catch(Exception ex)
            {
                errmsg = "Erreur lors de l'archivage du document";
                errmsgComplet = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// Recupere un document et le dépose dans le bac
        /// </summary>
        /// <param name="daaid"></param>
        /// <param name="typeDoc"></param>
        /// <returns></returns>
        public string recupereDocument(long daaid,int typeDoc)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = ("aucune connexion");
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = ("aucune adresse en cours");
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return "";
                }

                BRIDATOMetierGed metGed = new BRIDATOMetierGed(cnx);

                BRIDATOEnrDoc_arbo_adr docadr = metGed.getDocument(daaid, new BRIDATOGedFiltre(), false);
                if (docadr == null)
                {
                    errmsg = ("le daaid ne correspond à aucun document");
                    return "";
                }

                // Resolves to the last version, as in ajouteDocumentCecurity.
                while (docadr.idVersionning != 0)
                    docadr = metGed.getDocument(docadr.idVersionning, new BRIDATOGedFiltre(), false);


                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }


                // The int is cast to TypeTelechargeDocument with no range check, because a C# enum
                // cast accepts any int value.
                System.IO.FileInfo fichierRetour = _metierCecurity.RecupereUneArchive(docadr, (BRIDATOMetierCecurity.TypeTelechargeDocument)typeDoc);

                // The caller receives the full local path of the retrieved file, and an empty
                // string means failure.
                return fichierRetour.FullName;
            }
            catch(Exception ex)
            {
                errmsg = "Erreur lors de la visualisation du document";
                errmsgComplet = ex.Message;
                return "";
            }
        }


        /// <summary>
        /// Recupere un document et le dépose dans le bac
        /// </summary>
        /// <param name="cecurityID"></param>
        /// <param name="typeDoc"></param>
        /// <returns></returns>
        public string recupereDocument(string cecurityID, int typeDoc)
        {
            // Same as the other overload, except the archive is named directly by its archive
            // identifier and not looked up from a GED document.
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = ("aucune connexion");
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = ("aucune adresse en cours");
                }

                if(string.IsNullOrEmpty(cecurityID))
                {
                    errmsg = "aucun identifiant cecurity";
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return "";
                }

              
                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }


                System.IO.FileInfo fichierRetour = _metierCecurity.RecupereUneArchive(cecurityID, (BRIDATOMetierCecurity.TypeTelechargeDocument)typeDoc);

                return fichierRetour.FullName;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la visualisation du document";
                errmsgComplet = ex.Message;
                return "";
            }
        }

        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            // Only non-empty Erreur messages from the Cecurity business area are appended, each
            // followed by CRLF.
            if(metier== BRIDATO.Log.BRIDATOEnumLogMetier.Cecurity_metier)
            {
                if(!string.IsNullOrEmpty(message))
                {
                    switch (classe)
                    {
                        case BRIDATO.Log.BRIDATOEnumLogClasse.Erreur:
                            errmsg += message + "\r\n";
                            break;
                    }
                }
            }
        }

    }
}

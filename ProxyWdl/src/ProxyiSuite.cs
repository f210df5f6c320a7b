/*
 * Bridges callers to the iSuite web portal through the database connection `cnx` inherited from
 * ProxyBase. The constructor connects; the genereSessionWeb* methods then turn a collaborator
 * code, folder code or web-user email into a login and password, obtain a session UUID and return
 * the portal URL carrying it. Variables queued with ajouteVariableSession are attached to the next
 * session that succeeds. Other methods list a folder's correspondents with their role bits, grant
 * or remove the folder administrator role, count a folder's web tiles and build a document
 * download link. Most methods report failures through errmsg and errmsgComplet instead of
 * throwing, and adriidSession and the queued variables carry state from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Metier;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace ProxyWdl
{
    public class ProxyiSuite : ProxyBase
    {
        /// <summary>
        /// Rebuilt on the current connection by every genereSession and getLienPublication call and
        /// used only within that call.
        /// </summary>
        private BRIDATOMetieriSuiteExpert metieriSuite;
        /// <summary>
        /// Rebuilt inside genereSession for each session request.
        /// </summary>
        private BRIDATOMetierSessionWeb metierSessionWeb;
        /// <summary>
        /// Extra session variables. They are attached to the next portal session that genereSession
        /// creates and are then cleared.
        /// </summary>
        private Dictionary<string, string> varSessionAAjouter;
        /// <summary>
        /// Short message for the last failure. The session, folder-change and purge methods do not
        /// clear it on success, so a stale message can remain; the recup* and modifie* methods
        /// clear it on entry.
        /// </summary>
        public string errmsg = "";
        /// <summary>
        /// Holds the exception message behind errmsg when an exception was caught.
        /// </summary>
        public string errmsgComplet = "";
        /// <summary>
        /// Folder id chosen by changeAdrSessionCollab. It is never reset, so it applies to every
        /// later collaborator session; 0 means no folder was chosen.
        /// </summary>
        private long adriidSession = 0;
        /// <summary>
        /// A failed Connect only sets errmsg and still returns the object. Callers must check
        /// errmsg before using the other methods.
        /// </summary>
        public ProxyiSuite(string psUser, string psPass, string psServeur, string psBase)
        {
            // Si tentative de connexion echouee
            if (!Connect(psUser, psPass, psServeur, psBase, false))
                errmsg = "Erreur de connexion";

        }

        /// <summary>
        /// Purges sessions through the static EpureSession on the current connection. True only
        /// means that no exception was raised.
        /// </summary>
        public bool EpureConnexions()
        {

            try
            {
                BRIDATOMetieriSuiteExpert.EpureSession(cnx);
                return true;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'épuration des connexions iSuite";
                errmsgComplet = ex.Message;
                return false;
            }
        }


  
        /// <summary>
        /// Records the folder id but does not switch the connection here; genereSessionWebCollab
        /// switches later. An unknown code returns false and leaves errmsg unchanged. A null cnx
        /// throws inside the try and ends in the generic message.
        /// </summary>
        public bool changeAdrSessionCollab(string code)
        {

            try
            {
                if (cnx.isConnecte())
                {
                    BRIDATOMetierDossier metier = new BRIDATOMetierDossier(cnx);
                    BRIDATOEnrAdresse adresse = metier.getDossier(code, false);
                    
                    if (adresse != null)
                    {
                        adriidSession = adresse.idId;
                        return true;
                    }
                }
                else
                    errmsg = "Erreur lors du changement de dossier une connexion est necessaire pour éffectuer cette opération";

                return false;

            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors du changement de dossier";
                errmsgComplet = ex.Message;
                return false;
            }


        }
        public string genereSessionWebCollab(string colcode)
        {

            try
            {
                if (string.IsNullOrEmpty(colcode))
                {
                    errmsg = "Un code collaborateur est obligatoire";
                    return "";
                }
                if (cnx == null)
                {
                    errmsg = "Une connexion est obligatoire.";
                    return "";
                }
                // The folder switch happens before the parametresWeb check and before
                // genereSession, so both see the chosen folder as current.
                if (adriidSession > 0)
                    cnx.changeDossierCourant(adriidSession);
                
                if (cnx.parametresWeb == null)
                {
                    errmsg = "Aucun parametres web n'est définit.";
                    return "";
                }

                return genereSession(colcode);

            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la récuperation de la session web pour le collaborateur " + colcode;
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// Classifies the code. An '@' after the first character means a web user looked up by
        /// email. Otherwise the code is tried as a collaborator and, if none is found, as a folder.
        /// Any inner exception is rethrown with its message, and the public wrappers turn it into
        /// errmsgComplet.
        /// </summary>
        private string genereSession(string code)
        {
            try
            {
                string login = "";
                string pass = "";
                BRIDATOEnrCollab collab = null;
                BRIDATOEnrAdresse dossier = null;
                BRIDATOEnrWebuser_isuite webuser = null;

                // A missing portal URL stops the request before any account lookup.
                metieriSuite = new BRIDATOMetieriSuiteExpert(cnx);
                Uri urlIsuite = metieriSuite.getUrlIsuite();
                if (urlIsuite == null)
                {
                    errmsg = "Aucune url isuite n'est définit dans les parametres. Veuillez la configurer via le menu administration configurer dans Diaclient.";
                    return "";
                }
                // IndexOf must be above 0: "a@b" gives 1 and takes the email path, while "@ab"
                // gives 0 and goes on to the collaborator lookup.
                if (code.IndexOf('@') > 0)
                {
                    BRIDATOMetierIAdmin metier = new BRIDATOMetierIAdmin(cnx);
                    webuser = metier.RecupererUtilisateur(code);
                    if (webuser == null)
                    {
                        errmsg = "Aucun webuser ne correspond à l'email " + code;
                        return "";
                    }
                    metierSessionWeb = new BRIDATOMetierSessionWeb(cnx);

                    login = webuser.sEmail;
                    // The stored web-user password is decrypted with flag false before it is sent
                    // for UUID generation.
                    pass = BRIDATOCryptographie.BRIDATODecrypte(webuser.sPasswordCrypte, false);
                }
                else
                {
                    BRIDATOMetierCollab metier = new BRIDATOMetierCollab(cnx);
                    collab = metier.getCollab(code);
                    if (collab != null)
                    {
                        login = collab.sCode;
                        // Modes 0 and 3 choose which encrypted password to use, and modes 1 and 2
                        // refuse with a message. Any other mode leaves pass empty, and that empty
                        // value is still passed to the decrypt call below.
                        switch (collab.iModecnxweb)
                        {
                            case 0:
                                pass = collab.sMotpasseCrypte;
                                break;
                            case 1:
                                errmsg = "Vous n'êtes pas autorisé à vous connecter à iSuiteExpert. Veuillez contacter votre administrateur.";
                                return "";

                            case 2:
                                errmsg = "La connexion directe à iSuiteExpert n'est pas possible. \n Votre mot de passe vient de vous etre attribué. Veuilliez vous connecter directement sur iSuiteExpert afin de le rédéfinir puis ressayer .";
                                return "";
                            case 3:
                                pass = collab.sPasswebCrypte;
                                break;
                        }
                        // The ToUpper comparison is case-insensitive, so "admin" also takes the
                        // decrypt call with flag true; every other login uses false.
                        if (login.ToUpper() == "ADMIN")
                            pass = BRIDATOCryptographie.BRIDATODecrypte(pass, true);
                        else
                            pass = BRIDATOCryptographie.BRIDATODecrypte(pass, false);

                    }
                    else
                    {
                        // Reached only when no collaborator has this code, so a code shared by a
                        // collaborator and a folder always yields a collaborator session.
                        BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnx);
                        dossier = metierDossier.getDossier(code, false);
                        if (dossier == null)
                        {
                            errmsg = "Aucun dossier ne correspond à au code " + code;
                            return "";
                        }
                        login = dossier.sCode;
                        // Folder web passwords go through a different decrypt routine from the
                        // collaborator and web-user ones.
                        pass = BRIDATOCryptographie.AZDecrypte55(dossier.sMdpweb);
                    }
                }

                // Guards against an account record whose code or email is empty.
                if (string.IsNullOrEmpty(login))
                {
                    errmsg = "Un login est obligatoire cette connexion";
                    return "";
                }
                metierSessionWeb = new BRIDATOMetierSessionWeb(cnx);

                // The UUID is requested with the portal URL and the resolved credentials, and an
                // empty result counts as failure.
                string uuid = metierSessionWeb.genereUUIDiSuite(urlIsuite, login, pass);
                if (string.IsNullOrEmpty(uuid))
                {
                    errmsg = "Aucun uuid n'a été généré pour cette connexion";
                    return "";
                }
                // On each path exactly one of collab, dossier and webuser is non-null, so the
                // variables go to one kind of owner. The queue is cleared only after they are
                // created; if the identity lookup fails or an exception occurs, the queue is kept
                // for the next call.
                if (varSessionAAjouter != null)
                {
                    if (varSessionAAjouter.Count() > 0)
                    {
                        BRIDATOEnrWeb_identity idenr = metierSessionWeb.getIdentityFromUUID(uuid);
                        if (idenr == null)
                        {
                            errmsg = "L'uuid n'est plus valide.";
                            return "";
                        }
                        if (collab != null)
                            metierSessionWeb.creerVariablesSessionCollab(idenr, varSessionAAjouter, collab);
                        if (dossier != null)
                            metierSessionWeb.creerVariablesSessionDossier(idenr, varSessionAAjouter, dossier);
                        if (webuser != null)
                            metierSessionWeb.creerVariablesSessionUser(idenr, varSessionAAjouter, webuser);
                        varSessionAAjouter.Clear();
                    }
                }

                return urlIsuite.AbsoluteUri + "&UUID=" + uuid;
            }
            catch (Exception e)
            {
                // Only the message survives the rethrow; callers store it in errmsgComplet.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Unlike genereSessionWebCollab, this method does not apply adriidSession. Because
        /// genereSession tries the collaborator lookup first, a folder code that also matches a
        /// collaborator code yields a collaborator session.
        /// </summary>
        public string genereSessionWebDossier(string adrcode)
        {

            try
            {

                if (string.IsNullOrEmpty(adrcode))
                {
                    errmsg = "Un adr_code  est obligatoire";
                    return "";
                }
                if (cnx == null)
                {
                    errmsg = "Une connexion est obligatoire.";
                    return "";
                }

                if (cnx.parametresWeb == null)
                {
                    errmsg = "Aucun parametres web n'est définit.";
                    return "";
                }

                return genereSession(adrcode);

            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la récuperation de la session web pour le dossier.";
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// The email is not validated here. A value with no '@' after its first character is
        /// resolved as a collaborator or folder code instead.
        /// </summary>
        public string genereSessionWebUser(string email)
        {
            try
            {

                if (string.IsNullOrEmpty(email))
                {
                    errmsg = "Un email est obligatoire";
                    return "";
                }

                if (cnx == null)
                {
                    errmsg = "Une connexion est obligatoire.";
                    return "";
                }

                if (cnx.parametresWeb == null)
                {
                    errmsg = "Aucun parametres web n'est définit.";
                    return "";
                }

                return genereSession(email);

            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la récuperation de la session web pour le webuser " + email;
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// Queues a variable for the next session. An empty name or value is refused. A name added
        /// twice keeps the last value.
        /// </summary>
        public bool ajouteVariableSession(string variable , string valeur)
        {

            if (string.IsNullOrEmpty(variable))
            {
                errmsg = "la variable est obligatoire.";
                return false;
            }
            if (string.IsNullOrEmpty(valeur))
            {
                errmsg = "la valeur est obligatoire.";
                return false;
            }

            if (varSessionAAjouter == null)
            {
                varSessionAAjouter = new Dictionary<string, string>();
            }
            varSessionAAjouter[variable] = valeur;

            return true;
        }


        public string getLienPublication(string idWebDoc)
        {
            string url = "";
            metieriSuite = new BRIDATOMetieriSuiteExpert(cnx);

            string scheme = "";
            Uri urlIsuite = (cnx != null && cnx.parametresWeb != null) ? metieriSuite.getUrlIsuite() : null;

            if (urlIsuite != null)
            {
                // AbsolutePath keeps the path and drops any query string from the configured URL.
                scheme = urlIsuite.Scheme + Uri.SchemeDelimiter + urlIsuite.Authority + urlIsuite.AbsolutePath;
            }

            string webDocId = idWebDoc;

            url += scheme;

            // Adds the missing slash before the service path. With an empty scheme, LastOrDefault
            // yields '\0', so a slash is added, but the check below replaces that result anyway.
            if (url.LastOrDefault().ToString() != "/")
            {
                url += "/";
            }

            url += "BRIDATOPublic.svc/Ged/download?";

            // The connection parameter is only read when the connection and its web settings exist.
            // Otherwise the check below returns the configuration message.
            if (cnx != null && cnx.parametresWeb != null)
                url += "cnx=" + cnx.parametresWeb.getParam("GENERAL", "CNX");

            url += "&identifiant=" + webDocId;


            // Any missing piece (portal URL, connection, web parameters or document id) discards
            // the partly built URL.
            if (string.IsNullOrEmpty(scheme) || cnx == null || cnx.parametresWeb == null || string.IsNullOrEmpty(webDocId))
            {
                url = "Veuillez configurer le paramètre web (URL, ISUITEEXPERT), s'il vous plaît.";
            }

            return url;
        }

        /// <summary>
        /// Returns 0 for no connection, an unknown folder, an exception and a folder with no web
        /// options alike; only errmsg tells these cases apart.
        /// </summary>
        public int recupNombreTuileDossier(string adrcode)
        {

            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                { errmsg = "aucune connexion";
                    return 0;
                }

                BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnx);

                BRIDATOEnrAdresse adresse = metierDossier.getDossier(adrcode, false);

                if (adresse == null)
                { errmsg = "le code adresse ne correspond à aucun dossier";
                    return 0;
                }

                // The cast requires cnx to be a BRIDATOBddCnx; any other type throws and is
                // reported as a tile-count error.
                BRIDATOLicenceDia metierLicence = new BRIDATOLicenceDia((BRIDATOBddCnx)cnx);
                return metierLicence.recupOptionWebDossier(adresse).Count;
                
                
            }
            catch(Exception e)
            {
                errmsg = "Erreur lors de la récupération du nombre de tuiles";
                errmsgComplet = e.Message;
                return 0;

            }


        }


        /// <summary>
        /// Returns null on failure or with no connection, and an empty array when the lookup
        /// returns null, so callers can tell an error from no data.
        /// </summary>
        public BRIDATODossierRoles[] recupDossiersRolesCorrespondant(long cor_id)
        {

            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                { errmsg = "aucune connexion";
                    return null;
                }

                BRIDATOMetierCorresp metierCorresp = new BRIDATOMetierCorresp(cnx);
                Dictionary<BRIDATOEnrAdresse, BRIDATOEnrWebuser_isuite> dossiers = metierCorresp.RecupererCorrespondantRolesParDossier(cor_id);

                if (dossiers != null)
                    return dossiers.Select(T => new BRIDATODossierRoles(T.Key, T.Value)).ToArray(); 


                return new BRIDATODossierRoles[0];

            }
            catch(Exception e)
            {

                errmsg = "Erreur lors de la récupération des dossiers associés au correspondant :";
                errmsgComplet = e.Message;

                return null;
            }



        }


        /// <summary>
        /// Unlike the other folder lookups, this one passes true to getDossier. Every failure
        /// returns an empty array, never null, with errmsg set.
        /// </summary>
        public BRIDATOCorresp[] recupCorrespondantsAvecRoles(string adrcode)
        {

            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return new BRIDATOCorresp[0];
                }

                BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnx);

                BRIDATOEnrAdresse adresse = metierDossier.getDossier(adrcode, true);

                if (adresse == null)
                {
                    errmsg = "le code adresse ne correspond à aucun dossier";
                    return new BRIDATOCorresp[0];
                }

                BRIDATOMetierCorresp metierCorresp = new BRIDATOMetierCorresp(cnx);
                BRIDATOEnrCorresp[] correspondants = metierCorresp.RecupererCorrespondantsAvecRoles(adresse.idId);

                if (correspondants == null)
                    return new BRIDATOCorresp[0];

                return correspondants.Select(T => new BRIDATOCorresp(T)).ToArray();


            }
            catch (Exception e)
            {

                errmsg = "Erreur lors de la récupération des correspondants du dossier";
                errmsgComplet = e.Message;
                return new BRIDATOCorresp[0];
            }
        }



        /// <summary>
        /// Relies on the inner call, which resets and then sets errmsg itself, so its failure
        /// message reaches the caller. Bit 1 is the administrator flag: roles 3 gives 3 &amp; 1 = 1
        /// and is kept, 2 is dropped, and -1 (no web user) is excluded explicitly because -1 &amp;
        /// 1 is also 1.
        /// </summary>
        public BRIDATOCorresp[] recupAdministrateurDossier(string adrcode)
        {

            errmsg = "";
            errmsgComplet = "";

            try
            {
                BRIDATOCorresp[] correspondants = recupCorrespondantsAvecRoles(adrcode);

                if (correspondants == null)
                    return new BRIDATOCorresp[0];

                return correspondants.Where(T => T.roles != -1 && (T.roles & 1) > 0).ToArray();


            }
            catch (Exception e)
            {

                errmsg = "Erreur lors de la récupération des administrateurs du dossier";
                errmsgComplet = e.Message;
                return new BRIDATOCorresp[0];
            }
        }


        /// <summary>
        /// Grants the folder administrator role through the shared add/remove routine.
        /// </summary>
        public bool ajouteAdministrateurDossier(long corid, string adrcode)
        {
            return modifieAdministrateurDossier(corid, adrcode, true);
        }



        /// <summary>
        /// Removes the folder administrator role through the shared add/remove routine.
        /// </summary>
        public bool supprimeAdministrateurDossier(long corid, string adrcode)
        {
            return modifieAdministrateurDossier(corid, adrcode, false);
        }


        /// <summary>
        /// Finds the correspondent's role on this folder among its roles on all folders. Adding is
        /// refused if any role already exists, whether administrator or plain user; otherwise the
        /// correspondent is declared administrator. Removing acts only when the administrator role
        /// is present, so removing from a correspondent without it still returns true.
        /// </summary>
        private bool modifieAdministrateurDossier(long corid, string adrcode, bool addAdmin)
        {       
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return false;
                }

                BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnx);

                BRIDATOEnrAdresse adresse = metierDossier.getDossier(adrcode, false);
                if (adresse == null)
                {
                    errmsg = "le code adresse ne correspond à aucun dossier";
                    return false;
                }

                // The folder stays current on the connection after this method returns.
                cnx.changeDossierCourant(adresse.idId);

                BRIDATOMetierCorresp metierCorresp = new BRIDATOMetierCorresp(cnx);

                Dictionary<BRIDATOEnrAdresse,BRIDATOEnrWebuser_isuite> dossiersRoles = metierCorresp.RecupererCorrespondantRolesParDossier(corid);

                BRIDATOEnrWebuser_isuite role = null;

                if (dossiersRoles != null)
                     role = dossiersRoles.Where(T => T.Key.idId == adresse.idId).Select(T => T.Value).FirstOrDefault();
                
                if (addAdmin)
                {
                    if (role != null)
                    {
                        if(role.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur))
                            errmsg = "Affectation impossible : Ce correspondant est déjà défini comme « administrateur » sur ce dossier.";
                        else
                            errmsg = "Affectation impossible : Ce correspondant est déjà défini comme « utilisateur » dans i-Admin.Modifier son paramétrage directement dans i-Admin pour en faire un « administrateur » si vous le souhaitez.";


                        return false;
                    }


                    metierCorresp.DeclarerCorrespondantAvecRoleAdministrateur(corid, adresse.idId);
                }
                else
                {
                    if(role != null && role.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur))
                        metierCorresp.SupprimerRoleAdministrateurDunCorrespondant(corid, adresse.idId);
                }


                return true;


            }
            catch (Exception e)
            {

                errmsg = "Erreur lors de la modification des permissions administrateurs";
                errmsgComplet = e.Message;
                return false;
            }
        }

        /// <summary>
        /// C# représentation d'un correspondant 
        /// </summary>
        public class BRIDATOCorresp
        {

            public long id { get; set; }
            public string nomPrenom { get; set; }
            public string email { get; set; }
            public string titre { get; set; }
            public string critcode { get; set; }
            public string tel { get; set; }
            public string gsm { get; set; }
            /// <summary>
            /// Role bit mask of the linked web user, or -1 when there is none; bit 1 is read as
            /// administrator by recupAdministrateurDossier.
            /// </summary>
            public int roles { get; set; }

            public BRIDATOCorresp()
            {

            }

            /// <summary>
            /// Flattens the record: the name is joined with one space, a missing title or criterion
            /// becomes an empty string, and a missing web user gives roles -1.
            /// </summary>
            public BRIDATOCorresp(BRIDATOEnrCorresp enr)
            {
                id = enr.idId;
                nomPrenom = enr.sNom + " " + enr.sPrenom;
                email = enr.sEmail;
                titre = enr.oTitre != null ? enr.oTitre.sCourt : "";
                critcode = enr.oCritcor != null ? enr.oCritcor.sCode : "";
                tel = enr.sTel1;
                gsm = enr.sGsm;
                roles = enr.Webuser != null ? enr.Webuser.Roles : -1;
            }         
            
        }

        /// <summary>
        /// Une representation en C# des roles des dossiers d'un correspondant
        /// </summary>
        public class BRIDATODossierRoles
        {

            public long id { get; set; }
            public string nom { get; set; }
            public string code { get; set; }
            /// <summary>
            /// Uses the same convention as BRIDATOCorresp.roles: the web user's bit mask, or -1
            /// without a web user.
            /// </summary>
            public int roles { get; set; }


            public BRIDATODossierRoles()
            {

            }

            /// <summary>
            /// A null webuser gives roles -1, matching the value BRIDATOCorresp uses.
            /// </summary>
            public BRIDATODossierRoles(BRIDATOEnrAdresse dossier, BRIDATOEnrWebuser_isuite webuser)
            {
                id = dossier.idId;
                nom = dossier.sNom;
                code = dossier.sCode;
                roles = webuser != null ? webuser.Roles : -1;
            }


        }



    }
}

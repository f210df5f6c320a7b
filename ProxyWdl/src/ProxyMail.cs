/*
 * Exposes e-mail template management and template-based sending over a database connection opened
 * in the constructor. Every public method first checks cnx.isConnecte(), delegates to one
 * BRIDATOMetierEmail instance, and reports failure through a null or false return plus the public
 * errmsg and errmsgComplet fields instead of throwing. Sending goes through one private routine.
 * It loads a template by its numeric type into the business object, merges one recipient's data
 * into it, then sends to that recipient's single address. Those three calls must stay in that
 * order on the same instance, because the loaded template lives inside metierEmail.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.SQL;
using System;
using System.Linq;

namespace ProxyWdl
{
    public class ProxyMail : ProxyBase
    {
        /// <summary>
        /// Short message for the caller, written only on failure paths. No method clears it at the
        /// start, so after a successful call it can still hold the text of an earlier failure.
        /// </summary>
        public string errmsg = "";
        /// <summary>
        /// Receives the exception's Message when a call fails by throwing. Validation failures such
        /// as a missing connection leave it as it was.
        /// </summary>
        public string errmsgComplet = "";

        /// <summary>
        /// Assigned only when Connect returns true and stays null otherwise. Each method checks the
        /// connection before using it.
        /// </summary>
        private BRIDATOMetierEmail metierEmail = null;

        /// <summary>
        /// Passes false as the last Connect argument. No error text is recorded here when Connect
        /// returns false.
        /// </summary>
        public ProxyMail(string psUser, string psPass, string psServeur, string psBase)
        {
            if (Connect(psUser, psPass, psServeur, psBase, false))
            {
                metierEmail = new BRIDATOMetierEmail(cnx);
            }
        }

        /// <summary>
        /// Permet de récupérer les modèles de mail iSuite
        /// </summary>
        /// <returns>Liste de modèle </returns>
        public BRIDATOModeleEmailModele[] recupereModelesEmailWeb()
        {
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "Une connexion est obligatoire.";
                    return null;
                }
                // ToArray copies the returned sequence into an array for the caller. An exception
                // raised while building it lands in the catch and yields null.
                return metierEmail.RecupererModelesEmailsWeb().ToArray();
            }
            catch (Exception err)
            {
                errmsg = "Erreur lors de la récuperation des modèles de mail iSuite";
                errmsgComplet = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Permet l'enregistrement d'un modèle de mail.
        /// </summary>
        /// <param name="modele">Le modèle à enregistrer</param>
        /// <returns>Si modèle enregistré ou non.</returns>
        public bool sauvegardeModeleEmail(BRIDATOModeleEmailModele modele)
        {
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "Une connexion est obligatoire.";
                    return false;
                }
                // The business layer returns the saved model, or null when it could not save. The
                // null case is reported with its own message.
                BRIDATOModeleEmailModele res = metierEmail.SauvegarderModeleEmail(modele);
                if (res == null)
                {
                    errmsg = "Enregistrement du modele impossible";
                    return false;
                }
                // Success requires the returned model to carry a positive idId. A model with idId
                // 0 or below gives false without setting errmsg.
                if (res.idId > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                errmsg = "Erreur lors de l'enregistrement du modèle de mail";
                errmsgComplet = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Permet de récuperer le modèle mail par défaut
        /// </summary>
        public BRIDATOModeleEmailModele recupereModeleEmailDefaut(BRIDATOModeleEmailModele modele)
        {
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "Une connexion est obligatoire.";
                    return null;
                }
                // Only modele.iType is read. It is cast to BRIDATOEnumModeleEmail without a range
                // check, so iType 2 selects whichever member has value 2. A null modele throws
                // inside the try and returns null.
                return metierEmail.RecupererModeleEmailDefaut((BRIDATOEnumModeleEmail)modele.iType);
            }
            catch (Exception err)
            {
                errmsg = "Erreur lors de l'enregistrement du modèle de mail";
                errmsgComplet = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Réinitialise un modèle de mail
        /// </summary>
        /// <returns>Renvoi modèle réinitialisé</returns>
        public BRIDATOModeleEmailModele reinitialiseModeleEmail(BRIDATOModeleEmailModele modele)
        {
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "Une connexion est obligatoire.";
                    return null;
                }
                // Also keyed on modele.iType alone; the rest of the passed model is ignored. The
                // caller gets the model returned by the business layer.
                return metierEmail.ReinitialiserModeleEmail((BRIDATOEnumModeleEmail)modele.iType);
            }
            catch (Exception err)
            {
                errmsg = "Erreur lors de l'enregistrement du modèle de mail";
                errmsgComplet = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Permet d'envoyer un ou des mail en fonction d'un modèle sur l'adresse en cours. 
        /// </summary>
        /// <returns>Envoi du mail correct ou non</returns>
        public bool EnvoieMailADossier(int typeModele)
        {
            // The recipient is the connection's current address, so no code is passed and userCode
            // stays null.
            return EnvoieMail(typeModele, BRIDATOEnumMailTypeDestinataire._ADRESSE);
        }


        /// <summary>
        /// Permet d'envoyer un ou des mail en fonction d'un modèle sur un webuser.
        /// </summary>
        /// <param name="webusercode">code du webuser à mettre en destinataire</param>
        /// <returns>Envoi du mail correct ou non</returns>
        public bool EnvoieMailAWebUser(int typeModele, string webusercode)
        {
            // webusercode is looked up through BRIDATOMetierIAdmin inside EnvoieMail. An unknown
            // code gives false with errmsg naming it.
            return EnvoieMail(typeModele, BRIDATOEnumMailTypeDestinataire._WEBUSER, webusercode);
        }

        /// <summary>
        /// Sends the template of type typeModele to the collaborator whose code is colcode. An
        /// unknown code gives false with errmsg naming it.
        /// </summary>
        public bool EnvoieMailACollab(int typeModele, string colcode)
        {
            return EnvoieMail(typeModele, BRIDATOEnumMailTypeDestinataire._COLLAB, colcode);
        }

        /// <summary>
        /// Shared sending routine behind the three public Envoie methods. It returns true only when
        /// loading, merging and sending all completed without an exception or a failed lookup.
        /// </summary>
        private bool EnvoieMail(int typeModele, BRIDATOEnumMailTypeDestinataire typeDestinataire, string userCode = null)
        {
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "Une connexion est obligatoire.";
                    return false;
                }
                // A current address is required for every recipient type, including web users and
                // collaborators, not only _ADRESSE.
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "Aucune adresse en cours";
                    return false;
                }

                // Loads the template into metierEmail's own state. The FusionnerEmail and
                // PreparerEtEnvoyerEmail calls below act on that loaded template, so this call has
                // to come first. The int is cast with no range check.
                metierEmail.RecupererModeleEmail((BRIDATOEnumModeleEmail)typeModele);
                switch (typeDestinataire)
                {
                    case BRIDATOEnumMailTypeDestinataire._WEBUSER:
                        BRIDATOMetierIAdmin metierIAdmin = new BRIDATOMetierIAdmin(cnx);
                        // userCode here comes from EnvoieMailAWebUser. A null result means no such
                        // user and stops before anything is merged or sent.
                        var user = metierIAdmin.RecupererUtilisateur(userCode);
                        if (user == null)
                        {
                            errmsg = "L'utilisateur web \"" + userCode + "\" n'existe pas, il n'est pas possible de lui envoyer un email.";
                            return false;
                        }
                        // Merges the web user's data into the loaded template, then sends to a
                        // one-element array holding user.sEmail.
                        metierEmail.FusionnerEmail(user);
                        metierEmail.PreparerEtEnvoyerEmail(new string[] { user.sEmail });
                        break;
                    case BRIDATOEnumMailTypeDestinataire._ADRESSE:
                        // Uses the connection's current address both as merge source and as the
                        // single recipient.
                        metierEmail.FusionnerEmail(cnx.adresseEnCours);
                        metierEmail.PreparerEtEnvoyerEmail(new string[] { cnx.adresseEnCours.sEmail });
                        break;
                    case BRIDATOEnumMailTypeDestinataire._COLLAB:
                        // A fresh BRIDATOMetierCollab is built on the same connection for each
                        // send.
                        BRIDATOMetierCollab metierCollab = new BRIDATOMetierCollab(cnx);
                        var collab = metierCollab.getCollab(userCode);
                        if (collab == null)
                        {
                            errmsg = "Le collaborateur \"" + userCode + "\" n'existe pas, il n'est pas possible de lui envoyer un email.";
                            return false;
                        }
                        // Merges the collaborator's data into the template, then sends to
                        // collab.sEmail alone.
                        metierEmail.FusionnerEmail(collab);
                        metierEmail.PreparerEtEnvoyerEmail(new string[] { collab.sEmail });
                        break;
                    // Catches any value outside the three members of the private enum.
                    default:
                        errmsg = "Le type de destinataire est inconnu.";
                        return false;
                }
                // Reached once the send call for the chosen recipient returned without throwing.
                return true;
            }
            catch (Exception err)
            {
                // Any exception from loading, lookup, merge or sending ends here. The short text
                // is generic and the detail goes to errmsgComplet.
                errmsg = "Erreur lors de l'envoi de mail";
                errmsgComplet = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Private selector used only by EnvoieMail. Each public Envoie method maps to one member,
        /// so outside callers pass only the template type and an optional code.
        /// </summary>
        private enum BRIDATOEnumMailTypeDestinataire
        {
            _ADRESSE = 0,
            _WEBUSER = 1,
            _COLLAB = 2
        }
    }
}

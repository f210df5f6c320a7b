/*
 * Wraps BRIDATOMetierMeg for one connected session. It checks whether the current address's
 * company exists remotely, creates or updates it, removes its link, lists its sites, tests API
 * access and builds an SSO URL. The constructor connects and hooks ecritLog into the shared
 * BRIDATOLog callback, so _IMPOTS error messages logged during a call are appended to errmsg. Each
 * public method clears errmsg, runs its preconditions and creates metierMeg on first use, reusing
 * it afterwards. Failures come back as false, an empty string or null.
 */
using System;
using System.Linq;

using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.SQL;
using BRIDATO.Log;

namespace ProxyWdl
{
    public class ProxyMeg : ProxyBase
    {
        /// <summary>
        /// Read-only projection of a WSSite handed to the caller. A null or empty nom or siret
        /// becomes an empty string. A null source leaves id at 0 and both strings null.
        /// </summary>
        public class InfoSites
        {
            public int id { get; private set; }
            public string nom { get; private set; }
            public string siret { get; private set; }

            public InfoSites(BRIDATOMetierMeg.WSSite oSource)
            {
                if(oSource != null)
                {
                    this.id = oSource.id;
                    this.nom = string.IsNullOrEmpty(oSource.nom) ? "" : oSource.nom;
                    this.siret = string.IsNullOrEmpty(oSource.siret) ? "" : oSource.siret;
                }
            }
        }




        /// <summary>
        /// Created by the first method that passes its checks, then kept for later calls on the
        /// same connection.
        /// </summary>
        private BRIDATOMetierMeg metierMeg;

        /// <summary>
        /// Cleared at the start of each public method. The checks, ecritLog and the catch blocks
        /// then assign or append to it during that call.
        /// </summary>
        public string errmsg = "";

        public ProxyMeg(string psUser, string psPass, string psServeur, string psBase)
        {
            // Passes true as the last Connect argument, and its result is not checked here. Each
            // method tests cnx.isConnecte() instead.
            Connect(psUser, psPass, psServeur, psBase,true);
            // Hooks this instance's ecritLog into the static BRIDATOLog.callbackLog. Log events
            // from any code using BRIDATOLog reach it, and the handler filters them.
            BRIDATOLog.callbackLog += ecritLog;
        }

        /// <summary>
        /// Keeps only _ERREUR messages tagged _IMPOTS, each followed by CRLF. Two logged errors "a"
        /// and "b" during one call leave errmsg as "a\r\nb\r\n".
        /// </summary>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier._IMPOTS && !String.IsNullOrEmpty(message))
            {
                switch (classe)
                {
                    case BRIDATOEnumLogClasse._ERREUR:
                        errmsg += message + "\r\n";

                        break;

                    default:
                        break;
                }
            }
        }

        public bool isEntrepriseExiste()
        {
            errmsg = "";
            try
            {
                // When both checks fail, the second assignment replaces the first, so the caller
                // sees "aucune adresse en cours". Any non-empty errmsg then stops the call below.
                if (cnx.isConnecte() == false)
                {
                    errmsg = "aucune connexion";
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "aucune adresse en cours";
                }
                if (!String.IsNullOrEmpty(errmsg))
                {
                    return false;
                }
                // Lazy creation, so the business object is built only after the preconditions held
                // once.
                if (metierMeg == null)
                {
                    metierMeg = new BRIDATOMetierMeg(cnx);
                }
                if (metierMeg == null)
                {
                    return false;
                }
                return metierMeg.isEntrepriseExiste();
            }
            catch (Exception err)
            {
                // Prepends the exception message to whatever ecritLog gathered during the call,
                // keeping the logged errors alongside it.
                errmsg = err.Message + errmsg;
                return false;
            }
        }

        public bool isWebServiceMegAccessible()
        {
            errmsg = "";
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "aucune connexion";
                }

                // Static configuration check that runs before metierMeg exists. When it fails, its
                // message replaces any connection message and the method returns false.
                if (!BRIDATOMetierMeg.isMegConfigure(cnx))
                {
                    errmsg = "Les webservice de meg ne sont pas accessible avec cette configuration. Verifier les valeurs meg du cabinet d'appartenance du collaborateur connecté.";
                    return false;
                }
                if (metierMeg == null)
                {
                    metierMeg = new BRIDATOMetierMeg(cnx);
                }
                if (metierMeg == null)
                {
                    return false;
                }
                // The remote API is considered accessible when authentificationApi, called with
                // false, returns true.
                return metierMeg.authentificationApi(false);
            }
            catch (Exception err)
            {
                errmsg = err.Message + errmsg;
                return false;
            }
        }

        public string getUrlSso(string email)
        {
            errmsg = "";
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "aucune connexion";
                }
                // Requires the connected collaborator to have an address. The email argument is
                // what gets passed to getUrlSso below.
                if (string.IsNullOrEmpty(cnx.collabEnCours.sEmail))
                {
                    errmsg = "l'adresse mail du collaborateur " + cnx.collabEnCours.sEmail + " est obligatoire.";
                }
                if (!String.IsNullOrEmpty(errmsg))
                {
                    return "";
                }
                if (metierMeg == null)
                {
                    metierMeg = new BRIDATOMetierMeg(cnx);
                }
                if (metierMeg == null)
                {
                    return "";
                }
                return metierMeg.getUrlSso(email);
            }
            catch (Exception err)
            {
                // This catch replaces errmsg with the exception message alone, dropping anything
                // ecritLog appended during the call.
                errmsg = err.Message;
                return "";
            }
        }

        public bool creeModifEntreprise()
        {
            errmsg = "";
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "aucune connexion";
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "aucune adresse en cours";
                }
                if (!String.IsNullOrEmpty(errmsg))
                {
                    return false;
                }
                if (metierMeg == null)
                {
                    metierMeg = new BRIDATOMetierMeg(cnx);
                }
                if (metierMeg == null)
                {
                    return false;
                }
                // creeModifEntreprise(true) returns a number, and only a value above 0 counts as
                // success.
                return metierMeg.creeModifEntreprise(true) > 0;
            }
            catch (Exception err)
            {
                // Exception message first, then CRLF, then the errors logged during the call.
                errmsg = err.Message + "\r\n" + errmsg;
                return false;
            }
        }

        public bool supprimeLienMeg()
        {
            errmsg = "";
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "aucune connexion";
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "aucune adresse en cours";
                }
                if (!String.IsNullOrEmpty(errmsg))
                {
                    return false;
                }
                if (metierMeg == null)
                {
                    metierMeg = new BRIDATOMetierMeg(cnx);
                }
                if (metierMeg == null)
                {
                    return false;
                }
                // Removes the link for the idId of the connection's current address.
                return metierMeg.supprimeLienMeg(cnx.adresseEnCours.idId);
            }
            catch (Exception err)
            {
                errmsg = err.Message + "\r\n" + errmsg;
                return false;
            }
        }


        public ProxyMeg.InfoSites[] recupereSites()
        {
            errmsg = "";
            try
            {
                if (cnx.isConnecte() == false)
                {
                    errmsg = "aucune connexion";
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "aucune adresse en cours";
                }
                if (!String.IsNullOrEmpty(errmsg))
                {
                    return null;
                }
                if (metierMeg == null)
                {
                    metierMeg = new BRIDATOMetierMeg(cnx);
                }
                if (metierMeg == null)
                {
                    return null;
                }
                // Each returned WSSite is projected into an InfoSites. A null element gives an
                // InfoSites with id 0 and null strings.
                var sites = metierMeg.getSites();
                return sites.Select((T) => new ProxyMeg.InfoSites(T)).ToArray();
            }
            catch (Exception err)
            {
                // This catch writes to errDernierMessageErreur, a ProxyBase member, rather than to
                // errmsg.
                errDernierMessageErreur = err.Message;
                return null;
            }
        }


        /// <summary>
        /// Méthode de déconnexion de la base
        /// </summary>
        public void Quit()
        {
            // Disconnects only when a connection object exists. cnx itself is kept.
            if (cnx != null)
                cnx.Deconnect();
        }

    }
}

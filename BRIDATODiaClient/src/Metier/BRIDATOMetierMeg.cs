using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// L'entreprise du dossier en cours sur l'API web de MEG : le cabinet s'y authentifie avec son
    /// compte (PARAMETRE, section MEG : IDENTIFIANT, MOTDEPASSE), l'entreprise y a pour référence le
    /// code du dossier et pour sites les établissements du dossier. Les refus de l'API sont écrits au
    /// log (métier _IMPOTS, classe _ERREUR), d'où ProxyMeg les reprend.
    /// </summary>
    public class BRIDATOMetierMeg
    {
        /// <summary>Un site (établissement) de l'entreprise sur MEG.</summary>
        public class WSSite
        {
            public int id { get; set; }
            public string nom { get; set; }
            public string siret { get; set; }
        }

        private const string SECTION = "MEG";
        private readonly BRIDATOBddDiaClientCnx cnx;
        private string sJeton;

        public BRIDATOMetierMeg(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
        }

        /// <summary>
        /// Adresse de l'API : le réglage BRIDATO.Url.Meg, sinon le paramètre MEG / URL de la base.
        /// </summary>
        private static string url(BRIDATOBddDiaClientCnx cnx)
        {
            string sUrl = ConfigurationManager.AppSettings["BRIDATO.Url.Meg"] ?? cnx.parametresWeb.getParam(SECTION, "URL");
            return string.IsNullOrEmpty(sUrl) || sUrl.EndsWith("/") ? sUrl : sUrl + "/";
        }

        /// <summary>
        /// Vrai si l'adresse de l'API et le compte MEG du cabinet sont renseignés.
        /// </summary>
        public static bool isMegConfigure(BRIDATOBddDiaClientCnx cnx)
        {
            if (cnx == null || cnx.parametresWeb == null) return false;
            return !string.IsNullOrEmpty(url(cnx))
                && !string.IsNullOrEmpty(cnx.parametresWeb.getParam(SECTION, "IDENTIFIANT"))
                && !string.IsNullOrEmpty(cnx.parametresWeb.getParam(SECTION, "MOTDEPASSE"));
        }

        /// <summary>
        /// Authentifie le cabinet sur l'API ; sans bForce, un jeton déjà obtenu suffit.
        /// </summary>
        public bool authentificationApi(bool bForce)
        {
            if (!bForce && sJeton != null) return true;
            sJeton = null;
            if (!isMegConfigure(cnx)) throw new BRIDATOException("MEG n'est pas configuré : renseigner son adresse et le compte du cabinet (section MEG).");
            JObject corps = new JObject { ["identifiant"] = cnx.parametresWeb.getParam(SECTION, "IDENTIFIANT"), ["motdepasse"] = cnx.parametresWeb.getParam(SECTION, "MOTDEPASSE") };
            if (envoie("POST", "auth", corps, out JToken reponse) != 200)
            {
                erreur("Authentification MEG refusée", reponse);
                return false;
            }
            sJeton = (string)reponse["jeton"];
            return true;
        }

        /// <summary>
        /// Vrai si l'entreprise du dossier en cours est liée au cabinet sur MEG.
        /// </summary>
        public bool isEntrepriseExiste()
        {
            int statut = appel("GET", "entreprises/" + reference(cnx.adresseEnCours), null, out JToken reponse);
            if (statut == 200) return true;
            if (statut != 404) erreur("Recherche de l'entreprise sur MEG", reponse);
            return false;
        }

        /// <summary>
        /// L'adresse de connexion unique (SSO) à MEG pour cet email ; "" si MEG la refuse.
        /// </summary>
        public string getUrlSso(string email)
        {
            if (appel("POST", "sso", new JObject { ["email"] = email ?? "" }, out JToken reponse) != 200)
            {
                erreur("Connexion unique à MEG", reponse);
                return "";
            }
            return (string)reponse["url"];
        }

        /// <summary>
        /// Crée ou modifie sur MEG l'entreprise du dossier en cours (nom, email, et avec bAvecSites
        /// ses établissements comme sites) ; son identifiant sur MEG, 0 si MEG la refuse.
        /// </summary>
        public int creeModifEntreprise(bool bAvecSites)
        {
            BRIDATOEnrAdresse dossier = cnx.adresseEnCours;
            JObject corps = new JObject { ["nom"] = dossier.sNom, ["email"] = dossier.sEmail };
            if (bAvecSites)
            {
                BRIDATOTableEtablissement table = new BRIDATOTableEtablissement(cnx);
                table.SQLSelectEnregistrements(new BRIDATOEnrEtablissement[] { new BRIDATOEnrEtablissement { idAdr = dossier.idId } }, "ETAB_ID");
                corps["sites"] = new JArray(table.enregistrements.Select(e => new JObject { ["nom"] = e.sNom, ["siret"] = e.sSiret }));
            }
            int statut = appel("PUT", "entreprises/" + reference(dossier), corps, out JToken reponse);
            if (statut != 200 && statut != 201)
            {
                erreur("Enregistrement de l'entreprise " + dossier.sCode + " sur MEG", reponse);
                return 0;
            }
            return (int)reponse["id"];
        }

        /// <summary>
        /// Défait le lien entre le cabinet et l'entreprise du dossier adrid sur MEG ; faux si elle
        /// n'y était pas liée.
        /// </summary>
        public bool supprimeLienMeg(long adrid)
        {
            BRIDATOEnrAdresse dossier = new BRIDATOMetierDossier(cnx).getDossier(adrid, false)
                ?? throw new BRIDATOException("Le dossier " + adrid + " n'existe pas.");
            if (appel("DELETE", "entreprises/" + reference(dossier) + "/lien", null, out JToken reponse) != 204)
            {
                erreur("Suppression du lien MEG de " + dossier.sCode, reponse);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Les sites de l'entreprise du dossier en cours sur MEG.
        /// </summary>
        public WSSite[] getSites()
        {
            if (appel("GET", "entreprises/" + reference(cnx.adresseEnCours) + "/sites", null, out JToken reponse) != 200)
                throw new BRIDATOException("Sites MEG : " + message(reponse));
            return reponse.ToObject<WSSite[]>();
        }

        private static string reference(BRIDATOEnrAdresse dossier)
        {
            return Uri.EscapeDataString(dossier.sCode);
        }

        private static string message(JToken reponse)
        {
            return reponse is JObject o && o["erreur"] != null ? (string)o["erreur"] : "réponse inattendue de MEG";
        }

        /// <summary>
        /// Écrit le refus de MEG au log (métier _IMPOTS, classe _ERREUR).
        /// </summary>
        private static void erreur(string action, JToken reponse)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier._IMPOTS, BRIDATOEnumLogClasse._ERREUR, action + " : " + message(reponse));
        }

        /// <summary>
        /// Un appel authentifié à l'API (le cabinet s'authentifie d'abord s'il le faut).
        /// </summary>
        private int appel(string methode, string chemin, JObject corps, out JToken reponse)
        {
            if (!authentificationApi(false))
                throw new BRIDATOException("MEG n'a pas accepté le compte du cabinet.");
            return envoie(methode, chemin, corps, out reponse);
        }

        private int envoie(string methode, string chemin, JObject corps, out JToken reponse)
        {
            HttpWebRequest requete = (HttpWebRequest)WebRequest.Create(url(cnx) + chemin);
            requete.Method = methode;
            requete.Accept = "application/json";
            if (sJeton != null) requete.Headers[HttpRequestHeader.Authorization] = "Bearer " + sJeton;
            if (corps != null)
            {
                byte[] octets = Encoding.UTF8.GetBytes(corps.ToString(Formatting.None));
                requete.ContentType = "application/json; charset=utf-8";
                requete.ContentLength = octets.Length;
                using (Stream flux = requete.GetRequestStream()) flux.Write(octets, 0, octets.Length);
            }
            HttpWebResponse http;
            try
            {
                http = (HttpWebResponse)requete.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                http = (HttpWebResponse)ex.Response;
            }
            using (http)
            using (StreamReader lecteur = new StreamReader(http.GetResponseStream(), Encoding.UTF8))
            {
                string texte = lecteur.ReadToEnd();
                reponse = string.IsNullOrWhiteSpace(texte) ? null : JToken.Parse(texte);
                return (int)http.StatusCode;
            }
        }
    }
}

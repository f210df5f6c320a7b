using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using BRIDATO.DiaClient.Gestion;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Sessions web du portail iSuite : le portail ouvre la session d'un login et rend son UUID et
    /// sa durée ; la session s'inscrit dans WEB_IDENTITY, ses variables dans WEB_SESSION_VAR.
    /// </summary>
    public class BRIDATOMetierSessionWeb
    {
        private readonly BRIDATOBddDiaClientCnx cnx;
        private readonly BRIDATOTableWeb_identity tableIdentity;
        private readonly BRIDATOTableWeb_session_var tableVariable;

        public BRIDATOMetierSessionWeb(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            tableIdentity = new BRIDATOTableWeb_identity(cnx);
            tableVariable = new BRIDATOTableWeb_session_var(cnx);
        }

        /// <summary>
        /// Demande au portail (service BRIDATOPublic.svc/Session/genereUUID, sous le chemin de son
        /// adresse et avec sa requête) une session pour ce login et ce mot de passe en clair, puis
        /// l'inscrit dans WEB_IDENTITY jusqu'à son expiration. Rend son UUID, ou "" si le portail
        /// refuse ; un portail injoignable lève son erreur.
        /// </summary>
        public string genereUUIDiSuite(Uri urlIsuite, string login, string pass)
        {
            string racine = urlIsuite.GetLeftPart(UriPartial.Path);
            if (!racine.EndsWith("/")) racine += "/";
            string reponse;
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                try
                {
                    reponse = client.UploadString(racine + "BRIDATOPublic.svc/Session/genereUUID" + urlIsuite.Query, JsonConvert.SerializeObject(new { login, motDePasse = pass }));
                }
                catch (WebException e) when (e.Response is HttpWebResponse)
                {
                    return "";
                }
            }
            JObject session = JObject.Parse(reponse);
            BRIDATOEnrWeb_identity identite = new BRIDATOEnrWeb_identity();
            identite.sUuid = (string)session["uuid"];
            identite.sLogin = login;
            identite.dExpire = cnx.getDateHeureServer().AddSeconds((int)session["duree"]);
            tableIdentity.SauvegardeEnregistrement(identite);
            return identite.sUuid;
        }

        /// <summary>
        /// La session de cet UUID, ou null si elle n'existe pas ou a expiré.
        /// </summary>
        public BRIDATOEnrWeb_identity getIdentityFromUUID(string uuid)
        {
            BRIDATOEnrWeb_identity identite;
            if (string.IsNullOrEmpty(uuid)) return null;
            BRIDATOEnrWeb_identity filtre = new BRIDATOEnrWeb_identity();
            filtre.sUuid = uuid;
            tableIdentity.SQLSelectEnregistrements(new BRIDATOEnrWeb_identity[] { filtre });
            if (!tableIdentity.premierEnregistrementExist(out identite)) return null;
            return identite.dExpire > cnx.getDateHeureServer() ? identite : null;
        }

        /// <summary>Inscrit les variables dans la session, pour ce collaborateur.</summary>
        public void creerVariablesSessionCollab(BRIDATOEnrWeb_identity identite, Dictionary<string, string> variables, BRIDATOEnrCollab collab)
        {
            creerVariables(identite, variables, v => v.sColCode = collab.sCode);
        }

        /// <summary>Inscrit les variables dans la session, pour ce dossier.</summary>
        public void creerVariablesSessionDossier(BRIDATOEnrWeb_identity identite, Dictionary<string, string> variables, BRIDATOEnrAdresse dossier)
        {
            creerVariables(identite, variables, v => v.idAdr = dossier.idId);
        }

        /// <summary>Inscrit les variables dans la session, pour cet utilisateur web.</summary>
        public void creerVariablesSessionUser(BRIDATOEnrWeb_identity identite, Dictionary<string, string> variables, BRIDATOEnrWebuser_isuite webuser)
        {
            creerVariables(identite, variables, v => v.idWebuser = webuser.idId);
        }

        private void creerVariables(BRIDATOEnrWeb_identity identite, Dictionary<string, string> variables, Action<BRIDATOEnrWeb_session_var> rattache)
        {
            foreach (KeyValuePair<string, string> variable in variables)
            {
                BRIDATOEnrWeb_session_var enr = new BRIDATOEnrWeb_session_var();
                enr.idIdentity = identite.idId;
                enr.sNom = variable.Key;
                enr.sValeur = variable.Value;
                rattache(enr);
                tableVariable.SauvegardeEnregistrement(enr);
            }
        }
    }
}

/*
 * Collects named field/value pairs about a client installation and posts them as encrypted JSON to
 * a configured web service, without waiting for or reporting the outcome. The constructor builds a
 * DataInfoClient only when uuid, base and server are all non-empty; otherwise data stays null and
 * every later call does nothing. ajouteRubriqueValeur adds pairs, and applique hands them to
 * sauvegardeInfoClient and clears the list. getRequestObject builds the POST and writes its body,
 * and FinishWebRequest completes the response on the callback.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;

namespace BRIDATO.Util
{
    public class BRIDATOInformationClient
    {
        // The BRIDATO.Url.InformationClient setting points the service elsewhere (a stand-in for runs and tests).
        private static readonly string service = ConfigurationManager.AppSettings["BRIDATO.Url.InformationClient"] ?? "http://www.infoclient.example/BRIDATOInformationClient/BRIDATOInformationClientService.svc/";

        /// <summary>
        /// Null when the constructor rejected its arguments; each public method checks it before
        /// doing anything.
        /// </summary>
        private DataInfoClient data;

        public BRIDATOInformationClient(string uuid,string sbase,string serveur,string codeclient="",string numerocontrat="",bool exclu=false)
        {
            //Controle des champs
            if (!string.IsNullOrEmpty(uuid) &&
                !string.IsNullOrEmpty(sbase) && 
                !string.IsNullOrEmpty(serveur) )
            {
                data = new DataInfoClient();
                data.uuid = uuid;
                data.sBase = sbase;
                data.serveur = serveur;
                data.codeClient = codeclient;
                data.numContrat = numerocontrat;
                data.bExclu = exclu;
                data.lstRubriqueValeur = null;
            }
        }

        /// <summary>
        /// The list is created even when the pair is then rejected, so an empty list can exist,
        /// which applique's count check covers. Pairs with an empty name or value are dropped, and
        /// duplicates are kept.
        /// </summary>
        public void ajouteRubriqueValeur(string rubrique, string valeur)
        {
            if (data != null)
            {
                if(data.lstRubriqueValeur == null)
                {
                    data.lstRubriqueValeur = new List<DataRubriqueValeur>();
                }

                //Controle des champs
                if (!string.IsNullOrEmpty(rubrique) &&
                    !string.IsNullOrEmpty(valeur))
                {
                    DataRubriqueValeur mdata = new DataRubriqueValeur(rubrique, valeur);
                    data.lstRubriqueValeur.Add(mdata);
                }
            }
        }

        public void applique()
        {
            //Soumettre les informations collectées
            if (data != null && data.lstRubriqueValeur != null && data.lstRubriqueValeur.Count() > 0)
            {
                // Clearing the list afterwards does not affect the pending request, because
                // getRequestObject has already serialized and written the body before it returns.
                sauvegardeInfoClient(data);
                //RAZ lst rubrique valeur
                data.lstRubriqueValeur = null;
            }
        }

        /// <summary>
        /// If getRequestObject returns null, the BeginGetResponse call throws, and that error is
        /// swallowed like any other here, so sending never throws to the caller.
        /// </summary>
        private void sauvegardeInfoClient(DataInfoClient data)
        {
            try
            {
                if (data != null)
                {
                    //creation de la requete
                    HttpWebRequest request = getRequestObject(BRIDATOEnumInfoClientWebServices.ADD_INFO_CLIENT, data);

                    //lancemement requete
                    request.BeginGetResponse(new AsyncCallback(FinishWebRequest), request);
                }
            }
            catch (Exception e)
            {
                //nothing
                return;
            }
        }

        /// <summary>
        /// Runs on the callback thread when the response arrives, and disposing the response frees
        /// the connection. The body is not read, and HTTP error statuses, which EndGetResponse
        /// raises as WebException, are ignored.
        /// </summary>
        private void FinishWebRequest(IAsyncResult result)
        {
            try
            {
                using (HttpWebResponse response = (result.AsyncState as HttpWebRequest).EndGetResponse(result) as HttpWebResponse)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Example: with paramUrl {"a": "x y"} the URL becomes service + "addInfoClient?a=x%20y".
        /// Only values are escaped; keys go in as written.
        /// </summary>
        private HttpWebRequest getRequestObject(BRIDATOEnumInfoClientWebServices enumInfoClientWs, object objetToJson = null, Dictionary<string, string> paramUrl = null)
        {
            try
            {
                //Url webservice 
                string strUrlWebService = service;
                string strContentType = "";
                string strMethod = "";

                switch (enumInfoClientWs)
                {
                    case BRIDATOEnumInfoClientWebServices.ADD_INFO_CLIENT:
                        strUrlWebService += "addInfoClient";
                        strMethod = "POST";
                        strContentType = "application/json";
                        break;
                }

                if (paramUrl != null)
                {
                    strUrlWebService += string.Format("?{0}",
                                                         string.Join("&",
                                                                     paramUrl.Select(T => string.Format(
                                                                         "{0}={1}", T.Key, Uri.EscapeDataString(T.Value)))));
                }

                //Cree la requete
                var request = (HttpWebRequest)WebRequest.Create(strUrlWebService);
                if (!string.IsNullOrEmpty(strContentType))
                {
                    request.ContentType = strContentType;
                }
                request.Accept = "*/*";

                // Content type and method are set before GetRequestStream, because HttpWebRequest
                // rejects these changes once the request stream has been requested.
                request.Method = strMethod;

                //Envoi des donees en Json
                if (objetToJson != null)
                {
                    // GetRequestStream runs synchronously and can block the caller of applique;
                    // only the response is handled asynchronously.
                    using (var writer = new StreamWriter(request.GetRequestStream()))
                    {
                        //Les donnees json sont envoyy dans body de la requete
                        MemoryStream _mem = new MemoryStream();

                        // DataContractJsonSerializer writes the public fields of these plain
                        // classes under their field names, so renaming a field of DataInfoClient
                        // or DataRubriqueValeur changes the JSON that is sent.
                        DataContractJsonSerializer serializer = new DataContractJsonSerializer(objetToJson.GetType());
                        serializer.WriteObject(_mem, objetToJson);

                        _mem.Position = 0;
                        StreamReader sr = new StreamReader(_mem);

                        string sJson = sr.ReadToEnd();

                        sJson = BRIDATOCryptographie.BRIDATOCrypte(sJson, false);

                        // The encrypted text is placed, with no escaping, as the string value of
                        // strJsonCrypte, and that object is the whole request body.
                        sJson = "{\"strJsonCrypte\": \"" + sJson + "\" }";

                        //Envoie du Json
                        writer.Write(sJson);

                        //Envoi acces eteint
                        writer.Flush();
                        writer.Close();
                    }
                }

                return request;
            }
            catch (Exception)
            {
                // Any failure yields null, which then ends in sauvegardeInfoClient's catch.
                return null;
            }
        }

        /// <summary>
        /// Serialized as an object with "rubrique" and "valeur" members.
        /// </summary>
        public class DataRubriqueValeur
        {
            public string rubrique;
            public string valeur;

            public DataRubriqueValeur()
            {
            }

            public DataRubriqueValeur(string rubrique, string valeur)
            {
                this.rubrique = rubrique;
                this.valeur = valeur;
            }
        }

        public class DataInfoClient
        {
            public string uuid;
            public string sBase;
            public string serveur;
            public string codeClient;
            public string numContrat;
            public bool bExclu;
            public List<DataRubriqueValeur> lstRubriqueValeur;

            public DataInfoClient()
            {

            }
        }

        /// <summary>
        /// Selects the operation path, verb and content type in getRequestObject; a new member
        /// needs its own case in that switch.
        /// </summary>
        private enum BRIDATOEnumInfoClientWebServices
        {
            ADD_INFO_CLIENT,
        };
    }
}

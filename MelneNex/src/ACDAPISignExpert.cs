/*
 * Client for an HTTP signing service that seals PDF files. authApiJse creates a request id and a
 * Unix timestamp, signs "shortcut||idRequest||ts" with HMAC-SHA256 keyed by the secret, and posts
 * it to get a URL back. isAuthApiJse then fetches office and user tokens for that same request and
 * saves the request values and tokens to JSE.json in the temp folder. scellement uses the tokens
 * to push each PDF through a chain of transaction calls and writes the signed copy beside the
 * source file. Every call goes through getResponse, which picks path, method and content type from
 * an enum step and returns the body as text, or null on any failure.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
using System.Linq;

namespace MelneNex
{
    /// <summary>
    /// Abstract base with no members; ACDAPISignExpert derives from it and gains nothing from it.
    /// </summary>
    public abstract class MelneNex
    {

    }

    /// <summary>
    /// Keeps one request's state in its fields between calls. authApiJse must run before
    /// isAuthApiJse, on this instance or on one whose values were saved. isAuthApiJse must succeed
    /// before scellement, which throws without an office token.
    /// </summary>
    public class ACDAPISignExpert: MelneNex
    {
        // The service host; the appSettings key BRIDATO.Url.SignExpert of the host's .config replaces it.
        internal string service_api = System.Configuration.ConfigurationManager.AppSettings["BRIDATO.Url.SignExpert"] ?? "https://ecma-preprod.reeliant.net";
        /// <summary>
        /// Rebuilt by each public method and handed to getResponse; scellement also creates a new
        /// one for each document.
        /// </summary>
        private ParamUrl paramUrl;
        private string _shortcut = "";
        private string _idRequest = "";
        /// <summary>
        /// Lowercase hex HMAC, either computed by authApiJse or loaded from the temp file; it
        /// becomes a path segment of the auth and fetch URLs.
        /// </summary>
        private string _hamac = "";
        private string _secret = "";
        /// <summary>
        /// Unix time in whole seconds, kept as text because it goes into the signed message and the
        /// query string unchanged.
        /// </summary>
        private string _ts = "";
        /// <summary>
        /// Set only by a successful isAuthApiJse; scellement sends it as the
        /// JSE-EDITOR-TOKEN-OFFICE header.
        /// </summary>
        private string _officeToken = "";
        private string _userToken = "";

        /// <summary>
        /// Only stores the credentials; no request is sent until authApiJse or isAuthApiJse runs.
        /// </summary>
        public ACDAPISignExpert(string shortcut, string secret)
        {
            _shortcut = shortcut;
            _secret = secret;
        }

        /// <summary>
        /// Returns true only when the fetch response parses to a token object. A failed request
        /// gives a null body, which makes DeserializeObject throw, and a body without office or
        /// user throws on the token reads. Both land in the catch and give false.
        /// </summary>
        public bool isAuthApiJse()
        {
            try
            {
                // An instance with no request of its own (authApiJse not called) loads the values
                // saved by the last successful fetch from the temp file before the checks below.
                // Without this step, a new instance would have no idRequest or ts and would return false.
                if (string.IsNullOrEmpty(_idRequest)) getInfoDerniereDemande();
                if (string.IsNullOrEmpty(_shortcut)) return false;
                if (string.IsNullOrEmpty(_idRequest)) return false;
                if (string.IsNullOrEmpty(_ts)) return false;

                // The hmac is not recomputed here: the fetch reuses the idRequest, hmac and ts of
                // the auth request, so the server can match it to that request.
                paramUrl = new ParamUrl();
                paramUrl.paramUri.Add("shortcut", _shortcut);
                paramUrl.paramUri.Add("idRequest", _idRequest);
                paramUrl.paramUri.Add("hmac", _hamac);
                paramUrl.paramQuery.Add("ts", _ts);

                WsOfficeUserToken officeUserToken = JsonConvert.DeserializeObject<WsOfficeUserToken>(getResponse(ACDAPISignExpertEnum.OFFICE_USER_FETCH, null, paramUrl));
                if (officeUserToken != null)
                {
                    _officeToken = officeUserToken.office.token;
                    _userToken = officeUserToken.user.token;
                    // Saving after success lets a later instance whose idRequest is empty fetch
                    // again for the same request.
                    setInfoDerniereDemande();
                    return true;
                }
                return false;
            }
            catch(Exception )
            {
                return false;
            }

        }

        /// <summary>
        /// Each call starts a new request: idRequest, ts and hmac are replaced, so a later
        /// isAuthApiJse on this instance fetches for the new request and not an earlier one.
        /// </summary>
        public Uri authApiJse()
        {
            _idRequest = getIdRequest();
            DateTime now = DateTime.UtcNow;
            DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Seconds since the epoch, truncated by the cast: a time 90.7 s after the epoch gives
            // "90".
            var unixTimeStamp = (Int64)(now - unixEpoch).TotalSeconds;
            _ts = unixTimeStamp.ToString();

            if (string.IsNullOrEmpty(_shortcut)) throw new Exception("Aucun shortcut");
            if (string.IsNullOrEmpty(_idRequest)) throw new Exception("Aucun idRequest");
            if (string.IsNullOrEmpty(_secret)) throw new Exception("Aucun secret");

            // With shortcut "ab", idRequest "x" and ts "90", the signed message is "ab||x||90".
            _hamac = getHamac(_shortcut + "||" + _idRequest + "||" + _ts, _secret);

            paramUrl = new ParamUrl();
            paramUrl.paramUri.Add("shortcut", _shortcut);
            paramUrl.paramUri.Add("idRequest", _idRequest);
            paramUrl.paramUri.Add("hmac", _hamac);
            paramUrl.paramQuery.Add("ts", _ts);

            // A failed request gives null, which becomes "" and deserializes to null. A body
            // without url passes this check, and new Uri then throws, which this method does not
            // catch.
            WsOfficeUserAuth officeUserAuth = JsonConvert.DeserializeObject<WsOfficeUserAuth>(getResponse(ACDAPISignExpertEnum.OFFICE_USER_AUTH, null, paramUrl) ?? "");
            if (officeUserAuth != null)
            {
                // The service returns a URL in which the sign-in continues. Null comes back when
                // the request fails (getResponse gives null, read as an empty body) or the response
                // cannot be read.
                return new Uri(officeUserAuth.url);
            }
            return null;
        }

        /// <summary>
        /// Seals each document in its own transaction. The steps run in a fixed order: create,
        /// organization signature, upload, draft, send, poll status, download. Each step relies on
        /// the state the previous one left on the server, so a step that fails leaves the document in
        /// ERROR and its later steps are not run.
        /// </summary>
        public BRIDATOScellementDocs scellement(FileInfo[] files)
        {
            // The array must hold at least one file, and the office token must already come from
            // isAuthApiJse, or nothing is sent.
            if (files == null || files.Count() < 1) throw new Exception("Des documents sont necessaires pour lancer une demande de scellement");
            if (string.IsNullOrEmpty(_shortcut)) throw new Exception("Aucun shortcut");
            if (string.IsNullOrEmpty(_officeToken)) throw new Exception("Un token office est obligatoire");

            // Files that do not exist on disk map to null entries, which the loop skips.
            BRIDATOScellementDoc[] scellementDocuments = files.Select<FileInfo, BRIDATOScellementDoc>(
                T => {
                    return T.Exists ? new BRIDATOScellementDoc(T) : null;           
                }).ToArray();

            // The wrapper copies the array, so the returned documents keep the order of files,
            // with nulls where a file was missing.
            BRIDATOScellementDocs scellementDocs = new BRIDATOScellementDocs(scellementDocuments);

            // Each document starts as INPROGRESS. If creating the transaction returns nothing, it
            // keeps that state and gets no idTransaction, and the loop moves on.
            foreach (var doc in scellementDocs.documents)
            {
                if (doc == null) continue;
                //creation du dossier de signature
                paramUrl = new ParamUrl();
                paramUrl.paramUri.Add("shortcut", _shortcut);
                paramUrl.paramHeader.Add("JSE-EDITOR-TOKEN-OFFICE", _officeToken);
                // The create body is the default WsTransactionInfo, serialized to JSON by
                // getResponse.
                WsTransactionInfo wsTransactionInfo = new WsTransactionInfo();

                WsTransaction wsTransaction = JsonConvert.DeserializeObject<WsTransaction>(getResponse(ACDAPISignExpertEnum.TRANSACTION, wsTransactionInfo, paramUrl) ?? "");
                if (wsTransaction != null)
                {
                    doc.idTransaction = wsTransaction.id;

                    //introduire la signature office sur le dossier
                    paramUrl.paramUri.Add("id", doc.idTransaction);
                    // The id added just above goes into the path of every later step for this
                    // document.
                    string organizationSignature = getResponse(ACDAPISignExpertEnum.ORGANISATION_SIGNATURE, null, paramUrl);
                    if (organizationSignature == null) { doc.etat = BRIDATOEnumEtat.ERROR; continue; }

                    // One signature field at x=10, y=10 on page 1 with order 1. It travels as JSON
                    // in the SignFields query value, which getResponse escapes.
                    doc.infoSign = new SignField(10, 10, 1, 1);
                    WsSignFields signFields = new WsSignFields();
                    signFields.signFields.Add(doc.infoSign);
                    paramUrl.paramQuery.Add("SignFields", JsonConvert.SerializeObject(signFields));
                    // The document itself is passed as the body object; getResponse casts it back
                    // to read the file for the multipart upload.
                    string uploadFile = getResponse(ACDAPISignExpertEnum.UPLOAD_FILE_ORDER, doc, paramUrl);
                    if (uploadFile == null) { doc.etat = BRIDATOEnumEtat.ERROR; continue; }

                    // Clearing the query drops SignFields, so the draft, send, status and file
                    // URLs carry no query string.
                    paramUrl.paramQuery.Clear();
                    string draft = getResponse(ACDAPISignExpertEnum.DRAFT, null, paramUrl);
                    if (draft == null) { doc.etat = BRIDATOEnumEtat.ERROR; continue; }

                    //verrou le scellement vers le jse
                    paramUrl.paramHeader.Add("JSE-EDITOR-TOKEN-USER", _userToken);
                    // From here on both token headers go with each request, because paramUrl is
                    // reused for status and file.
                    string send = getResponse(ACDAPISignExpertEnum.SEND, null, paramUrl);
                    if (send == null) { doc.etat = BRIDATOEnumEtat.ERROR; continue; }

                    //verification etat
                    WsStatus wsstatus = JsonConvert.DeserializeObject<WsStatus>(getResponse(ACDAPISignExpertEnum.STATUS, null, paramUrl) ?? "");
                    // Polls for as long as the server's state matches INPROGRESS, ignoring case,
                    // so "InProgress" matches. It waits 500 ms after each poll.
                    while (wsstatus != null && wsstatus.state.ToLower() == Enum.GetName(typeof(BRIDATOEnumEtat), BRIDATOEnumEtat.INPROGRESS).ToLower())
                    {
                        doc.etat = BRIDATOEnumEtat.INPROGRESS;
                        wsstatus = JsonConvert.DeserializeObject<WsStatus>(getResponse(ACDAPISignExpertEnum.STATUS, null, paramUrl) ?? "");

                        Thread.Sleep(500);
                    }
                    // A failed status request or an empty body gives null and marks the document
                    // ERROR.
                    if (wsstatus == null) { doc.etat = BRIDATOEnumEtat.ERROR; continue; }

                    // Any other state, such as "refused", leaves the document as INPROGRESS with
                    // no signed file.
                    if (wsstatus.state.ToLower() == Enum.GetName(typeof(BRIDATOEnumEtat),BRIDATOEnumEtat.FINISHED).ToLower())
                    {
                        doc.etat = BRIDATOEnumEtat.FINISHED;
                        // An empty or failed download leaves fileSign null even though the state
                        // is already FINISHED.
                        string file = getResponse(ACDAPISignExpertEnum.FILE, null, paramUrl);
                        if (!string.IsNullOrEmpty(file))
                        {
                            // "contrat.pdf" becomes "contrat_signed.pdf" in the same folder;
                            // File.WriteAllText overwrites a file of that name.
                            doc.fileSign = new FileInfo(Path.Combine(doc.file.Directory.FullName, Path.GetFileNameWithoutExtension(doc.file.Name) + "_signed.pdf"));
                            // The response was read as text in ISO-8859-1 (the server names no
                            // charset for a PDF); written back in it, every byte comes back as sent.
                            File.WriteAllText(doc.fileSign.FullName, file, Encoding.GetEncoding(28591));
                        }
                    }
                    
                }
            }


            return scellementDocs;
        }

        
        /// <summary>
        /// Key and message are taken as ASCII bytes, so each non-ASCII character turns into '?'.
        /// The 32-byte hash becomes 64 lowercase hex characters once the dashes from BitConverter
        /// are removed.
        /// </summary>
        private string getHamac(string message, string secret)
        {
            var encoding = new ASCIIEncoding();
            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(message);
            HMACSHA256 hmacsha256 = new HMACSHA256(keyByte);
            byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
            return BitConverter.ToString(hashmessage).Replace("-", "").ToLower();
        }

        private string getIdRequest()
        {
            // A Guid is 36 characters; without dashes it is 32 hex digits, and the first 30 are
            // kept.
            return Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30);
        }
        /// <summary>
        /// Every failure comes back as null: a missing paramUri key, a null paramUrl, an HTTP error
        /// status (WebException) or an I/O error. Callers can only tell success from failure.
        /// </summary>
        private string getResponse(ACDAPISignExpertEnum enumSignexpert, object objetToJson = null, ParamUrl paramUrl = null)
        {
            try
            {
                string uri = service_api;
                string gettype = "";
                string contenttype = "";
                // ISO-8859-1 is the default decoding, used unless the response names a charset.
                Encoding encoding = Encoding.GetEncoding(28591);

                switch (enumSignexpert)
                {
                    case ACDAPISignExpertEnum.OFFICE_USER_AUTH:
                        // Gives service_api +
                        // "/editor/ab/token/officeAndUser/auth/<idRequest>/<hmac>"; path values
                        // are joined as they are, without escaping.
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/token/officeAndUser/auth/" + paramUrl.paramUri["idRequest"] + "/" + paramUrl.paramUri["hmac"];
                        gettype = "POST";
                        contenttype = "application/json;charset=UTF-8";
                        break;
                    case ACDAPISignExpertEnum.OFFICE_USER_FETCH:
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/token/officeAndUser/fetch/" + paramUrl.paramUri["idRequest"] + "/" + paramUrl.paramUri["hmac"];
                        gettype = "GET";
                        break;
                    case ACDAPISignExpertEnum.TRANSACTION:
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/transaction";
                        gettype = "POST";
                        contenttype = "application/json";
                        break;
                    case ACDAPISignExpertEnum.ORGANISATION_SIGNATURE:
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/transaction/" + paramUrl.paramUri["id"] + "/organizationSignature";
                        gettype = "PUT";
                        break;
                    case ACDAPISignExpertEnum.UPLOAD_FILE_ORDER:
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/transaction/" + paramUrl.paramUri["id"] + "/uploadFile/1";
                        gettype = "PUT";
                        // Replaced further down by a content type that carries the boundary.
                        contenttype = "multipart/form-data;";
                        break;
                    case ACDAPISignExpertEnum.DRAFT :
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/transaction/" + paramUrl.paramUri["id"] + "/draft";
                        gettype = "POST";
                        break;
                    case ACDAPISignExpertEnum.SEND:
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/transaction/" + paramUrl.paramUri["id"] + "/send";
                        gettype = "POST";
                        break;
                    case ACDAPISignExpertEnum.STATUS:
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/transaction/" + paramUrl.paramUri["id"] + "/status";
                        gettype = "GET";
                        break;
                    case ACDAPISignExpertEnum.FILE:
                        uri += "/editor/" + paramUrl.paramUri["shortcut"] + "/transaction/" + paramUrl.paramUri["id"] + "/file/1";
                        gettype = "GET";
                        break;
                }

                if (paramUrl != null)
                {
                    // Values are escaped but keys are not: {ts: "90", SignFields: "{...}"} gives
                    // "?ts=90&SignFields=%7B...".
                    if (paramUrl.paramQuery.Count > 0)
                        uri = string.Format(uri + "?{0}", string.Join("&", paramUrl.paramQuery.Select(T => string.Format("{0}={1}", T.Key, Uri.EscapeDataString(T.Value)))));
                }

                //On force la 1.2 du protocole
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                

                // The content type is set only when the step chose one, so GET and bodiless
                // PUT/POST steps send none.
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(uri);
                if (!string.IsNullOrEmpty(contenttype))
                {
                    httpRequest.ContentType = contenttype;
                }
                httpRequest.Accept = "*/*";
                httpRequest.Method = gettype;

                if (paramUrl != null)
                {
                    if (paramUrl.paramHeader.Count > 0)
                    {
                        foreach (var header in paramUrl.paramHeader)
                        {
                            // Headers.Add takes the names as given; the token headers are custom
                            // names, which it accepts.
                            httpRequest.Headers.Add(header.Key, header.Value);
                        }
                    }
                }


                // The body is the part header, then the raw file bytes, then the closing boundary.
                // ContentLength must equal their sum: a 140-byte header, a 10 000-byte file and a
                // 52-byte trailer give 10 192.
                if (enumSignexpert == ACDAPISignExpertEnum.UPLOAD_FILE_ORDER)
                {

                    BRIDATOScellementDoc BRIDATO = (BRIDATOScellementDoc)objetToJson;

                    var format = "Content-Disposition: form-data; name=\"file\"; filename=\"{0}\"\r\n";
                    var boundary = "-----------------------------" +
                      DateTime.Now.Ticks.ToString("x", CultureInfo.InvariantCulture);
                    httpRequest.ContentType = "multipart/form-data; boundary=" + boundary;

                    //on construit l'entête header
                    var header = new StringBuilder();
                    header.AppendFormat("--{0}\r\n", boundary);
                    header.AppendFormat(format, BRIDATO.file.Name);
                    header.Append("Content-Type: application/pdf\r\n\r\n");
                    // The part header is encoded in UTF-8, so a non-ASCII file name is sent as
                    // UTF-8 bytes and counted as such in the length.
                    var headerBuffer = Encoding.UTF8.GetBytes(header.ToString());

                    //on construit le footer
                    var outTrailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                    long contentLength = headerBuffer.Length + (BRIDATO.file != null ?

                    BRIDATO.file.Length : 0) + outTrailer.Length;

                    // Set before GetRequestStream, so the stream must receive exactly this many
                    // bytes.
                    httpRequest.ContentLength = contentLength;
                    
                    using (Stream outStream = httpRequest.GetRequestStream())
                    {
                        //on envoi le header
                        outStream.Write(headerBuffer, 0, headerBuffer.Length);

                        using (FileStream fileStream = new FileStream(BRIDATO.file.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            if (fileStream != null)
                            {
                                //on envoi le contenu
                                var buffer = new byte[checked((uint)Math.Min(4096, (int)fileStream.Length))];
                                int bytesRead;
                                // The buffer holds min(4096, file length) bytes: a 1 000-byte file
                                // is read in one pass, and a 10 000-byte file in three reads of
                                // 4096, 4096 and 1808.
                                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                                    outStream.Write(buffer, 0, bytesRead);
                            }
                        }
                        outStream.Write(outTrailer, 0, outTrailer.Length);


                    }
                }
                else
                {
                    // For the other steps a JSON body is written only when an object is given; in
                    // scellement only the transaction create passes one.
                    if (objetToJson != null)
                    {
                        using (StreamWriter sw = new StreamWriter(httpRequest.GetRequestStream()))
                        {
                            string stringData = JsonConvert.SerializeObject(objetToJson);
                           
                            sw.Write(stringData);
                            sw.Flush();
                            sw.Close();

                        }
                    }
                }
                // HttpWebRequest throws WebException for error statuses, so they reach the catch
                // below and return null.
                WebResponse httpResponse = httpRequest.GetResponse();
                string responseCharacteristics = ((HttpWebResponse)httpResponse).CharacterSet;

                // The body is decoded with the charset the server declares, falling back to
                // ISO-8859-1, which maps each byte to one character.
                if (!string.IsNullOrEmpty(responseCharacteristics))
                {
                    encoding = Encoding.GetEncoding(responseCharacteristics);
                }


                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream(), encoding))
                {
                    // The whole body becomes one string; for the FILE step this string is the PDF.
                    return streamReader.ReadToEnd();
                }

            }catch(Exception ) { }
            return null;
        }

        /// <summary>
        /// Writes JSE.json in the user's temp folder, replacing any earlier copy; every instance
        /// running under the same temp path shares it.
        /// </summary>
        private void setInfoDerniereDemande()
        {
            BRIDATOInfoDerniereDemande infojse = new BRIDATOInfoDerniereDemande();
            infojse.hamac = _hamac;
            infojse.idRequest = _idRequest;
            infojse.ts = _ts;
            infojse.officeToken = _officeToken;
            infojse.userToken = _userToken;

            string filename = Path.Combine(Path.GetTempPath(), "JSE.json");
            using (var tw = new StreamWriter(filename))
            {
                tw.WriteLine(JsonConvert.SerializeObject(infojse));
            }
        }
        /// <summary>
        /// Fields change only if the file exists and parses to an object; malformed JSON throws,
        /// which isAuthApiJse catches.
        /// </summary>
        private void getInfoDerniereDemande()
        {
            FileInfo file = new FileInfo(Path.Combine(Path.GetTempPath(), "JSE.json"));
            if (file.Exists)
            {
                BRIDATOInfoDerniereDemande d = JsonConvert.DeserializeObject<BRIDATOInfoDerniereDemande>(File.ReadAllText(file.FullName));
                if (d != null)
                {
                    _officeToken = d.officeToken;
                    _userToken = d.userToken;
                    _idRequest = d.idRequest;
                    _hamac = d.hamac;
                    _ts = d.ts;
                }
            }

        }
    }

    /// <summary>
    /// Each value selects the URL path, HTTP method and content type in getResponse.
    /// </summary>
    public enum ACDAPISignExpertEnum
    {
        OFFICE_USER_AUTH,
        OFFICE_USER_FETCH,
        TRANSACTION,
        ORGANISATION_SIGNATURE,
        UPLOAD_FILE_ORDER,
        DRAFT,
        SEND ,
        STATUS ,
        FILE
    }
    /// <summary>
    /// The server's state text is compared, ignoring case, with the INPROGRESS and FINISHED names.
    /// </summary>
    public enum BRIDATOEnumEtat
    {
        INPROGRESS,
        FINISHED,
        REFUSED,
        ERROR
    }
    /// <summary>
    /// Three bags for getResponse: path segments looked up by key, query pairs whose values are
    /// escaped, and request headers.
    /// </summary>
    internal class ParamUrl
    {
        internal Dictionary<string, string> paramUri;
        internal Dictionary<string, string> paramQuery;
        internal Dictionary<string, string> paramHeader;

        public ParamUrl()
        {
            paramUri = new Dictionary<string, string>();
            paramQuery = new Dictionary<string, string>();
            paramHeader = new Dictionary<string, string>();
        }

    }

    /// <summary>
    /// Result for one input file: its transaction id, final state and, when downloaded, the signed
    /// copy.
    /// </summary>
    public class BRIDATOScellementDoc
    {
        public string idTransaction { get; set; }
        public FileInfo file { get; set; }
        public FileInfo fileSign { get; set; }
        public BRIDATOEnumEtat etat { get; set; }
        public string message { get; set; }
        public SignField infoSign { get; set; }

        public BRIDATOScellementDoc(FileInfo file)
        {
            this.file = file;
            // Starts in progress, so a document that never gets past creation keeps this state.
            this.etat = BRIDATOEnumEtat.INPROGRESS;
        }
    }
    public class BRIDATOScellementDocs
    {
        public BRIDATOScellementDoc[] documents
        {
            get; set;
        }

        public BRIDATOScellementDocs(BRIDATOScellementDoc[] documents)
        {
            // ToArray copies the array, so later changes to the caller's array do not show here.
            this.documents = documents.ToArray();
        }
    }
    /// <summary>
    /// Shape of JSE.json; the property names are the JSON keys as written.
    /// </summary>
    public class BRIDATOInfoDerniereDemande
    {
        public string idRequest { get; set; }
        public string hamac { get; set; }
        public string ts { get; set; }
        public string officeToken { get; set; }
        public string userToken { get; set; }

        public BRIDATOInfoDerniereDemande() {
       
        }
    }
}
//classes Json du WebSignexpert
namespace MelneNex
{
    /// <summary>
    /// Body of the auth response; only url is read.
    /// </summary>
    public class WsOfficeUserAuth
    {

        public string url { get; set; }

        public WsOfficeUserAuth()
        {

        }
    }
    class WsOffice
    {
        public string token { get; set; }

        public string name { get; set; }

        public string id { get; set; }

        public WsOffice()
        {

        }
    }
    class WsUser
    {
        public string expirationDate { get; set; }
        public string token { get; set; }

        public WsUser()
        {

        }
    }
    /// <summary>
    /// Body of the fetch response; isAuthApiJse reads office.token and user.token.
    /// </summary>
    class WsOfficeUserToken
    {
        public WsOffice office { get; set; }

        public WsUser user { get; set; }

        public WsOfficeUserToken()
        {

        }
    }
    class WsTransaction
    {
        public string id { get; set; }
        public WsTransaction()
        {

        }
    }
    public class WsTransactionInfo
    {
        public bool locked { get; set; }
        public string message { get; set; }
        public string notification { get; set; }
        public string @object { get; set; }
        public WsTransactionInfo()
        {
            this.locked = true;
            this.message = "BRIDATO traitement";
            this.notification = "NONE";
            this.@object = "BRIDATO traitement";
        }
    }
    /// <summary>
    /// Serialized with these property names inside the SignFields query value.
    /// </summary>
    public class SignField
    {
        public int positionX { get; set; }
        public int positionY { get; set; }
        public int page { get; set; }
        public int order { get; set; }

        public SignField(int positionX, int positionY, int page, int order) {
            this.positionX = positionX;
            this.positionY = positionY;
            this.page = page;
            this.order = order;

        }
    }
    /// <summary>
    /// Serializes as {"signFields":[...]} for the upload query.
    /// </summary>
    public class WsSignFields
    {
        public List<SignField> signFields { get; set; }

        public WsSignFields()
        {
            this.signFields = new List<SignField>();
        }

        public void addSignField(int positionX, int positionY, int page, int order) {
            this.signFields.Add(new SignField(positionX, positionY, page, order));
        
        }
    }
    /// <summary>
    /// Body of the status response; state is compared with the BRIDATOEnumEtat names.
    /// </summary>
    public class WsStatus
    {
        public string state { get; set; }
        public WsStatus()
        {

        }
    }
}

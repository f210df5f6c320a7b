/*
 * Sends mail through one SmtpClient that the constructor sets up once. It can send a plain-text or
 * HTML message built from a BRIDATOParamEmail, or a message loaded from an EML file. Each send
 * method clears the error list, builds or loads a MailMessage, and calls AcdsendMail in a retry
 * loop bounded by _NbEssaiEnvoiSMTP_MAX. AcdsendMail catches send exceptions and returns "OK" or
 * an error text. The attempt count then goes to _NbEssaiEnvoiSMTP, and a failed last attempt
 * becomes a BRIDATOException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using glib.Email;
using System.Text.RegularExpressions;

namespace BRIDATO.Util {
    public class BRIDATOEnvoiEmail {

        /// <summary>
        /// Input for the send methods: sujet and body feed SendEmailText, bodyHTML feeds
        /// SendEmailHTML, and expediteur becomes From. destinataires fills To, CC the copy list and
        /// CCi the Bcc list. CC and CCi may be null, but destinataires must be non-null for
        /// SendEmailText.
        /// </summary>
        public class BRIDATOParamEmail {
            public string sujet;
            public string body;
            public string bodyHTML;
            public string expediteur;
            public string[] destinataires;
            public string[] CC;
            public string[] CCi;
        }

        /// <summary>
        /// le smtp client mis en variable de classes pour detruire la nouvelle instance dans le destructeur
        /// </summary>
        private SmtpClient SmtpServer;
        public string err;

        internal string _sPWD = "";
        /// <summary>
        /// _userName is also appended to the detailed SMTP error text built in AcdsendMail.
        /// </summary>
        internal string _userName = "";
        /// <summary>
        /// Retourne le nombre d'essai pour la dernière demande d'envoi email
        /// </summary>
        public int nbEssaiEnvoiSMTP {
            // Holds the attempt count of the latest send: 1 when the first try succeeds, otherwise
            // the number of AcdsendMail calls the retry loop made.
            get { return _NbEssaiEnvoiSMTP; }
            set { _NbEssaiEnvoiSMTP = value; }
        }
        internal int _NbEssaiEnvoiSMTP = 1;
        /// <summary>
        /// A failed first attempt is always followed by a second one. A maximum of 1 or 2 therefore
        /// means at most two attempts, and 3 means at most three.
        /// </summary>
        internal int _NbEssaiEnvoiSMTP_MAX = 3;
        /// <summary>
        /// Définie le nombre d'essai envoi SMTP (Par défaut 3 ) 
        /// </summary>
        public int NbEssaiEnvoiSMTP_MAX {
            set { _NbEssaiEnvoiSMTP_MAX = value; }
        }
        /// <summary>
        /// Liste des Erreurs d'envoi, 
        /// </summary>
        internal List<string> _ErreurEnvoi = new List<string>();
        /// <summary>
        /// Retour les derrieres erreurs d'envoi 
        /// </summary>
        public string ListeErreursEnvoiSmtp {

            get {
                // An empty list gives "Aucune erreur". Otherwise each entry is followed by CRLF,
                // so two failures give "e1\r\ne2\r\n".
                if (_ErreurEnvoi.Count == 0) return "Aucune erreur";
                string strrErreurs = "";
                for (int i = 0; i <= _ErreurEnvoi.Count - 1; i++) {
                    strrErreurs = strrErreurs + _ErreurEnvoi[i] + "\r\n";
                }
                return strrErreurs;
            }
        }


        /// <summary>
        /// Création d'une instance 
        /// </summary>
        /// <param name="serveur"></param>
        /// <param name="iport"></param>
        /// <param name="bSSL"></param>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        public BRIDATOEnvoiEmail(string serveur, int iport = 25, bool bSSL = false, string userName = "", string passWord = "") {
            SmtpServer = new SmtpClient(serveur);
            SmtpServer.Port = iport;
            _sPWD = passWord;
            _userName = userName;
            SmtpServer.EnableSsl = bSSL;
            SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;
            if (bSSL) {
                // 0x00000C00 is the value of SecurityProtocolType.Tls12, and the check guards
                // against runtimes that lack it. SecurityProtocol is process-wide, so this also
                // affects other connections in the process.
                if (Enum.IsDefined(typeof(SecurityProtocolType), 0x00000C00)) {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }

                SmtpServer.UseDefaultCredentials = true;
            }
            // Credentials are assigned after UseDefaultCredentials, so the client ends up holding
            // the given user name and password, with or without SSL.
            SmtpServer.Credentials = new NetworkCredential(userName, passWord);
        }

        /// <summary>
        /// Destructeur pour SMTP
        /// </summary>
        ~BRIDATOEnvoiEmail() {
            // Closes the pooled SMTP connection when the object is collected, since SmtpClient is
            // never disposed here.
            // Mono's SmtpClient has no ServicePoint (NotImplementedException): a finalizer that throws
            // ends the process, so that case is let go.
            try {
                if (SmtpServer != null) SmtpServer.ServicePoint.CloseConnectionGroup(SmtpServer.ServicePoint.ConnectionName);
            } catch (NotImplementedException) {
            }
        }

        /// <summary>
        /// Envoi simple d'un email texte avec parapmètrage soit implicite, soit explicite en tableau
        /// </summary>
        /// <param name="paramEmail"></param>
        public void SendEmailText(BRIDATOParamEmail paramEmail) {

            _ErreurEnvoi = new List<string>();

            MailMessage mail = new MailMessage();
            mail.Subject = paramEmail.sujet;
            mail.Body = paramEmail.body;
            mail.From = new MailAddress(paramEmail.expediteur);
            foreach (string iDest in paramEmail.destinataires) {
                // Only To entries skip empty strings. CC and Bcc entries go to MailAddress
                // unfiltered.
                if (iDest != "") mail.To.Add(new MailAddress(iDest));
            }
            if (paramEmail.CC != null) {
                foreach (string iCC in paramEmail.CC) {
                    mail.CC.Add(new MailAddress(iCC));
                }
            }
            if (paramEmail.CCi != null) {
                foreach (string iCCi in paramEmail.CCi) {
                    mail.Bcc.Add(new MailAddress(iCCi));
                }
            }
            try {
                // The first attempt runs before the loop, and nb counts attempts. strErreur stays
                // "" if the first try succeeds and becomes "OK" if a retry succeeds, so the throw
                // fires only when the last attempt failed. With the default maximum of 3, three
                // failures give nb 3 and a message ending "Tentative 3 sur 3".
                bool envoisUCCES = AcdsendMail(mail) == "OK";
                int nb = 1; string strErreur = "";
                while (envoisUCCES != true) {
                    nb++;
                    strErreur = AcdsendMail(mail);
                    envoisUCCES = (strErreur == "OK");
                    if (nb >= _NbEssaiEnvoiSMTP_MAX) {
                        envoisUCCES = true;
                    }
                }
                _NbEssaiEnvoiSMTP = nb;
                // The handler below catches this exception, copies its message into err and throws
                // a new BRIDATOException with the same text.
                if (strErreur != "" && strErreur != "OK") throw new BRIDATOException(strErreur + " Tentative " + nb.ToString() + " sur " + _NbEssaiEnvoiSMTP_MAX.ToString());


            } catch (Exception ex) {
                err = ex.Message;
                throw new BRIDATOException( ex.Message);

            }

        }


        /// <summary>
        /// Envoi d'un email HTML avec images intégrées dans le corps de l'email
        /// </summary>
        /// <param name="paramEmail"></param>
        public void SendEmailHTML(BRIDATOParamEmail paramEmail) {
            MailMessage mail = new MailMessage();
            err = "";
            _ErreurEnvoi = new List<string>();
            mail.Subject = paramEmail.sujet;
            mail.IsBodyHtml = true;

            // Matches img tags whose src is in double quotes. Single-quoted or unquoted src
            // attributes are not matched.
            Regex r = new Regex("<img.+?src=\\\"(.+?)\\\".+?/?>", RegexOptions.IgnoreCase);
            MatchCollection matches = r.Matches(paramEmail.bodyHTML);

            int i = 1;
            foreach (Match match in matches) {
                // Skips the five characters of src=" and keeps text up to the next quote: <img
                // alt="a" src="C:\img\logo.png" /> gives C:\img\logo.png.
                string sURL = match.Value.Substring(match.Value.IndexOf("src=") + 5);
                sURL = sURL.Substring(0, sURL.IndexOf('"'));
                // Only paths that exist on local disk are embedded. Other sources, such as web
                // URLs, stay in the HTML unchanged.
                if (File.Exists(sURL)) {
                    Attachment inline = new Attachment(sURL);
                    // l'image est "forcée" à apparaître inline dans le mail
                    inline.ContentDisposition.Inline = true;
                    // Mettre un id unique à l'image
                    inline.ContentId = "BRIDATO" + i.ToString();
                    // The media type comes from the lower-cased extension: logo.PNG gives
                    // image/png.
                    inline.ContentType.MediaType = "image/" + Path.GetExtension(sURL).Replace(".", "").ToLower();
                    inline.ContentType.Name = Path.GetFileName(sURL);
                    inline.ContentDisposition.DispositionType = DispositionTypeNames.Inline;
                    mail.Attachments.Add(inline);
                    // Modifier le html pour faire apparaitre l'image.
                    paramEmail.bodyHTML = paramEmail.bodyHTML.Replace(sURL, "cid:" + inline.ContentId);
                    // The Replace rewrites every occurrence of the path in the caller's
                    // paramEmail.bodyHTML, so the caller's object holds the cid version
                    // afterwards. i grows only for embedded images, giving BRIDATO1, BRIDATO2 and
                    // so on.
                    i++;
                }

            }

            // The body is set only after every embedded path has been replaced.
            mail.Body = paramEmail.bodyHTML;
            // ajout des destinataires    
            mail.From = new MailAddress(paramEmail.expediteur);
            if (paramEmail.destinataires != null) {
                foreach (string iDest in paramEmail.destinataires) {
                    if (iDest != "") mail.To.Add(new MailAddress(iDest));
                }
            }
            if (paramEmail.CC != null) {
                foreach (string iCC in paramEmail.CC) {
                    mail.CC.Add(new MailAddress(iCC));
                }
            }
            if (paramEmail.CCi != null) {
                foreach (string iCCi in paramEmail.CCi) {
                    mail.Bcc.Add(new MailAddress(iCCi));
                }
            }
            try {
                // Same retry loop and exception wrapping as SendEmailText.
                bool envoisUCCES = AcdsendMail(mail) == "OK";
                int nb = 1; string strErreur = "";
                while (envoisUCCES != true) {
                    nb++;
                    strErreur = AcdsendMail(mail);
                    envoisUCCES = (strErreur == "OK");
                    if (nb >= _NbEssaiEnvoiSMTP_MAX) {
                        envoisUCCES = true;
                    }
                }
                _NbEssaiEnvoiSMTP = nb;
                if (strErreur != "" && strErreur != "OK") throw new BRIDATOException(strErreur + " Tentative " + nb.ToString() + " sur " + _NbEssaiEnvoiSMTP_MAX.ToString());

            } catch (Exception ex) {
                err = "Exception " + ex.Message;
                BRIDATO.Log.BRIDATOLog.Log("Exception " + ex.ToString());
                throw new BRIDATOException( ex.Message);
            }
        }

        /// <summary>
        /// Envoi d'un message au serveur SMTP, retourne "OK" ou le message d'erreur
        /// </summary>
        /// <param name="mail"></param>
        private string AcdsendMail(MailMessage mail) {
            try {
                // Errors are both returned and stored in _ErreurEnvoi. Callers only compare the
                // result with "OK".
                SmtpServer.Send(mail);
                return "OK";

            } catch (SmtpException ex_smtp) {
                // With an inner exception, the text gives host, port, SSL flag (VRAI/FAUX), status
                // code, both messages and the user name, and the full exception is logged. Without
                // one, only the SMTP message is kept.
                if (ex_smtp.InnerException != null) {
                    string sssl = "FAUX"; if (SmtpServer.EnableSsl) sssl = "VRAI ";
                    err = "Erreur d'envoi SMTP : Host: " + SmtpServer.Host + " port : " + SmtpServer.Port.ToString() + "  SSL : " + sssl +
                            " Inner :" + ex_smtp.StatusCode.ToString() + " : " + ex_smtp.Message;
                    err = err + "Inner : " + ex_smtp.InnerException.Message + "\n";
                    err = err + " " + _userName;
                    BRIDATO.Log.BRIDATOLog.Log("SMTP Exception " + ex_smtp.ToString());
                } else err = "SmtpException : " + ex_smtp.Message;
                _ErreurEnvoi.Add(err);
                // SMTP failures return the text with an "Erreur d'envoi SMTP : " prefix, while
                // other exceptions return the bare message.
                return "Erreur d'envoi SMTP : " + err;
            } catch (Exception ex) {
                err = "Exception : " + ex.Message;
                BRIDATO.Log.BRIDATOLog.Log("Excepiton " + ex.ToString());
                _ErreurEnvoi.Add(err);
                return ex.Message;
            }
        }
        /// <summary>
        /// Envoi d'un email à partir d'un fichier EML
        /// </summary>
        /// <param name="fileEML"></param>
        public void SendEmailEML(string fileEML) {
            _ErreurEnvoi = new List<string>();
            // CreateFromFile replaces this empty instance. Any exception while loading the file
            // lands in the catch below and becomes a BRIDATOException.
            RxMailMessage mail = new RxMailMessage();
            err = "";
            try {
                mail = RxMailMessage.CreateFromFile(fileEML);
                // The RxMailMessage goes where a MailMessage is expected, and retries follow the
                // same loop as SendEmailText.
                bool envoisUCCES = AcdsendMail(mail) == "OK";
                int nb = 1; string strErreur = "";
                while (envoisUCCES != true) {
                    nb++;
                    strErreur = AcdsendMail(mail);
                    envoisUCCES = (strErreur == "OK");
                    if (nb >= _NbEssaiEnvoiSMTP_MAX) {
                        envoisUCCES = true;
                    }
                }
                _NbEssaiEnvoiSMTP = nb;
                if (strErreur != "" && strErreur != "OK") throw new BRIDATOException(strErreur + " Tentative " + nb.ToString() + " sur " + _NbEssaiEnvoiSMTP_MAX.ToString());

            } catch (Exception ex) {
                err = ex.Message;
                throw new BRIDATOException( ex.Message);

            }
        }

    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.PdfTools;
using BRIDATO.Util;
using MelneNex;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Signature électronique par le service de signature (JSE) : l'authentification du
    /// collaborateur et le scellement passent par ACDAPISignExpert (007) ; la collecte des
    /// signatures des documents de la GED (transaction, fichier, signataires, envoi) et le suivi
    /// des transactions en attente (table TRANSACTION_JSE) par les mêmes appels du service. L'éditeur
    /// (raccourci et secret) est dans les paramètres de la base (section JSE, SHORTCUT et SECRET).
    /// Les erreurs sont journalisées (METIER_JSE, Erreur).
    /// </summary>
    public class BRIDATOMetierJSE
    {
        private readonly BRIDATOBddDiaClientCnx cnx;
        private readonly ACDAPISignExpert api;
        private readonly string shortcut;
        private readonly BRIDATOTableTransaction_jse tableTransaction;

        public BRIDATOMetierJSE(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            shortcut = cnx.parametresWeb.getParam("JSE", "SHORTCUT");
            api = new ACDAPISignExpert(shortcut, cnx.parametresWeb.getParam("JSE", "SECRET"));
            tableTransaction = new BRIDATOTableTransaction_jse(cnx);
        }

        /// <summary>
        /// Vrai si le collaborateur s'est authentifié à l'adresse d'AuthApiJse (les jetons sont
        /// relus) ; sinon, avec bLogErreur, l'erreur est journalisée.
        /// </summary>
        public bool IsAuthApi(bool bLogErreur)
        {
            if (api.isAuthApiJse()) return true;
            if (bLogErreur) Erreur("Aucune authentification au service de signature : ouvrez l'adresse d'authentification");
            return false;
        }

        /// <summary>
        /// Demande une authentification au service : l'adresse rendue est celle où le collaborateur
        /// se connecte.
        /// </summary>
        public Uri AuthApiJse()
        {
            try
            {
                // Une nouvelle demande remplace la dernière : 007 relirait sinon les jetons gardés
                // de l'ancienne (JSE.json) au lieu de ceux de celle-ci.
                File.Delete(Path.Combine(Path.GetTempPath(), "JSE.json"));
                return api.authApiJse() ?? throw new Exception("aucune réponse");
            }
            catch (Exception ex)
            {
                throw new Exception(Erreur("Le service de signature refuse l'éditeur " + shortcut + " : " + ex.Message), ex);
            }
        }

        /// <summary>
        /// Vérifie le PDF et le répare (004) dans un nouveau dossier temporaire, sous son nom ; un PDF
        /// signé ou protégé est rendu tel quel. Lève une exception pour un fichier qui n'est pas un PDF.
        /// </summary>
        public static FileInfo VerifieReparePDF(FileInfo fichier)
        {
            if (PribeVia.alreadySigned(fichier) || PribeVia.isSecure(fichier)) return fichier;
            FileInfo repare = new FileInfo(Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, fichier.Name));
            if (!new PribeVia().ReparationComplete(fichier, repare, ""))
                throw new BRIDATOException("Le fichier " + fichier.Name + " n'est pas conforme au format PDF");
            repare.Refresh();
            return repare;
        }

        /// <summary>
        /// Envoie chaque document à signer dans sa transaction : le fichier avec un champ de signature
        /// par signataire à la position du tampon, les signataires, puis le brouillon, envoyé aux
        /// signataires sauf si brouillon. Chaque transaction est gardée, en attente, dans TRANSACTION_JSE.
        /// </summary>
        public BRIDATORetourSignature[] SigneDocuments(BRIDATOSigneFileJSE[] fichiers, BRIDATOSignataireJSE[] signataires, BRIDATOPositionTamponJSE position, bool brouillon)
        {
            BRIDATOInfoDerniereDemande jetons = Jetons();
            List<BRIDATORetourSignature> retours = new List<BRIDATORetourSignature>();
            foreach (BRIDATOSigneFileJSE fichier in fichiers)
            {
                BRIDATORetourSignature retour = new BRIDATORetourSignature { daaId = fichier.daaId, sNom = fichier.nom, urlsSignature = new string[0] };
                try
                {
                    WsTransactionInfo info = new WsTransactionInfo { locked = false, notification = "EMAIL", @object = fichier.nom, message = "Signature de " + fichier.nom };
                    retour.idTransaction = (string)Json(Appel(jetons, "POST", "", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(info)), "application/json"))["id"];
                    string transaction = "/" + retour.idTransaction;

                    // Les tampons des signataires s'empilent à partir du bord de la page (points, A4).
                    bool haut = position.position == BRIDATOEnumPositionJSE.hautGauche || position.position == BRIDATOEnumPositionJSE.hautDroite;
                    int x = position.position == BRIDATOEnumPositionJSE.hautGauche || position.position == BRIDATOEnumPositionJSE.basGauche ? 36 : 379;
                    WsSignFields champs = new WsSignFields();
                    for (int i = 0; i < signataires.Length; i++) champs.addSignField(x, haut ? 756 - 60 * i : 36 + 60 * i, position.page, i + 1);
                    string limite = "-----------------------------" + Guid.NewGuid().ToString("N");
                    byte[] corps = Encoding.UTF8.GetBytes("--" + limite + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fichier.nom + ".pdf\"\r\nContent-Type: application/pdf\r\n\r\n")
                        .Concat(File.ReadAllBytes(fichier.fichier.FullName)).Concat(Encoding.ASCII.GetBytes("\r\n--" + limite + "--\r\n")).ToArray();
                    Appel(jetons, "PUT", transaction + "/uploadFile/1?SignFields=" + Uri.EscapeDataString(JsonConvert.SerializeObject(champs)), corps, "multipart/form-data; boundary=" + limite);

                    var liste = signataires.Select(s => new { firstName = s.prenom, lastName = s.nom, s.email, phone = s.mobile });
                    Appel(jetons, "PUT", transaction + "/recipients", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(liste)), "application/json");
                    Appel(jetons, "POST", transaction + "/draft");
                    retour.etat = "draft";
                    if (!brouillon)
                    {
                        JObject envoi = Json(Appel(jetons, "POST", transaction + "/send", utilisateur: true));
                        retour.urlsSignature = (envoi["recipients"] ?? new JArray()).Select(r => (string)r["url"]).ToArray();
                        retour.etat = "inprogress";
                    }
                    tableTransaction.SauvegardeEnregistrement(new BRIDATOEnrTransaction_jse
                    {
                        idDaa = fichier.daaId, idAdr = cnx.adresseEnCours.idId, sColCode = cnx.collabEnCours?.sCode, sIdTransaction = retour.idTransaction,
                        sNom = fichier.nom, sEtat = retour.etat
                    });
                }
                catch (Exception ex)
                {
                    retour.etat = "error";
                    retour.sMessage = ex.Message;
                }
                retours.Add(retour);
            }
            return retours.ToArray();
        }

        /// <summary>
        /// Relit l'état des transactions en attente du collaborateur (celles du document daaId, ou
        /// toutes pour -1) ; un document signé est rangé dans la GED comme nouvelle version du
        /// document envoyé. Rend le nombre de transactions dont l'état a changé.
        /// </summary>
        public int MiseAJourTransactionAttente(long daaId)
        {
            BRIDATOInfoDerniereDemande jetons = Jetons();
            BRIDATOEnrTransaction_jse[] filtres = new[] { "draft", "inprogress" }.Select(etat =>
            {
                BRIDATOEnrTransaction_jse filtre = new BRIDATOEnrTransaction_jse { sColCode = cnx.collabEnCours.sCode, sEtat = etat };
                if (daaId != -1) filtre.idDaa = daaId;
                return filtre;
            }).ToArray();
            tableTransaction.SQLSelectEnregistrements(filtres, "TJS_ID");
            int nombre = 0;
            foreach (BRIDATOEnrTransaction_jse ligne in tableTransaction.enregistrements.ToArray())
            {
                string transaction = "/" + ligne.sIdTransaction;
                string etat = (string)Json(Appel(jetons, "GET", transaction + "/status"))["state"];
                if (etat == ligne.sEtat) continue;
                if (etat == "finished")
                {
                    FileInfo signe = new FileInfo(Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, BRIDATOFile.valideNomFichier(ligne.sNom) + ".pdf"));
                    File.WriteAllBytes(signe.FullName, Appel(jetons, "GET", transaction + "/file/1"));
                    ligne.idDaaSigne = new BRIDATOMetierGed(cnx).ajouteVersion(ligne.idDaa, signe);
                }
                else if (etat != "draft" && etat != "inprogress")
                {
                    Erreur("La signature de " + ligne.sNom + " n'a pas abouti : " + etat);
                }
                ligne.sEtat = etat;
                tableTransaction.SauvegardeEnregistrement(ligne);
                nombre++;
            }
            return nombre;
        }

        /// <summary>
        /// Scelle les fichiers par le cachet du cabinet (007, chacun dans sa transaction) et écrit
        /// chaque fichier scellé à sa destination. Le champ du sceau est celui que 007 fixe : la
        /// position du tampon ne s'y applique pas.
        /// </summary>
        public BRIDATORetourSignature[] ScelleDocuments(BRIDATOScelleFileJSE[] fichiers, BRIDATOPositionTamponJSE position)
        {
            Jetons();
            BRIDATOScellementDoc[] docs = api.scellement(fichiers.Select(f => f.fichier).ToArray()).documents;
            BRIDATORetourSignature[] retours = new BRIDATORetourSignature[fichiers.Length];
            for (int i = 0; i < fichiers.Length; i++)
            {
                BRIDATOScellementDoc doc = docs[i];
                retours[i] = new BRIDATORetourSignature { sNom = fichiers[i].nomOriginal, idTransaction = doc?.idTransaction, urlsSignature = new string[0] };
                retours[i].etat = doc == null ? "error" : doc.etat.ToString().ToLowerInvariant();
                if (doc != null && doc.etat == BRIDATOEnumEtat.FINISHED && doc.fileSign != null && doc.fileSign.Exists)
                {
                    if (fichiers[i].destination.Exists) fichiers[i].destination.Delete();
                    doc.fileSign.MoveTo(fichiers[i].destination.FullName);
                    retours[i].sFichier = fichiers[i].destination.FullName;
                }
                else
                {
                    retours[i].etat = "error";
                    retours[i].sMessage = Erreur("Le scellement de " + fichiers[i].nomOriginal + " n'a pas abouti");
                }
            }
            return retours;
        }

        /// <summary>Les jetons de l'authentification du collaborateur ; sans elle, une exception.</summary>
        private BRIDATOInfoDerniereDemande Jetons()
        {
            if (!IsAuthApi(true)) throw new Exception("Aucune authentification au service de signature");
            // isAuthApiJse vient de les relire et de les réécrire dans ce fichier (007).
            return JsonConvert.DeserializeObject<BRIDATOInfoDerniereDemande>(File.ReadAllText(Path.Combine(Path.GetTempPath(), "JSE.json")));
        }

        private static JObject Json(byte[] corps)
        {
            return JObject.Parse(Encoding.UTF8.GetString(corps));
        }

        /// <summary>
        /// Un appel à une transaction de l'éditeur avec le jeton du cabinet (et celui du
        /// collaborateur) : rend le corps de la réponse ; un refus est journalisé et levé.
        /// </summary>
        private byte[] Appel(BRIDATOInfoDerniereDemande jetons, string methode, string chemin, byte[] corps = null, string typeContenu = null, bool utilisateur = false)
        {
            HttpWebRequest requete = (HttpWebRequest)WebRequest.Create(api.service_api + "/editor/" + shortcut + "/transaction" + chemin);
            requete.Method = methode;
            requete.Headers.Add("JSE-EDITOR-TOKEN-OFFICE", jetons.officeToken);
            if (utilisateur) requete.Headers.Add("JSE-EDITOR-TOKEN-USER", jetons.userToken);
            try
            {
                if (corps != null)
                {
                    requete.ContentType = typeContenu;
                    requete.ContentLength = corps.Length;
                    using (Stream flux = requete.GetRequestStream()) flux.Write(corps, 0, corps.Length);
                }
                using (WebResponse reponse = requete.GetResponse())
                using (MemoryStream memoire = new MemoryStream())
                {
                    reponse.GetResponseStream().CopyTo(memoire);
                    return memoire.ToArray();
                }
            }
            catch (WebException ex)
            {
                string message = ex.Message;
                if (ex.Response != null)
                    using (StreamReader lecteur = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                        try { message = (string)JObject.Parse(lecteur.ReadToEnd())["error"] ?? message; } catch (JsonException) { }
                throw new Exception(Erreur("Service de signature (" + methode + " " + chemin + ") : " + message));
            }
        }

        /// <summary>Journalise l'erreur et la rend.</summary>
        private static string Erreur(string message)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.METIER_JSE, BRIDATOEnumLogClasse.Erreur, message);
            return message;
        }
    }
}

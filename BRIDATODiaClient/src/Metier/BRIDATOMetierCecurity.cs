using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Archivage des documents de la GED chez Cecurity : le compte du cabinet (table SOCIETE),
    /// l'archivage des documents (table DOC_CECURITY) et leur téléchargement. Les erreurs sont
    /// journalisées (Cecurity_metier, Erreur) et la dernière est gardée (GetDerniereErreur).
    /// </summary>
    public class BRIDATOMetierCecurity
    {
        /// <summary>Ce qu'on télécharge d'une archive : le document lui-même ou l'attestation de dépôt.</summary>
        public enum TypeTelechargeDocument
        {
            Document = 0,
            Attestation = 1
        }

        /// <summary>Un document de la GED à archiver : son nom, son fichier sur le disque et sa place.</summary>
        public class BRIDATODocCecurity
        {
            public string sNom { get; private set; }
            public FileInfo fichier { get; private set; }
            public long daaId { get; private set; }
            public long idArboged { get; private set; }

            public BRIDATODocCecurity(string sNom, FileInfo fichier, long daaId, long idArboged)
            {
                this.sNom = sNom;
                this.fichier = fichier;
                this.daaId = daaId;
                this.idArboged = idArboged;
            }
        }

        /// <summary>Le résultat de l'archivage d'un document : l'identifiant de l'archive, ou le message d'erreur.</summary>
        public class BRIDATORetourArchiveDoc
        {
            public long daaId { get; set; }
            public string sNom { get; set; }
            public bool bArchive { get; set; }
            public string sIdCecurity { get; set; }
            public string sMessage { get; set; }
        }

        // L'adresse du service : la clé BRIDATO.Url.Cecurity des appSettings de l'hôte (le code n'en connaît pas d'autre).
        private readonly string urlService = System.Configuration.ConfigurationManager.AppSettings["BRIDATO.Url.Cecurity"] ?? "";
        private readonly BRIDATOBddDiaClientCnx cnx;
        private readonly BRIDATOTableDoc_cecurity tableDoc;
        private string derniereErreur = "";

        public BRIDATOMetierCecurity(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            tableDoc = new BRIDATOTableDoc_cecurity(cnx);
        }

        public string GetDerniereErreur()
        {
            return derniereErreur;
        }

        /// <summary>
        /// Enregistre le compte Cecurity du cabinet, son mot de passe crypté.
        /// </summary>
        public void EnregistreLienCecurity(string compte, string pass, BRIDATOEnrSociete soc)
        {
            soc.sCompteCecurity = compte;
            soc.sMotPasseCecurityCrypte = BRIDATOCryptographie.BRIDATOCrypte(pass);
            new BRIDATOTableSociete(cnx).SauvegardeEnregistrement(soc);
        }

        /// <summary>
        /// Efface le compte Cecurity du cabinet ; ses archives restent chez Cecurity.
        /// </summary>
        public void SupprimeLienCecurity(BRIDATOEnrSociete soc)
        {
            soc.sCompteCecurity = "";
            soc.sMotPasseCecurityCrypte = "";
            new BRIDATOTableSociete(cnx).SauvegardeEnregistrement(soc);
        }

        /// <summary>
        /// Ouvre une session sur le compte du cabinet ; lève une exception si le service la refuse.
        /// </summary>
        public void VerifieCompte(BRIDATOEnrSociete soc)
        {
            try
            {
                Session(soc);
            }
            catch (Exception)
            {
                // La cause est déjà journalisée : le proxy la met à la suite de ce message.
                throw new Exception("Le compte Cecurity du cabinet " + soc + " n'est pas accessible. ");
            }
        }

        /// <summary>
        /// Archive les documents sur le compte du cabinet du dossier en cours ; chacun a son
        /// résultat, une erreur sur l'un n'arrête pas les autres.
        /// </summary>
        public BRIDATORetourArchiveDoc[] ArchiveDocuments(List<BRIDATODocCecurity> documents)
        {
            if (documents == null || documents.Count == 0) throw new Exception(Erreur("Aucun document à archiver"));
            string jeton = Session(CabinetEnCours());
            List<BRIDATORetourArchiveDoc> retours = new List<BRIDATORetourArchiveDoc>();
            foreach (BRIDATODocCecurity doc in documents)
            {
                BRIDATORetourArchiveDoc retour = new BRIDATORetourArchiveDoc { daaId = doc.daaId, sNom = doc.sNom, sIdCecurity = "", sMessage = "" };
                try
                {
                    byte[] contenu = File.ReadAllBytes(doc.fichier.FullName);
                    JObject archive = JObject.Parse(Encoding.UTF8.GetString(Appel("POST", "/api/archives?nom=" + Uri.EscapeDataString(doc.sNom) + "&reference=" + doc.daaId, jeton, contenu, out _)));
                    string empreinte;
                    using (SHA256 sha = SHA256.Create()) empreinte = BitConverter.ToString(sha.ComputeHash(contenu)).Replace("-", "").ToLowerInvariant();
                    if ((string)archive["empreinte"] != empreinte) throw new Exception(Erreur("Cecurity : l'empreinte de l'archive de " + doc.sNom + " n'est pas celle du document"));
                    tableDoc.SauvegardeEnregistrement(new BRIDATOEnrDoc_cecurity
                    {
                        idDaa = doc.daaId, idArboged = doc.idArboged, idAdr = cnx.adresseEnCours.idId, sIdCecurity = (string)archive["id"],
                        sNom = doc.sNom, sEmpreinte = empreinte, sDate = (string)archive["date"]
                    });
                    retour.sIdCecurity = (string)archive["id"];
                    retour.bArchive = true;
                }
                catch (Exception ex)
                {
                    retour.sMessage = ex.Message;
                }
                retours.Add(retour);
            }
            return retours.ToArray();
        }

        /// <summary>
        /// Télécharge l'archive d'identifiant cecurityID du cabinet du dossier en cours dans un
        /// nouveau dossier temporaire : le document sous son nom, ou l'attestation de dépôt (JSON).
        /// </summary>
        public FileInfo RecupereUneArchive(string cecurityID, TypeTelechargeDocument type)
        {
            string suite = type == TypeTelechargeDocument.Document ? "" : type == TypeTelechargeDocument.Attestation ? "/attestation"
                : throw new Exception(Erreur("Type de téléchargement inconnu : " + (int)type));
            string jeton = Session(CabinetEnCours());
            byte[] contenu = Appel("GET", "/api/archives/" + Uri.EscapeDataString(cecurityID) + suite, jeton, null, out string nom);
            if (type == TypeTelechargeDocument.Attestation || string.IsNullOrEmpty(nom)) nom = "attestation_" + cecurityID + ".json";
            FileInfo fichier = new FileInfo(Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, BRIDATOFile.valideNomFichier(nom)));
            File.WriteAllBytes(fichier.FullName, contenu);
            fichier.Refresh();
            return fichier;
        }

        /// <summary>
        /// Télécharge la dernière archive du document de la GED (voir l'autre forme).
        /// </summary>
        public FileInfo RecupereUneArchive(BRIDATOEnrDoc_arbo_adr document, TypeTelechargeDocument type)
        {
            BRIDATOEnrDoc_cecurity archive;
            tableDoc.SQLSelectEnregistrements(new[] { new BRIDATOEnrDoc_cecurity { idDaa = document.idId } }, "DCE_ID DESC");
            if (!tableDoc.premierEnregistrementExist(out archive)) throw new Exception(Erreur("Le document " + document.idId + " n'a pas été archivé chez Cecurity"));
            return RecupereUneArchive(archive.sIdCecurity, type);
        }

        /// <summary>Le cabinet du dossier en cours, relu dans la base.</summary>
        private BRIDATOEnrSociete CabinetEnCours()
        {
            BRIDATOEnrAdresse adresse = cnx.adresseEnCours ?? throw new Exception(Erreur("Aucun dossier en cours"));
            BRIDATOEnrSociete soc = adresse.oSociete == null ? null : new BRIDATOMetierCabinet(cnx).getCabinet(adresse.oSociete.ToString());
            return soc ?? throw new Exception(Erreur("Le dossier " + adresse.sCode + " n'a pas de cabinet"));
        }

        /// <summary>Ouvre une session sur le compte Cecurity du cabinet et rend son jeton.</summary>
        private string Session(BRIDATOEnrSociete soc)
        {
            if (string.IsNullOrEmpty(soc.sCompteCecurity)) throw new Exception(Erreur("Aucun compte Cecurity n'est enregistré pour le cabinet " + soc));
            string corps = JsonConvert.SerializeObject(new { compte = soc.sCompteCecurity, motDePasse = BRIDATOCryptographie.BRIDATODecrypte(soc.sMotPasseCecurityCrypte) });
            return (string)JObject.Parse(Encoding.UTF8.GetString(Appel("POST", "/api/session", null, Encoding.UTF8.GetBytes(corps), out _)))["jeton"];
        }

        /// <summary>
        /// Un appel au service : rend le corps de la réponse et le nom de fichier qu'elle donne. Un
        /// refus du service (son message) ou un service injoignable est journalisé et levé.
        /// </summary>
        private byte[] Appel(string methode, string chemin, string jeton, byte[] corps, out string nomFichier)
        {
            HttpWebRequest requete = (HttpWebRequest)WebRequest.Create(urlService.TrimEnd('/') + chemin);
            requete.Method = methode;
            if (jeton != null) requete.Headers.Add("Authorization", "Bearer " + jeton);
            try
            {
                if (corps != null)
                {
                    requete.ContentType = "application/octet-stream";
                    requete.ContentLength = corps.Length;
                    using (Stream flux = requete.GetRequestStream()) flux.Write(corps, 0, corps.Length);
                }
                using (HttpWebResponse reponse = (HttpWebResponse)requete.GetResponse())
                using (MemoryStream memoire = new MemoryStream())
                {
                    reponse.GetResponseStream().CopyTo(memoire);
                    string disposition = reponse.Headers["Content-Disposition"] ?? "";
                    int i = disposition.IndexOf("filename*=UTF-8''", StringComparison.OrdinalIgnoreCase);
                    nomFichier = i < 0 ? null : Uri.UnescapeDataString(disposition.Substring(i + 17).Trim());
                    return memoire.ToArray();
                }
            }
            catch (WebException ex)
            {
                string message = ex.Message;
                if (ex.Response != null)
                    using (StreamReader lecteur = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                        try { message = (string)JObject.Parse(lecteur.ReadToEnd())["erreur"] ?? message; } catch (JsonException) { }
                throw new Exception(Erreur("Cecurity : " + message));
            }
        }

        /// <summary>Journalise l'erreur, la garde comme dernière erreur et la rend.</summary>
        private string Erreur(string message)
        {
            derniereErreur = message;
            BRIDATOLog.Log(BRIDATOEnumLogMetier.Cecurity_metier, BRIDATOEnumLogClasse.Erreur, message);
            return message;
        }
    }
}

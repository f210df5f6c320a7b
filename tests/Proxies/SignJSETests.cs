/*
 * Drives ProxySignJSE against a signing service run for the tests. The collaborator authenticates
 * by opening the link the proxy returns. Signers and documents are queued on the proxy,
 * signeDocuments or scelleDocuments sends them, and miseAJourTransactionAttente polls pending
 * transactions into TRANSACTION_JSE. Base supplies a database name, a directory and PDF files;
 * Base.Document registers a file as a dossier document and returns its DAA_ID. A current dossier
 * and an authentication are needed before anything is sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using BRIDATO.DiaClient.Metier;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxySignJSE as the WinDev program calls it, against the signing stand-in of
    /// scripts/signexpert.sh (editor BRIDATO, secret bridato-secret), whose links the tests open as
    /// the collaborator and the signers would.
    /// </summary>
    public class SignJSETests
    {
        private static ProxySignJSE Proxy(Base b)
        {
            ProxySignJSE jse = new ProxySignJSE(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, b.nom);
            // ADR_ID 1 is made current because document calls need a current address.
            jse.SetAdrId(1);
            return jse;
        }

        private static string Ouvre(string url)
        {
            // A plain GET, as a browser following the link would do; the callers here don't use
            // the response body.
            using (WebClient navigateur = new WebClient()) return navigateur.DownloadString(url);
        }

        private static ProxySignJSE Authentifie(Base b)
        {
            ProxySignJSE jse = Proxy(b);
            // Opening the link completes the token exchange, after which verifieAuthentification
            // finds the tokens.
            Ouvre(jse.recupereUrlAuthentification());
            Assert.True(jse.verifieAuthentification(), jse.errmsg);
            return jse;
        }

        private static string Etat(Base b, long daaId)
        {
            return (string)MariaDb.Lire("SELECT TJS_ETAT FROM TRANSACTION_JSE WHERE DAA_ID = " + daaId, b.nom);
        }

        [Fact]
        public void LAdresseDAuthentificationOuverteAuthentifieLeCollaborateur()
        {
            using (Base b = new Base())
            {
                // The tokens are stored in JSE.json in the temp folder; deleting it starts the
                // test unauthenticated.
                File.Delete(Path.Combine(Path.GetTempPath(), "JSE.json"));
                ProxySignJSE jse = Proxy(b);
                Assert.False(jse.verifieAuthentification());
                Uri url = new Uri(jse.recupereUrlAuthentification());
                // The authentication link points to the local machine.
                Assert.Equal("127.0.0.1", url.Host);
                // Fetching the link doesn't authenticate by itself; it has to be opened.
                Assert.False(jse.verifieAuthentification());
                Ouvre(url.AbsoluteUri);
                Assert.True(jse.verifieAuthentification());
                // The tokens are kept for the collaborator's next sessions.
                Assert.True(Proxy(b).verifieAuthentification());

                // root has no collaborator, so it can't authenticate and polling returns -1.
                ProxySignJSE root = new ProxySignJSE(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur, b.nom);
                Assert.False(root.verifieAuthentification());
                Assert.Equal("Aucun collaborateur en cours", root.errmsg);
                Assert.Equal(-1, root.miseAJourTransactionAttente());
            }
            using (Base faux = new Base("faux"))
            {
                ProxySignJSE jse = Proxy(faux);
                // On this base the service refuses the editor, so no link comes back and the
                // detail explains why.
                Assert.Equal("", jse.recupereUrlAuthentification());
                Assert.Equal("Erreur lors de la récupération de l'url de génération des tokens", jse.errmsg);
                Assert.StartsWith("Le service de signature refuse l'éditeur BRIDATO", jse.errmsgComplet);
            }
        }

        [Fact]
        public void LeDocumentSigneParLesDeuxSignatairesDevientSaNouvelleVersion()
        {
            using (Base b = new Base())
            {
                ProxySignJSE jse = Authentifie(b);
                // The stamp goes on page 2, top left: 36/756 for the first signer and 36/696 for
                // the second, 60 points lower.
                jse.definiPositionTampon(2, (int)BRIDATOEnumPositionJSE.hautGauche);
                Assert.True(jse.ajouteSignataire("Anne", "Martin", "anne.martin@client.test", "0611223344"));
                Assert.True(jse.ajouteSignataire("Paul", "Durand", "paul.durand@client.test", "0622334455"));
                long contrat = Base.Document(jse, b.Pdf("contrat.pdf", 2));
                Assert.True(jse.ajouteDocumentASigner(contrat), jse.errmsgComplet);

                // false sends at once rather than as a draft: one transaction for the one
                // document, with one link per signer.
                BRIDATORetourSignature retour = Assert.Single(jse.signeDocuments(false));
                Assert.Equal("inprogress", retour.etat);
                Assert.Equal(contrat, retour.daaId);
                Assert.Equal(2, retour.urlsSignature.Length);
                Assert.Equal("inprogress", Etat(b, contrat));

                // The poll returns how many transactions reached an end state during the call: 0
                // before any signature, 0 after the first signer, 1 after the second, then 0
                // because the transaction is already finished.
                Assert.Equal(0, jse.miseAJourTransactionAttente());
                Ouvre(retour.urlsSignature[0]);
                // Passing the DAA_ID polls that document only.
                Assert.Equal(0, jse.miseAJourTransactionAttente(contrat));
                Ouvre(retour.urlsSignature[1]);
                Assert.Equal(1, jse.miseAJourTransactionAttente(contrat));
                Assert.Equal(0, jse.miseAJourTransactionAttente());

                Assert.Equal("finished", Etat(b, contrat));
                long signe = (long)MariaDb.Lire("SELECT DAA_ID_SIGNE FROM TRANSACTION_JSE WHERE DAA_ID = " + contrat, b.nom);
                // The signed file becomes a new document, and its id is set as the original's
                // DAA_ID_VERSIONNING.
                Assert.Equal(signe, MariaDb.Lire("SELECT DAA_ID_VERSIONNING FROM DOC_ARBO_ADR WHERE DAA_ID = " + contrat, b.nom));
                FileInfo fichier = new BRIDATOMetierGed(jse.cnx).recupereDocument(signe, false, true);
                // The signed version keeps the original file name.
                Assert.Equal("contrat.pdf", fichier.Name);
                // Latin1 maps each byte to one char, so the PDF's literal strings can be searched.
                string texte = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(fichier.FullName));
                Assert.Contains("/Signataires (Anne Martin <anne.martin@client.test>", texte);
                Assert.Contains("Paul Durand <paul.durand@client.test>", texte);
                Assert.Contains("\"positionX\": 36, \"positionY\": 756, \"page\": 2, \"order\": 1", texte);
                Assert.Contains("\"positionX\": 36, \"positionY\": 696, \"page\": 2, \"order\": 2", texte);
                // The signed PDF still has both pages.
                using (PdfDocument lu = PdfReader.Open(fichier.FullName, PdfDocumentOpenMode.Import))
                    Assert.Equal(2, lu.PageCount);
            }
        }

        [Fact]
        public void UnBrouillonResteEnAttenteEtUnRefusEstRapporte()
        {
            using (Base b = new Base())
            {
                ProxySignJSE brouillon = Authentifie(b);
                Assert.True(brouillon.ajouteSignataire("Anne", "Martin", "anne.martin@client.test", "0611223344"));
                long devis = Base.Document(brouillon, b.Pdf("devis.pdf"));
                Assert.True(brouillon.ajouteDocumentASigner(devis));
                // true creates a draft: no links, and the state stays draft after polling.
                BRIDATORetourSignature retour = Assert.Single(brouillon.signeDocuments(true));
                Assert.Equal("draft", retour.etat);
                Assert.Empty(retour.urlsSignature);
                Assert.Equal(0, brouillon.miseAJourTransactionAttente());
                Assert.Equal("draft", Etat(b, devis));

                // A second proxy on the same base sends without calling Authentifie, using the
                // stored tokens.
                ProxySignJSE envoi = Proxy(b);
                Assert.True(envoi.ajouteSignataire("Paul", "Durand", "paul.durand@client.test", "0622334455"));
                long bail = Base.Document(envoi, b.Pdf("bail.pdf"));
                Assert.True(envoi.ajouteDocumentASigner(bail));
                // Adding ?refus=1 to the link makes the signer refuse.
                Ouvre(Assert.Single(Assert.Single(envoi.signeDocuments(false)).urlsSignature) + "?refus=1");
                // The refusal is the one transaction ending in this poll. errmsg reports it with a
                // CRLF, the draft is untouched, and no version is linked.
                Assert.Equal(1, envoi.miseAJourTransactionAttente());
                Assert.Equal("La signature de bail n'a pas abouti : refused\r\n", envoi.errmsg);
                Assert.Equal("refused", Etat(b, bail));
                Assert.Equal("draft", Etat(b, devis));
                Assert.Equal(0L, MariaDb.Lire("SELECT DAA_ID_VERSIONNING FROM DOC_ARBO_ADR WHERE DAA_ID = " + bail, b.nom));
            }
        }

        [Fact]
        public void LesSignatairesEtLesDocumentsSontVerifiesAvantLaSignature()
        {
            using (Base b = new Base())
            {
                ProxySignJSE jse = Proxy(b);
                // With no signer, nothing is sent.
                Assert.Null(jse.signeDocuments(false));
                Assert.Equal("Aucun signataire n'est défini", jse.errmsg);
                // Every field is checked: the last one missing gives the message.
                Assert.False(jse.ajouteSignataire("", "", "", ""));
                Assert.Equal("Le mobile n'est pas défini", jse.errmsg);
                Assert.True(jse.ajouteSignataire("Anne", "Martin", "anne.martin@client.test", "0611223344"));
                // The same e-mail and last name with another first name and mobile is rejected as
                // a duplicate.
                Assert.False(jse.ajouteSignataire("Annie", "Martin", "anne.martin@client.test", "0699999999"));
                Assert.Equal("Le signataire a déjà été ajouté", jse.errmsg);
                // One signer but no document still fails.
                Assert.Null(jse.signeDocuments(false));
                Assert.StartsWith("Impossible d'effectuer la collecte de signature", jse.errmsg);

                // 999 matches no document of this base.
                Assert.False(jse.ajouteDocumentASigner(999));
                Assert.Equal("Le daaid ne correspond à aucun document", jse.errmsg);
                string texte = Path.Combine(b.dossier.FullName, "notes.txt");
                File.WriteAllText(texte, "pas un PDF");
                // The text file registers as a document but is refused because it is not a PDF.
                Assert.False(jse.ajouteDocumentASigner(Base.Document(jse, texte)));
                Assert.Equal("Erreur lors de l'ajout d'un document à signer", jse.errmsg);
                Assert.Contains("n'est pas un pdf", jse.errmsgComplet);

                // Without an authentication nothing is sent.
                File.Delete(Path.Combine(Path.GetTempPath(), "JSE.json"));
                // Queuing works without authentication; only the send checks it, and it writes no
                // TRANSACTION_JSE row.
                Assert.True(jse.ajouteDocumentASigner(Base.Document(jse, b.Pdf("contrat.pdf"))));
                Assert.Null(jse.signeDocuments(false));
                Assert.Equal("Erreur lors de la signature des documents", jse.errmsg);
                Assert.Equal("Aucune authentification au service de signature", jse.errmsgComplet);
                Assert.Equal(0L, MariaDb.Lire("SELECT COUNT(*) FROM TRANSACTION_JSE", b.nom));

                // Without SetAdrId there is no current address.
                ProxySignJSE sansDossier = new ProxySignJSE(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, b.nom);
                Assert.False(sansDossier.ajouteDocumentASigner(1));
                Assert.Equal("Aucune adresse en cours", sansDossier.errmsg);
            }
        }

        [Fact]
        public void UnFichierEstScelleASaDestination()
        {
            using (Base b = new Base())
            {
                ProxySignJSE jse = Authentifie(b);
                // Sealing with nothing queued fails.
                Assert.Null(jse.scelleDocuments());
                Assert.StartsWith("Impossible d'effectuer le scellement", jse.errmsg);
                string source = b.Pdf("releve.pdf", 3);
                byte[] original = File.ReadAllBytes(source);
                string destination = Path.Combine(b.dossier.FullName, "scelle", "releve_scelle.pdf");
                // The destination folder is created here, before the file is queued for it.
                Directory.CreateDirectory(Path.GetDirectoryName(destination));

                // The source and destination are checked when the file is queued.
                Assert.False(jse.ajouteDocumentASceller(Path.Combine(b.dossier.FullName, "absent.pdf"), destination, "releve.pdf"));
                Assert.Equal("Erreur lors de la définition des paramètres de signature le fichier source n'existe pas", jse.errmsg);
                Assert.False(jse.ajouteDocumentASceller(source, "", "releve.pdf"));
                Assert.Equal("Erreur lors de la définition des paramètres de signature le fichier destination n'est pas défini", jse.errmsg);
                Assert.True(jse.ajouteDocumentASceller(source, destination, "releve.pdf"), jse.errmsgComplet);

                // Sealing ends in one call, in the finished state and at the destination path.
                BRIDATORetourSignature retour = Assert.Single(jse.scelleDocuments());
                Assert.Equal("finished", retour.etat);
                Assert.Equal(destination, retour.sFichier);
                Assert.Contains("/Sceau <", Encoding.ASCII.GetString(File.ReadAllBytes(destination)));
                using (PdfDocument lu = PdfReader.Open(destination, PdfDocumentOpenMode.Import))
                    Assert.Equal(retour.idTransaction, lu.Info.Elements.GetString("/Transaction"));
                // The source stays byte-identical, and no other releve* file appears next to it.
                Assert.Equal(original, File.ReadAllBytes(source));
                Assert.Equal(new[] { "releve.pdf" }, Directory.GetFiles(b.dossier.FullName).Select(Path.GetFileName).Where(f => f.StartsWith("releve")).ToArray());
            }
        }
    }
}

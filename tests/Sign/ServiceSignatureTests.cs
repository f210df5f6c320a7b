using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using MelneNex;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests.Sign
{
    /// <summary>
    /// ACDAPISignExpert (007) against the stand-in of the signing service (scripts/signexpert.sh, run
    /// by .ci/run), which the tests' config names through MelneNex.ServiceApi.
    /// </summary>
    public class ServiceSignatureTests
    {
        private const string Shortcut = "BRIDATO";
        private const string Secret = "bridato-secret";

        /// <summary>Authentication as the host does it: the URL given is opened by the user, who signs in there.</summary>
        private static ACDAPISignExpert Connecte()
        {
            File.Delete(Path.Combine(Path.GetTempPath(), "JSE.json"));
            ACDAPISignExpert api = new ACDAPISignExpert(Shortcut, Secret);
            Uri url = api.authApiJse();
            Assert.Equal("127.0.0.1", url.Host);
            Assert.False(api.isAuthApiJse());
            using (WebClient navigateur = new WebClient()) navigateur.DownloadString(url);
            Assert.True(api.isAuthApiJse());
            return api;
        }

        [Fact]
        public void Authentifie_l_editeur_par_son_secret_puis_relit_les_jetons_gardes()
        {
            Connecte();

            Assert.True(new ACDAPISignExpert(Shortcut, Secret).isAuthApiJse());
            Assert.Null(new ACDAPISignExpert(Shortcut, "faux").authApiJse());

            // A new sign-in checks its own request, not the one a former session left in JSE.json.
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "JSE.json"), "{\"idRequest\":\"ancienne\",\"hamac\":\"0\",\"ts\":\"1\"}");
            ACDAPISignExpert api = new ACDAPISignExpert(Shortcut, Secret);
            Uri url = api.authApiJse();
            using (WebClient navigateur = new WebClient()) navigateur.DownloadString(url);
            Assert.True(api.isAuthApiJse());
        }

        [Fact]
        public void Scelle_un_document_dans_sa_transaction()
        {
            ACDAPISignExpert api = Connecte();
            string dossier = Path.Combine(Path.GetTempPath(), "sceau_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            PdfDocument document = new PdfDocument();
            document.AddPage();
            string chemin = Path.Combine(dossier, "releve.pdf");
            document.Save(chemin);
            byte[] original = File.ReadAllBytes(chemin);

            // A file missing from the disk gives no document, and the others are sealed.
            BRIDATOScellementDoc[] docs = api.scellement(new[] { new FileInfo(Path.Combine(dossier, "absent.pdf")), new FileInfo(chemin) }).documents;
            Assert.Null(docs[0]);
            BRIDATOScellementDoc doc = docs[1];

            Assert.Equal(BRIDATOEnumEtat.FINISHED, doc.etat);
            Assert.Equal(Path.Combine(dossier, "releve_signed.pdf"), doc.fileSign.FullName);
            byte[] scelle = File.ReadAllBytes(doc.fileSign.FullName);
            Assert.Equal(original, scelle.Take(original.Length).ToArray());
            string sceau = Regex.Match(Encoding.ASCII.GetString(scelle), "/Sceau <([0-9a-f]+)>").Groups[1].Value;
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.ASCII.GetBytes(Secret)))
                Assert.Equal(BitConverter.ToString(hmac.ComputeHash(original)).Replace("-", "").ToLowerInvariant(), sceau);
            using (PdfDocument lu = PdfReader.Open(doc.fileSign.FullName, PdfDocumentOpenMode.Import))
                Assert.Equal(doc.idTransaction, lu.Info.Elements.GetString("/Transaction"));
        }
    }
}

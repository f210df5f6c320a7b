using System;
using System.IO;
using System.Linq;
using BRIDATO;
using BRIDATO.Util;
using MimeKit;
using Xunit;

namespace Tests.Services
{
    /// <summary>BRIDATOEnvoiEmail through the SMTP stand-in (stubs/SMTP, 127.0.0.1:2525), which stores each mail in .run/smtp.</summary>
    public class EmailTests
    {
        /// <summary>
        /// Waits up to the 10 s of Bouchons.Recu for a stored mail whose text holds this subject,
        /// then turns that text back into UTF-8 bytes so MimeKit can parse it.
        /// </summary>
        private static MimeMessage Recu(string sujet)
        {
            return MimeMessage.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Bouchons.Recu("smtp", t => t.Contains("Subject: " + sujet)))));
        }

        [Fact]
        public void UnMailHtmlPartAvecSesDeuxImagesEnPiecesJointes()
        {
            DirectoryInfo dossier = Bouchons.NouveauDossier();
            // The two images are real files under a fresh folder. Their paths go into the HTML as
            // they are, and a third src points to a file that does not exist.
            string logo = Path.Combine(dossier.FullName, "Logo.PNG"), signature = Path.Combine(dossier.FullName, "signature.gif");
            File.WriteAllBytes(logo, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            File.WriteAllBytes(signature, new byte[] { 0x47, 0x49, 0x46, 4, 5 });
            string sujet = "Bulletins " + Guid.NewGuid().ToString("N");
            BRIDATOEnvoiEmail envoi = new BRIDATOEnvoiEmail("127.0.0.1", 2525, false, "paie", "secret");
            // The empty address in destinataires is dropped: the To header ends up with a single
            // mailbox.
            envoi.SendEmailHTML(new BRIDATOEnvoiEmail.BRIDATOParamEmail
            {
                sujet = sujet, expediteur = "paie@bridato.test",
                destinataires = new[] { "alice.martin@bridato.test", "" }, CC = new[] { "bruno.petit@bridato.test" }, CCi = new[] { "archives@bridato.test" },
                bodyHTML = "<p>Vos bulletins</p><img src=\"" + logo + "\" /><img class=\"x\" src=\"" + signature + "\" /><img src=\"/absente.png\" />"
            });
            // A count of 1 means the first attempt went through, and with no failure the error
            // list reads "Aucune erreur".
            Assert.Equal(1, envoi.nbEssaiEnvoiSMTP);
            Assert.Equal("Aucune erreur", envoi.ListeErreursEnvoiSmtp);

            string brut = Bouchons.Recu("smtp", t => t.Contains("Subject: " + sujet));
            // The stored text carries the envelope recipients in order (To, then Cc, then Bcc),
            // while the Bcc header itself stays empty in the parsed mail.
            Assert.Contains("X-Envelope-To: <alice.martin@bridato.test>, <bruno.petit@bridato.test>, <archives@bridato.test>", brut);
            MimeMessage mail = Recu(sujet);
            Assert.Equal("alice.martin@bridato.test", mail.To.Mailboxes.Single().Address);
            Assert.Empty(mail.Bcc);
            // Local image paths are replaced by cid:BRIDATO1, cid:BRIDATO2 in order of appearance,
            // and the src of the missing file is left as it was.
            Assert.Equal("<p>Vos bulletins</p><img src=\"cid:BRIDATO1\" /><img class=\"x\" src=\"cid:BRIDATO2\" /><img src=\"/absente.png\" />", mail.HtmlBody.Trim());
            MimePart[] images = mail.BodyParts.OfType<MimePart>().Where(p => p.ContentId != null).ToArray();
            Assert.Equal(new[] { "BRIDATO1", "BRIDATO2" }, images.Select(p => p.ContentId));
            // The MIME type follows the extension whatever its case, so "Logo.PNG" gives
            // image/png, and the original file names are kept.
            Assert.Equal(new[] { "image/png", "image/gif" }, images.Select(p => p.ContentType.MimeType));
            Assert.Equal(new[] { "Logo.PNG", "signature.gif" }, images.Select(p => p.FileName));
            Assert.All(images, p => Assert.Equal(ContentDisposition.Inline, p.ContentDisposition.Disposition));
            MemoryStream contenu = new MemoryStream();
            // The second image is decoded from its transfer encoding and must match the file on
            // disk byte for byte.
            images[1].Content.DecodeTo(contenu);
            Assert.Equal(File.ReadAllBytes(signature), contenu.ToArray());
        }

        [Fact]
        public void UnMailTexteArriveEtUnEnvoiImpossibleEstRetenteAvantLErreur()
        {
            string sujet = "Texte " + Guid.NewGuid().ToString("N");
            BRIDATOEnvoiEmail envoi = new BRIDATOEnvoiEmail("127.0.0.1", 2525);
            envoi.SendEmailText(new BRIDATOEnvoiEmail.BRIDATOParamEmail { sujet = sujet, body = "Corps du message", expediteur = "paie@bridato.test", destinataires = new[] { "bruno.petit@bridato.test" } });
            Assert.Equal("Corps du message", Recu(sujet).TextBody.Trim());

            // Nothing listens on 2599: three attempts (the default maximum), then the error.
            BRIDATOEnvoiEmail mort = new BRIDATOEnvoiEmail("127.0.0.1", 2599);
            BRIDATOException erreur = Assert.Throws<BRIDATOException>(() =>
                mort.SendEmailText(new BRIDATOEnvoiEmail.BRIDATOParamEmail { sujet = "x", body = "x", expediteur = "paie@bridato.test", destinataires = new[] { "a@bridato.test" } }));
            // The exception message names the last attempt against the maximum.
            Assert.EndsWith("Tentative 3 sur 3", erreur.Message);
            Assert.Equal(3, mort.nbEssaiEnvoiSMTP);
            // The error list holds one CRLF-separated line per failed attempt, each naming the
            // port.
            Assert.Equal(3, mort.ListeErreursEnvoiSmtp.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Count(l => l.Contains("port : 2599")));
            // The HTML path uses the same maximum and the same counter as the text path, and
            // lowering the maximum to 1 still ends in the exception.
            mort.NbEssaiEnvoiSMTP_MAX = 1;
            Assert.Throws<BRIDATOException>(() =>
                mort.SendEmailHTML(new BRIDATOEnvoiEmail.BRIDATOParamEmail { sujet = "x", bodyHTML = "x", expediteur = "paie@bridato.test", destinataires = new[] { "a@bridato.test" } }));
            Assert.Equal(2, mort.nbEssaiEnvoiSMTP);

            Assert.Throws<ArgumentException>(() =>
                envoi.SendEmailText(new BRIDATOEnvoiEmail.BRIDATOParamEmail { sujet = "x", body = "x", expediteur = "", destinataires = new[] { "a@bridato.test" } }));
        }
    }
}

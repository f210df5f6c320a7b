/*
 * Tests the ZalraLin PDF signer against a PKCS#11 token module and a software certificate. Each
 * test builds a new ZalraLin through NouveauZalraLin, picks a certificate by matching its
 * thumbprint to the SHA-1 of a .cer file in the folder that DossierJeton finds, then signs fresh
 * PDFs made by NouveauPdf in a unique NouveauDossier folder. Results are checked from outside the
 * library: VerifieSignature rebuilds the signed bytes from /ByteRange and verifies the embedded
 * CMS with BouncyCastle, PdfSharp reads back the dictionaries and the drawing stream, and Lancer
 * runs pdfsig and qpdf. DossierJeton also sets SOFTHSM2_CONF as a side effect, which the token
 * module reads.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using BRIDATO.Sign;
using BRIDATO.Sign.Enum;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.X509;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests.Sign
{
    /// <summary>
    /// ZalraLin with the SoftHSM2 token and the certificates of scripts/softhsm.sh (run by .ci/run):
    /// token "BRIDATO", PIN 1234, certificate CN=Jeton BRIDATO; software certificate CN=Logiciel BRIDATO
    /// in Mono's "My" store.
    /// </summary>
    public class SignatureTests
    {
        /// <summary>
        /// Native PKCS#11 library registered by NouveauZalraLin; the tokens it shows depend on the
        /// SOFTHSM2_CONF that DossierJeton sets.
        /// </summary>
        private const string Module = "/usr/lib/softhsm/libsofthsm2.so";
        /// <summary>
        /// Base64 text that the stamp tests write to tampon.png and pass to setStamp as the image.
        /// </summary>
        private const string Tampon = "iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAFklEQVR4nGP8z8DAwMDAxMDAwMDAAAANHQEDasKb6QAAAABJRU5ErkJggg==";
        /// <summary>
        /// Filled once from DossierJeton; an exception thrown there reaches the tests wrapped in a
        /// TypeInitializationException.
        /// </summary>
        private static readonly string Dossier = DossierJeton();

        private static string DossierJeton()
        {
            // A SOFTHSM2_CONF already in the environment wins, because the loop below runs only
            // while conf is null.
            string conf = Environment.GetEnvironmentVariable("SOFTHSM2_CONF");
            // Walks up from the test binaries' folder to the root, where Parent becomes null,
            // looking for .run/softhsm/softhsm2.conf in each ancestor.
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); conf == null && d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, ".run", "softhsm", "softhsm2.conf"))) conf = Path.Combine(d.FullName, ".run", "softhsm", "softhsm2.conf");
            if (conf == null) throw new InvalidOperationException("scripts/softhsm.sh n'a pas été lancé (SOFTHSM2_CONF)");
            // Writes the found path back so that the module loaded later in this process reads the
            // same configuration.
            Environment.SetEnvironmentVariable("SOFTHSM2_CONF", conf);
            // The folder of softhsm2.conf, which is also where Empreinte reads jeton.cer and
            // logiciel.cer.
            return Path.GetDirectoryName(conf);
        }

        /// <summary>
        /// Thumbprint of a certificate file: SHA-1 of its bytes as uppercase hex without dashes, so
        /// the bytes AB 01 give "AB01"; the tests compare it with ==, so it must match the exact
        /// text of BRIDATOCertificate.thumbprint.
        /// </summary>
        private static string Empreinte(string cer)
        {
            using (SHA1 sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(File.ReadAllBytes(Path.Combine(Dossier, cer)))).Replace("-", "");
        }

        private static ZalraLin NouveauZalraLin()
        {
            ZalraLin sign = new ZalraLin();
            sign.addMiddleWare(new FileInfo(Module), true, "SoftHSM");
            return sign;
        }

        /// <summary>
        /// Blank pages only; the page count matters for the stamp tests, where pages 1 and 3 are
        /// told apart.
        /// </summary>
        private static string NouveauPdf(string dossier, string nom, int pages)
        {
            PdfDocument document = new PdfDocument();
            for (int i = 0; i < pages; i++) document.AddPage();
            string chemin = Path.Combine(dossier, nom);
            document.Save(chemin);
            return chemin;
        }

        private static string NouveauDossier()
        {
            // The "N" format gives 32 hex digits without dashes, so each test gets its own folder
            // and output names never collide.
            string dossier = Path.Combine(Path.GetTempPath(), "sign_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            return dossier;
        }

        /// <summary>Checks the CMS of the PDF's signature over its /ByteRange and returns the signer's certificate.</summary>
        private static X509Certificate VerifieSignature(string chemin)
        {
            byte[] pdf = File.ReadAllBytes(chemin);
            // Code page 28591 (Latin-1) maps each byte to one char, so string indices equal the
            // byte offsets that /ByteRange gives.
            string texte = Encoding.GetEncoding(28591).GetString(pdf);
            // Regex.Match returns the first /ByteRange only, so this helper suits files with a
            // single signature.
            Match plage = Regex.Match(texte, @"/ByteRange\s*\[\s*(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s*\]");
            Assert.True(plage.Success);
            // p holds the start and length of the first range, then the start and length of the
            // second.
            int[] p = Enumerable.Range(1, 4).Select(i => int.Parse(plage.Groups[i].Value)).ToArray();
            // The second range must end at the file's end, so everything except the hole is
            // covered.
            Assert.Equal(pdf.Length, p[2] + p[3]);
            // Signed bytes are the first p[1] bytes plus the second range; with [0 100 300 50]
            // they are bytes 0 to 99 and 300 to 349 of a 350-byte file.
            byte[] donnees = pdf.Take(p[1]).Concat(pdf.Skip(p[2]).Take(p[3])).ToArray();
            // The hole between the ranges holds "<hex>"; for [0 100 300 50], '<' is at 100 and '>'
            // at 299, so the hex starts at 101 with length 300-100-2 = 198.
            string hexa = texte.Substring(p[1] + 1, p[2] - p[1] - 2);
            // Every hex pair becomes a byte; Asn1InputStream.ReadObject then reads only the first
            // ASN.1 object, so any trailing padding after it is left unread.
            byte[] cms = Enumerable.Range(0, hexa.Length / 2).Select(i => Convert.ToByte(hexa.Substring(2 * i, 2), 16)).ToArray();
            // Detached CMS: the signed content is supplied separately as the bytes rebuilt from
            // the ranges.
            CmsSignedData signe = new CmsSignedData(new CmsProcessableByteArray(donnees), ContentInfo.GetInstance(new Asn1InputStream(cms).ReadObject()));
            // Single fails unless the CMS has exactly one signer.
            SignerInformation signataire = signe.GetSignerInfos().GetSigners().Cast<SignerInformation>().Single();
            X509Certificate certificat = signe.GetCertificates().EnumerateMatches(signataire.SignerID).Single();
            // Verify checks the signer's signature and the digest of the supplied content against
            // that certificate's public key.
            Assert.True(signataire.Verify(certificat));
            return certificat;
        }

        /// <summary>
        /// Same thumbprint format as the file overload, built from the certificate's DER encoding,
        /// so the two can be compared.
        /// </summary>
        private static string Empreinte(X509Certificate certificat)
        {
            using (SHA1 sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(certificat.GetEncoded())).Replace("-", "");
        }

        [Fact]
        public void Liste_le_certificat_du_jeton_et_le_certificat_logiciel()
        {
            // Single in both lookups also fails if a certificate is listed twice.
            BRIDATOCertificate[] certificats = NouveauZalraLin().getCertificates();

            BRIDATOCertificate jeton = certificats.Single(c => c.thumbprint == Empreinte("jeton.cer"));
            Assert.IsType<BRIDATODongleCertificate>(jeton);
            Assert.True(jeton.isNecessaryAuthentification());
            BRIDATOCertificate logiciel = certificats.Single(c => c.thumbprint == Empreinte("logiciel.cer"));
            // Compared by type name, as the software certificate type is not referenced directly
            // here.
            Assert.Equal("BRIDATO.Sign.BRIDATOSoftwareCertificate", logiciel.GetType().ToString());
        }

        [Fact]
        public void Certifie_deux_documents_avec_le_jeton_et_un_tampon()
        {
            string dossier = NouveauDossier();
            string image = Path.Combine(dossier, "tampon.png");
            File.WriteAllBytes(image, Convert.FromBase64String(Tampon));
            ZalraLin sign = NouveauZalraLin();
            ZalraLinParam param = new ZalraLinParam(sign.getCertificates().Single(c => c.thumbprint == Empreinte("jeton.cer")));
            // CERTIFICATION is what makes the signer write the /Perms /DocMDP entry checked below.
            param.setParamType(BRIDATOEnumSignature.CERTIFICATION);
            param.setParamPin("1234", DateTime.MaxValue);
            param.setStamp(new FileInfo(image), BRIDATOEnumPagination.LAST, BRIDATOEnumRelativePosition.BAS_DROITE, 120, 40);
            BRIDATOFileSign[] fichiers =
            {
                new BRIDATOFileSign(new FileInfo(NouveauPdf(dossier, "a.pdf", 1)), new FileInfo(Path.Combine(dossier, "a_signe.pdf"))),
                new BRIDATOFileSign(new FileInfo(NouveauPdf(dossier, "b.pdf", 3)), new FileInfo(Path.Combine(dossier, "b_signe.pdf")))
            };

            sign.signeDocuments(fichiers, param);

            foreach (BRIDATOFileSign fichier in fichiers)
            {
                Assert.Equal(Empreinte("jeton.cer"), Empreinte(VerifieSignature(fichier.Fileout.FullName)));
                using (PdfDocument signe = PdfReader.Open(fichier.Fileout.FullName, PdfDocumentOpenMode.Import))
                {
                    PdfDictionary perms = signe.Internals.Catalog.Elements.GetDictionary("/Perms");
                    // In a DocMDP transform, P = 2 allows form filling and further signing after
                    // certification.
                    Assert.Equal(2, perms.Elements.GetDictionary("/DocMDP").Elements.GetArray("/Reference").Elements.GetDictionary(0).Elements.GetDictionary("/TransformParams").Elements.GetInteger("/P"));
                    // The stamp, set for the LAST page, must add an XObject to that page's
                    // resources.
                    PdfDictionary images = signe.Pages[signe.PageCount - 1].Elements.GetDictionary("/Resources").Elements.GetDictionary("/XObject");
                    Assert.NotNull(images);
                    // On the three-page file the first page must get no image; ?. also accepts a
                    // page without /Resources.
                    if (signe.PageCount > 1) Assert.Null(signe.Pages[0].Elements.GetDictionary("/Resources")?.Elements.GetDictionary("/XObject"));
                }
            }
        }

        [Fact]
        public void Un_tampon_au_milieu_a_droite_se_pose_au_bord_droit_de_la_page()
        {
            string dossier = NouveauDossier();
            string image = Path.Combine(dossier, "tampon.png");
            File.WriteAllBytes(image, Convert.FromBase64String(Tampon));
            ZalraLin sign = NouveauZalraLin();
            ZalraLinParam param = new ZalraLinParam(sign.getCertificates().Single(c => c.thumbprint == Empreinte("jeton.cer")));
            param.setParamPin("1234", DateTime.MaxValue);
            param.setStamp(new FileInfo(image), BRIDATOEnumPagination.FIRST, BRIDATOEnumRelativePosition.MILLIEU_DROITE, 120, 40);
            BRIDATOFileSign fichier = new BRIDATOFileSign(new FileInfo(NouveauPdf(dossier, "m.pdf", 1)), new FileInfo(Path.Combine(dossier, "m_signe.pdf")));

            sign.signeDocuments(new[] { fichier }, param);

            using (PdfDocument signe = PdfReader.Open(fichier.Fileout.FullName, PdfDocumentOpenMode.Import))
            {
                PdfPage page = signe.Pages[0];
                // Joins the unfiltered content streams of the page, each element of /Contents
                // being a reference to a stream dictionary.
                string dessin = string.Concat(page.Contents.Elements.Select(e => Encoding.ASCII.GetString(((PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)e).Value).Stream.UnfilteredValue)));
                // The stamp is drawn with a cm whose scale is its 120 by 40 size and whose
                // translation is its position.
                Match cm = Regex.Match(dessin, @"q 120 0 0 40 (\S+) (\S+) cm");
                // MILLIEU_DROITE leaves a 10-point right margin: on a 595-point-wide page, x = 595
                // - 10 - 120 = 465, to three decimals.
                Assert.Equal(page.Width.Point - 10 - 120, double.Parse(cm.Groups[1].Value, CultureInfo.InvariantCulture), 3);
                // Centred vertically: on an 842-point-high page, y = (842 - 40) / 2 = 401.
                Assert.Equal((page.Height.Point - 40) / 2, double.Parse(cm.Groups[2].Value, CultureInfo.InvariantCulture), 3);
            }
        }

        /// <summary>The exit code then the output of a program of the machine (pdfsig, qpdf).</summary>
        private static string Lancer(string programme, string arguments)
        {
            // Only standard output is redirected; standard error still goes to the console.
            using (Process p = Process.Start(new ProcessStartInfo(programme, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Reads the output before WaitForExit so that a full pipe cannot block the child
                // while it waits.
                string sortie = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Callers test the exit code with StartsWith("0\n").
                return p.ExitCode + "\n" + sortie;
            }
        }

        [Fact]
        public void Une_seconde_signature_s_ajoute_au_fichier_signe_et_les_deux_restent_valides()
        {
            string dossier = NouveauDossier();
            string image = Path.Combine(dossier, "tampon.png");
            File.WriteAllBytes(image, Convert.FromBase64String(Tampon));
            ZalraLin sign = NouveauZalraLin();
            BRIDATOCertificate jeton = sign.getCertificates().Single(c => c.thumbprint == Empreinte("jeton.cer"));
            DateTime premiere = new DateTime(2025, 3, 14, 9, 26, 53), seconde = new DateTime(2025, 3, 15, 17, 5, 0);
            ZalraLinParam certification = new ZalraLinParam(jeton);
            certification.setParamType(BRIDATOEnumSignature.CERTIFICATION);
            certification.setParamPin("1234", DateTime.MaxValue);
            certification.setTimeSign(premiere);
            BRIDATOFileSign une = new BRIDATOFileSign(new FileInfo(NouveauPdf(dossier, "e.pdf", 2)), new FileInfo(Path.Combine(dossier, "e_1.pdf")));
            // The certified output e_1 becomes the input of the second, approval signature.
            sign.signeDocuments(new[] { une }, certification);
            ZalraLinParam approbation = new ZalraLinParam(jeton);
            approbation.setParamPin("1234", DateTime.MaxValue);
            approbation.setTimeSign(seconde);
            approbation.setStamp(new FileInfo(image), BRIDATOEnumPagination.FIRST, BRIDATOEnumRelativePosition.BAS_GAUCHE, 120, 40);
            BRIDATOFileSign deux = new BRIDATOFileSign(une.Fileout, new FileInfo(Path.Combine(dossier, "e_2.pdf")));

            sign.signeDocuments(new[] { deux }, approbation);

            byte[] signe = File.ReadAllBytes(une.Fileout.FullName), resigne = File.ReadAllBytes(deux.Fileout.FullName);
            // The first signed file must be an unchanged prefix of the second, so the second
            // signature is an incremental update.
            Assert.Equal(signe, resigne.Take(signe.Length).ToArray());
            string pdfsig = Lancer("pdfsig", "\"" + deux.Fileout.FullName + "\"");
            // pdfsig must report both signatures valid, the first one included after the update.
            Assert.Equal(2, Regex.Matches(pdfsig, "Signature Validation: Signature is Valid").Count);
            // Formatted as pdfsig prints the signing time, so both times given to setTimeSign must
            // show up.
            Assert.Contains("Signing Time: " + premiere.ToString("MMM dd yyyy HH:mm:ss", CultureInfo.InvariantCulture), pdfsig);
            Assert.Contains("Signing Time: " + seconde.ToString("MMM dd yyyy HH:mm:ss", CultureInfo.InvariantCulture), pdfsig);
            // qpdf --check must exit with 0 on the twice-signed file.
            Assert.StartsWith("0\n", Lancer("qpdf", "--check \"" + deux.Fileout.FullName + "\""));
            using (PdfDocument lu = PdfReader.Open(deux.Fileout.FullName, PdfDocumentOpenMode.Import))
                Assert.NotNull(lu.Pages[0].Elements.GetDictionary("/Resources").Elements.GetDictionary("/XObject"));
        }

        [Fact]
        public void Signe_avec_le_certificat_logiciel_sans_code_pin()
        {
            string dossier = NouveauDossier();
            ZalraLin sign = NouveauZalraLin();
            // No setParamPin: the software certificate signs without a PIN.
            ZalraLinParam param = new ZalraLinParam(sign.getCertificates().Single(c => c.thumbprint == Empreinte("logiciel.cer")));
            BRIDATOFileSign fichier = new BRIDATOFileSign(new FileInfo(NouveauPdf(dossier, "c.pdf", 1)), new FileInfo(Path.Combine(dossier, "c_signe.pdf")));

            sign.signeDocuments(new[] { fichier }, param);

            Assert.Equal(Empreinte("logiciel.cer"), Empreinte(VerifieSignature(fichier.Fileout.FullName)));

            // A file protected by an owner password keeps its protection once signed.
            string protege = NouveauPdf(dossier, "p.pdf", 1);
            // PdfSharp adds an owner password and saves over the same file, which is signed next.
            using (PdfDocument document = PdfReader.Open(protege, PdfDocumentOpenMode.Modify)) { document.SecuritySettings.OwnerPassword = "proprio"; document.Save(protege); }
            // The same param now also carries the owner password for the protected file.
            param.setOwnerPass("proprio");
            BRIDATOFileSign fichierProtege = new BRIDATOFileSign(new FileInfo(protege), new FileInfo(Path.Combine(dossier, "p_signe.pdf")));
            sign.signeDocuments(new[] { fichierProtege }, param);
            // qpdf --is-encrypted exits with 0 only when the file is encrypted.
            Assert.StartsWith("0\n", Lancer("qpdf", "--is-encrypted \"" + fichierProtege.Fileout.FullName + "\""));
        }

        [Fact]
        public void Refuse_un_code_pin_faux_ou_absent_pour_le_jeton()
        {
            string dossier = NouveauDossier();
            ZalraLin sign = NouveauZalraLin();
            BRIDATOCertificate jeton = sign.getCertificates().Single(c => c.thumbprint == Empreinte("jeton.cer"));
            BRIDATOFileSign fichier = new BRIDATOFileSign(new FileInfo(NouveauPdf(dossier, "d.pdf", 1)), new FileInfo(Path.Combine(dossier, "d_signe.pdf")));
            ZalraLinParam param = new ZalraLinParam(jeton);
            param.setParamPin("9999", DateTime.MaxValue);

            // A wrong PIN and a param with no PIN must each throw; both calls use the same output
            // file.
            Exception faux = Assert.ThrowsAny<Exception>(() => sign.signeDocuments(new[] { fichier }, param));
            Exception absent = Assert.ThrowsAny<Exception>(() => sign.signeDocuments(new[] { fichier }, new ZalraLinParam(jeton)));

            Assert.Contains("Le code pin de la clé n'est pas valide", faux.Message);
            Assert.Contains("Un code Pin est obligatoire", absent.Message);
            // Neither failed call may leave an output file behind.
            Assert.False(File.Exists(fichier.Fileout.FullName));
        }
    }
}

/*
 * Runs ProxySign against a SoftHSM2 token. The constructor finds the token's configuration before
 * any test runs. Each test writes its PDFs into a temporary folder of its own, and Dispose deletes
 * that folder afterwards. ProxyJeton returns a proxy already bound to the PKCS#11 module and to
 * the token's single certificate. The tests then set the type, PIN, stamp and documents, call
 * signeDocuments, and read the outcome from errmsg and errmsgComplet.
 */
using System;
using System.IO;
using BRIDATO.Sign;
using BRIDATO.Sign.Enum;
using BRIDATO.Util;
using PdfSharp.Pdf;
using ProxyWdl;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxySign as the WinDev program calls it, with the SoftHSM2 token of scripts/softhsm.sh (token
    /// BRIDATO, PIN 1234, certificate CN=Jeton BRIDATO) and the software certificate of Mono's store.
    /// </summary>
    public class SignProxyTests : IDisposable
    {
        /// <summary>
        /// PKCS#11 library given to utiliseMiddleware and to isInterop.
        /// </summary>
        private const string Module = "/usr/lib/softhsm/libsofthsm2.so";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly DirectoryInfo dossier = BRIDATOFile.getRepertoireTemporaire();

        public SignProxyTests()
        {
            string conf = Environment.GetEnvironmentVariable("SOFTHSM2_CONF");
            // An existing SOFTHSM2_CONF is kept. Otherwise the loop climbs from the test binary's
            // folder through each parent until it finds .run/softhsm/softhsm2.conf, and stops once
            // d becomes null at the root.
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); conf == null && d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, ".run", "softhsm", "softhsm2.conf"))) conf = Path.Combine(d.FullName, ".run", "softhsm", "softhsm2.conf");
            if (conf == null) throw new InvalidOperationException("scripts/softhsm.sh n'a pas été lancé (SOFTHSM2_CONF)");
            // Set in the process environment so that the SoftHSM library, loaded later by the
            // proxy, reads this configuration.
            Environment.SetEnvironmentVariable("SOFTHSM2_CONF", conf);
        }

        public void Dispose()
        {
            // The recursive delete also removes the stamp image and the signed outputs.
            dossier.Delete(true);
        }

        private string Pdf(string nom)
        {
            PdfDocument doc = new PdfDocument();
            doc.AddPage();
            // With two pages, the LAST pagination of the stamp points at page 2 rather than page
            // 1.
            doc.AddPage();
            doc.Options.NoCompression = true;
            doc.Save(Path.Combine(dossier.FullName, nom));
            return Path.Combine(dossier.FullName, nom);
        }

        private static ProxySign ProxyJeton()
        {
            ProxySign sign = new ProxySign();
            sign.utiliseMiddleware(Module, true, "SoftHSM");
            // Assert.Single fails unless the token holds exactly one certificate, and its
            // thumbprint selects that certificate for signing.
            sign.definiParamEmpreinte(Assert.Single(sign.recupereCertificatsDongles()).thumbprint);
            Assert.Equal("", sign.errmsg);
            return sign;
        }

        [Fact]
        public void LeDocumentEstCertifieAvecLeJetonChoisiParSonEmpreinte()
        {
            // isInterop accepts the module and rejects a file that is a PDF, not a library.
            Assert.True(ProxySign.isInterop(Module, "SoftHSM"));
            Assert.False(ProxySign.isInterop(Pdf("pas_une_bibliotheque.so"), "Faux"));

            ProxySign sign = ProxyJeton();
            BRIDATOCertificate[] logiciels = sign.recupereCertificatsLogiciels();
            Assert.NotEmpty(logiciels);
            // Software certificates are listed apart from the token's, and each one is a
            // BRIDATOSoftwareCertificate.
            Assert.All(logiciels, c => Assert.IsType<BRIDATOSoftwareCertificate>(c));
            sign.definiParamType(BRIDATOEnumSignature.CERTIFICATION);
            sign.definiParamPin("1234", "");
            string tampon = Path.Combine(dossier.FullName, "tampon.png");
            // The stamp image is written to disk because definiParamTamponVisuel takes a file
            // path.
            File.WriteAllBytes(tampon, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAgAAAAECAIAAAA8r+mnAAAAEUlEQVR4nGM4oKCAFTFQTwIAVL4gAQJrU1oAAAAASUVORK5CYII="));
            // A 120 by 40 stamp at the bottom right of the last page.
            sign.definiParamTamponVisuel(tampon, BRIDATOEnumPagination.LAST, BRIDATOEnumRelativePosition.BAS_DROITE, 120, 40);
            string signe = Path.Combine(dossier.FullName, "signe.pdf");
            sign.ajouteDocument(Pdf("source.pdf"), signe);
            sign.signeDocuments();
            // Concatenating both fields checks in one assertion that neither carries a message.
            Assert.Equal("", sign.errmsg + sign.errmsgComplet);

            ProxyPDF pdf = new ProxyPDF();
            Assert.True(pdf.isDcoumentsigne(signe));
            // 2 is the value recupereTypeSignature gives for the CERTIFICATION type requested
            // above.
            Assert.Equal(2, pdf.recupereTypeSignature(signe));
        }

        [Fact]
        public void SansCertificatDocumentOuBonPinRienNEstSigne()
        {
            // A proxy with no module or certificate: each call fails, and its message replaces the
            // previous one in errmsg.
            ProxySign sans = new ProxySign();
            sans.definiParamPin("1234", "");
            Assert.Equal("Erreur lors de la definition des paramètres de signature du code pin", sans.errmsg);
            sans.definiParamEmpreinte("0000");
            Assert.Equal("Erreur lors de la definition du parametre d'empreinte, une empreinte est obligatoire pour éffectuer une signature", sans.errmsg);
            sans.signeDocuments();
            Assert.Equal("Erreur aucun document à signer n'est présent.", sans.errmsg);
            // A missing source is rejected by ajouteDocument itself, before any signing.
            sans.ajouteDocument(Path.Combine(dossier.FullName, "absent.pdf"), "sortie.pdf");
            Assert.Equal("Erreur lors de la definition des paramètres de signature le fichier source n'existe pas ", sans.errmsg);

            ProxySign faux = ProxyJeton();
            // A wrong PIN surfaces only at signing. errmsg stays generic, errmsgComplet carries
            // the token's PKCS#11 code, and no output file is left.
            faux.definiParamPin("0000", "");
            string sortie = Path.Combine(dossier.FullName, "signe.pdf");
            faux.ajouteDocument(Pdf("source.pdf"), sortie);
            faux.signeDocuments();
            Assert.Equal("Erreur lors de la signature du document", faux.errmsg);
            Assert.Contains("CKR_PIN_INCORRECT", faux.errmsgComplet);
            Assert.False(File.Exists(sortie));
        }
    }
}

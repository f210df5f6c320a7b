using System;
using System.IO;
using System.Net;
using BRIDATO;
using BRIDATO.Util;
using Xunit;

namespace Tests.Services
{
    /// <summary>BRIDATOIcs against the calendar stand-in (stubs/Calendrier, 127.0.0.1:8092).</summary>
    public class IcsTests
    {
        [Fact]
        public void UnCalendrierSeTelechargeEtUneAdresseAbsenteDonneLErreurDuServeur()
        {
            // The constructor does the download, so getting past this line without an exception is
            // the success case.
            new BRIDATOIcs("http://127.0.0.1:8092/paie.ics");
            // A missing calendar reaches the caller as the WebException raised during the
            // download, carrying the server's 404 response.
            WebException erreur = Assert.Throws<WebException>(() => new BRIDATOIcs("http://127.0.0.1:8092/absent.ics"));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)erreur.Response).StatusCode);
        }
    }

    /// <summary>BRIDATOInformationClient against its stand-in (stubs/InformationClient, 127.0.0.1:8094), which stores each post in .run/infoclient.</summary>
    public class InformationClientTests
    {
        [Fact]
        public void LesInformationsDuClientPartentCryptees()
        {
            string uuid = Guid.NewGuid().ToString();
            // The arguments are the uuid, the base, the server, the client code and the contract
            // number.
            BRIDATOInformationClient client = new BRIDATOInformationClient(uuid, "paie", "127.0.0.1:3307", "C042", "CT-7");
            client.ajouteRubriqueValeur("NB_SALARIES", "12");
            // A rubric with an empty value is left out of what is sent.
            client.ajouteRubriqueValeur("VIDE", "");
            client.ajouteRubriqueValeur("VERSION", "2024.1");
            client.applique();

            // The stand-in keeps the body as it came: {"strJsonCrypte": "<the JSON, encrypted>" }.
            Func<string, string> json = recu => BRIDATOCryptographie.BRIDATODecrypte(recu.Substring(19, recu.LastIndexOf('"') - 19), false);
            // The json helper skips the 19 characters of {"strJsonCrypte": " and stops at the last
            // quote. Each stored body is decrypted, and the one with this test's uuid is picked,
            // so posts from other runs are passed over.
            string envoye = json(Bouchons.Recu("infoclient", t => json(t).Contains(uuid)));
            // Keys come out in alphabetical order, bExclu is false, and only the two rubrics with
            // a value are listed.
            Assert.Equal("{\"bExclu\":false,\"codeClient\":\"C042\",\"lstRubriqueValeur\":[{\"rubrique\":\"NB_SALARIES\",\"valeur\":\"12\"},"
                + "{\"rubrique\":\"VERSION\",\"valeur\":\"2024.1\"}],\"numContrat\":\"CT-7\",\"sBase\":\"paie\",\"serveur\":\"127.0.0.1:3307\",\"uuid\":\"" + uuid + "\"}", envoye);
        }
    }

    /// <summary>BRIDATOEzTWAIN over the stand-in of the native Eztwain3.dll (stubs/Eztwain3, built by scripts/eztwain3.sh).</summary>
    public class EzTwainTests
    {
        [Fact]
        public void UneNumerisationSeConvertitEnFichierMultipage()
        {
            // The working directory is set to the test assembly's folder before BRIDATOEzTWAIN is
            // created.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(EzTwainTests).Assembly.Location));
            DirectoryInfo dossier = Bouchons.NouveauDossier();
            FileInfo scan = new FileInfo(Path.Combine(dossier.FullName, "scan.tif")), pdf = new FileInfo(Path.Combine(dossier.FullName, "scan.pdf"));
            File.WriteAllBytes(scan.FullName, new byte[] { 0x49, 0x49, 0x2A, 0, 1, 2 });
            BRIDATOEzTWAIN twain = new BRIDATOEzTWAIN();
            Assert.Equal(BRIDATOEzTWAIN.ConversionResult.Success, twain.Convert(scan, pdf, 250, BRIDATOEzTWAIN.ConversionType.MULTIPAGE_PDF));
            Assert.True(pdf.Exists);
            Assert.Equal(File.ReadAllBytes(scan.FullName), File.ReadAllBytes(pdf.FullName));
            // A missing source throws a message naming the target file.
            Assert.Equal("Erreur lors de la conversion du fichier scan.pdf en PDF.",
                Assert.Throws<BRIDATOException>(() => twain.Convert(new FileInfo(Path.Combine(dossier.FullName, "absent.tif")), pdf, 50, BRIDATOEzTWAIN.ConversionType.MULTIPAGE_TIFF)).Message);
        }
    }

    /// <summary>BRIDATOLicence stays in force: no key is made here, and a wrong one is refused.</summary>
    public class LicenceTests
    {
        [Fact]
        public void UneLicenceFausseOuVideEstRefusee()
        {
            BRIDATOLicence licence = new BRIDATOLicence();
            // Two keys of different lengths, an empty key and null all fail with the same message.
            foreach (string cle in new[] { "0123456789ABCDEF0123456789", "0123456789ABCDEF0123456789ABCDEF", "", null })
                Assert.Equal("Licence incorrecte", Assert.Throws<BRIDATOException>(() => licence.analyseLicence("MENUISERIE DUPONT", "NANTES", cle)).Message);
        }
    }
}

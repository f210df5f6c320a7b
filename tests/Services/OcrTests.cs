using System.IO;
using System.Linq;
using BRIDATO;
using BRIDATO.Util;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// ACDOCR against the OCR stand-in of stubs/ACDOCR (127.0.0.1:8093: pdftoppm + tesseract), on
    /// its sample facture.pdf, a scanned page (an image, no text) of three lines.
    /// </summary>
    public class OcrTests
    {
        /// <summary>
        /// The address is a host and port, with no scheme.
        /// </summary>
        private const string Url = "127.0.0.1:8093";

        [Fact]
        public void UneFactureNumeriseeEstOcerisee()
        {
            ACDOCR.OCRDocument document = ACDOCR.OCRise(Url, new FileInfo(Bouchons.Fichier("stubs", "ACDOCR", "facture.pdf")));
            ACDOCR.OCRPage page = Assert.Single(document.pages);
            Assert.Equal(new[] { 1, 1240, 520 }, new[] { page.numeroPage, page.width, page.height });
            // Lines are joined with CRLF and the text ends with one, so the split leaves a last
            // empty entry.
            Assert.Equal(new[] { "FACTURE 2024-017", "MENUISERIE DUPONT SIREN 111111118", "TOTAL TTC 1250.00 EUR", "" },
                page.text.Split(new[] { "\r\n" }, System.StringSplitOptions.None));
            Assert.Equal("111111118", page.informationsFacture.siren);
            // A freshly OCR'd document is not marked as changed.
            Assert.False(document.documentModifié);
        }

        [Fact]
        public void SeulUnPdfExistantPartALOcerisation()
        {
            string texte = Bouchons.Fichier("tests", "Services", "OcrTests.cs");
            // The file used is this test's own source file: it exists but is not a PDF.
            Assert.EndsWith("ne peut être ocerisé.", Assert.Throws<BRIDATOException>(() => ACDOCR.OCRise(Url, new FileInfo(texte))).Message);
            Assert.EndsWith("est inexistant", Assert.Throws<BRIDATOException>(() => ACDOCR.OCRise(Url, new FileInfo("absent.pdf"))).Message);
            // The URL is checked before the file, since the missing file is not the reported error
            // here.
            Assert.Equal("Une url doit être renseignée", Assert.Throws<BRIDATOException>(() => ACDOCR.OCRise("", new FileInfo("absent.pdf"))).Message);
            string faux = Path.Combine(Bouchons.NouveauDossier().FullName, "faux.pdf");
            File.WriteAllText(faux, "pas un pdf");
            // A file named .pdf that is not a PDF gets through the local checks, and the server's
            // HTTP 500 shows up in the message.
            Assert.Contains("(500)", Assert.Throws<BRIDATOException>(() => ACDOCR.OCRise(Url, new FileInfo(faux))).Message);
        }

        [Fact]
        public void UnDocumentSauveSeRelitParSonXmlOuSesFichiersMir()
        {
            // Eight characters of "Payé 12€" on one row, then a '?' with an all-zero box and an
            // 'X' built with the flag set and a lower box.
            ACDOCR.OCRCaractere[] caracteres = "Payé 12€".Select((c, i) => new ACDOCR.OCRCaractere(i, 10 * i + 1, 10 * i + 9, 5, 20, c, false))
                .Concat(new[] { new ACDOCR.OCRCaractere(8, 0, 0, 0, 0, '?', false), new ACDOCR.OCRCaractere(9, 1, 9, 30, 45, 'X', true) }).ToArray();
            ACDOCR.OCRDocument document = new ACDOCR.OCRDocument(new[] { new ACDOCR.OCRPage(null, 100, 200, 3, caracteres) }, "/tmp/facture.pdf", false);
            DirectoryInfo dossier = Bouchons.NouveauDossier();
            ACDOCR.SauvegardeDocument(document, dossier);
            // One XML file for the whole document, then a .mir and a .txt for each page, named
            // after the PDF's base name and the page number on four digits: facture and page 3
            // give facture_0003.
            Assert.Equal(new[] { "ACDOCRDocument.xml", "facture_0003.mir", "facture_0003.txt" }, dossier.GetFiles().Select(f => f.Name).OrderBy(n => n));

            // The file path comes from the FileInfo passed in, not from the one saved. The XML
            // gives back every character, the '?' included.
            ACDOCR.OCRDocument relu = ACDOCR.getDocument(new FileInfo("/autre/facture.pdf"), dossier);
            Assert.Equal("/autre/facture.pdf", relu.file);
            Assert.Equal("Payé 12€?X", new string(relu.pages[0].caracteres.Select(c => c.text).ToArray()));
            // With the XML gone, getDocument falls back to the .mir files. The text then loses the
            // zero-box '?' and puts X on a new line.
            File.Delete(Path.Combine(dossier.FullName, "ACDOCRDocument.xml"));
            ACDOCR.OCRPage page = Assert.Single(ACDOCR.getDocument(new FileInfo("/autre/facture.pdf"), dossier).pages);
            Assert.Equal(new[] { 3, 200, 100 }, new[] { page.numeroPage, page.width, page.height });
            Assert.Equal("Payé 12€\r\nX", page.text);
        }

        [Fact]
        public void LesPagesSeRenumerotentQuandOnLesDeplaceOuLesEnleve()
        {
            // Local helper that makes a one-character page, so page order can be read from the
            // text.
            ACDOCR.OCRPage Page(int n, char c) { return new ACDOCR.OCRPage(null, 1, 1, n, new[] { new ACDOCR.OCRCaractere(0, 1, 2, 1, 2, c, false) }); }
            ACDOCR.OCRDocument document = new ACDOCR.OCRDocument(new[] { Page(1, 'a'), Page(2, 'b') }, "", false);
            // The second document's pages are renumbered after the first's: their 1 and 2 become 3
            // and 4.
            document = ACDOCR.ConcateneDocument(document, new ACDOCR.OCRDocument(new[] { Page(1, 'c'), Page(2, 'd') }, "", false));
            Assert.Equal(new[] { "1a", "2b", "3c", "4d" }, document.pages.Select(p => p.numeroPage + p.text));
            document.deplacePage(1, 4);
            document.deletePage(2);
            // After the move and the deletion, the page numbers again run from 1 with no gap.
            Assert.Equal(new[] { "1d", "2c", "3a" }, document.pages.Select(p => p.numeroPage + p.text));
        }
    }
}

/*
 * Checks ProxyPDF's path-based calls. Each test builds small PDFs with PDFsharp in its own
 * temporary directory, passes their paths to the proxy, and asserts on the returned paths, page
 * counts, flags and the errmsg / errmsgComplet pair. xUnit creates one instance per test and calls
 * Dispose after it, which deletes that instance's directory. Pdf writes blank pages and can draw a
 * bitmap built by Bmp on the first one, giving the image listing and optimisation calls an image
 * to work on.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BRIDATO.PdfTools;
using BRIDATO.PdfTools.Enum;
using BRIDATO.Util;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using ProxyWdl;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyPDF as the WinDev program calls it: paths in, paths or flags out, errors in errmsg /
    /// errmsgComplet; the PDF work is PribeVia's (004) over the Pdftools stand-in.
    /// </summary>
    public class PdfProxyTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own directory, which Dispose removes recursively.
        /// </summary>
        private readonly DirectoryInfo dossier = BRIDATOFile.getRepertoireTemporaire();
        private readonly ProxyPDF pdf = new ProxyPDF();

        public void Dispose()
        {
            dossier.Delete(true);
        }

        private string Chemin(string nom) { return Path.Combine(dossier.FullName, nom); }

        /// <summary>A PDF of n pages, uncompressed (PDFsharp's Flate streams look damaged to the analysis under Mono).</summary>
        private string Pdf(string nom, int pages, bool image = false)
        {
            PdfDocument doc = new PdfDocument();
            // The pages are blank; the merge and split checks only need the page counts.
            for (int i = 0; i < pages; i++) doc.AddPage();
            // The 40x40-pixel bitmap is drawn at the top-left of the first page, scaled to 36x36
            // points.
            if (image)
                using (XGraphics g = XGraphics.FromPdfPage(doc.Pages[0]))
                    g.DrawImage(XImage.FromStream(new MemoryStream(Bmp(40, 40))), 0, 0, 36, 36);
            // Both options are set before Save, which is when the streams are written.
            doc.Options.NoCompression = true;
            doc.Options.CompressContentStreams = false;
            doc.Save(Chemin(nom));
            return Chemin(nom);
        }

        /// <summary>A 24-bit BMP of w x h pixels.</summary>
        private static byte[] Bmp(int w, int h)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // File header: "BM", total size 54 + 3 bytes per pixel (4854 for 40x40), a zero int
            // covering the two reserved shorts, and the pixel offset 54, which is the 14-byte file
            // header plus the 40-byte info header.
            bw.Write((byte)'B'); bw.Write((byte)'M'); bw.Write(54 + w * h * 3); bw.Write(0); bw.Write(54);
            // Info header: its own size 40, the width, a positive height meaning bottom-up rows,
            // one plane, 24 bits per pixel, compression 0 and the pixel data size.
            bw.Write(40); bw.Write(w); bw.Write(h); bw.Write((short)1); bw.Write((short)24); bw.Write(0); bw.Write(w * h * 3);
            bw.Write(2835); bw.Write(2835); bw.Write(0); bw.Write(0);
            // Pixels are written in blue, green, red order; a 40-pixel row is 120 bytes, already a
            // multiple of four.
            for (int i = 0; i < w * h; i++) { bw.Write((byte)(i % 250)); bw.Write((byte)100); bw.Write((byte)200); }
            return ms.ToArray();
        }

        [Fact]
        public void LaFusionSauteLesFichiersAbsentsEtLeDecoupageDonneLesPages()
        {
            string fusion = Chemin("fusion.pdf");
            // The absent middle path is skipped, so 2 + 3 pages give 5.
            Assert.True(pdf.concateneDocuments(new[] { Pdf("deux.pdf", 2), Chemin("absent.pdf"), Pdf("trois.pdf", 3) }, fusion));
            Assert.Equal(5, pdf.getNbPage(fusion));
            // When every input is absent there is nothing to merge, and the call fails.
            Assert.False(pdf.concateneDocuments(new[] { Chemin("absent.pdf") }, Chemin("vide.pdf")));
            Assert.Equal("Erreur lors de la concatenation des documents : aucun document à concatener.", pdf.errmsg);

            // Pages 2 to 4 inclusive make 3 pages.
            Assert.True(pdf.decoupeDocument(fusion, Chemin("plage.pdf"), 2, 4));
            Assert.Equal(3, pdf.getNbPage(Chemin("plage.pdf")));
            // The split gives one file per page and returns their paths.
            string[] pages = pdf.decoupeDocumentenunepage(Chemin("plage.pdf"));
            Assert.Equal(3, pages.Length);
            Assert.All(pages, p => Assert.Equal(1, pdf.getNbPage(p)));
        }

        [Fact]
        public void LeTraitementSupprimeLaSourceSaufSansSuppression()
        {
            PribeViaParam param = pdf.recupereParamProfil(BRIDATOEnumProfileOptimize.HAUTE_QUALITE);
            string source = Pdf("image.pdf", 1, true);
            // The listing is written to the given path, which is also returned; for this one-image
            // PDF it has 3 lines.
            Assert.Equal(Chemin("images.txt"), pdf.listeDocuments(source, Chemin("images.txt")));
            Assert.Equal(3, File.ReadAllLines(Chemin("images.txt")).Length);

            // The SansSupression variant leaves the source in place while traiteDocument deletes
            // it, so this order of the two calls matters.
            Assert.Equal(Chemin("garde.pdf"), pdf.traiteDocumentSansSupression(param, source, Chemin("garde.pdf")));
            Assert.True(File.Exists(source));
            Assert.Equal(Chemin("traite.pdf"), pdf.traiteDocument(param, source, Chemin("traite.pdf")));
            Assert.False(File.Exists(source));
            Assert.Equal(1, pdf.getNbPage(Chemin("traite.pdf")));
        }

        [Fact]
        public void UnFichierAbimeEstAnalyseEtRepare()
        {
            Encoding latin1 = Encoding.GetEncoding(28591);
            string texte = latin1.GetString(File.ReadAllBytes(Pdf("abime.pdf", 2)));
            // Latin1 maps every byte to one char and back, so only the startxref tail changes: it
            // now points to an offset far beyond the end of a small two-page file.
            File.WriteAllBytes(Chemin("abime.pdf"), latin1.GetBytes(texte.Substring(0, texte.LastIndexOf("startxref")) + "startxref\n99999\n%%EOF\n"));

            // The broken cross-reference is reported as a warning, not an error.
            Assert.StartsWith("[WARNINGS] : E_FILE_DAMAGED : ", pdf.infoAnalyse(Chemin("abime.pdf")));
            Assert.Equal(Chemin("repare.pdf"), pdf.analyseRepareDocument(Chemin("abime.pdf"), Chemin("repare.pdf")));
            Assert.Equal(2, pdf.getNbPage(Chemin("repare.pdf")));
            // The complete repair also recovers both pages.
            Assert.Equal(Chemin("complete.pdf"), pdf.ReparationComplete(Chemin("abime.pdf"), Chemin("complete.pdf")));
            Assert.Equal(2, pdf.getNbPage(Chemin("complete.pdf")));
        }

        [Fact]
        public void UneFactureXEstGenereePuisReconnue()
        {
            string facture = Pdf("facture.pdf", 1);
            // A bare CrossIndustryInvoice root element is enough XML here.
            File.WriteAllText(Chemin("facture.xml"), "<rsm:CrossIndustryInvoice xmlns:rsm=\"urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100\"/>");
            // A plain PDF is not recognised until the XML has been embedded.
            Assert.False(pdf.isFactureX(facture));
            Assert.Equal(Chemin("facturx.pdf"), pdf.genereFactureX(facture, Chemin("facture.xml"), Chemin("facturx.pdf")));
            Assert.True(pdf.isFactureX(Chemin("facturx.pdf")));
        }

        [Fact]
        public void UnFichierQuiNEstPasUnPdfDonneLesMessagesDuProxy()
        {
            // The name ends in .pdf, but the proxy rejects the file by its content.
            File.WriteAllText(Chemin("texte.pdf"), "pas un pdf");
            Assert.False(pdf.decoupeDocument(Chemin("texte.pdf"), Chemin("x.pdf"), 1, 1));
            Assert.Equal("Erreur lors du decoupage du document", pdf.errmsg);
            Assert.Equal("Le fichier " + Chemin("texte.pdf") + " n'est pas un pdf", pdf.errmsgComplet);
            Assert.Equal("", pdf.analyseRepareDocument(Chemin("texte.pdf"), Chemin("y.pdf")));
            Assert.Equal("Erreur lors de l'analyse/reparation du document", pdf.errmsg);
            // A missing file gives 0 here and the same analysis/repair message.
            Assert.Equal(0, pdf.recupereTypeSignature(Chemin("absent.pdf")));
            Assert.Equal("Erreur lors de l'analyse/reparation du document", pdf.errmsg);

            // The page count reports no error: 0 is its answer.
            Assert.Equal(0, pdf.getNbPage(Chemin("texte.pdf")));
            // getNbPage clears errmsg: the message left by the previous call is gone.
            Assert.Equal("", pdf.errmsg);
        }
    }
}

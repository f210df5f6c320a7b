/*
 * Runs PribeVia's PDF jobs on files built in a temporary folder created for each test. The jobs
 * covered are merging, page extraction, rejection of non-PDF and password-protected files,
 * detection and repair of a damaged cross-reference, image downsampling into PDF/A, signature
 * detection and Factur-X generation. Inputs are made with PDFsharp: blank pages told apart by
 * width, a BMP drawn on a page, hand-built signature dictionaries, and a file whose startxref was
 * rewritten. Outputs are checked by reading them back with PDFsharp (page widths, catalog entries,
 * XMP) or through PribeVia's own queries.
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
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests.PdfTools
{
    /// <summary>The PDF jobs of PribeVia (004) over the Pdftools stand-in, on PDFs made here with PDFsharp.</summary>
    public class PribeViaTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own temporary folder,
        /// and Dispose deletes it recursively.
        /// </summary>
        private readonly DirectoryInfo dossier = BRIDATOFile.getRepertoireTemporaire();
        private readonly PribeVia pdf = new PribeVia();

        public void Dispose()
        {
            dossier.Delete(true);
        }

        /// <summary>
        /// A new FileInfo on each call, so Exists and Length reflect the disk at that moment.
        /// </summary>
        private FileInfo Fichier(string nom) { return new FileInfo(Path.Combine(dossier.FullName, nom)); }

        /// <summary>A PDF whose pages are as wide as given (the width tells the pages apart).</summary>
        private FileInfo Pdf(string nom, params int[] largeurs)
        {
            PdfDocument doc = new PdfDocument();
            // Each page's width is set in points, while its height keeps PDFsharp's default.
            foreach (int largeur in largeurs) doc.AddPage().Width = XUnit.FromPoint(largeur);
            return Enregistrer(doc, nom);
        }

        private FileInfo Enregistrer(PdfDocument doc, string nom)
        {
            // PDFsharp's Flate streams are unterminated under Mono: the analysis would see damage
            doc.Options.NoCompression = true;
            doc.Options.CompressContentStreams = false;
            // The file is saved under the given name, replacing any earlier file of that name.
            doc.Save(Fichier(nom).FullName);
            return Fichier(nom);
        }

        private static int[] Largeurs(FileInfo fichier)
        {
            // Import mode opens the file read-only for copying pages, and widths are truncated to
            // whole points.
            using (PdfDocument doc = PdfReader.Open(fichier.FullName, PdfDocumentOpenMode.Import))
                return doc.Pages.Cast<PdfPage>().Select(p => (int)p.Width.Point).ToArray();
        }

        /// <summary>The file with its startxref pointing nowhere: readers must rebuild the cross-reference table.</summary>
        private FileInfo Abime(string nom)
        {
            // Latin-1 maps each byte to one character and back, so the file's binary parts survive
            // the round trip through a string.
            Encoding latin1 = Encoding.GetEncoding(28591);
            string texte = latin1.GetString(File.ReadAllBytes(Pdf(nom, 200, 210).FullName));
            // The last startxref is the one a reader follows, and everything before it is kept
            // exactly as saved.
            int i = texte.LastIndexOf("startxref");
            File.WriteAllBytes(Fichier(nom).FullName, latin1.GetBytes(texte.Substring(0, i) + "startxref\n99999\n%%EOF\n"));
            return Fichier(nom);
        }

        [Fact]
        public void LaFusionGardeLesPagesDansLOrdreEtLesCompte()
        {
            FileInfo fusion = Fichier("fusion.pdf");
            // Two pages, then three: the output has to keep the sources in array order.
            pdf.concatDocuments(new[] { Pdf("deux.pdf", 200, 210), Pdf("trois.pdf", 300, 310, 320) }, fusion);

            Assert.Equal(5, pdf.getNbPages(fusion));
            Assert.Equal(new[] { 200, 210, 300, 310, 320 }, Largeurs(fusion));
            // An output named .txt is expected to be refused with BRIDATOException.
            Assert.Throws<BRIDATOException>(() => pdf.concatDocuments(new[] { fusion }, Fichier("fusion.txt")));
        }

        [Fact]
        public void LeDecoupageExtraitUnePlageOuChaquePage()
        {
            FileInfo source = Pdf("source.pdf", 200, 210, 220, 230);
            FileInfo plage = Fichier("plage.pdf");
            // Page numbers are 1-based and inclusive, giving pages 2 and 3 of four.
            pdf.decoupeDocument(source, plage, 2, 3);
            Assert.Equal(new[] { 210, 220 }, Largeurs(plage));
            // An end page past the last page is refused.
            Assert.Throws<BRIDATOException>(() => pdf.decoupeDocument(source, Fichier("hors.pdf"), 3, 9));

            // One file per page, named after the source with a 1-based suffix.
            FileInfo[] pages = pdf.decoupeDocumentUnePage(source);
            Assert.Equal(new[] { "source_decoupe_1.pdf", "source_decoupe_2.pdf", "source_decoupe_3.pdf", "source_decoupe_4.pdf" }, pages.Select(f => f.Name));
            Assert.Equal(new[] { 230 }, Largeurs(pages[3]));
        }

        [Fact]
        public void UnFichierQuiNEstPasUnPdfOuProtegeEstRefuse()
        {
            FileInfo texte = Fichier("texte.pdf");
            // The file has a .pdf extension but text content.
            File.WriteAllText(texte.FullName, "pas un pdf");
            // The message carries the file's full path.
            Assert.Equal("Le fichier " + texte.FullName + " n'est pas un pdf",
                Assert.Throws<BRIDATOException>(() => pdf.decoupeDocument(texte, Fichier("x.pdf"), 1, 1)).Message);

            PdfDocument doc = new PdfDocument();
            doc.AddPage();
            doc.AddPage();
            // Setting a user password makes PDFsharp encrypt the file when it is saved.
            doc.SecuritySettings.UserPassword = "secret";
            FileInfo protege = Enregistrer(doc, "protege.pdf");
            Assert.True(PribeVia.isSecure(protege));
            Assert.False(PribeVia.isSecure(Pdf("libre.pdf", 200)));
            // Without the password, page counting fails with a message that starts with the error
            // code. With the password, both pages are counted.
            Assert.StartsWith("E_PDF_FILE_IS_ENCRYPTED", Assert.Throws<BRIDATOException>(() => pdf.getNbPages(protege)).Message);
            Assert.Equal(2, pdf.getNbPages(protege, "secret"));
            // traiteDocument throws its own nested PDFisSecure type without the password and
            // succeeds with it.
            Assert.Throws<PribeVia.PDFisSecure>(() => pdf.traiteDocument(pdf.getParamOptimize(BRIDATOEnumProfileOptimize.HAUTE_QUALITE), protege, Fichier("t.pdf")));
            Assert.True(pdf.traiteDocument(pdf.getParamOptimize(BRIDATOEnumProfileOptimize.HAUTE_QUALITE), protege, Fichier("t.pdf"), "secret"));
        }

        [Fact]
        public void UnFichierAbimeEstSignaleParLAnalyseEtRepare()
        {
            FileInfo abime = Abime("abime.pdf");
            // The broken startxref makes page counting fail.
            Assert.Throws<BRIDATOException>(() => pdf.getNbPages(abime));
            PribeVia.PDFinfoAnalyse info = pdf.getinfoAnalyse(abime, "");
            // Damage is reported as a warning with code E_FILE_DAMAGED, while a healthy file
            // reports NONE.
            Assert.Equal("WARNINGS", info.type);
            Assert.Equal("E_FILE_DAMAGED", info.codeInfo);
            Assert.Equal("NONE", pdf.getinfoAnalyse(Pdf("sain.pdf", 200), "").type);

            FileInfo repare = Fichier("repare.pdf");
            // Returns true when a repaired copy is written; that copy counts two pages and
            // analyses as NONE.
            Assert.True(pdf.AnalyseRepareDocument(abime, repare, ""));
            Assert.Equal(2, pdf.getNbPages(repare));
            Assert.Equal("NONE", pdf.getinfoAnalyse(repare, "").type);
            // A healthy file needs no repair and gives false. This line reuses the sain.pdf
            // written by the Pdf call above, so that call has to run first.
            Assert.False(pdf.AnalyseRepareDocument(Fichier("sain.pdf"), Fichier("copie.pdf"), ""));
        }

        [Fact]
        public void LaReparationListeLesErreursEtLaReparationCompleteRelitLeFichier()
        {
            FileInfo abime = Abime("abime.pdf");
            // Returns each error found, and every one carries the damaged-file code.
            PribeVia.PDFinfoErreurAnalyse[] erreurs = pdf.Reparation(abime, Fichier("reparation.pdf"), "");
            Assert.NotEmpty(erreurs);
            Assert.All(erreurs, e => Assert.Equal("E_FILE_DAMAGED", e.codeInfo));
            Assert.Equal(2, pdf.getNbPages(Fichier("reparation.pdf")));

            // The complete repair keeps both pages in order, as checked by their widths.
            Assert.True(pdf.ReparationComplete(abime, Fichier("complete.pdf"), ""));
            Assert.Equal(new[] { 200, 210 }, Largeurs(Fichier("complete.pdf")));
        }

        /// <summary>A 24-bit BMP of w x h pixels in colours.</summary>
        private static byte[] Bmp(int w, int h)
        {
            // Rows are padded to a multiple of 4 bytes. For w = 5, 15 + 3 = 18, masked down to 16;
            // for w = 120, 360 is already a multiple.
            int ligne = (w * 3 + 3) & ~3;
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // 14-byte file header: the BM signature, the total size, a reserved field, and an
            // offset of 54 to the pixels.
            bw.Write((byte)'B'); bw.Write((byte)'M'); bw.Write(54 + ligne * h); bw.Write(0); bw.Write(54);
            // 40-byte info header: width, a positive height (rows stored bottom-up), one plane, 24
            // bits, no compression, and the pixel data size.
            bw.Write(40); bw.Write(w); bw.Write(h); bw.Write((short)1); bw.Write((short)24); bw.Write(0); bw.Write(ligne * h);
            bw.Write(2835); bw.Write(2835); bw.Write(0); bw.Write(0);
            for (int y = 0; y < h; y++)
            {
                // Pixels are written in blue, green, red order, with blue growing with x, green
                // with y and red fixed at 200, so the image is in colour. For x up to 119, x * 2
                // stays within a byte.
                for (int x = 0; x < w; x++) { bw.Write((byte)(x * 2)); bw.Write((byte)(y * 2)); bw.Write((byte)200); }
                // Zero bytes fill each row up to its padded length.
                for (int x = w * 3; x < ligne; x++) bw.Write((byte)0);
            }
            return ms.ToArray();
        }

        /// <summary>The PDF/A part the document's XMP metadata claims, when it has the output intent PDF/A needs.</summary>
        private static string PartiePdfA(FileInfo fichier)
        {
            using (PdfDocument doc = PdfReader.Open(fichier.FullName, PdfDocumentOpenMode.Import))
            {
                PdfDictionary catalogue = doc.Internals.Catalog;
                // Asserts the output intent array exists before the part is read.
                Assert.NotNull(catalogue.Elements.GetArray("/OutputIntents"));
                string xmp = Encoding.UTF8.GetString(catalogue.Elements.GetDictionary("/Metadata").Stream.UnfilteredValue);
                // Matches only single-quoted pdfaid:part attributes. With no match,
                // Groups[1].Value is empty, so the comparison that follows fails rather than
                // throwing.
                return System.Text.RegularExpressions.Regex.Match(xmp, "pdfaid:part='(\\d)'").Groups[1].Value;
            }
        }

        /// <summary>Colour and horizontal resolution of the one image of a list written by listImages.</summary>
        private static Tuple<string, int> Image(FileInfo liste)
        {
            string[] lignes = File.ReadAllLines(liste.FullName);
            // Expects two header lines and one image line.
            Assert.Equal(3, lignes.Length);
            string[] c = lignes[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The sixth field is read as the colour space, and the fourth from the end as the
            // horizontal resolution.
            return Tuple.Create(c[5], int.Parse(c[c.Length - 4]));
        }

        [Fact]
        public void LeTraitementBasseQualiteDonneUnPdfAEnGrisA100Dpi()
        {
            PdfDocument doc = new PdfDocument();
            using (XGraphics g = XGraphics.FromPdfPage(doc.AddPage()))
                g.DrawImage(XImage.FromStream(new MemoryStream(Bmp(120, 120))), 0, 0, 36, 36);
            FileInfo source = Enregistrer(doc, "image.pdf");
            FileInfo avant = Fichier("avant.txt"), apres = Fichier("apres.txt"), sortie = Fichier("traite.pdf");

            Assert.True(pdf.listImages(source, avant));
            Assert.Equal(Tuple.Create("rgb", 240), Image(avant));
            // The low-quality profile is expected to give PDF/A-2 and grey at about 100 dpi, with
            // the range allowing for rounding in resampling.
            Assert.True(pdf.traiteDocument(pdf.getParamOptimize(BRIDATOEnumProfileOptimize.BASSE_QUALITE), source, sortie));
            Assert.Equal("2", PartiePdfA(sortie));
            Assert.True(pdf.listImages(sortie, apres));
            Tuple<string, int> image = Image(apres);
            Assert.Equal("gray", image.Item1);
            Assert.InRange(image.Item2, 95, 100);
        }

        /// <summary>A PDF with a signature field filled in; certifying: with a DocMDP reference (P 2).</summary>
        private FileInfo Signe(string nom, bool certifie)
        {
            PdfDocument doc = new PdfDocument();
            PdfPage page = doc.AddPage();
            PdfDictionary valeur = new PdfDictionary(doc);
            // Added as an indirect object so valeur.Reference exists when the field and /Perms
            // point to it.
            doc.Internals.AddObject(valeur);
            // The value holds only its type and filters, with no signature bytes, so detection has
            // only this structure to go on.
            valeur.Elements.SetName("/Type", "/Sig");
            valeur.Elements.SetName("/Filter", "/Adobe.PPKLite");
            valeur.Elements.SetName("/SubFilter", "/adbe.pkcs7.detached");
            if (certifie)
            {
                PdfDictionary parametres = new PdfDictionary(doc);
                parametres.Elements.SetName("/Type", "/TransformParams");
                // Certifying variant: a DocMDP transform with P 2, linked from the catalog's
                // /Perms.
                parametres.Elements.SetInteger("/P", 2);
                PdfDictionary reference = new PdfDictionary(doc);
                reference.Elements.SetName("/TransformMethod", "/DocMDP");
                reference.Elements["/TransformParams"] = parametres;
                PdfArray references = new PdfArray(doc);
                references.Elements.Add(reference);
                valeur.Elements["/Reference"] = references;
                PdfDictionary perms = new PdfDictionary(doc);
                perms.Elements["/DocMDP"] = valeur.Reference;
                doc.Internals.Catalog.Elements["/Perms"] = perms;
            }
            PdfDictionary champ = new PdfDictionary(doc);
            // Also indirect, so the /Fields array can refer to it.
            doc.Internals.AddObject(champ);
            champ.Elements.SetName("/FT", "/Sig");
            champ.Elements.SetString("/T", "Signature1");
            champ.Elements["/V"] = valeur.Reference;
            PdfArray champs = new PdfArray(doc);
            champs.Elements.Add(champ.Reference);
            PdfDictionary formulaire = new PdfDictionary(doc);
            formulaire.Elements["/Fields"] = champs;
            // SigFlags 3 sets both flags the PDF standard defines for this entry: signatures
            // exist, and the file is append-only.
            formulaire.Elements.SetInteger("/SigFlags", 3);
            doc.Internals.Catalog.Elements["/AcroForm"] = formulaire;
            return Enregistrer(doc, nom);
        }

        [Fact]
        public void LaSignatureEtSonTypeSontReconnusEtBloquentLesTraitements()
        {
            FileInfo signe = Signe("signe.pdf", false), certifie = Signe("certifie.pdf", true), libre = Pdf("libre.pdf", 200);
            // alreadySigned is a static check on the file. getTypeSign tells a plain signature
            // from a certification, which differ here only in the DocMDP entries.
            Assert.True(PribeVia.alreadySigned(signe));
            Assert.False(PribeVia.alreadySigned(libre));
            Assert.Equal(BRIDATOEnumTypeSignature.SIGN, pdf.getTypeSign(signe));
            Assert.Equal(BRIDATOEnumTypeSignature.CERTIFICATED, pdf.getTypeSign(certifie));
            Assert.Equal(BRIDATOEnumTypeSignature.NO_SIGNATURE, pdf.getTypeSign(libre));
            // A certified file is refused even for page counting, with this message.
            Assert.Equal("traitement impossible le fichier est signé", Assert.Throws<BRIDATOException>(() => pdf.getNbPages(certifie)).Message);
        }

        [Fact]
        public void UneFactureXEstGenereeEnPdfA3PuisReconnue()
        {
            FileInfo facture = Pdf("facture.pdf", 200);
            FileInfo xml = Fichier("facture.xml"), sortie = Fichier("facturx.pdf");
            // Minimal XML: an empty CrossIndustryInvoice root element in its namespace.
            File.WriteAllText(xml.FullName, "<rsm:CrossIndustryInvoice xmlns:rsm=\"urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100\"/>");

            Assert.False(pdf.isFactureX(facture));
            Assert.True(pdf.genereFactureX(facture, xml, sortie));
            // The output is recognised and declares PDF/A part 3.
            Assert.True(pdf.isFactureX(sortie));
            Assert.Equal("3", PartiePdfA(sortie));
            // A PDF passed in place of the XML is refused.
            Assert.Throws<BRIDATOException>(() => pdf.genereFactureX(facture, facture, Fichier("non.pdf")));
        }
    }
}

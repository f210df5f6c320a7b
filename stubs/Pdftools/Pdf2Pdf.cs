// Stand-in for Pdftools.Pdf2Pdf.Pdf2Pdf of the commercial Pdftools PDF SDK. Convert makes a PDF/A-2b
// or PDF/A-3b file with ghostscript (-dPDFA, sRGB output intent), attaching in the same pass the invoice
// XML given by AddInvoiceXml as factur-x.xml (/AF, /AFRelationship /Data): PDFsharp would rewrite the
// XMP metadata, losing the PDF/A identification. The analysis (AnalyzeOnly, PostAnalyze) is a log read
// by PDFsharp: the pages and one "Processing embedded file <name>" line per attachment; it does not
// validate against PDF/A.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Pdftools.Pdf;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Pdftools.Pdf2Pdf
{
    public class Pdf2Pdf : IDisposable
    {
        private const string NomFactureX = "factur-x.xml";
        private string factureXml;
        private string description;

        public PDFErrorCode ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; } = "";
        /// <summary>Only analyse the input: no output is made.</summary>
        public bool AnalyzeOnly { get; set; }
        /// <summary>Add the analysis of the output to the log.</summary>
        public bool PostAnalyze { get; set; }
        public PDFCompliance Compliance { get; set; }

        /// <summary>The key is not checked by the stand-in.</summary>
        public static void SetLicenseKey(string cle) { }

        /// <summary>The invoice XML to attach to the next conversions (as factur-x.xml).</summary>
        public bool AddInvoiceXml(PDFInvoiceType type, string xml, string description)
        {
            if (!File.Exists(xml))
            {
                ErrorCode = PDFErrorCode.E_FILE_NOT_OPEN;
                ErrorMessage = "The file " + xml + " cannot be opened.";
                return false;
            }
            factureXml = xml;
            this.description = description;
            return true;
        }

        /// <summary>Convert (or analyse) in memory: the output PDF (null when only analysed) and the log.</summary>
        public bool ConvertMem(byte[] entree, string motDePasse, out byte[] pdf, out byte[] journal)
        {
            string dossier = Path.Combine(Path.GetTempPath(), "Pdf2Pdf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            try
            {
                string fichier = Path.Combine(dossier, "entree.pdf"), sortie = Path.Combine(dossier, "sortie.pdf"), log = Path.Combine(dossier, "journal.txt");
                File.WriteAllBytes(fichier, entree);
                bool ok = Convert(fichier, motDePasse, sortie, log);
                pdf = ok && File.Exists(sortie) ? File.ReadAllBytes(sortie) : null;
                journal = File.Exists(log) ? File.ReadAllBytes(log) : new byte[0];
                return ok;
            }
            finally
            {
                Directory.Delete(dossier, true);
            }
        }

        /// <summary>Converts the input to the compliance asked into the output; the log (when named) gets the messages.</summary>
        public bool Convert(string entree, string motDePasse, string sortie, string journal)
        {
            StringBuilder log = new StringBuilder();
            bool ok = AnalyzeOnly ? Analyser(entree, motDePasse, log) : Convertir(entree, motDePasse, sortie, log);
            if (ok && !AnalyzeOnly && PostAnalyze) Analyser(sortie, "", log);
            if (!string.IsNullOrEmpty(journal)) File.WriteAllText(journal, log.ToString());
            return ok;
        }

        private bool Convertir(string entree, string motDePasse, string sortie, StringBuilder log)
        {
            if (!Outils.Verifier(entree, motDePasse, out PDFErrorCode code, out string message)) return Echec(code, message, log);
            List<string> args = new List<string> { "-q", "-dBATCH", "-dNOPAUSE", "-dSAFER", "-sDEVICE=pdfwrite",
                "-dPDFA=" + (Compliance == PDFCompliance.PDFA3b ? "3" : "2"), "-dPDFACompatibilityPolicy=1", "-sColorConversionStrategy=RGB" };
            if (!string.IsNullOrEmpty(motDePasse)) args.Add("-sPDFPassword=" + motDePasse);
            string prologue = Prologue(args);
            args.AddRange(new[] { "-sOutputFile=" + sortie, prologue, entree });
            int retour = Outils.Executer("gs", args, out string messages);
            File.Delete(prologue);
            log.Append(messages);
            if (retour != 0 || !File.Exists(sortie)) return Echec(PDFErrorCode.E_CONVERSION_FAILED, "The conversion of " + entree + " failed: " + messages.Trim(), log);
            ErrorCode = PDFErrorCode.E_OK;
            ErrorMessage = "";
            return true;
        }

        /// <summary>The PostScript prolog (pdfmarks, as ghostscript's PDFA_def.ps) run before the input:
        /// the output intent PDF/A needs (the sRGB profile shipped with ghostscript) and the invoice to
        /// attach. Returns its path; the permissions to read the files are added to args.</summary>
        private string Prologue(List<string> args)
        {
            string dossier = "/usr/share/ghostscript";
            string icc = Directory.Exists(dossier) ? Directory.GetFiles(dossier, "srgb.icc", SearchOption.AllDirectories).FirstOrDefault() : null;
            StringBuilder ps = new StringBuilder();
            if (icc != null)
            {
                args.Add("--permit-file-read=" + icc);
                ps.AppendLine("[/_objdef {icc_PDFA} /type /stream /OBJ pdfmark");
                ps.AppendLine("[{icc_PDFA} << /N 3 >> /PUT pdfmark");
                ps.AppendLine("[{icc_PDFA} " + Chaine(icc) + " (r) file /PUT pdfmark");
                ps.AppendLine("[/_objdef {OutputIntent_PDFA} /type /dict /OBJ pdfmark");
                ps.AppendLine("[{OutputIntent_PDFA} << /Type /OutputIntent /S /GTS_PDFA1 /DestOutputProfile {icc_PDFA} /OutputConditionIdentifier (sRGB) >> /PUT pdfmark");
                ps.AppendLine("[{Catalog} << /OutputIntents [ {OutputIntent_PDFA} ] >> /PUT pdfmark");
            }
            if (factureXml != null)
            {
                string xml = Path.GetFullPath(factureXml);
                args.Add("--permit-file-read=" + xml);
                ps.AppendLine("[/_objdef {factur_x} /type /stream /OBJ pdfmark");
                ps.AppendLine("[{factur_x} << /Type /EmbeddedFile /Subtype (text/xml) cvn >> /PUT pdfmark");
                ps.AppendLine("[{factur_x} " + Chaine(xml) + " (r) file /PUT pdfmark");
                ps.AppendLine("[/_objdef {factur_x_fs} /type /dict /OBJ pdfmark");
                ps.AppendLine("[{factur_x_fs} << /Type /Filespec /F (" + NomFactureX + ") /UF (" + NomFactureX + ") /AFRelationship /Data"
                              + (string.IsNullOrEmpty(description) ? "" : " /Desc " + Chaine(description)) + " /EF << /F {factur_x} /UF {factur_x} >> >> /PUT pdfmark");
                ps.AppendLine("[{Catalog} << /AF [ {factur_x_fs} ] >> /PUT pdfmark");
                ps.AppendLine("[/Name (" + NomFactureX + ") /FS {factur_x_fs} /EMBED pdfmark");
            }
            string prologue = Path.GetTempFileName();
            File.WriteAllText(prologue, ps.ToString());
            return prologue;
        }

        /// <summary>A PostScript string.</summary>
        private static string Chaine(string texte)
        {
            return "(" + texte.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ")";
        }

        /// <summary>The attachments of the document: name and file specification.</summary>
        private static List<KeyValuePair<string, PdfDictionary>> FichiersJoints(PdfDocument doc)
        {
            List<KeyValuePair<string, PdfDictionary>> liste = new List<KeyValuePair<string, PdfDictionary>>();
            PdfDictionary noms = doc.Internals.Catalog.Elements.GetDictionary("/Names");
            Parcourir(noms?.Elements.GetDictionary("/EmbeddedFiles"), liste);
            return liste;
        }

        private static void Parcourir(PdfDictionary noeud, List<KeyValuePair<string, PdfDictionary>> liste)
        {
            if (noeud == null) return;
            PdfArray noms = noeud.Elements.GetArray("/Names");
            if (noms != null)
                for (int i = 0; i + 1 < noms.Elements.Count; i += 2)
                {
                    PdfDictionary fichier = noms.Elements.GetDictionary(i + 1);
                    string nom = fichier?.Elements.GetString("/UF");
                    if (string.IsNullOrEmpty(nom)) nom = fichier?.Elements.GetString("/F");
                    if (string.IsNullOrEmpty(nom)) nom = noms.Elements.GetString(i);
                    liste.Add(new KeyValuePair<string, PdfDictionary>(nom, fichier));
                }
            PdfArray enfants = noeud.Elements.GetArray("/Kids");
            if (enfants != null)
                for (int i = 0; i < enfants.Elements.Count; i++)
                    Parcourir(enfants.Elements.GetDictionary(i), liste);
        }

        private bool Analyser(string chemin, string motDePasse, StringBuilder log)
        {
            using (PdfDocument doc = Outils.Ouvrir(chemin, motDePasse, PdfDocumentOpenMode.ReadOnly, out PDFErrorCode code, out string message))
            {
                if (doc == null) return Echec(code, message, log);
                log.AppendLine("Analyzing " + chemin + ": PDF " + doc.Version / 10 + "." + doc.Version % 10 + ", " + doc.PageCount + " pages");
                foreach (KeyValuePair<string, PdfDictionary> fichier in FichiersJoints(doc))
                    log.AppendLine("Processing embedded file " + fichier.Key);
            }
            ErrorCode = PDFErrorCode.E_OK;
            ErrorMessage = "";
            return true;
        }

        private bool Echec(PDFErrorCode code, string message, StringBuilder log)
        {
            ErrorCode = code;
            ErrorMessage = message;
            log.AppendLine(message);
            return false;
        }

        public void Dispose()
        {
        }
    }
}

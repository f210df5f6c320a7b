// Stand-in for Pdftools.PdfSplMrg.InDoc of the commercial Pdftools PDF SDK: a document opened to take
// pages from, read by PDFsharp (import mode).
using System;
using Pdftools.Pdf;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Pdftools.PdfSplMrg
{
    public class InDoc : IDisposable
    {
        internal PdfDocument Document { get; private set; }

        public PDFErrorCode ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; } = "";

        /// <summary>The key is not checked by the stand-in.</summary>
        public static void SetLicenseKey(string cle) { }

        /// <summary>Opens the file (again, when called twice); false with ErrorCode when it can't be read.</summary>
        public bool Open(string chemin, string motDePasse)
        {
            Close();
            Document = Outils.Ouvrir(chemin, motDePasse, PdfDocumentOpenMode.Import, out PDFErrorCode code, out string message);
            ErrorCode = code;
            ErrorMessage = message;
            return Document != null;
        }

        public int PageCount
        {
            get { return Document == null ? 0 : Document.PageCount; }
        }

        public bool Close()
        {
            Document?.Dispose();
            Document = null;
            return true;
        }

        public void Dispose()
        {
            Close();
        }
    }
}

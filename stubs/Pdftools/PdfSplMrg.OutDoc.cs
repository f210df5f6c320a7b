// Stand-in for Pdftools.PdfSplMrg.OutDoc of the commercial Pdftools PDF SDK: a new document built from
// the pages of InDoc documents with PDFsharp, written by Close or, when Close is not called, by Dispose.
using System;
using System.IO;
using Pdftools.Pdf;
using PdfSharp.Pdf;

namespace Pdftools.PdfSplMrg
{
    public class OutDoc : IDisposable
    {
        private PdfDocument document;
        private string chemin;

        public PDFErrorCode ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; } = "";

        /// <summary>The key is not checked by the stand-in.</summary>
        public static void SetLicenseKey(string cle) { }

        /// <summary>Creates the output file; it is encrypted with the passwords unless the permission is NoEncryption.</summary>
        public bool Create(string chemin, string utilisateur, string proprietaire, PDFPermission permissions)
        {
            try
            {
                using (File.Create(chemin)) { }
            }
            catch (Exception e)
            {
                ErrorCode = PDFErrorCode.E_FILE_NOT_CREATE;
                ErrorMessage = "The file " + chemin + " cannot be created: " + e.Message;
                return false;
            }
            this.chemin = chemin;
            document = new PdfDocument();
            Outils.Proteger(document, utilisateur, proprietaire, permissions);
            ErrorCode = PDFErrorCode.E_OK;
            ErrorMessage = "";
            return true;
        }

        /// <summary>Copies the pages first to last (1-based; -1: to the end) of the input.</summary>
        public bool CopyPages2(InDoc entree, int premiere, int derniere, PDFCopyOptions options)
        {
            if (document == null || entree == null || entree.Document == null)
            {
                ErrorCode = PDFErrorCode.E_FILE_NOT_OPEN;
                ErrorMessage = "The input or the output document is not open.";
                return false;
            }
            int nombre = entree.PageCount;
            if (derniere == -1) derniere = nombre;
            if (premiere < 1 || derniere > nombre || premiere > derniere)
            {
                ErrorCode = PDFErrorCode.E_PAGE_RANGE;
                ErrorMessage = "The pages " + premiere + " to " + derniere + " are not in the document (" + nombre + " pages).";
                return false;
            }
            for (int i = premiere; i <= derniere; i++)
                document.AddPage(entree.Document.Pages[i - 1]);
            return true;
        }

        /// <summary>Writes the document; false when it has no page or can't be written.</summary>
        public bool Close()
        {
            if (document == null) return true;
            try
            {
                if (document.PageCount == 0)
                {
                    File.Delete(chemin);
                    ErrorCode = PDFErrorCode.E_FILE_NOT_CREATE;
                    ErrorMessage = "The document " + chemin + " has no page.";
                    return false;
                }
                Outils.Enregistrer(document, chemin);
                return true;
            }
            catch (Exception e)
            {
                ErrorCode = PDFErrorCode.E_FILE_NOT_CREATE;
                ErrorMessage = "The file " + chemin + " cannot be written: " + e.Message;
                return false;
            }
            finally
            {
                document = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}

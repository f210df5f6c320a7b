// Stand-in for Pdftools.PdfRepair (PdfRepair, PdfError) of the commercial Pdftools PDF SDK. The
// analysis is Debian's qpdf --check: each WARNING/ERROR line is a PdfError, ErrorLevel is 0 (sound),
// 1 (warnings: damage qpdf recovers, such as a broken cross-reference table) or 2 (errors). Repair and
// SaveAs rewrite the file with qpdf, which rebuilds the cross-reference table and the page tree (both
// recovery options); broken links are not looked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pdftools.Pdf;

namespace Pdftools.PdfRepair
{
    public class PdfError
    {
        public PDFErrorCode ErrorCode { get; internal set; }
        public string Message { get; internal set; }
    }

    public class PdfRepair : IDisposable
    {
        private string chemin;
        private string motDePasse;
        private string repare;
        private List<PdfError> erreurs = new List<PdfError>();
        private int courante;

        public PDFErrorCode ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; } = "";
        /// <summary>0: no error, 1: warnings (the file is repaired when rewritten), 2: errors.</summary>
        public int ErrorLevel { get; private set; }
        public PDFRecoveryOption RecoveryOptions { get; set; }

        /// <summary>The key is not checked by the stand-in.</summary>
        public static void SetLicenseKey(string cle) { }

        /// <summary>Opens and checks the file; true when it can be read, ErrorCode then being its first error.</summary>
        public bool Open(string chemin, string motDePasse)
        {
            Close();
            if (!Outils.Verifier(chemin, motDePasse, out PDFErrorCode code, out string message))
            {
                Echec(code, message);
                return false;
            }
            this.chemin = chemin;
            this.motDePasse = motDePasse;
            Outils.Qpdf(motDePasse, out string sortie, "--check", chemin);
            foreach (string ligne in sortie.Split('\n').Select(l => l.Trim()))
            {
                bool erreur = ligne.StartsWith("ERROR: ");
                // PDFsharp's streams under Mono lack their end: qpdf reads them whole and says so
                if (!(erreur || ligne.StartsWith("WARNING: ")) || ligne.EndsWith("output may still be valid")) continue;
                erreurs.Add(new PdfError { ErrorCode = CodeDe(ligne), Message = ligne.Substring(ligne.IndexOf(' ') + 1) });
                ErrorLevel = Math.Max(ErrorLevel, erreur ? 2 : 1);
            }
            if (erreurs.Count > 0)
            {
                ErrorCode = erreurs[0].ErrorCode;
                ErrorMessage = erreurs[0].Message;
            }
            return true;
        }

        private static PDFErrorCode CodeDe(string ligne)
        {
            return ligne.Contains("/Pages") || ligne.Contains("/Kids") || ligne.Contains("pages tree") ? PDFErrorCode.E_PAGE_TREE : PDFErrorCode.E_FILE_DAMAGED;
        }

        private void Echec(PDFErrorCode code, string message)
        {
            ErrorCode = code;
            ErrorMessage = message;
            ErrorLevel = 2;
        }

        /// <summary>True when the file opened has no error (warnings are recovered).</summary>
        public bool Analyze()
        {
            courante = 0;
            return chemin != null && ErrorLevel < 2;
        }

        /// <summary>Analyses and repairs the file opened; SaveAs then writes the repaired file.</summary>
        public bool AnalyzeAndRepair()
        {
            if (chemin == null) return false;
            Analyze();
            string tmp = Path.GetTempFileName();
            if (!Reecrire(chemin, tmp, "")) return false;
            repare = tmp;
            return true;
        }

        public PdfError GetFirstError()
        {
            courante = 0;
            return GetNextError();
        }

        public PdfError GetNextError()
        {
            return courante < erreurs.Count ? erreurs[courante++] : null;
        }

        /// <summary>Repairs the file into the output, qpdf's messages going to the log (when named).</summary>
        public bool Repair(string entree, string sortie, string journal)
        {
            return Reecrire(entree, sortie, journal);
        }

        /// <summary>Writes the file opened (repaired when AnalyzeAndRepair was called), encrypted unless NoEncryption.</summary>
        public bool SaveAs(string sortie, string utilisateur, string proprietaire, PDFPermission permissions)
        {
            if (chemin == null) return false;
            return Reecrire(repare ?? chemin, sortie, "", Outils.Chiffrement(utilisateur, proprietaire, permissions));
        }

        private bool Reecrire(string entree, string sortie, string journal, params string[] options)
        {
            int retour = Outils.Qpdf(motDePasse, out string messages, options.Concat(new[] { entree, sortie }).ToArray());
            if (!string.IsNullOrEmpty(journal)) File.WriteAllText(journal, messages);
            if (retour == 0 || retour == 3)
            {
                ErrorCode = PDFErrorCode.E_OK;
                ErrorMessage = "";
                return true;
            }
            ErrorCode = PDFErrorCode.E_FILE_NOT_CREATE;
            ErrorMessage = "The file " + entree + " cannot be repaired: " + messages.Trim();
            return false;
        }

        public bool Close()
        {
            if (repare != null) File.Delete(repare);
            chemin = motDePasse = repare = null;
            erreurs.Clear();
            courante = 0;
            ErrorLevel = 0;
            ErrorCode = PDFErrorCode.E_OK;
            ErrorMessage = "";
            return true;
        }

        public void Dispose()
        {
            Close();
        }
    }
}

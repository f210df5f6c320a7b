// Stand-in for Pdftools.PdfOptimize.Optimizer of the commercial Pdftools PDF SDK. SaveAs rewrites the
// file with ghostscript's pdfwrite, which always drops unused and duplicate objects and recompresses:
// the thresholds down-sample the images above them, Gray converts to grey levels, the compressions
// choose the image filters; the output is encrypted with qpdf when passwords are given. ListImages
// writes the list of poppler-utils' pdfimages. Stripping (Strip) is not carried out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pdftools.Pdf;

namespace Pdftools.PdfOptimize
{
    /// <summary>
    /// Open only checks that the file can be read and keeps its path and password; ListImages and
    /// SaveAs both run an external tool on that kept path, so they fail with E_FILE_NOT_OPEN until
    /// Open succeeds and again after Close. ReduceColorComplexity, ClipImages,
    /// RemoveRedundantObjects, ForceCompressionTypes, ForceRecompression, OptimizeResources and
    /// Profile are stored but never read in this stub, so setting them does not change the output,
    /// unlike the SDK's optimizer, which applies its settings.
    /// </summary>
    public class Optimizer : IDisposable
    {
        private string chemin;
        private string motDePasse;

        public PDFErrorCode ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; } = "";

        public bool ReduceColorComplexity { get; set; }
        public bool ClipImages { get; set; }
        public bool RemoveRedundantObjects { get; set; }
        public bool ForceCompressionTypes { get; set; }
        public bool ForceRecompression { get; set; }
        public bool OptimizeResources { get; set; }
        public PDFOptimizationProfile Profile { get; set; }
        public PDFStripType Strip { get; set; }
        public PDFComprAttempt BitonalCompressions { get; set; }
        public PDFComprAttempt ContinuousCompressions { get; set; }
        public PDFComprAttempt IndexedCompressions { get; set; }
        public PDFColorConversion ColorConversion { get; set; }
        public float ColorThresholdDPI { get; set; }
        public float MonochromeThresholdDPI { get; set; }
        public float BitonalThresholdDPI { get; set; }

        /// <summary>The key is not checked by the stand-in.</summary>
        public static void SetLicenseKey(string cle) { }

        public bool Open(string chemin, string motDePasse)
        {
            this.chemin = null;
            if (!Outils.Verifier(chemin, motDePasse, out PDFErrorCode code, out string message))
            {
                ErrorCode = code;
                ErrorMessage = message;
                return false;
            }
            this.chemin = chemin;
            this.motDePasse = motDePasse;
            ErrorCode = PDFErrorCode.E_OK;
            ErrorMessage = "";
            return true;
        }

        /// <summary>Writes the list of the images of the file opened (page, size, colour, resolution...).</summary>
        public bool ListImages(string sortie)
        {
            if (chemin == null) return Echec(PDFErrorCode.E_FILE_NOT_OPEN, "No file is open.");
            List<string> args = new List<string>();
            if (!string.IsNullOrEmpty(motDePasse)) args.AddRange(new[] { "-upw", motDePasse });
            args.AddRange(new[] { "-list", chemin });
            if (Outils.Executer("pdfimages", args, out string liste) != 0)
                return Echec(PDFErrorCode.E_FILE_NOT_OPEN, liste.Trim());
            try
            {
                File.WriteAllText(sortie, liste);
            }
            catch (Exception e)
            {
                return Echec(PDFErrorCode.E_FILE_NOT_CREATE, e.Message);
            }
            return true;
        }

        /// <summary>Writes the optimised file, encrypted with the passwords unless NoEncryption.</summary>
        public bool SaveAs(string sortie, string utilisateur, string proprietaire, PDFPermission permissions)
        {
            if (chemin == null) return Echec(PDFErrorCode.E_FILE_NOT_OPEN, "No file is open.");
            List<string> args = new List<string> { "-q", "-dBATCH", "-dNOPAUSE", "-dSAFER", "-sDEVICE=pdfwrite", "-dPDFSETTINGS=/default" };
            Reduire(args, "Color", ColorThresholdDPI);
            Reduire(args, "Gray", MonochromeThresholdDPI);
            Reduire(args, "Mono", BitonalThresholdDPI);
            if (ColorConversion == PDFColorConversion.Gray)
                args.AddRange(new[] { "-sColorConversionStrategy=Gray", "-dProcessColorModel=/DeviceGray" });
            Filtre(args, "Color", ContinuousCompressions != 0 ? ContinuousCompressions : IndexedCompressions);
            Filtre(args, "Gray", ContinuousCompressions);
            Filtre(args, "Mono", BitonalCompressions);
            if (!string.IsNullOrEmpty(motDePasse)) args.Add("-sPDFPassword=" + motDePasse);
            args.AddRange(new[] { "-sOutputFile=" + sortie, chemin });
            if (Outils.Executer("gs", args, out string messages) != 0 || !File.Exists(sortie))
                return Echec(PDFErrorCode.E_FILE_NOT_CREATE, messages.Trim());
            string[] chiffrement = Outils.Chiffrement(utilisateur, proprietaire, permissions);
            if (chiffrement.Length > 0 && Outils.Qpdf(null, out messages, chiffrement.Concat(new[] { "--replace-input", sortie }).ToArray()) == 2)
                return Echec(PDFErrorCode.E_FILE_NOT_CREATE, messages.Trim());
            ErrorCode = PDFErrorCode.E_OK;
            ErrorMessage = "";
            return true;
        }

        private static void Reduire(List<string> args, string type, float dpi)
        {
            if (dpi <= 0) return;
            args.AddRange(new[] { "-dDownsample" + type + "Images=true", "-d" + type + "ImageDownsampleThreshold=1.0",
                                  "-d" + type + "ImageResolution=" + (int)dpi });
        }

        private static void Filtre(List<string> args, string type, PDFComprAttempt compression)
        {
            if (compression == 0) return;
            string filtre = compression == PDFComprAttempt.RLE ? "/RunLengthEncode" : "/FlateEncode";
            if (type != "Mono") args.Add("-dAutoFilter" + type + "Images=false");
            args.Add("-d" + type + "ImageFilter=" + filtre);
        }

        private bool Echec(PDFErrorCode code, string message)
        {
            ErrorCode = code;
            ErrorMessage = message;
            return false;
        }

        public bool Close()
        {
            chemin = motDePasse = null;
            return true;
        }

        public void Dispose()
        {
            Close();
        }
    }
}

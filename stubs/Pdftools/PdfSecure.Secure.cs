// Stand-in for Pdftools.PdfSecure.Secure of the commercial Pdftools PDF SDK: opening (PDFsharp) and
// reading the signatures already in the file. The signing members live in other files of this partial
// class.
using System;
using System.Collections.Generic;
using Pdftools.Pdf;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Pdftools.PdfSecure
{
    public partial class Secure : IDisposable
    {
        private PdfDocument document;
        // the file and password of the last Open, for the signing half of the class
        private string chemin, motDePasse;

        public PDFErrorCode ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; } = "";

        /// <summary>The key is not checked by the stand-in.</summary>
        public static void SetLicenseKey(string cle) { }

        /// <summary>Opens the file; false with ErrorCode (E_PDF_FILE_IS_ENCRYPTED: password missing or wrong).</summary>
        public bool Open(string chemin, string motDePasse)
        {
            document?.Dispose();
            this.chemin = chemin;
            this.motDePasse = motDePasse;
            document = Outils.Ouvrir(chemin, motDePasse, PdfDocumentOpenMode.Import, out PDFErrorCode code, out string message);
            ErrorCode = code;
            ErrorMessage = message;
            return document != null;
        }

        /// <summary>The signature number <paramref name="index"/> (from 0) of the file opened, null when there is none.</summary>
        public Signature GetSignature(int index)
        {
            if (document == null) return null;
            List<PdfDictionary> signatures = new List<PdfDictionary>();
            PdfDictionary formulaire = document.Internals.Catalog.Elements.GetDictionary("/AcroForm");
            Champs(formulaire?.Elements.GetArray("/Fields"), signatures);
            if (index < 0 || index >= signatures.Count) return null;
            PdfDictionary valeur = signatures[index];
            return new Signature { DocMdpPermissions = DocMdp(valeur) };
        }

        /// <summary>Collects the values of the signed signature fields (/FT /Sig with a /V), children included.</summary>
        private static void Champs(PdfArray champs, List<PdfDictionary> signatures)
        {
            if (champs == null) return;
            for (int i = 0; i < champs.Elements.Count; i++)
            {
                PdfDictionary champ = champs.Elements.GetDictionary(i);
                if (champ == null) continue;
                PdfDictionary valeur = champ.Elements.GetDictionary("/V");
                if (champ.Elements.GetName("/FT") == "/Sig" && valeur != null) signatures.Add(valeur);
                Champs(champ.Elements.GetArray("/Kids"), signatures);
            }
        }

        /// <summary>The /P of the DocMDP reference of a certifying signature, 0 for a plain one.</summary>
        private static int DocMdp(PdfDictionary valeur)
        {
            PdfArray references = valeur.Elements.GetArray("/Reference");
            if (references == null) return 0;
            for (int i = 0; i < references.Elements.Count; i++)
            {
                PdfDictionary reference = references.Elements.GetDictionary(i);
                if (reference?.Elements.GetName("/TransformMethod") != "/DocMDP") continue;
                PdfDictionary parametres = reference.Elements.GetDictionary("/TransformParams");
                // no /P: the default permission, 2
                return parametres != null && parametres.Elements.ContainsKey("/P") ? parametres.Elements.GetInteger("/P") : 2;
            }
            return 0;
        }

        public void Dispose()
        {
            document?.Dispose();
            document = null;
        }
    }
}

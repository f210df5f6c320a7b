// Stand-in for Pdftools.PdfSecure.Signature of the commercial Pdftools PDF SDK: what Secure.GetSignature
// reads of a signature already in the file. The signing members live in other files of this partial
// class.
namespace Pdftools.PdfSecure
{
    public partial class Signature
    {
        /// <summary>The DocMDP permission of a certifying signature (PDFSignPerm), 0 for a plain signature.</summary>
        public int DocMdpPermissions { get; set; }
    }
}

// Stand-in for the enums of namespace Pdftools.Pdf of the commercial Pdftools PDF SDK (no package
// served): only the values that BRIDATOPdfTools and BRIDATOSign name, plus the codes this
// stand-in reports itself. The numbers are this stand-in's own, except those the callers test as raw
// codes (0x80410104 not a PDF, 0x80410112 password, 0x80410401-07 page tree, 0x8041010B href).
using System;

namespace Pdftools.Pdf
{
    public enum PDFErrorCode
    {
        E_OK = 0,
        E_FILE_NOT_OPEN = unchecked((int)0x80410F01),
        E_FILE_NOT_CREATE = unchecked((int)0x80410F02),
        E_ONLY_ACCEPTABLE_IN_NON_PDFA = unchecked((int)0x80410F03),
        E_ANNOT_APPEARANCE_FAILED = unchecked((int)0x80410F04),
        E_ANNOT_APERANCE_FAILED = unchecked((int)0x80410F05),
        E_PDF_INVALID_HREF_ARRAY = unchecked((int)0x80410F06),
        E_PDF_INVALID_HREF_STRING = unchecked((int)0x8041010B),
        // isSecure reads 0x80410112 as "a password is needed", getinfoAnalyse names it this way
        E_PDF_FILE_IS_ENCRYPTED = unchecked((int)0x80410112),
        // codes this stand-in reports (named, since the callers print them with ToString/GetName)
        E_FILE_NOT_PDF = unchecked((int)0x80410104),
        E_PAGE_TREE = unchecked((int)0x80410401),
        E_FILE_DAMAGED = unchecked((int)0x80410F10),
        E_PAGE_RANGE = unchecked((int)0x80410F11),
        E_CONVERSION_FAILED = unchecked((int)0x80410F12),
    }

    public enum PDFCompliance { PDFA2b, PDFA3b }

    public enum PDFInvoiceType { FacturX_1 }

    /// <summary>Options of OutDoc.CopyPages2; the outlines are never copied (PDFsharp's import leaves them).</summary>
    public enum PDFCopyOptions { AddSequential, WriteNoBM }

    /// <summary>Permissions granted by an encrypted output; NoEncryption: no encryption at all.</summary>
    public enum PDFPermission { NoEncryption = 0, AllowModify = 8 }

    public enum PDFRecoveryOption { DiscardBrokenHyps = 1, ReconstructPageTree = 2 }

    public enum PDFSignPerm { DigSigChanges = 2 }

    public enum PDFOptimizationProfile { DefaultSettings }

    [Flags]
    public enum PDFStripType { MetaData = 1 }

    /// <summary>Compression tried for images; 0 (none named): as the optimiser chooses.</summary>
    public enum PDFComprAttempt { Flate = 1, RLE = 2, ZLib = 3 }

    /// <summary>Colour conversion of the optimiser; 0 (none named): no conversion.</summary>
    public enum PDFColorConversion { Gray = 1 }
}

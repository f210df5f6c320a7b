using BRIDATO.PdfTools.Enum;

namespace BRIDATO.PdfTools
{
    /// <summary>
    /// paramètres du traitement d'un document (traiteDocument) : profil, optimisation et conversion en pdfA
    /// </summary>
    public class PribeViaParam
    {
        public BRIDATOEnumProfileOptimize profile { get; set; }
        public bool convertirEnPdfA { get; set; }
        public PribeViaParamOptimize paramOptimiseDocument { get; set; }

        /// <summary>
        /// paramètres de l'optimisation
        /// </summary>
        public class PribeViaParamOptimize
        {
            public BRIDATOEnumConversionCouleur conversionCouleur { get; set; }
            public bool optimisePdf { get; set; }
            public int resolutionDpiMaxImage { get; set; }
        }
    }
}

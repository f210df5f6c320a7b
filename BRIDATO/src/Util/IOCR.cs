namespace BRIDATO.Util
{
    /// <summary>
    /// Interface permettant de générer des classes OCR
    /// </summary>
    public interface IOCR
    {
        /// <summary>
        /// Returns the recognised text of the PDF found at the given path.
        /// </summary>
        string GetPlainText(string lienDuPdf);
    }
}

/*
 * Wraps the Pdftools components for splitting and merging, conversion, signature and encryption
 * inspection, repair and optimisation behind one class that works on files passed as FileInfo
 * paths. The constructor registers a license key on each component. After that the public methods
 * can be called in any order, and an instance keeps no state of its own between calls. Most
 * methods first validate the input: it must exist, have a .pdf extension, and usually be neither
 * signed nor password-protected, which the static alreadySigned and isSecure checks decide. They
 * then drive one Pdftools object and raise failures as BRIDATOException built from its error code
 * and message. traiteDocument chains repair, optimisation and optional PDF/A conversion through
 * temporary .pdf files, and DecoupeMultiple reuses concatDocuments to merge the pages it extracts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Pdftools.PdfSplMrg;
using Pdftools.Pdf2Pdf;
using Pdftools.PdfSecure;
using BRIDATO.Util;
using Pdftools.PdfRepair;
using Pdftools.PdfOptimize;
using BRIDATO.PdfTools.Enum;

namespace BRIDATO.PdfTools
{
    /// <summary>
    /// Every operation is an instance method except alreadySigned and isSecure, which are static so
    /// the precondition checks can be run without building an instance.
    /// </summary>
    public class PribeVia
    {
        #region constructeur
        /// <summary>
        /// Registers a license key on each of the five Pdftools components used below. Each key is
        /// decrypted from the same encrypted string with the same flag, and every new instance
        /// repeats this registration.
        /// </summary>
        public PribeVia()
        {
            //init licene PDFNET
            Pdftools.PdfRepair.PdfRepair.SetLicenseKey(BRIDATOCryptographie.BRIDATODecrypte("BOCF3D520OEM5CSOZsRBEajDJtu+3m+AIZLV8xHp9aIyVe3beuh6IPwuhQ/7VO2EElzuc1hfHl+gLZ6JV0PcvoTVZIjTrCsChUwhPm0aRQzRfoMtXm8PAq+ChP334S3eFLA1B0XoZc9t0XDX0ZaRH79VlmIW7bs5VOzGPJPcPRjknP7YseBGN1KIYXDwgluNujKSDsB180+g0eDPBWfX+cuLPaFkR/lZbdj81bv/igjpA57DQ6qoExTGuagnYKIXCBHFYVG1umDviVFKZKVsdwHdZoXy78aRdMoW+oWqqiZtu6W1U/W3HYZ==", false));
            Pdftools.PdfOptimize.Optimizer.SetLicenseKey(BRIDATOCryptographie.BRIDATODecrypte("BOCF3D520OEM5CSOZsRBEajDJtu+3m+AIZLV8xHp9aIyVe3beuh6IPwuhQ/7VO2EElzuc1hfHl+gLZ6JV0PcvoTVZIjTrCsChUwhPm0aRQzRfoMtXm8PAq+ChP334S3eFLA1B0XoZc9t0XDX0ZaRH79VlmIW7bs5VOzGPJPcPRjknP7YseBGN1KIYXDwgluNujKSDsB180+g0eDPBWfX+cuLPaFkR/lZbdj81bv/igjpA57DQ6qoExTGuagnYKIXCBHFYVG1umDviVFKZKVsdwHdZoXy78aRdMoW+oWqqiZtu6W1U/W3HYZ==", false));
            Pdftools.Pdf2Pdf.Pdf2Pdf.SetLicenseKey(BRIDATOCryptographie.BRIDATODecrypte("BOCF3D520OEM5CSOZsRBEajDJtu+3m+AIZLV8xHp9aIyVe3beuh6IPwuhQ/7VO2EElzuc1hfHl+gLZ6JV0PcvoTVZIjTrCsChUwhPm0aRQzRfoMtXm8PAq+ChP334S3eFLA1B0XoZc9t0XDX0ZaRH79VlmIW7bs5VOzGPJPcPRjknP7YseBGN1KIYXDwgluNujKSDsB180+g0eDPBWfX+cuLPaFkR/lZbdj81bv/igjpA57DQ6qoExTGuagnYKIXCBHFYVG1umDviVFKZKVsdwHdZoXy78aRdMoW+oWqqiZtu6W1U/W3HYZ==", false));
            Pdftools.PdfSplMrg.OutDoc.SetLicenseKey(BRIDATOCryptographie.BRIDATODecrypte("BOCF3D520OEM5CSOZsRBEajDJtu+3m+AIZLV8xHp9aIyVe3beuh6IPwuhQ/7VO2EElzuc1hfHl+gLZ6JV0PcvoTVZIjTrCsChUwhPm0aRQzRfoMtXm8PAq+ChP334S3eFLA1B0XoZc9t0XDX0ZaRH79VlmIW7bs5VOzGPJPcPRjknP7YseBGN1KIYXDwgluNujKSDsB180+g0eDPBWfX+cuLPaFkR/lZbdj81bv/igjpA57DQ6qoExTGuagnYKIXCBHFYVG1umDviVFKZKVsdwHdZoXy78aRdMoW+oWqqiZtu6W1U/W3HYZ==", false));
            Pdftools.PdfSecure.Secure.SetLicenseKey(BRIDATOCryptographie.BRIDATODecrypte("BOCF3D520OEM5CSOZsRBEajDJtu+3m+AIZLV8xHp9aIyVe3beuh6IPwuhQ/7VO2EElzuc1hfHl+gLZ6JV0PcvoTVZIjTrCsChUwhPm0aRQzRfoMtXm8PAq+ChP334S3eFLA1B0XoZc9t0XDX0ZaRH79VlmIW7bs5VOzGPJPcPRjknP7YseBGN1KIYXDwgluNujKSDsB180+g0eDPBWfX+cuLPaFkR/lZbdj81bv/igjpA57DQ6qoExTGuagnYKIXCBHFYVG1umDviVFKZKVsdwHdZoXy78aRdMoW+oWqqiZtu6W1U/W3HYZ==", false));
        }

        #endregion

        /// <summary>
        /// fonction qui retourne le résultat de la vérification si se fichier PDF est Factur-x ou pas 
        /// </summary>
        /// <param name="file"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool isFactureX(FileInfo file, string password = "")
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");

            using (Pdf2Pdf p = new Pdf2Pdf())
            {
                // Analysis-only mode is set because the call below is used only for its log; the
                // converted bytes written to result are never read.
                p.AnalyzeOnly = true;

                using (FileStream input = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
                {
                    byte[] result;
                    byte[] arrResultLogAnalyse;

                    // The whole file is read into memory and handed to ConvertMem with the
                    // caller's password; the code treats the second output buffer as the analysis
                    // log.
                    byte[] inputBytes = System.IO.File.ReadAllBytes(file.FullName);
                    p.ConvertMem(inputBytes, password, out result, out arrResultLogAnalyse);
                    // The log is decoded with the platform default encoding and lowercased, so
                    // this is a case-insensitive substring search for the entry recording an
                    // embedded factur-x.xml. An invoice attached under any other file name gives
                    // false.
                    return System.Text.Encoding.Default.GetString(arrResultLogAnalyse).ToLower().Contains("processing embedded file factur-x.xml");
                }
            }
        }

        /// <summary>
        /// fonction qui genere un fichier Factur-x
        /// </summary>
        /// <param name="file">fichier pdf a transformer en factur-x</param>
        /// <param name="xmlfile">fichier xml a mettre en pj dans le pdf</param>
        /// <param name="Out">fichier factur-x genere</param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool genereFactureX(FileInfo file, FileInfo xmlfile, FileInfo Out, string password = "")
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas.");
            if (xmlfile == null || !xmlfile.Exists)
                throw new BRIDATOException("Le fichier " + xmlfile.FullName + " n'existe pas.");
            // Only the extension is checked, case-insensitively, so INVOICE.XML passes; the XML
            // content itself is not validated here.
            if (xmlfile.Extension.ToLower() != ".xml")
                throw new BRIDATOException("Le fichier " + xmlfile.FullName + " doit etre de type xml.");
            using (Pdf2Pdf p2p = new Pdf2Pdf())
            {
                // insert Invoice XML file into PDF attachment
                p2p.PostAnalyze = false;
                // PDF/A-3b is the PDF/A level that permits arbitrary embedded files, which the
                // attached invoice XML requires.
                p2p.Compliance = Pdftools.Pdf.PDFCompliance.PDFA3b;
                // The XML is attached from its path as Factur-X version 1 content, with an empty
                // string as the last argument.
                p2p.AddInvoiceXml(Pdftools.Pdf.PDFInvoiceType.FacturX_1, xmlfile.FullName, "");

                // The source is read with the caller's password and the result is written to Out
                // with no output password. On failure the component's code and message are raised,
                // so this method either returns true or throws and never returns false.
                if (!p2p.Convert(file.FullName, password, Out.FullName, ""))
                    throw new BRIDATOException(p2p.ErrorCode.ToString() + " " + p2p.ErrorMessage);

                return true;
            }
        }

        /// <summary>
        /// fonction qui concatene un tableau de pdf
        /// </summary>
        /// <param name="files"></param>
        /// <param name="Out"></param>
        public void concatDocuments(FileInfo[] files, FileInfo Out)
        {
            // Only the output extension is checked up front. Each input's extension is checked
            // inside the loop, after the output file has already been created.
            if (Out.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier de sorti " + Out.FullName + " n'est pas un pdf");

            // The same copy option is applied to every input document in the loop.
            Pdftools.Pdf.PDFCopyOptions ctlObj = Pdftools.Pdf.PDFCopyOptions.AddSequential;

            using (OutDoc outdoc = new OutDoc())
            {
                // The output is created before any input is opened, with empty passwords and no
                // encryption.
                if (!outdoc.Create(Out.FullName, string.Empty, string.Empty, Pdftools.Pdf.PDFPermission.NoEncryption))
                {
                    throw new BRIDATOException(outdoc.ErrorCode.ToString() + " " + outdoc.ErrorMessage);
                }
                // Inputs are copied in array order, so the page order of the output follows the
                // array. An empty array leaves an output in which no pages were copied.
                foreach (FileInfo f in files)
                {
                    // A non-PDF input stops the loop with an exception, after the pages of earlier
                    // inputs have already been copied into the output.
                    if (f.Extension.ToUpper() != ".PDF")
                        throw new BRIDATOException("Le fichier " + f.FullName + " n'est pas un pdf");

                    using (InDoc indoc = new InDoc())
                    {
                        // Inputs are opened with an empty password, whatever protection they
                        // carry.
                        if (!indoc.Open(f.FullName, ""))
                            throw new BRIDATOException(indoc.ErrorCode.ToString() + " " + indoc.ErrorMessage);

                        // The range 1 to -1 is used to take every page of the current input.
                        if (!outdoc.CopyPages2(indoc, 1, -1, ctlObj))
                            throw new BRIDATOException(outdoc.ErrorCode.ToString() + " " + outdoc.ErrorMessage);

                        // Each input is closed before the next one is opened, so only one input is
                        // open at a time alongside the output.
                        indoc.Close();
                    }
                }
            }
        }

        /// <summary>
        /// fonction qui extrait une plage de pages du document
        /// </summary>
        /// <param name="file"></param>
        public void decoupeDocument(FileInfo file, FileInfo Out, int pagedebut, int pagefin, string password = "")
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            // An existing output is deleted first so that Create always starts from a fresh file.
            if (Out.Exists)
                Out.Delete();

            using (InDoc indoc = new InDoc())
            {
                if (!indoc.Open(file.FullName, password))
                {
                    // The one error code singled out here is reported as "not a PDF"; any other
                    // open failure carries the component's own code and message.
                    if ((uint)indoc.ErrorCode == 0x80410104)
                    {
                        throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
                    }
                    else
                    {
                        throw new BRIDATOException(indoc.ErrorCode.ToString() + " " + indoc.ErrorMessage);
                    }
                }
                if (indoc.Open(file.FullName, password))
                {
                    using (OutDoc outdoc = new OutDoc())
                    {
                        // The caller's password is passed as the output's first password argument,
                        // with modification allowed.
                        if (
                            !outdoc.Create(Out.FullName, password, "",
                                           Pdftools.Pdf.PDFPermission.AllowModify))
                            throw new BRIDATOException(outdoc.ErrorCode.ToString() + " " + outdoc.ErrorMessage);

                        // Pages pagedebut to pagefin are copied as given, without being compared
                        // to the page count, so an invalid range only surfaces as the component's
                        // error.
                        if (
                            !outdoc.CopyPages2(indoc, pagedebut, pagefin,
                                               Pdftools.Pdf.PDFCopyOptions.WriteNoBM))
                            throw new BRIDATOException(outdoc.ErrorCode.ToString() + " " + outdoc.ErrorMessage);

                        // The output is closed explicitly once the pages are copied.
                        outdoc.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Splits a PDF into one file per page, written next to the source as name_decoupe_N, where
        /// N is zero-padded to the digit count of the page total. The files are returned in page
        /// order; for example, a 12-page report.pdf gives report_decoupe_01.pdf through
        /// report_decoupe_12.pdf.
        /// </summary>
        public FileInfo[] decoupeDocumentUnePage(FileInfo file, string password = "")
        {
            List<FileInfo> listFileInfos = new List<FileInfo>();
            int totalPageCount = 0;

            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
            // The signature check runs without the caller's password and refuses signed documents
            // outright.
            if (alreadySigned(file, ""))
                throw new BRIDATOException("traitement impossible le fichier est signé");

            using (InDoc indoc = new InDoc())
            {
                if (!indoc.Open(file.FullName, password))
                    throw new BRIDATOException(indoc.ErrorCode.ToString() + " " + indoc.ErrorMessage);


                if (indoc.Open(file.FullName, password))
                {
                    totalPageCount = indoc.PageCount;
                    // The pad width comes from NbZero so that the names sort alphabetically in
                    // page order; 150 pages gives width 3, so page 7 becomes 007.
                    int nbzero = NbZero(totalPageCount);
                    for (int i = 1; i <= totalPageCount; i++)
                    {
                        using (OutDoc outdoc = new OutDoc())
                        {
                            // The source extension is reused unchanged, so an upper-case .PDF
                            // source produces upper-case .PDF pieces.
                            string nomfichier = Path.Combine(Path.GetDirectoryName(file.FullName), Path.GetFileNameWithoutExtension(file.FullName) + "_decoupe_" + i.ToString().PadLeft(nbzero, '0') + file.Extension);
                            if (
                                !outdoc.Create(nomfichier, password, "",
                                               Pdftools.Pdf.PDFPermission.AllowModify))
                                throw new BRIDATOException(outdoc.ErrorCode.ToString() + " " + outdoc.ErrorMessage);

                            if (
                                !outdoc.CopyPages2(indoc, i, i,
                                                   Pdftools.Pdf.PDFCopyOptions.WriteNoBM))
                                throw new BRIDATOException(outdoc.ErrorCode.ToString() + " " + outdoc.ErrorMessage);

                            outdoc.Close();
                            // A page file is recorded only after its output has been closed
                            // without an exception.
                            listFileInfos.Add(new FileInfo(nomfichier));
                        }
                    }
                }
            }
            // The array is returned only when one file was recorded per page; otherwise the result
            // is null, and any files already written stay on disk.
            if (totalPageCount == listFileInfos.Count)
            {
                return listFileInfos.ToArray();
            }
            return null;
        }

        /// <summary>
        /// fonction qui calcule le nombre de 0 a ajouter en prefix pour pouvoir trié les fichier de decoupage
        /// </summary>
        /// <param name="inbpage"></param>
        /// <returns></returns>
        private int NbZero(int inbpage)
        {
            double nbzero = 1;
            double valzero = 10;
            double result = 0;
            bool LaBoucle = true;
            double val = 0;
            // Raises the power of ten until inbpage divided by it drops below 1, so the result is
            // the number of decimal digits of inbpage. For 250: 250/10 = 25 and 250/100 = 2.5 keep
            // looping, and 250/1000 = 0.25 stops with 3. Any value below 10, including 0 or a
            // negative, returns 1 at the first test.
            while (LaBoucle)
            {
                val = Math.Pow(valzero, nbzero);
                result = inbpage / val;
                if (result < 1)
                {
                    LaBoucle = false;
                }
                else
                {
                    nbzero = nbzero + 1;
                }
            }

            // nbzero only ever holds whole numbers, so the conversion to int is exact.
            return Convert.ToInt32(nbzero);
        }


        /// <summary>
        /// fonction qui analyse, repare et optimise le document d'un PDF
        /// </summary> 
        /// <returns></returns>
        public bool traiteDocument(PribeViaParam param, FileInfo file, FileInfo fileOut, string password = "")
        {
            // Preconditions run in this order: existence, extension, signature (checked without
            // the password), encryption, then param. A signed file throws PDFisSigned and a
            // protected one throws PDFisSecure, so callers can tell these cases apart from other
            // BRIDATOException failures.
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
            if (alreadySigned(file, ""))
                throw new PDFisSigned("Traitement impossible, le fichier est signé");
            if (isSecure(file, password))
                throw new PDFisSecure("Traitement impossible, le fichier est protégé");
            // param is validated only after the file checks, so a null param on a signed file
            // reports the signature.
            if (param == null)
                throw new BRIDATOException("Aucun paramettre de traitement n'est difini");

            // A fresh temporary file is renamed to .pdf because the later steps reject any file
            // whose extension is not .PDF.
            FileInfo tmp = BRIDATOFile.getFichierTemporaire();
            FileInfo tmpPdf = temporaryFileToPdf(tmp);
            // AnalyseRepareDocument then writes into this renamed temporary on every path that
            // does not throw, whether repaired or copied unchanged, so its boolean result is not
            // needed here.
            if (tmpPdf == null || !tmpPdf.Exists)
                throw new BRIDATOException("Le fichier " + tmpPdf.FullName + " n'existe pas");
            //ETAPE 1 : analyse et correction PDF
            AnalyseRepareDocument(file, tmpPdf, password);

            //ETAPE 2 : optimisation
            FileInfo tmpOpt = BRIDATOFile.getFichierTemporaire();
            // The second stage reads the repaired copy and writes the optimised result to another
            // renamed temporary, passing the caller's password again.
            FileInfo tmpOptPdf = temporaryFileToPdf(tmpOpt);
            if (!optimiseDocument(param, tmpPdf, tmpOptPdf, password))
            {
                throw new BRIDATOException("Erreur lors de l'l'optimisation du fichier");
            }
            else
            {
                // The repaired intermediate is deleted only after optimisation has returned; if a
                // step throws, the intermediates stay in the temporary folder.
                tmpPdf.Delete();
            }

            //ETAPE 3 : conversion en pdfA
            if (param.convertirEnPdfA)
            {
                // PDF/A conversion uses a third temporary file, so fileOut is written only once
                // the whole chain has completed.
                FileInfo tmpPDFA = BRIDATOFile.getFichierTemporaire();
                FileInfo tmpPDFAPdf = temporaryFileToPdf(tmpPDFA);
                if (!convertToPdfA(tmpOptPdf, tmpPDFAPdf, password))
                {
                    throw new BRIDATOException("Erreur lors de la conversion du fichier");
                }
                else
                {
                    // CopyTo with overwrite replaces any existing fileOut, and both intermediates
                    // are then removed.
                    tmpPDFAPdf.CopyTo(fileOut.FullName, true);
                    tmpPDFAPdf.Delete();
                    tmpOptPdf.Delete();
                }
            }
            else
            {
                // Without PDF/A conversion, the optimised copy becomes the result directly.
                tmpOptPdf.CopyTo(fileOut.FullName, true);
                tmpOptPdf.Delete();
            }
            //retourne true si le fichier est crée, false sinon
            if (fileOut.Exists)
            {
                // Every earlier failure throws, so the boolean only reflects whether fileOut
                // exists after the copy.
                return true;
            }
            return false;
        }

        /// <summary>
        /// fonction qui analyse seulement
        /// </summary>
        /// <returns></returns>
        public PDFinfoErreurAnalyse[] RetourneErruerAnalyse(FileInfo file, string password)
        {
            // Collects the analysis errors as entries. Precondition failures are not thrown but
            // returned as a single entry with code "0" and a French message, so callers must
            // inspect the entries rather than catch exceptions.
            List<PDFinfoErreurAnalyse> listinfoAnalyse = new List<PDFinfoErreurAnalyse>();


            PdfRepair pdfRpp = new PdfRepair();
            PdfError err;


            if (file == null || !file.Exists)
            {
                PDFinfoErreurAnalyse info = new PDFinfoErreurAnalyse();
                info.codeInfo = "0";
                info.msgInfo = "Le fichier " + file.FullName + " n'existe pas";

                listinfoAnalyse.Add(info);
                return listinfoAnalyse.ToArray();
            }

            if (file.Extension.ToUpper() != ".PDF")
            {
                PDFinfoErreurAnalyse info = new PDFinfoErreurAnalyse();
                info.codeInfo = "0";
                info.msgInfo = "Le fichier " + file.FullName + " n'est pas un pdf";

                listinfoAnalyse.Add(info);
                return listinfoAnalyse.ToArray();
            }

            if (alreadySigned(file, ""))
            {
                PDFinfoErreurAnalyse info = new PDFinfoErreurAnalyse();
                info.codeInfo = "0";
                info.msgInfo = "Traitement impossible, le fichier est signé";

                listinfoAnalyse.Add(info);
                return listinfoAnalyse.ToArray();
            }



            if (isSecure(file, password))
            {
                PDFinfoErreurAnalyse info = new PDFinfoErreurAnalyse();
                info.codeInfo = "0";
                info.msgInfo = "Traitement impossible, le fichier est protégé";

                listinfoAnalyse.Add(info);
                return listinfoAnalyse.ToArray();
            }



            // The results of Open and Analyze are not checked; the returned list is whatever the
            // error walk below finds afterwards.
            pdfRpp.Open(file.FullName, password);
            pdfRpp.Analyze();
            err = pdfRpp.GetFirstError();
            // Walks the repairer's error list until GetNextError returns null, keeping each error
            // code (via ToString) and message in the order they were reported.
            while (err != null)
            {
                PDFinfoErreurAnalyse info = new PDFinfoErreurAnalyse();
                info.codeInfo = err.ErrorCode.ToString();
                info.msgInfo = err.Message;

                listinfoAnalyse.Add(info);
                err = pdfRpp.GetNextError();
            }
            pdfRpp.Close();
            return listinfoAnalyse.ToArray();
        }

        /// <summary>
        /// fonction qui répare le document et retourne les erreurs rencontrées
        /// </summary>
        /// <returns></returns>
        public PDFinfoErreurAnalyse[] Reparation(FileInfo file, FileInfo fileOut, string password)
        {
            List<PDFinfoErreurAnalyse> listinfoAnalyse = new List<PDFinfoErreurAnalyse>();
            PDFinfoErreurAnalyse info;

            if (file == null || !file.Exists)
            {
                info = new PDFinfoErreurAnalyse();
                info.codeInfo = "0";
                info.msgInfo = "Le fichier " + file.FullName + " n'existe pas";

                listinfoAnalyse.Add(info);
                return listinfoAnalyse.ToArray();
            }

            if (file.Extension.ToUpper() != ".PDF")
            {
                info = new PDFinfoErreurAnalyse();
                info.codeInfo = "0";
                info.msgInfo = "Le fichier " + file.FullName + " n'est pas un pdf";

                listinfoAnalyse.Add(info);
                return listinfoAnalyse.ToArray();
            }

            if (alreadySigned(file, ""))
            {
                info = new PDFinfoErreurAnalyse();
                info.codeInfo = "0";
                info.msgInfo = "Traitement impossible, le fichier est signé";

                listinfoAnalyse.Add(info);
                return listinfoAnalyse.ToArray();
            }



            if (isSecure(file, password))
            {
                info = new PDFinfoErreurAnalyse();
                info.codeInfo = "0";
                info.msgInfo = "Traitement impossible, le fichier est protégé";

                listinfoAnalyse.Add(info);
                return listinfoAnalyse.ToArray();
            }


            #region reparation

            // The repair branch runs only when opening reports an error code other than E_OK. A
            // file that opens cleanly returns an empty array, and fileOut is not written.
            PdfRepair pdfRp = new PdfRepair();
            pdfRp.Open(file.FullName, password);
            if (pdfRp.ErrorCode != Pdftools.Pdf.PDFErrorCode.E_OK)
            {
                // Repair reads the original path, writes the repaired document to fileOut and a
                // log beside it named fileOut plus ".log", so out.pdf gets out.pdf.log.
                pdfRp.Repair(file.FullName, fileOut.FullName, fileOut.FullName + ".log");
                // A failed repair adds its own entry, prefixed "Réparation impossible", ahead of
                // the individual errors.
                if (pdfRp.ErrorCode != Pdftools.Pdf.PDFErrorCode.E_OK)
                {
                    info = new PDFinfoErreurAnalyse();
                    info.codeInfo = pdfRp.ErrorCode.ToString();
                    info.msgInfo = "Réparation impossible: " + pdfRp.ErrorMessage;

                    listinfoAnalyse.Add(info);
                }

                PdfError err = pdfRp.GetFirstError();
                while (err != null)
                {
                    info = new PDFinfoErreurAnalyse();
                    // Codes are stored as the PDFErrorCode member name via Enum.GetName, which
                    // gives null for a value with no named member. RetourneErruerAnalyse uses
                    // ToString instead.
                    info.codeInfo = System.Enum.GetName(typeof(Pdftools.Pdf.PDFErrorCode), err.ErrorCode);
                    info.msgInfo = err.Message;

                    listinfoAnalyse.Add(info);
                    err = pdfRp.GetNextError();
                }
                pdfRp.Close();

                return listinfoAnalyse.ToArray();
            }
            else
            {
                pdfRp.Close();
                return listinfoAnalyse.ToArray();
            }

            #endregion
        }

        /// <summary>
        /// fonction qui sert a savoir si le PDF contient des erreur
        /// </summary>
        /// <returns></returns>
        public bool shouldRepair(FileInfo file, string password)
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
            if (alreadySigned(file, ""))
                throw new PDFisSigned("Traitement impossible, le fichier est signé");
            if (isSecure(file, password))
                throw new PDFisSecure("Traitement impossible, le fichier est protégé");

            bool retour = false;
            using (PdfRepair pdfRp = new PdfRepair())
            {
                pdfRp.Open(file.FullName, password);
                // Analyze returning false means problems were found, so the result is negated:
                // true means the document needs repair. The result of Open is not checked.
                retour = !pdfRp.Analyze();
            }

            return retour;
        }

        /// <summary>
        /// fonction qui analyse et met a jour le pdf
        /// </summary>
        /// <returns></returns>
        public bool AnalyseRepareDocument(FileInfo file, FileInfo fileOut, string password)
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
            if (alreadySigned(file, ""))
                throw new PDFisSigned("Traitement impossible, le fichier est signé");
            if (isSecure(file, password))
                throw new PDFisSecure("Traitement impossible, le fichier est protégé");

            // Handles three outcomes. A failing analysis is repaired or re-saved; a passing
            // analysis with a non-zero ErrorLevel is repaired with the current options; a clean
            // file is copied unchanged. fileOut is written in every case, and the return value
            // says whether the content was rewritten.
            using (PdfRepair pdfRp = new PdfRepair())
            {
                pdfRp.Open(file.FullName, password);
                if (!pdfRp.Analyze())
                {
                    // Only the first reported error chooses the strategy, even if later errors are
                    // of another kind.
                    PdfError err = pdfRp.GetFirstError();
                    FileInfo tmp = BRIDATOFile.getFichierTemporaire();
                    if (isErrorHref(err))
                    {
                        // Hyperlink-reference errors are repaired with the DiscardBrokenHyps
                        // recovery option, writing the result to the temporary file.
                        pdfRp.RecoveryOptions = Pdftools.Pdf.PDFRecoveryOption.DiscardBrokenHyps;
                        if (!pdfRp.Repair(file.FullName, tmp.FullName, "")) throw new BRIDATOException(pdfRp.ErrorCode.ToString() + " " + pdfRp.ErrorMessage);
                    }
                    else if (isErrorPage(err))
                    {
                        // Errors in the page-tree code range are repaired with the
                        // ReconstructPageTree recovery option.
                        pdfRp.RecoveryOptions = Pdftools.Pdf.PDFRecoveryOption.ReconstructPageTree;
                        if (!pdfRp.Repair(file.FullName, tmp.FullName, "")) throw new BRIDATOException(pdfRp.ErrorCode.ToString() + " " + pdfRp.ErrorMessage);
                    }
                    else
                    {
                        // For any other first error, the opened document is saved as it is with
                        // the caller's password and modification allowed. If that save fails, the
                        // analysis error is reported rather than the save error.
                        if (!pdfRp.SaveAs(tmp.FullName, password, "", Pdftools.Pdf.PDFPermission.AllowModify))
                        {
                            throw new BRIDATOException(err.ErrorCode.ToString() + " " + err.Message);
                        }
                    }
                    // The temporary result overwrites fileOut; the temporary file itself is left
                    // in place.
                    tmp.CopyTo(fileOut.FullName, true);
                    pdfRp.Close();
                    return true;
                }
                else if (pdfRp.ErrorLevel != 0)
                {
                    // Analysis passed but left a non-zero error level, so Repair rewrites the file
                    // with whatever recovery options are currently set.
                    FileInfo tmp = BRIDATOFile.getFichierTemporaire();
                    if (!pdfRp.Repair(file.FullName, tmp.FullName, ""))
                    {
                        throw new BRIDATOException(pdfRp.ErrorCode.ToString() + " " + pdfRp.ErrorMessage);
                    }
                    tmp.CopyTo(fileOut.FullName, true);
                    pdfRp.Close();
                    return true;
                }
                else
                {
                    // Nothing needs fixing: the original is copied so that callers such as
                    // traiteDocument always find an output, and false signals that no rewrite took
                    // place.
                    file.CopyTo(fileOut.FullName, true);
                    pdfRp.Close();
                    return false;
                }
            }
        }

        /// <summary>
        /// fonction qui répare le document PDF d'erreurs potentiel suite a un Analyse
        /// </summary> 
        public bool ReparationComplete(FileInfo file, FileInfo fileOut, string password)
        {
            // Every exception, including PDFisSigned and PDFisSecure from the checks, is rethrown
            // as a BRIDATOException with a French prefix and the original message, so callers
            // cannot catch those specific types from this method.
            try
            {
                if (file == null || !file.Exists)
                    throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
                if (file.Extension.ToUpper() != ".PDF")
                    throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
                if (alreadySigned(file, ""))
                    throw new PDFisSigned("Traitement impossible, le fichier est signé");
                if (isSecure(file, password))
                    throw new PDFisSecure("Traitement impossible, le fichier est protégé");
                using (PdfRepair p = new PdfRepair())
                {
                    // Returns false without throwing when the file does not open, when
                    // AnalyzeAndRepair fails, or when the save fails. On success the repaired
                    // document is saved straight to fileOut with the caller's password and
                    // modification allowed.
                    if (p.Open(file.FullName, password))
                    {
                        // Analyze the document
                        if (p.AnalyzeAndRepair())
                        {
                            FileInfo tmp = BRIDATOFile.getFichierTemporaire();
                            // Perform a Save-As operation 
                            if (p.SaveAs(fileOut.FullName, password, "", Pdftools.Pdf.PDFPermission.AllowModify))
                            {
                                return true;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Erreur lors du traitement global de la réparation du document : " + ex.Message);
            }
        }

        /// <summary>
        /// fonction analyse du document
        /// </summary>
        /// <returns></returns>
        public PDFinfoAnalyse getinfoAnalyse(FileInfo file, string password)
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");

            // type receives a BRIDATOEnumAnalyze member name, codeInfo an error code as text and
            // msgInfo a message. Signed and encrypted files return early with type ERRORS instead
            // of throwing.
            PDFinfoAnalyse info = new PDFinfoAnalyse();

            if (alreadySigned(file, ""))
            {
                info.type = System.Enum.GetName(typeof(Enum.BRIDATOEnumAnalyze), Enum.BRIDATOEnumAnalyze.ERRORS);
                // A signed file is reported as ERRORS with E_OK as its code, while an encrypted
                // one carries E_PDF_FILE_IS_ENCRYPTED.
                info.codeInfo = Pdftools.Pdf.PDFErrorCode.E_OK.ToString();
                info.msgInfo = "Analyse impossible, le fichier est signé";
                return info;
            }

            if (isSecure(file, password))
            {
                info.type = System.Enum.GetName(typeof(Enum.BRIDATOEnumAnalyze), Enum.BRIDATOEnumAnalyze.ERRORS);
                info.codeInfo = Pdftools.Pdf.PDFErrorCode.E_PDF_FILE_IS_ENCRYPTED.ToString();
                info.msgInfo = "Analyse impossible, le fichier est protégé";
                return info;
            }

            using (PdfRepair pdfRpp = new PdfRepair())
            {
                if (!pdfRpp.Open(file.FullName, password))
                {
                    // When Open fails, type is the BRIDATOEnumAnalyze name matching the repairer's
                    // ErrorLevel value, and the code and message are those of the open error.
                    info.type = System.Enum.GetName(typeof(Enum.BRIDATOEnumAnalyze), pdfRpp.ErrorLevel);
                    info.codeInfo = pdfRpp.ErrorCode.ToString();
                    info.msgInfo = pdfRpp.ErrorMessage;
                }
                else
                {
                    if (!pdfRpp.Analyze())
                    {

                        #region sabotage pour erreur href (patch en dur)

                        // Hyperlink and page-tree failures, the same tests AnalyseRepareDocument
                        // uses to pick its repair, report the first error's own code and message
                        // with type ERRORS, regardless of the overall error level.
                        if (isErrorHref(pdfRpp.GetFirstError()))
                        {
                            info.type = System.Enum.GetName(typeof(Enum.BRIDATOEnumAnalyze), Enum.BRIDATOEnumAnalyze.ERRORS);
                            info.codeInfo = pdfRpp.GetFirstError().ErrorCode.ToString();
                            info.msgInfo = pdfRpp.GetFirstError().Message;
                            return info;
                        }

                        #endregion

                        #region sabotage pour erreur d'arbre de pages

                        if (isErrorPage(pdfRpp.GetFirstError()))
                        {
                            info.type = System.Enum.GetName(typeof(Enum.BRIDATOEnumAnalyze), Enum.BRIDATOEnumAnalyze.ERRORS);
                            info.codeInfo = pdfRpp.GetFirstError().ErrorCode.ToString();
                            info.msgInfo = pdfRpp.GetFirstError().Message;
                            return info;
                        }

                        #endregion

                        // Any other failing analysis reports the repairer's overall level, code
                        // and message, as does a passing analysis below.
                        info.type = System.Enum.GetName(typeof(Enum.BRIDATOEnumAnalyze), pdfRpp.ErrorLevel);
                        info.codeInfo = pdfRpp.ErrorCode.ToString();
                        info.msgInfo = pdfRpp.ErrorMessage;
                        return info;
                    }
                    else
                    {
                        info.type = System.Enum.GetName(typeof(Enum.BRIDATOEnumAnalyze), pdfRpp.ErrorLevel);
                        info.codeInfo = pdfRpp.ErrorCode.ToString();
                        info.msgInfo = pdfRpp.ErrorMessage;
                    }
                }
            }
            // Reached after an open failure or a passing analysis; the failure branches above
            // return earlier.
            return info;
        }

        #region METHODE PRIVEES

        /// <summary>
        /// fonction qui optimise un document
        /// </summary> 
        /// <returns></returns>
        private bool optimiseDocument(PribeViaParam param, FileInfo file, FileInfo fileOut, string password = "")
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
            if (alreadySigned(file, ""))
                throw new PDFisSigned("Optimisation impossible, le fichier est signé.");
            if (param == null)
                throw new BRIDATOException("Aucun paramettre d'optimisation n'est difini");

            using (Pdftools.PdfOptimize.Optimizer optimizer = new Pdftools.PdfOptimize.Optimizer())
            {
                // Output goes to a temporary file first and is copied to fileOut only after both
                // SaveAs and Close have succeeded.
                FileInfo tmp = BRIDATOFile.getFichierTemporaire();
                if (!optimizer.Open(file.FullName, password))
                    throw new BRIDATOException(optimizer.ErrorCode.ToString() + " " + getErrorMsgOptimize(optimizer.ErrorCode));

                // The generic settings below apply only when optimisePdf is set. The profile
                // switch runs afterwards, so it overrides any setting both touch, such as
                // ContinuousCompressions.
                if (param.paramOptimiseDocument != null)
                {
                    if (param.paramOptimiseDocument.optimisePdf)
                    {
                        optimizer.ReduceColorComplexity = true;                     // Allow complexity reduction for colored pages
                        optimizer.ClipImages = true;                                // Allow compression and other operations on images
                        optimizer.RemoveRedundantObjects = true;                    // Remove duplicates, unused and useless objects
                        optimizer.Profile = Pdftools.Pdf.PDFOptimizationProfile.DefaultSettings; // Use emebedded settings
                        // Clearing the MetaData bit from Strip keeps the document metadata while
                        // leaving every other strip flag as it was.
                        optimizer.Strip &= (~Pdftools.Pdf.PDFStripType.MetaData);         // Keep meta-data information
                        optimizer.ContinuousCompressions = Pdftools.Pdf.PDFComprAttempt.Flate;    // Compress continuous colored images with Flate
                        optimizer.ForceCompressionTypes = true;                     // Allow to apply compression types different from those suggested by the parser
                    }
                }

                #region parametrage des profiles

                // The fixed profiles set the colour, monochrome and bitonal DPI thresholds to one
                // shared value: 100 for BASSE_QUALITE, 200 for MOYENNE_QUALITE, 300 for
                // HAUTE_QUALITE. Only the low profile also converts to gray and fixes the
                // compression types. A value matching none of the four cases leaves the optimiser
                // as configured above.
                switch (param.profile)
                {
                    case BRIDATOEnumProfileOptimize.BASSE_QUALITE:
                        optimizer.BitonalCompressions = Pdftools.Pdf.PDFComprAttempt.RLE;
                        optimizer.ContinuousCompressions = Pdftools.Pdf.PDFComprAttempt.Flate;
                        optimizer.IndexedCompressions = Pdftools.Pdf.PDFComprAttempt.ZLib;
                        optimizer.ColorConversion = Pdftools.Pdf.PDFColorConversion.Gray;
                        optimizer.ColorThresholdDPI = 100f;
                        optimizer.MonochromeThresholdDPI = 100f;
                        optimizer.BitonalThresholdDPI = 100f;
                        optimizer.OptimizeResources = true;
                        break;
                    case BRIDATOEnumProfileOptimize.MOYENNE_QUALITE:
                        optimizer.ColorThresholdDPI = 200f;
                        optimizer.MonochromeThresholdDPI = 200f;
                        optimizer.BitonalThresholdDPI = 200f;
                        break;
                    case BRIDATOEnumProfileOptimize.HAUTE_QUALITE:
                        optimizer.ColorThresholdDPI = 300f;
                        optimizer.MonochromeThresholdDPI = 300f;
                        optimizer.BitonalThresholdDPI = 300f;
                        break;
                    // The custom profile reads from paramOptimiseDocument. A positive
                    // resolutionDpiMaxImage becomes all three thresholds, so 150 gives 150f; zero
                    // or a negative value keeps the optimiser's existing thresholds.
                    case BRIDATOEnumProfileOptimize.PERSONALISE_QUALITE:
                        if (param.paramOptimiseDocument != null)
                        {
                            if (param.paramOptimiseDocument.resolutionDpiMaxImage > 0)
                            {
                                optimizer.ColorThresholdDPI = Convert.ToSingle(param.paramOptimiseDocument.resolutionDpiMaxImage);
                                optimizer.MonochromeThresholdDPI = Convert.ToSingle(param.paramOptimiseDocument.resolutionDpiMaxImage);
                                optimizer.BitonalThresholdDPI = Convert.ToSingle(param.paramOptimiseDocument.resolutionDpiMaxImage);
                            }
                            // Any colour conversion other than SANS_CONVERSION forces
                            // recompression and resource optimisation. Only
                            // CONVERSION_NUANCES_GRIS also switches to gray with the same
                            // compressions as the low profile.
                            if (param.paramOptimiseDocument.conversionCouleur != BRIDATOEnumConversionCouleur.SANS_CONVERSION)
                            {
                                optimizer.ForceRecompression = true;
                                optimizer.OptimizeResources = true;
                                if (param.paramOptimiseDocument.conversionCouleur == BRIDATOEnumConversionCouleur.CONVERSION_NUANCES_GRIS)
                                {
                                    optimizer.BitonalCompressions = Pdftools.Pdf.PDFComprAttempt.RLE;
                                    optimizer.ContinuousCompressions = Pdftools.Pdf.PDFComprAttempt.Flate;
                                    optimizer.IndexedCompressions = Pdftools.Pdf.PDFComprAttempt.ZLib;
                                    optimizer.ColorConversion = Pdftools.Pdf.PDFColorConversion.Gray;
                                }
                            }
                        }
                        break;
                }

                #endregion

                // Saved with the caller's password and modification allowed. Error messages come
                // from getErrorMsgOptimize, which has text for only five codes.
                if (!optimizer.SaveAs(tmp.FullName, password, "", Pdftools.Pdf.PDFPermission.AllowModify))
                    throw new BRIDATOException(optimizer.ErrorCode.ToString() + " " + getErrorMsgOptimize(optimizer.ErrorCode));
                if (!optimizer.Close())
                    throw new BRIDATOException(optimizer.ErrorCode.ToString() + " " + getErrorMsgOptimize(optimizer.ErrorCode));

                tmp.CopyTo(fileOut.FullName, true);
                // The temporary file is removed only if fileOut exists after the copy. The method
                // returns true in either case, so failures show up only as exceptions.
                if (fileOut.Exists)
                    tmp.Delete();
                return true;
            }
        }

        /// <summary>
        /// fonction qui convertit un document en pdfA
        /// </summary> 
        /// <returns></returns>
        private bool convertToPdfA(FileInfo file, FileInfo fileOut, string password = "")
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
            if (alreadySigned(file, ""))
                throw new PDFisSigned("Conversion impossible,  le fichier est signé");

            using (Pdftools.Pdf2Pdf.Pdf2Pdf pdf2pdf = new Pdftools.Pdf2Pdf.Pdf2Pdf())
            {
                FileInfo tmp = BRIDATOFile.getFichierTemporaire();

                // PDF/A-2b is targeted here, unlike the PDF/A-3b used for Factur-X, so the result
                // may not carry arbitrary embedded files.
                pdf2pdf.Compliance = Pdftools.Pdf.PDFCompliance.PDFA2b;

                // The input is read with the caller's password and the output is written without
                // one; the temporary file is copied to fileOut only after conversion succeeds.
                if (!pdf2pdf.Convert(file.FullName, password, tmp.FullName, ""))
                    throw new BRIDATOException(pdf2pdf.ErrorCode.ToString() + " " + pdf2pdf.ErrorMessage);

                tmp.CopyTo(fileOut.FullName, true);
                if (fileOut.Exists)
                    tmp.Delete();
                return true;
            }
        }

        /// <summary>
        /// fonction retourne des parametres d'optimisation par defaut si de profile de qualité d'image est donné, null si le profile est perosnalisé
        /// </summary>
        /// <param name="profil"></param>
        /// <returns></returns>
        public PribeViaParam getParamOptimize(BRIDATOEnumProfileOptimize profil)
        {
            try
            {
                // The presets match the DPI values optimiseDocument applies for each fixed
                // profile: 100, 200 and 300. Gray conversion is set only for BASSE_QUALITE,
                // optimisePdf is always set, and PDF/A conversion is always requested.
                PribeViaParam tmp = new PribeViaParam();
                tmp.paramOptimiseDocument = new PribeViaParam.PribeViaParamOptimize();
                tmp.convertirEnPdfA = true;//par défaut toujours convertir en pdfA

                switch (profil)
                {
                    case BRIDATOEnumProfileOptimize.BASSE_QUALITE:
                        tmp.profile = BRIDATOEnumProfileOptimize.BASSE_QUALITE;
                        tmp.paramOptimiseDocument.conversionCouleur = BRIDATOEnumConversionCouleur.CONVERSION_NUANCES_GRIS;
                        tmp.paramOptimiseDocument.optimisePdf = true;
                        tmp.paramOptimiseDocument.resolutionDpiMaxImage = 100;
                        break;
                    case BRIDATOEnumProfileOptimize.MOYENNE_QUALITE:
                        tmp.profile = BRIDATOEnumProfileOptimize.MOYENNE_QUALITE;
                        tmp.paramOptimiseDocument.conversionCouleur = BRIDATOEnumConversionCouleur.SANS_CONVERSION;
                        tmp.paramOptimiseDocument.optimisePdf = true;
                        tmp.paramOptimiseDocument.resolutionDpiMaxImage = 200;
                        break;
                    case BRIDATOEnumProfileOptimize.HAUTE_QUALITE:
                        tmp.profile = BRIDATOEnumProfileOptimize.HAUTE_QUALITE;
                        tmp.paramOptimiseDocument.conversionCouleur = BRIDATOEnumConversionCouleur.SANS_CONVERSION;
                        tmp.paramOptimiseDocument.optimisePdf = true;
                        tmp.paramOptimiseDocument.resolutionDpiMaxImage = 300;
                        break;
                    case BRIDATOEnumProfileOptimize.PERSONALISE_QUALITE:
                        // The custom profile yields null because its values have to be supplied by
                        // the caller in a PribeViaParam of their own.
                        tmp = null;
                        break;
                }
                return tmp;
            }
            catch (Exception)
            {
                // Any exception while building the preset also yields null, so a null result does
                // not by itself mean the custom profile was requested.
                return null;
            }
        }

        #endregion
        #region METHODES PUBLIQUES

        /// <summary>
        /// fonction qui retoune si le pdf est signé
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool alreadySigned(FileInfo file, string password = "")
        {
            // The password argument is used to open the file, but every caller in this class
            // passes an empty string.
            try
            {
                if (file == null || !file.Exists)
                    throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
                if (file.Extension.ToUpper() != ".PDF")
                    throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");

                using (Pdftools.PdfSecure.Secure checkBeforeOpen = new Pdftools.PdfSecure.Secure())
                {
                    // The result of Open is not checked; the file counts as signed exactly when
                    // GetSignature(0), the first signature, is not null.
                    checkBeforeOpen.Open(file.FullName, password);
                    Pdftools.PdfSecure.Signature sign = checkBeforeOpen.GetSignature(0);
                    if (sign != null)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                // Every failure, including the BRIDATOException raised by the checks above, is
                // rethrown as a plain Exception carrying the file and the inner message, so
                // BRIDATOException handlers do not see it.
                throw new Exception("Error when trying to check if file is signed:" + file + " --> " + e.Message);
            }
        }

        /// <summary>
        /// fonction qui retoune si le pdf est securisé
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool isSecure(FileInfo file, string password = "")
        {
            try
            {
                if (file == null || !file.Exists)
                    throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
                if (file.Extension.ToUpper() != ".PDF")
                    throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");

                using (Pdftools.PdfSecure.Secure pdfSecure = new Pdftools.PdfSecure.Secure())
                {
                    // Returns true only when opening fails with that one error code. A successful
                    // open, including one with the correct password, or any other open failure
                    // gives false.
                    if (!pdfSecure.Open(file.FullName, password))
                    {
                        if ((uint)pdfSecure.ErrorCode == 0x80410112)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                // As in alreadySigned, any failure including the validation errors is rethrown as
                // a plain Exception with the file and the inner message.
                throw new Exception("Error when trying to check if file is secure:" + file + " --> " + e.Message);
            }
        }

        /// <summary>
        /// fonction permetant de renommer un fichier tmp en pdf
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private FileInfo temporaryFileToPdf(FileInfo file)
        {
            if (file != null && file.Exists)
            {
                // The extension is swapped by moving the file, so a temporary x.tmp becomes x.pdf
                // in the same folder. File.Move throws if a file with the new name already exists.
                string filetmp = Path.ChangeExtension(file.FullName, ".pdf");
                File.Move(file.FullName, filetmp);
                file.Delete();
                return new FileInfo(filetmp);
            }
            // Null signals a missing or null input; traiteDocument checks for it before using the
            // result.
            return null;

        }

        /// <summary>
        /// fonction qui retoune le type de signature d un PDF
        /// </summary> 
        /// <returns></returns>
        public BRIDATOEnumTypeSignature getTypeSign(FileInfo file, string password = "")
        {
            try
            {
                if (file == null || !file.Exists)
                    throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
                if (file.Extension.ToUpper() != ".PDF")
                    throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");

                using (Pdftools.PdfSecure.Secure checkSign = new Pdftools.PdfSecure.Secure())
                {
                    checkSign.Open(file.FullName, password);
                    Pdftools.PdfSecure.Signature sign = checkSign.GetSignature(0);
                    if (sign != null)
                    {
                        // A first signature whose DocMdp permissions equal DigSigChanges counts as
                        // CERTIFICATED, and any other first signature is SIGN. Later signatures
                        // are never examined.
                        if (sign.DocMdpPermissions == (int)Pdftools.Pdf.PDFSignPerm.DigSigChanges)
                            return BRIDATOEnumTypeSignature.CERTIFICATED;
                        else
                            return BRIDATOEnumTypeSignature.SIGN;
                    }
                }
                return BRIDATOEnumTypeSignature.NO_SIGNATURE;
            }
            catch (Exception e)
            {
                throw new Exception("Error when trying to check type signature :" + file + " --> " + e.Message);
            }
        }

        /// <summary>
        /// permet de renvoyer le message d'erreur correspondant
        /// </summary> 
        /// <returns></returns>
        private string getErrorMsgOptimize(Pdftools.Pdf.PDFErrorCode erroCode)
        {
            string erroMsg = "";

            // Only five codes have text. Any other code returns an empty string, so the thrown
            // message is then just the code followed by a space.
            switch (erroCode)
            {
                case Pdftools.Pdf.PDFErrorCode.E_FILE_NOT_OPEN:
                    erroMsg = "Failed to open the file.";
                    break;
                case Pdftools.Pdf.PDFErrorCode.E_ONLY_ACCEPTABLE_IN_NON_PDFA:
                    erroMsg = "The file is PDF/A and must not be encrypted";
                    break;
                case Pdftools.Pdf.PDFErrorCode.E_FILE_NOT_CREATE:
                    erroMsg = "Failed to create the file.";
                    break;
                case Pdftools.Pdf.PDFErrorCode.E_ANNOT_APPEARANCE_FAILED:
                    erroMsg = "Cannot create appearance for annotation.";
                    break;
                case Pdftools.Pdf.PDFErrorCode.E_ANNOT_APERANCE_FAILED:
                    erroMsg = "A signature annotation was removed.";
                    break;
                default:
                    break;
            }
            return erroMsg;
        }

        /// <summary>
        /// permet de savoir si l'erreur est liée au href des PDF corumpus
        /// patch pour l'instant, probleme qui se pose dans la methode Save après avoir fais la reparation (bug pdftools à signaler)
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        private bool isErrorHref(PdfError err)
        {
            // Matches two named hyperlink-reference codes and one raw numeric value cast to
            // PDFErrorCode. err is dereferenced directly, so it must not be null.
            return err.ErrorCode == Pdftools.Pdf.PDFErrorCode.E_PDF_INVALID_HREF_ARRAY ||
                   err.ErrorCode == Pdftools.Pdf.PDFErrorCode.E_PDF_INVALID_HREF_STRING || // [-2143223541: E_PDF_INVALID_HREF_STRING]
                   err.ErrorCode == (Pdftools.Pdf.PDFErrorCode)54625587; // l_PDF_HREF
        }
        /// <summary>
        /// permet de savoir si l'erreur est liée au pages des PDF corumpus
        /// patch pour l'instant, probleme qui se pose dans la methode Save après avoir fais la reparation (bug pdftools à signaler)
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        private bool isErrorPage(PdfError err)
        {
            // The code is compared as unsigned so the high-bit error values form an ordinary
            // ascending range; the seven consecutive values in it count as page-tree errors.
            uint code = (uint)err.ErrorCode;
            return code >= 0x80410401 && code <= 0x80410407;
        }
        #endregion


        /// <summary>
        /// extraction des images du PDF
        /// </summary>
        /// <param name="file"></param>
        /// <param name="fileOut"></param>
        /// <returns></returns>
        public bool listImages(FileInfo file, FileInfo fileOut)
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");

            using (Pdftools.PdfOptimize.Optimizer optimizer = new Pdftools.PdfOptimize.Optimizer())
            {
                // The image listing is produced through a temporary file before being copied to
                // fileOut. The document is opened with an empty password.
                FileInfo tmp = BRIDATOFile.getFichierTemporaire();
                File.Move(tmp.FullName, Path.ChangeExtension(tmp.FullName, ".txt"));
                if (!optimizer.Open(file.FullName, ""))
                    throw new BRIDATOException(optimizer.ErrorCode.ToString() + " " + getErrorMsgOptimize(optimizer.ErrorCode));
                if (!optimizer.ListImages(tmp.FullName))
                    throw new BRIDATOException(optimizer.ErrorCode.ToString() + " " + getErrorMsgOptimize(optimizer.ErrorCode));

                if (!optimizer.Close())
                    throw new BRIDATOException(optimizer.ErrorCode.ToString() + " " + getErrorMsgOptimize(optimizer.ErrorCode));

                // Returns true only when fileOut exists after the copy; errors from Open,
                // ListImages or Close throw instead.
                tmp.CopyTo(fileOut.FullName, true);
                if (fileOut.Exists)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// retourn la nombre de page du PDF
        /// </summary> 
        /// <returns></returns>
        public int getNbPages(FileInfo file, string password = "")
        {
            if (file == null || !file.Exists)
                throw new BRIDATOException("Le fichier " + file.FullName + " n'existe pas");
            if (file.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + file.FullName + " n'est pas un pdf");
            // Signed documents are refused here too, even though only the page count is read.
            if (alreadySigned(file, ""))
                throw new BRIDATOException("traitement impossible le fichier est signé");

            using (InDoc indoc = new InDoc())
            {
                if (!indoc.Open(file.FullName, password))
                    throw new BRIDATOException(indoc.ErrorCode.ToString() + " " + indoc.ErrorMessage);

                if (indoc.Open(file.FullName, password))
                {
                    // The count comes from the opened document; the 0 below is reached only if the
                    // second Open fails after the first one succeeded.
                    return indoc.PageCount;
                }
                return 0;
            }
        }

        /// <summary>
        /// découpe un pdf en plusieurs fraction suivant les pages à découper
        /// </summary>
        /// <returns></returns>
        public string[] DecoupeMultiple(string pdfPath, int[][] pageADecouper, string password = "")
        {
            // Each inner array of pageADecouper produces one output PDF holding those pages in the
            // given order. For example, [[1,3],[2]] returns two paths: the first with pages 1 and
            // 3, the second with page 2. A page number may repeat within a group.
            List<string> listePDFDecoupe = new List<string>();
            if (string.IsNullOrEmpty(pdfPath)) throw new BRIDATOException("Le chemin est vide, veuillez saisir un chemin de fichier valide.");

            //Récupération des informations sur le pdf à découper
            FileInfo doc = new FileInfo(pdfPath);
            if (!doc.Exists) throw new BRIDATOException("Le document : " + doc.FullName + " n'existe pas, vérifiez que le chemin saisi est correct.");
            if (doc.Extension.ToUpper() != ".PDF")
                throw new BRIDATOException("Le fichier " + doc.FullName + " n'est pas un pdf");
            if (alreadySigned(doc, ""))
                throw new BRIDATOException("Découpe impossible, le fichier est signé.");

            //docs reference
            using (InDoc docReference = new InDoc())
            {
                //ouverture sur le document
                if (!docReference.Open(doc.FullName, password))
                {
                    throw new BRIDATOException(docReference.ErrorCode.ToString() + " " + docReference.ErrorMessage);
                }

                //itération de la liste de pages à découper
                foreach (int[] pageADecouperList in pageADecouper)
                {
                    //Création du répertoire temporaire pour stocker les PDF
                    var pdfTemporaireRepertoire = BRIDATOFile.getRepertoireTemporaire();

                    //liste pdf de découpe temporaire avant de les fusionner
                    List<string> pdfTemporaireList = new List<string>();

                    // Each listed page is first copied alone into its own temporary file inside a
                    // directory created for this group, then the group's pieces are merged by
                    // concatDocuments.
                    foreach (int pdfCourantVal in pageADecouperList)
                    {
                        //création du chemin du PDF temporaire
                        string nomFicTemporaireDecoupe = BRIDATOFile.getFichierTemporaire(pdfTemporaireRepertoire).FullName + ".PDF";
                        string pdfTemporaire = nomFicTemporaireDecoupe;

                        //découpe le pdf en multiple fraction
                        using (OutDoc outdoc = new OutDoc())
                        {
                            // Every piece is written from the already opened reference document,
                            // so the source is opened only once for the whole split.
                            if (
                                     !outdoc.Create(pdfTemporaire, password, "",
                                                    Pdftools.Pdf.PDFPermission.AllowModify))
                                throw new BRIDATOException(outdoc.ErrorCode.ToString() + " " + outdoc.ErrorMessage);

                            // A page number outside the document fails in CopyPages2 and aborts
                            // the whole split with the component's error; files from earlier
                            // groups stay on disk.
                            if (
                                !outdoc.CopyPages2(docReference, pdfCourantVal, pdfCourantVal,
                                                   Pdftools.Pdf.PDFCopyOptions.WriteNoBM))
                                throw new BRIDATOException(outdoc.ErrorCode.ToString() + " " + outdoc.ErrorMessage);

                            pdfTemporaireList.Add(pdfTemporaire);
                        }
                    }

                    //nom du PDF concaténé
                    string pathPdfConcatene = BRIDATOFile.getFichierTemporaire(pdfTemporaireRepertoire).FullName + ".PDF";

                    // The merged file is another temporary name plus ".PDF" in the same directory,
                    // and the per-page pieces remain beside it.
                    concatDocuments(pdfTemporaireList.Select(T => new FileInfo(T)).ToArray(), new FileInfo(pathPdfConcatene));
                    listePDFDecoupe.Add(pathPdfConcatene);
                }
            }

            // The returned paths point to temporary files, listed in the same order as the groups.
            return listePDFDecoupe.ToArray();
        }
        /// <summary>
        /// Result of getinfoAnalyse: type holds a BRIDATOEnumAnalyze member name, codeInfo an error
        /// code as text and msgInfo the message.
        /// </summary>
        public class PDFinfoAnalyse
        {
            public string type { get; set; }
            public string codeInfo { get; set; }
            public string msgInfo { get; set; }
        }
        /// <summary>
        /// Entry returned by RetourneErruerAnalyse and Reparation: codeInfo is "0" for precondition
        /// failures, and otherwise the component's error code as text.
        /// </summary>
        public class PDFinfoErreurAnalyse
        {
            public string codeInfo { get; set; }
            public string msgInfo { get; set; }
            public string NoPage { get; set; }
        }
        // exceptions
        public class PDFisSigned : BRIDATOException
        {
            /// <summary>
            /// Thrown by the precondition checks when alreadySigned finds a signature, so callers
            /// can single out signed input.
            /// </summary>
            public PDFisSigned(string message) : base(message) { }
        }
        public class PDFisSecure : BRIDATOException
        {
            /// <summary>
            /// Thrown by the precondition checks when isSecure reports that the given password did
            /// not open the file.
            /// </summary>
            public PDFisSecure(string message) : base(message) { }
        }
    }
}

/*
 * Exposes PDF operations from one PribeVia instance: optimisation profiles, processing, analysis
 * and repair, splitting, merging, signature checks, and factureX checking and generation. No
 * database connection is opened, even though the class derives from ProxyBase. Every public method
 * first calls raz to clear errmsg and errmsgComplet, catches exceptions, and signals failure
 * through its return value: an empty string for output paths, or false, 0, null or an empty array.
 * Paths are wrapped in FileInfo and output paths come back as FullName, so a relative input path
 * is returned in absolute form.
 */
using BRIDATO.PdfTools;
using BRIDATO.PdfTools.Enum;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
namespace ProxyWdl
{
    public class ProxyPDF : ProxyBase
    {
        /// <summary>
        /// Single tool instance created in the constructor and shared by every instance method.
        /// isDcoumentsigne uses a static member instead.
        /// </summary>
        private PribeVia pdfTools;
        public string errmsg = "";
        public string errmsgComplet = "";

        public ProxyPDF()
        {
            pdfTools = new PribeVia();
        }

        /// <summary>
        /// Permet de récupéerer les paramètres d'un profil optimize.
        /// </summary>
        public PribeViaParam recupereParamProfil(BRIDATOEnumProfileOptimize profil)
        {
            raz();
            try
            {                
                // A null result is reported as no matching profile. profil.ToString() gives the
                // enum member name, or the number when the value is not a defined member.
                PribeViaParam param = pdfTools.getParamOptimize(profil);
                if (param != null)
                {
                    return param;
                }
                else
                {
                    errmsg = "Aucun profil d'optimisation ne correspond à la valeur "+ profil.ToString();
                    return null;
                }
                
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la recuperation des parametre du profil "+profil.ToString();
                errmsgComplet = e.Message;
                return null;
            }
        }

        public string traiteDocument(PribeViaParam param,string pathFile,string pathfileOut,string passwordFile="")
        {
            raz();
            try
            {       
                FileInfo fiInput = new FileInfo(pathFile);
                FileInfo fiOut = new FileInfo(pathfileOut);

                // The input is deleted only after the tool reports success, so the output exists
                // first. On false the input is kept and "" is returned with errmsg empty.
                if (pdfTools.traiteDocument(param, fiInput, fiOut, passwordFile))
                {
                    if (fiInput.Exists)
                    {
                        fiInput.Delete();
                    }
                    // FullName makes a relative output path absolute for the caller.
                    return fiOut.FullName;       
                }
                else
                {
                    return "";
                }
                
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du traitement du document";
                errmsgComplet = e.Message;
                return "";
            }
        }


        public string traiteDocumentSansSupression(PribeViaParam param, string pathFile, string pathfileOut,string passwordFile="")
        {
            raz();
            try
            {
                FileInfo fiInput = new FileInfo(pathFile);
                FileInfo fiOut = new FileInfo(pathfileOut);

                // Same processing as traiteDocument, but the input file is always left in place.
                if (pdfTools.traiteDocument(param, fiInput, fiOut, passwordFile))
                {                    
                    return fiOut.FullName;
                }
                else
                {
                    return "";
                }

            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du traitement du document";
                errmsgComplet = e.Message;
                return "";
            }
        }


        public string analyseRepareDocument(string pathFile,string pathFileOut,string passwordFile="")
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                FileInfo fow = new FileInfo(pathFileOut);
                // A false result gives "" with errmsg still empty. Callers tell a refusal from an
                // exception by checking errmsg.
                if (pdfTools.AnalyseRepareDocument(fi,fow, passwordFile))
                {
                    return fow.FullName;
                }
                else
                {
                    return "" ;
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de l'analyse/reparation du document";
                errmsgComplet = e.Message;
                return "";
            }
        }

        public string infoAnalyse(string pathFile, string passwordFile = "")
        {
            raz();
            try
            {
                PribeVia.PDFinfoAnalyse info = pdfTools.getinfoAnalyse(new FileInfo(pathFile), passwordFile);
                // Joins the three parts, so type T, code C and message M give "[T] : C : M".
                return "[" + info.type + "] : " + info.codeInfo + " : " + info.msgInfo;
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la récuperation des informations d'analyse du document";
                errmsgComplet = e.Message;
                return "";
            }
        }


        public bool decoupeDocument(string pathFile, string pathOut, int pagedebut,int pagefin,string password = "")
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                FileInfo fow = new FileInfo(pathOut);
                // pagedebut and pagefin are passed through unchecked. True means only that the
                // call did not throw.
                pdfTools.decoupeDocument(fi, fow, pagedebut,pagefin, password);
                return true;
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du decoupage du document";
                errmsgComplet = e.Message;
                return false;
            }
        }

        public bool concateneDocuments(string[] pathFilesIn, string pathFileOut)
        {
            raz();
            try
            {
                List<FileInfo> lstFich = new List<FileInfo>();
                FileInfo fow = new FileInfo(pathFileOut);
                // Paths whose file does not exist are skipped without notice, and the order of the
                // rest is kept. For a.pdf, missing.pdf, b.pdf, only a.pdf then b.pdf are merged.
                foreach (string s in pathFilesIn)
                {
                    FileInfo fi = new FileInfo(s);
                    if (fi.Exists) lstFich.Add(fi);
                }

                // With no existing input, the method returns false with a message before calling
                // the tool.
                if (lstFich.Count == 0)
                {
                    errmsg = "Erreur lors de la concatenation des documents : aucun document à concatener.";
                    return false;
                }
                pdfTools.concatDocuments(lstFich.ToArray(), fow);
                return true;
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du decoupage du document";
                errmsgComplet = e.Message;
                return false;
            }
        }


        public string[] decoupeDocumentenunepage(string pathFile)
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                // Called with an empty password, and each produced page file is returned as its
                // full path. A null from the tool would make ToList throw, and the catch returns
                // an empty array.
                List<FileInfo> lstFile = pdfTools.decoupeDocumentUnePage(fi,"").ToList();
                if (lstFile != null)
                {
                    return lstFile.Select(T => T.FullName).ToArray();
                }
                else
                {
                    return new string[]{};
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du decoupage du document";
                errmsgComplet = e.Message;
                return new string[] { };
            }
        }


        public bool isDcoumentsigne(string pathFile)
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                // Calls the static PribeVia.alreadySigned with an empty password, so the pdfTools
                // field is not involved.
                return PribeVia.alreadySigned(fi,"");
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la verification de signature du document";
                errmsgComplet = e.Message;
                return false;
            }
        }

        public string listeDocuments(string pathFile, string pathFileOut)
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                FileInfo fow = new FileInfo(pathFileOut);
                // The tool writes its image listing to fow. The path of that file is returned on
                // success and "" otherwise.
                if (pdfTools.listImages(fi,fow))
                {
                    return fow.FullName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la récuperation des informations image d'un document";
                errmsgComplet = e.Message;
                return "";
            }
        }

        public int recupereTypeSignature(string pathFile, string passwordFile = "")
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                // Returns the signature-type enum as its int value. Exceptions also give 0, so
                // errmsg is what tells the two apart.
                return (int)pdfTools.getTypeSign(fi, passwordFile);                
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de l'analyse/reparation du document";
                errmsgComplet = e.Message;
                return 0;
            }
        }

        /// <summary>
        /// Called first by each public method so messages from a previous call do not leak into the
        /// next.
        /// </summary>
        private void raz()
        {
            errmsg = "";
            errmsgComplet = "";
        }

        public int getNbPage(string pathFile)
        {
            raz();
            try
            {
                // Called with an empty password.
                return pdfTools.getNbPages(new FileInfo(pathFile),"");
            }
            catch
            {
                // This catch sets no message, so a failure gives 0 with both messages empty after
                // raz.
                return 0;
            }
        }
        /// <summary>
        /// Réparation complète du document PDF avec contrôle par validation jusqu'à réussite.
        /// </summary>
        public string ReparationComplete(string pathFile, string pathFileOut, string passwordFile = "")
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                FileInfo fow = new FileInfo(pathFileOut);
                // The tool's boolean decides between the output path and "". An exception sets the
                // messages.
                if (pdfTools.ReparationComplete(fi, fow, passwordFile))
                {
                    return fow.FullName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la réparation complète du document";
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// Permet de savoir si un document est une factureX.
        /// </summary>
        /// <returns>résultat de la vérification</returns>
        public bool isFactureX(string pathFile,string passwordFile="")
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                // Returns the tool's answer directly. Exceptions give false with a message, which
                // callers can tell from a plain "no" through errmsg.
                return pdfTools.isFactureX(fi,passwordFile);
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la verification du type facturex.";
                errmsgComplet = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Permet de générer une factureX à partir du fichier pdf.
        /// </summary>
        public string genereFactureX(string pathFile, string pathFileXml, string pathFileOut, string passwordFile="")
        {
            raz();
            try
            {
                FileInfo fi = new FileInfo(pathFile);
                FileInfo fix = new FileInfo(pathFileXml);
                FileInfo fow = new FileInfo(pathFileOut);
                // Combines the PDF with the XML file into fow and returns its full path on
                // success, or "" when the tool returns false.
                if (pdfTools.genereFactureX(fi, fix, fow, passwordFile)) return fow.FullName;
                else return "";
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la génération de la factureX.";
                errmsgComplet = e.Message;
                return "";
            }
        }
    }
}

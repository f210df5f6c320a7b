/*
 * Exchanges PDF files with an HTTP OCR service and keeps the recognised text on disk. OCRise
 * uploads a PDF and turns the JSON reply (OCRDocumentWCF) into an OCRDocument made of OCRPage
 * objects, each holding positioned OCRCaractere entries. SauvegardeDocument writes every page as a
 * .txt and a .mir file, plus one ACDOCRDocument.xml for the whole document. getDocument reads that
 * XML back, or rebuilds the pages from the .mir files through ChargeMir when the XML cannot be
 * loaded. ChargeMir parses the .mir layout that OCRPage.writeMirFile writes, so the two must
 * change together.
 */
using BRIDATO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Serialization;

namespace BRIDATO.Util
{
    public class ACDOCR
    {
        /// <summary>
        /// Fixed name of the whole-document XML, shared by SauvegardeDocument, genereXml and
        /// getDocument, so one directory holds at most one such XML.
        /// </summary>
        private const string nameFileXML = "ACDOCRDocument.xml";

        /// <summary>
        /// Permet d'Oceriser un document PDF
        /// </summary>
        /// <param name="URL">URL du service OCERISATION </param>
        /// <param name="file">PDF à Oceriser</param>
        /// <param name="fileModifie">Lieu du fichier modifié (Recoupage)</param>
        /// <returns></returns>
        public static OCRDocument OCRise(string URL, FileInfo file, FileInfo fileModifie = null)
        {
            // These three checks sit outside the try block, so their BRIDATOException reaches the
            // caller unwrapped; only extensions accepted by isOcerisable go further.
            if (String.IsNullOrEmpty(URL)) throw new BRIDATOException("Une url doit être renseignée");
            if (!file.Exists) throw new BRIDATOException("Le fichier " + file.Name + " est inexistant");
            if (!ACDOCR.isOcerisable(file)) throw new BRIDATOException("Le fichier " + file.Name + " ne peut être ocerisé.");
            try
            {
                byte[] reponse = new MyOCRWebClient().UploadFile("http://" + URL + "/ACDOCR/Ocerise/" + file.Name, file.FullName);
                Stream stream = new MemoryStream(reponse);
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(OCRDocumentWCF));
                OCRDocumentWCF reponsedoc = (OCRDocumentWCF)serializer.ReadObject(stream);
                // When the reply carries a modified file and fileModifie is given, getOCRDocument
                // writes the file there; otherwise the returned document has an empty file path.
                return reponsedoc.getOCRDocument(fileModifie);
            }
            catch (Exception ex)
            {
                // Any failure, from the upload or from the JSON parsing, becomes a
                // BRIDATOException that keeps only the inner message, not the inner exception.
                throw new BRIDATOException("Erreur lors de l'envoi du fichier " + file.Name + " : " + ex.Message);
            }

        }

        /// <summary>
        /// Appel du WS de mise à jour d'une BDC
        /// </summary>
        /// <param name="file"></param>
        public static void UpdateBDC(string URL, String sirenFacture, FileInfo file)
        {
            if (String.IsNullOrEmpty(URL))
            {
                throw new BRIDATOException("Une URL doit etre reseingée");
            }
            if (!file.Exists) throw new BRIDATOException("Fichier " + file.Name + " inexistant");
            MyOCRWebClient myOCRWebClient = new MyOCRWebClient();
            try
            {
                // The reply body is ignored; success means only that the upload raised no
                // exception.
                myOCRWebClient.UploadFile("http://" + URL + "/ACDOCR/Update/" + sirenFacture, file.FullName);
            }
            catch (Exception)
            {
                // The underlying exception is dropped here, message included.
                throw new BRIDATOException("Erreur lors de l'upload pour la mise à jour de la BDC");
            }
        }

        /// <summary>
        /// Détermine si le document est Oceriser par le WS
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static Boolean isOcerisable(FileInfo file)
        {
            string[] documentsAcceptes = new string[] { ".pdf" };
            // The extension is lower-cased before the check, so "SCAN.PDF" is accepted and a file
            // without an extension is not.
            return documentsAcceptes.Contains(file.Extension.ToLower());
        }

        /// <summary>
        /// Récupère le document à partir du dossier des fichiers queues.
        /// </summary>
        /// <param name="filePDF">Le fichier PDF</param>
        /// <param name="pathRepMir">Le répertoire qui contiendra les fichiers modifiés</param>
        /// <returns></returns>
        public static OCRDocument getDocument(FileInfo filePDF, DirectoryInfo pathRepMir)
        {
            if (!pathRepMir.Exists) throw new BRIDATOException("Le repertoire " + pathRepMir + " est inexistant.");
            OCRDocument document = null;

            // The XML written by SauvegardeDocument or genereXml takes priority over the .mir
            // files; loadFromXML returns null when it is missing or cannot be read.
            FileInfo filesXml = new FileInfo(Path.Combine(pathRepMir.FullName, nameFileXML));
            document = OCRDocument.loadFromXML(filesXml);
            if (document != null)
            {
                // The path stored in the XML is replaced by the full path of filePDF.
                document.file = filePDF.FullName;
                return document;
            }
            else
            {
                document = new OCRDocument();

                // Fallback: one page per .mir file, in whatever order GetFiles returns them.
                FileInfo[] files = pathRepMir.GetFiles("*.mir");
                if (files != null && files.Length > 0)
                {
                    document.file = filePDF.FullName;

                    List<OCRPage> listePages = new List<OCRPage>();
                    foreach (FileInfo f in files)
                    {
                        listePages.Add(ChargeMir(f));
                    }
                    // Sorting on the page number that ChargeMir parsed from each file name
                    // restores document order, e.g. doc_0002.mir comes before doc_0010.mir because
                    // 2 < 10.
                    document.pages = (from T in listePages orderby T.numeroPage select T).ToArray();
                    return document;
                }
                else
                {
                    // Reached only when the XML could not be loaded and no .mir file exists.
                    throw new BRIDATOException("Le repertoire " + pathRepMir.FullName + " ne contient ni le fichier xml valide ni de fichiers mir.");
                }
            }
        }

        /// <summary>
        /// Transforme un fichier MIR en un OCRDocument.
        /// </summary>
        /// <param name="pathFileMir">Le chemin du fichier MIR.</param>
        /// <returns>Un OCRDocument comportant les informations du fichier MIR en paramètre.</returns>
        public static OCRDocument pathMirToOCRDocument(string pathFileMir)
        {
            FileInfo fileMirInfo = new FileInfo(pathFileMir);
            if (!fileMirInfo.Exists) throw new BRIDATOException("Le fichier " + fileMirInfo + " est inexistant.");
            // The one-page document built here has a null file field.
            OCRDocument doc = new OCRDocument();
            OCRPage onepage = ChargeMir(fileMirInfo);
            doc.ajoutePage(onepage);
            return doc;
        }

        /// <summary>
        /// Concatene un document OCR avec un autre
        /// </summary>
        /// <param name="docOriginal"></param>
        /// <param name="autreDocument"></param>
        public static OCRDocument ConcateneDocument(OCRDocument docOriginal, OCRDocument autreDocument)
        {
            // No copy is made: docOriginal itself is extended and returned, and the pages of
            // autreDocument are renumbered in place, so both documents share those page objects.
            OCRDocument retDoc = docOriginal;
            // Numbering continues after the existing pages, e.g. a 3-page original gives the
            // appended pages 4, 5 and so on; docOriginal.pages must not be null here.
            int np = docOriginal.pages.Count() + 1;
            foreach (var p in autreDocument.pages)
            {
                p.numeroPage = np;
                retDoc.ajoutePage(p);
                np++;
            }
            return retDoc;
        }


        /// <summary>
        /// Récupère le string à partir d'un tableau de caractères.
        /// </summary>
        /// <param name="caracts">Le tableau de caractères</param>
        /// <returns></returns>
        public static string getText(OCRCaractere[] caracts)
        {
            // The query below runs only for its side effect of appending to retour, forced by
            // ToArray. A '?' or a character whose four coordinates sum to zero adds a CRLF, any
            // other character is appended, e.g. A, B, a zero box, then C gives "AB", a line break,
            // then "C".
            string retour = "";
            (from T in caracts select ((T.text == '?' || T.left + T.right + T.bottom + T.top == 0) ? (retour += "\r\n") : (retour += T.text.ToString()), T)).ToArray();
            return retour;
        }

        /// <summary>
        /// Sauvegarde un document OCR dans des fichiers Mir + Txt + xml
        /// </summary>
        /// <param name="document">Document OCR</param>
        /// <param name="pathRepMir">Le chemin du fichier Mir</param>
        public static void SauvegardeDocument(OCRDocument document, DirectoryInfo pathRepMir)
        {
            string filePath;
            foreach (var page in document.pages)
            {
                // Page files take the document file's name plus a four-digit page number, e.g.
                // facture.pdf page 3 gives facture_0003.txt and facture_0003.mir, the suffix
                // ChargeMir parses back.
                string nameEnd = Path.GetFileNameWithoutExtension(document.file) + "_" + page.numeroPage.ToString("D4") + ".";
                string fileWithout = Path.Combine(pathRepMir.FullName, nameEnd);
                FileInfo file = new FileInfo(fileWithout + "txt");
                // Existing files are deleted before writing; for the .mir file this matters
                // because writeMirFile opens its writer in append mode.
                if (file.Exists) file.Delete();
                page.writeTextFile(file);

                string curPathMir = fileWithout + "mir";
                FileInfo curFileMir = new FileInfo(curPathMir);
                if (curFileMir.Exists) curFileMir.Delete();
                page.writeMirFile(curFileMir);
            }

            // Génére le fichier XML
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(OCRDocument));
            // getDocument prefers this XML over the .mir files when it loads the directory back.
            filePath = Path.Combine(pathRepMir.FullName, nameFileXML);

            using (StreamWriter streamWriter = new StreamWriter(filePath))
            {
                xmlSerializer.Serialize(streamWriter, document);
            }

        }


        /// <summary>
        /// Transforme un fichier MIR en une OCRPage.
        /// </summary>
        /// <param name="mir">Le fichier Mir</param>
        /// <returns>Une OCRPage comportant les informations du fichier MIR en paramètre</returns>
        public static OCRPage ChargeMir(FileInfo mir)
        {
            OCRPage page = new OCRPage();

            try
            {
                // The page number is the last underscore-separated part of the file name, e.g.
                // facture_0003.mir gives 3; on failure it stays 0 and Debug.Fail reports it in
                // debug builds.
                string name = Path.GetFileNameWithoutExtension(mir.FullName);
                string[] fileNameExp = name.Split('_');
                page.numeroPage = Convert.ToInt32(fileNameExp[fileNameExp.Length - 1]);
            }
            catch
            {
                // Erreur lors de l'extraction du numéro de page.
                Debug.Fail("Chargement du numéro de page a échoué");
            }

            List<OCRCaractere> listeCaracteres = new List<OCRCaractere>();

            string[] fileLines = null;
            // Mir files are in Windows-1252 (Encoding.Default is UTF-8 under Mono).
            fileLines = File.ReadAllText(mir.FullName, Encoding.GetEncoding(1252)).Split('\n');

            // The first line is the header "Width : n", a tab, then "Height : n", as writeMirFile
            // writes it; the text after each colon is parsed, padding spaces allowed.
            bool first = true;
            foreach (string fileLine in fileLines)
            {
                string[] vals = fileLine.Split('\t');
                if (first)
                {

                    page.width = Convert.ToInt32(vals[0].Split(':')[1]);
                    page.height = Convert.ToInt32(vals[1].Split(':')[1]);
                    first = false;
                }
                // Data lines have six tab-separated fields: index, character, left, top, right,
                // bottom, the order writeMirFile uses. Lines with any other count, such as the
                // two-field header or the empty piece after the final newline, add no character.
                if (vals.Length == 6)
                {
                    OCRCaractere caractere = new OCRCaractere();
                    caractere.nbocr = int.Parse(vals[0]);
                    // The euro sign is handled on its own because its Windows-1252 byte is not its
                    // Unicode code point, so the byte cast below would give a different char.
                    if (vals[1] == "€")
                    {
                        caractere.text = '€';
                    }
                    else
                    {
                        // Other characters are taken as the first byte of their Windows-1252
                        // encoding, cast to char, so only single-byte characters survive the round
                        // trip.
                        caractere.text = (char)Encoding.GetEncoding(1252).GetBytes(vals[1])[0];
                    }
                    caractere.left = int.Parse(vals[2]);
                    caractere.top = int.Parse(vals[3]);
                    caractere.right = int.Parse(vals[4]);
                    caractere.bottom = int.Parse(vals[5]);

                    listeCaracteres.Add(caractere);
                }
                else if (vals.Length == 7)
                {
                    // caractere supprimé
                    OCRCaractere charSupprime = new OCRCaractere();
                    // Seven fields mark a deleted character: the fields at index 1 and 2 are
                    // skipped, the character becomes a space, and its coordinates come from fields
                    // 3 to 6.
                    charSupprime.nbocr = int.Parse(vals[0]);
                    charSupprime.text = ' ';
                    charSupprime.left = int.Parse(vals[3]);
                    charSupprime.top = int.Parse(vals[4]);
                    charSupprime.right = int.Parse(vals[5]);
                    charSupprime.bottom = int.Parse(vals[6]);

                    listeCaracteres.Add(charSupprime);
                }
            }

            page.caracteres = listeCaracteres.ToArray();
            return page;
        }

        /// <summary>
        /// JSON shape exchanged with the OCR service: the pages plus, when the service changed the
        /// PDF, the changed file as Base64 text.
        /// </summary>
        public class OCRDocumentWCF
        {
            public OCRPage[] pages;
            public String fileBase64;

            public OCRDocumentWCF()
            {
            }
            /// <summary>
            /// fileBase64 is filled only when the document is marked modified and its file exists;
            /// otherwise it stays null.
            /// </summary>
            public OCRDocumentWCF(OCRDocument mydoc)
            {
                FileInfo file = new FileInfo(mydoc.file);
                this.pages = mydoc.pages;
                if (mydoc.documentModifié && file.Exists)
                {
                    this.fileBase64 = Convert.ToBase64String(File.ReadAllBytes(mydoc.file));
                }
            }

            public OCRDocument getOCRDocument(FileInfo Out)
            {
                OCRDocument doc = new OCRDocument();
                doc.pages = this.pages;
                // The modified flag depends only on whether Base64 content arrived.
                doc.documentModifié = !String.IsNullOrEmpty(this.fileBase64);
                doc.file = "";
                // Without an Out file the content is dropped, and file stays empty although
                // documentModifié is true.
                if (doc.documentModifié && Out != null)
                {
                    byte[] docRetour = Convert.FromBase64String(fileBase64);
                    // FileMode.Create replaces any existing file at Out.
                    FileStream writer = Out.Open(FileMode.Create, FileAccess.Write);
                    writer.Write(docRetour, 0, docRetour.Length);
                    writer.Close();
                    doc.file = Out.FullName;
                }
                return doc;
            }
        }
        /// <summary>
        /// Document held in memory and serialized to ACDOCRDocument.xml. deletePage and deplacePage
        /// renumber pages from 1 after each change; ajoutePage keeps the number the page already
        /// has.
        /// </summary>
        public class OCRDocument
        {
            public OCRDocument() { }
            public OCRDocument(OCRPage[] pages, string file, Boolean documentModifié)
            {
                this.pages = pages;
                this.file = file;
                this.documentModifié = documentModifié;
            }

            public OCRPage[] pages;
            public string file;
            public Boolean documentModifié;

            /// <summary>
            /// Supprime une page du document et repasse toutes les pages après décalées.
            /// </summary>
            /// <param name="page">Numéro de la page à supprimer</param>
            public void deletePage(int page)
            {
                // ToDictionary throws if two pages share a number. After the removal the pages are
                // renumbered from 1 in the dictionary's enumeration order; removing a number that
                // is absent still renumbers them.
                Dictionary<int, OCRPage> dicoPage = pages.ToDictionary(T => T.numeroPage, T => T);
                dicoPage.Remove(page);
                int inumpage = 1;
                this.pages = dicoPage.Select(T => { T.Value.numeroPage = inumpage++; return T.Value; }).ToArray();

            }

            /// <summary>
            /// Ajoute une nouvelle page à la fin
            /// </summary>
            /// <param name="newPage"></param>
            public void ajoutePage(OCRPage newPage)
            {
                // Each call copies the array into a new one that is one element longer.
                if (this.pages == null)
                    this.pages = new[] { newPage };
                else
                {
                    this.pages = (new List<OCRPage>(this.pages) { newPage }).ToArray();
                }
            }

            /// <summary>
            /// Déplace une page à la place de l'autre
            /// </summary>
            /// <param name="page1"></param>
            /// <param name="page2"></param>
            public void deplacePage(int page1, int page2)
            {
                // Both numbers must exist or the indexer throws KeyNotFoundException; the two page
                // objects trade keys, then all pages are renumbered from 1 in enumeration order.
                Dictionary<int, OCRPage> dicoPage = pages.ToDictionary(T => T.numeroPage, T => T);
                var interpage = dicoPage[page1];
                dicoPage[page1] = dicoPage[page2];
                dicoPage[page2] = interpage;

                int inumpage = 1;
                this.pages = dicoPage.Select(T => { T.Value.numeroPage = inumpage++; return T.Value; }).ToArray();

            }



            /// <summary>
            /// Returns null when the file is missing or cannot be deserialized; the exception is
            /// swallowed after Debug.Fail, which reports only in debug builds.
            /// </summary>
            public static OCRDocument loadFromXML(FileInfo filesXml)
            {
                try
                {
                    if (filesXml.Exists)
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(OCRDocument));

                        // Read XML from file.
                        using (StreamReader streamReader = new StreamReader(filesXml.FullName))
                        {
                            return (xmlSerializer.Deserialize(streamReader) as OCRDocument);
                        };

                    }
                }
                catch
                {
                    Debug.Fail("chargement XML raté.");
                }
                return null;
            }

            /// <summary>
            /// Writes only the XML, under the same name SauvegardeDocument uses, replacing any
            /// existing one; no .txt or .mir file is produced.
            /// </summary>
            public void genereXml(DirectoryInfo dir)
            {
                //  Serialization
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(OCRDocument));
                string filePath;
                filePath = Path.Combine(dir.FullName, nameFileXML);

                using (StreamWriter streamWriter = new StreamWriter(filePath))
                {
                    xmlSerializer.Serialize(streamWriter, this);
                }
            }
        }

        /// <summary>
        /// Holder of a SIREN, a page number and a confidence value, kept on
        /// OCRPage.informationsFacture and serialized with the page.
        /// </summary>
        public class Classfication
        {
            public Classfication() { }
            public Classfication(String siren, int page, int confidenceSiren)
            {
                this.siren = siren;
                this.page = page;
                this.confidenceSiren = confidenceSiren;
            }

            public String siren;
            public int page;
            public Int32 confidenceSiren;
        }

        /// <summary>
        /// Une page de document.
        /// </summary>
        public class OCRPage
        {
            public OCRPage() { }
            public OCRPage(Classfication informationsFacture, int height, int width, int numeroPage, OCRCaractere[] caracteres)
            {
                this.informationsFacture = informationsFacture;
                this.height = height;
                this.width = width;
                this.numeroPage = numeroPage;
                this.caracteres = caracteres;
                // The constructor computes the text at once; the parameterless constructor leaves
                // it to the text getter.
                this.text = ACDOCR.getText(caracteres);

            }

            public Classfication informationsFacture;
            public int height;
            public int width;
            public int numeroPage;
            private string _text = null;
            /// <summary>
            /// Computed from caracteres when unset or empty, so an empty result is recomputed on
            /// every read; caracteres must not be null at that point. A value set by hand is kept
            /// until it is set to empty.
            /// </summary>
            public String text
            {
                get
                {
                    if (String.IsNullOrEmpty(_text))
                        _text = ACDOCR.getText(this.caracteres);
                    return _text;
                }
                set { _text = value; }
            }
            public OCRCaractere[] caracteres;
            /// <summary>
            /// Appends in Windows-1252: one header line, then one line per character with its
            /// index, the character, and left, top, right and bottom, numbers padded to 6,
            /// separated by tabs and ending in \n. A character whose coordinates sum to zero is
            /// written as '?', which getText turns back into a line break.
            /// </summary>
            public void writeMirFile(FileInfo file)
            {
                using (StreamWriter sw = new StreamWriter(file.FullName, true, Encoding.GetEncoding(1252)))
                {
                    sw.Write("Width : " + width.ToString().PadLeft(6) + "\tHeight : " + height.ToString().PadLeft(6) + "\n");
                    for (int i = 0; i <= caracteres.Length - 1; i++)
                    {
                        int left = caracteres[i].left;
                        int top = caracteres[i].top;
                        int right = caracteres[i].right;
                        int bottom = caracteres[i].bottom;

                        String chaine = "";
                        String numcara = "";
                        if (left + top + right + bottom == 0)
                        {
                            numcara = i.ToString().PadLeft(6) + "\t?\t";
                        }
                        else
                        {
                            numcara = i.ToString().PadLeft(6) + "\t" + caracteres[i].text.ToString() + "\t";
                        }
                        chaine = left.ToString().PadLeft(6);
                        numcara += chaine + "\t";
                        chaine = top.ToString().PadLeft(6);
                        numcara += chaine + "\t";
                        chaine = right.ToString().PadLeft(6);
                        numcara += chaine + "\t";
                        chaine = bottom.ToString().PadLeft(6);
                        numcara += chaine + "\n";
                        sw.Write(numcara);
                    }
                }
            }

            public void writeTextFile(FileInfo file)
            {
                // Reads the text property, which may compute it from caracteres first; any
                // existing file is replaced.
                File.WriteAllText(file.FullName, this.text, Encoding.GetEncoding(1252));
            }

            public long calculeTailleMemoirePage()
            {
                long tailleMemoirePage = 0;
                // Returns 23 per character, e.g. 100 characters give 2300.
                tailleMemoirePage = 23 * caracteres.Count();

                return tailleMemoirePage;
            }
        }

        /// <summary>
        /// Un caractere avec gestion des acces aux differents attributs
        /// </summary>
        public class OCRCaractere
        {
            public OCRCaractere() { }

            public OCRCaractere(Int32 nbocr, int left, int right, int top, int bottom, char text, bool isSuspicious)
            {
                this.nbocr = nbocr;
                this.left = left;
                this.right = right;
                this.top = top;
                this.bottom = bottom;
                this.text = text;
                this.isSuspicious = isSuspicious;
            }

            public int nbocr;
            public int left;
            public int right;
            public int top;
            public int bottom;
            public char text;

            public bool isSuspicious;

            public override string ToString()
            {
                return "Valeur : " + text + " / Position :" + nbocr;
            }
        }

        class MyOCRWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri uri)
            {
                System.Net.WebRequest w = base.GetWebRequest(uri);
                // Every request from this client gets a timeout of 120 000 ms, which applies to
                // the UploadFile calls above.
                w.Timeout = 120 * 1000;
                return w;
            }
        }
    }
}

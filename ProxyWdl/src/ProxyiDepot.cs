/*
 * Exposes a document store (BRIDATOMetierIDepot) over a ProxyBase connection: adding, replacing
 * and fetching document files, normalising a PDF, fetching archives, and counting client-entered
 * invoices for a dossier. Instance methods catch exceptions, put the message in
 * errDernierMessageErreur and return a neutral value (0, false or an empty string). The
 * four-argument constructor creates metieriDepot only when Connect succeeds. The document methods
 * therefore need a successful connection, and Quit closes it. The static helpers compress and
 * encrypt files or reverse that, and turn an OCR error code into its description. They report
 * failure only through their return value.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ProxyWdl
{
    public class ProxyiDepot : ProxyBase
    {
        BRIDATOMetierIDepot metieriDepot;
        /// <summary>
        /// Leaves metieriDepot unset, so the document methods cannot work with this constructor.
        /// </summary>
        public ProxyiDepot() : base()
        {

        }
        public ProxyiDepot(string psUser, string psPass, string psServeur, string psBase)
        {
            errDernierMessageErreur = "";
            if (Connect(psUser, psPass, psServeur, psBase))
            {
                metieriDepot = new BRIDATOMetierIDepot(cnx);

            }
           
        }
        
        /// <summary>
        /// When the caller gives a type, only its idId is used: the full type is reloaded before
        /// the document is stored. Returns the new document id, or 0 on failure.
        /// </summary>
        public long ajouteDocument(BRIDATOEnrPaniere_doc pdoc,string sFile,string FileBackup)
        {
            errDernierMessageErreur = "";
            try
            {
                if (pdoc.oType_idepot != null)
                    pdoc.oType_idepot =  metieriDepot.recupTypeiDepot(pdoc.oType_idepot.idId);
                BRIDATOEnrPaniere_doc p= metieriDepot.ajouteDocument(pdoc, sFile,FileBackup);

                return p.idId;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return 0;
            }
        }
        /// <summary>
        /// Replaces the file of an existing document. Returns false, with the message in
        /// errDernierMessageErreur, if that fails.
        /// </summary>
        public bool modifieDocument(long pdocid, string sFile)
        {
            errDernierMessageErreur = "";
            try
            {
                metieriDepot.modifieDocument(pdocid, sFile);
                return true;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }


        }
        /// <summary>
        /// Returns the full path of the document's local file, or an empty string on failure.
        /// </summary>
        public string getDocument(long pdocid)
        {
            errDernierMessageErreur = "";
            try
            {
                 FileInfo doc= metieriDepot.recupereFichierIDepot(pdocid);
                return doc.FullName;

            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return "";
            }
        }
        /// <summary>
        /// Normalises the PDF, then renames the resulting file to the source's name inside the
        /// directory where the result was written. For example, source C:\in\a.pdf with the result
        /// in D gives D\a.pdf. Returns an empty string when the source is missing, when
        /// normalisation gives no file, or when the rename fails. If a file of that name already
        /// exists there, MoveTo throws and the catch returns an empty string.
        /// </summary>
        public string appliqueTraitementPdf(string pathFile,long paniereid)
        {
            try
            {
                FileInfo docToName = new FileInfo(pathFile);
                if(!docToName.Exists)
                {
                    errDernierMessageErreur =  "Le document "+pathFile+"n'existe pas.";
                    return "";
                }
                FileInfo p = metieriDepot.appliqueNormalisationPdf(docToName, paniereid);
                if (p != null)
                {
                    if (p.Exists)
                    {
                        p.MoveTo(Path.Combine(p.Directory.FullName, docToName.Name));
                        if (p.Exists)
                        {
                            return p.FullName;
                        }
                        else
                        {
                            errDernierMessageErreur = "Le document n'a pas pu être renommé.";

                        }

                    }
                }
                return "";
            }
            catch(Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return "";
            }
        }
        /// <summary>
        /// An empty string means either no archive for that backup id or a file that is not on
        /// disk. Only exceptions set errDernierMessageErreur.
        /// </summary>
        public string getFichierArchive(long backupid)
        {
            try
            {
                FileInfo doc = metieriDepot.recupArchiveFromBackupId(backupid);
                if ((doc == null)||(!doc.Exists))
                 return "";
                return doc.FullName;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return "";
            }
        }
        /// <summary>
        /// Disconnects only when a connection object exists.
        /// </summary>
        public void Quit()
        {
            if (cnx != null)
                cnx.Deconnect();
        }
        /// <summary>
        /// Reads the whole encrypted file into memory and writes the decompressed, decrypted
        /// content to fichierResultat. Any exception is swallowed and gives false.
        /// </summary>
        public static bool decryptBlob(string fichierCrypt, string fichierResultat)
        {
            try
            {
                BRIDATOCryptographie.BRIDATODecompressDecrypteDocument(File.ReadAllBytes(fichierCrypt), new FileInfo(fichierResultat));
                return true;
            }
            catch
            {

            }
            return false;

        }
        /// <summary>
        /// Here fichierCrypt is the plain input: it is compressed and encrypted, then written to
        /// fichierResultat. FileMode.Create overwrites an existing file.
        /// </summary>
        public static bool cryptBlob(string fichierCrypt, string fichierResultat)
        {
            byte[] resultat;
            try
            {
                resultat=   BRIDATOCryptographie.BRIDATOCompressCrypteDocument(new FileInfo(fichierCrypt));
                using (FileStream fs = new FileStream(fichierResultat, FileMode.Create))
                {
                    fs.Write(resultat, 0, resultat.Length);
                }
                return true;
            }
            catch
            {

            }
            return false;

        }
        /// <summary>
        /// Returns the description attached to the EnumErreur value equal to valeur, or an empty
        /// string if the lookup throws.
        /// </summary>
        public static string getErreurOcr(int valeur)
        {
            try
            {
                return BRIDATOChaine.getEnumDescriptions(typeof(BRIDATOEnrPaniere_doc.EnumErreur), valeur);

            }
            catch
            {
                return "";
            }
        }
          /// <summary>
          /// Counts the documents of dossier adrid that were entered by the client, per document
          /// type, and returns the count of the first type in the dictionary. Returns 0 when the
          /// result is null or on exception.
          /// </summary>
          public int getNbFactureSaiseClient(long adrid)
        {
            try {
                BRIDATOMetierIDepot metieridepot = new BRIDATOMetierIDepot(cnx);
                BRIDATOFiltrePaniere_doc filtre = new BRIDATOFiltrePaniere_doc();
                filtre.bFactureSaisieClient = true;
                filtre.adrId = adrid;
                Dictionary<BRIDATOEnrType_idepot, int> resultat = metieridepot.recupNbDocdandDossierParType(filtre);
                if (resultat != null)
                    return resultat.Values.First();
                return 0;
            }
                catch
            {
                errDernierMessageErreur = "Impossible de recuperer le nombre de facture saisies par le client";
                return 0;
            }
        }

        /// <summary>
        /// A dossier iAvac of 0 means the company's iAvac decides: any nonzero value is true. A
        /// dossier value of 1 gives true and any other value gives false. For example, dossier 0
        /// with company 2 gives true, and dossier 5 gives false.
        /// </summary>
        public bool isDossierAVAC(long adrid)
        {
            try
            {
                BRIDATOMetierDossier metierdossier = new BRIDATOMetierDossier(cnx);
                BRIDATOEnrAdresse Dossier = metierdossier.getDossier(adrid, false);
                if (Dossier.iAvac==0)
                    return Convert.ToBoolean(Dossier.oSociete.iAvac);
                if (Dossier.iAvac==1)
                    return true;
                return false;
            }
            catch(Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }
    }
}

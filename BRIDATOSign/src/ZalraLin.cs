/*
 * Lists signing certificates and signs PDF files with the one selected. getCertificates merges
 * personal Windows store certificates with certificates read from tokens through each registered
 * PKCS#11 library, and keeps hardware ones only when their thumbprint is also in the store. The
 * signing methods take a ZalraLinParam, get a PIN through the static callback when the certificate
 * needs one, and drive a PdfSecure object per call. The registered libraries and the certificate
 * list are static, so every instance shares them and each new instance resets both.
 */
using Net.Pkcs11Interop.HighLevelAPI;
using Net.Pkcs11Interop.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Pdftools.PdfSecure;
using BRIDATO.Util;
using BRIDATO.Sign.Enum;

namespace BRIDATO.Sign
{
    public class ZalraLin
    {
        /// <summary>
        /// Compared with the error code PdfSecure reports after a failed SaveAs, to pick the
        /// message that points at an invalid PIN.
        /// </summary>
        private const int ERREUR_CODE_PIN = unchecked((int)0x8A130102);

        /// <summary>
        /// Shared Pkcs11Interop factories, used for every library load and attribute creation in
        /// this assembly, including BRIDATOMiddleWare.
        /// </summary>
        internal static readonly Pkcs11InteropFactories factories = new Pkcs11InteropFactories();
        /// <summary>
        /// Static, so libraries registered through any instance are seen by all; the first entry is
        /// the library used when signing with a dongle.
        /// </summary>
        private static List<BRIDATOMiddleWare> middleware;
        /// <summary>
        /// Static list rebuilt by each getCertificates call; callers receive an array copy of it.
        /// </summary>
        private static List<BRIDATOCertificate> certificates;

        public delegate string demandePin();
        /// <summary>
        /// Set by the host application to ask the user for a PIN; lanceDemandePin calls it when a
        /// PIN is needed and none was given.
        /// </summary>
        public static ZalraLin.demandePin callbackdemandePin;

        /// <summary>
        /// Sets the PdfSecure license key before any PdfSecure use, then replaces the shared lists,
        /// which discards middleware and certificates gathered through earlier instances.
        /// </summary>
        public ZalraLin() {
            Pdftools.PdfSecure.Secure.SetLicenseKey(BRIDATOCryptographie.BRIDATODecrypte("",false));
            middleware = new List<BRIDATOMiddleWare>();
            certificates = new List<BRIDATOCertificate>();
        }

        public void addMiddleWare(FileInfo middleWare, bool middleWareDefaut,string nom="")
        {
            // Validation runs before adding, so a file that does not load throws and the list
            // stays unchanged; nom defaults to an empty string.
            BRIDATOMiddleWare middle = new BRIDATOMiddleWare(middleWare, middleWareDefaut,nom);
            middle.valideMiddleWare();
            middleware.Add(middle);
        }

        public void videListeMiddleWare()
        {
            // Replaces the list rather than clearing it; certificates already listed stay until
            // the next getCertificates call.
            middleware = new List<BRIDATOMiddleWare>();
        }

        /// <summary>
        /// Vérifie qu'un middleware est valide
        /// </summary>
        /// <param name="middleWare"></param>
        /// <returns></returns>
        public static bool verifieMiddleWare(BRIDATOMiddleWare middleWare) {
            // Reports a load failure as false instead of throwing; the using block releases the
            // library.
            try
            {
                using (IPkcs11Library pkcs11 = factories.Pkcs11LibraryFactory.LoadPkcs11Library(factories, middleWare.middleware.FullName, AppType.MultiThreaded))
                {
                    return true;
                }
            }
            catch {
              
            }
            return false;
        }

        /// <summary>
        /// Retourne la liste des certificats construit à partir des certificats windows et des middleware
        /// </summary>
        /// <returns></returns>
        public BRIDATOCertificate[] getCertificates()
        {
            // Failures not caught inside reach the outer catch, and the caller then gets null
            // instead of a partial list, so callers must check for null.
            try {
                // Cleared first so that repeated calls do not pile up entries.
                certificates.Clear();
                // The store list is kept as a List because the hardware certificates below are
                // matched against it.
                var certificats = getCertificatesWindowsStore(BRIDATOEnumCertificateStore.PERSONNEL).ToList();
                foreach (X509Certificate2 item in certificats)
                {
                    try
                    {
                        // Lists here only certificates whose private key sits in a CSP not flagged
                        // as a hardware device. A certificate without a private key gives null and
                        // is skipped, and hardware-backed ones can enter only through the token
                        // match below.
                        ICspAsymmetricAlgorithm csa = item.PrivateKey as ICspAsymmetricAlgorithm;
                        if ((csa != null) && (csa.CspKeyContainerInfo != null) && (!csa.CspKeyContainerInfo.HardwareDevice))
                        {
                            BRIDATOSoftwareCertificate certificat = new BRIDATOSoftwareCertificate();

                            // The name is the DNS name taken from the subject, not the issuer.
                            certificat.name = item.GetNameInfo(X509NameType.DnsName, false);
                            certificat.thumbprint = item.Thumbprint;
                            certificat.serialNumber = item.SerialNumber;

                            certificates.Add(certificat);
                        }
                    }
                    catch (CryptographicException)
                    {

                    }

                }

                //Récupération des certificats hardware
                if (middleware.Count > 0)
                {
                    List<Certificate> certHardware = new List<Certificate>();

                    // Search template: X.509 certificate objects stored on the token.
                    List<IObjectAttribute> certSearchTemplate = new List<IObjectAttribute>();
                    certSearchTemplate.Add(factories.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                    certSearchTemplate.Add(factories.ObjectAttributeFactory.Create(CKA.CKA_TOKEN, true));
                    certSearchTemplate.Add(factories.ObjectAttributeFactory.Create(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));

                    // Order matters: getPublicCertificatesDongle reads ID, LABEL and VALUE by
                    // position.
                    List<CKA> certAttributes = new List<CKA>();
                    certAttributes.Add(CKA.CKA_ID);
                    certAttributes.Add(CKA.CKA_LABEL);
                    certAttributes.Add(CKA.CKA_VALUE);

                    foreach (var item in middleware)
                    {
                        // Each registered library is loaded again on every call and released after
                        // its slots are read; a library that fails to load sends the whole call to
                        // the outer catch.
                        using (IPkcs11Library pkcs11 = factories.Pkcs11LibraryFactory.LoadPkcs11Library(factories, item.middleware.FullName, AppType.MultiThreaded))
                        {
                            // Only slots reporting a token are listed, and the slot flags are
                            // checked again before reading.
                            List<ISlot> slots = pkcs11.GetSlotList(SlotsType.WithTokenPresent);
                            foreach (ISlot slot in slots)
                            {
                                try
                                {
                                    ITokenInfo ti = slot.GetTokenInfo();
                                    if (ti != null)
                                    {
                                        ISlotInfo si = slot.GetSlotInfo();
                                        if (si != null) {
                                            if (si.SlotFlags.TokenPresent) {
                                                // Only slots that return both token info and slot
                                                // info and whose flags show a token present are
                                                // read.
                                                certHardware.AddRange(getPublicCertificatesDongle(slot, certSearchTemplate, certAttributes));
                                            }
                                        }
                                    }
                                }
                                catch (Pkcs11Exception)
                                {

                                }

                            }
                            pkcs11.Dispose();
                        }
                    }
                    // A hardware certificate is kept only when its SHA-1 thumbprint equals the
                    // Thumbprint of a personal store entry. A certificate found by several slots
                    // or libraries is added once per find.
                    foreach (var item in certHardware)
                    {
                        foreach (var item2 in certificats)
                        {
                            if (item.thumbPrint == item2.Thumbprint)
                            {
                                BRIDATODongleCertificate certificat = new BRIDATODongleCertificate();
                                certificat.thumbprint = item2.Thumbprint;
                                // The display name is the store FriendlyName, or the token label
                                // when that is empty.
                                certificat.name = String.IsNullOrEmpty(item2.FriendlyName) ? item.Label : item2.FriendlyName;
                                certificat.serialNumber = item2.SerialNumber;
                                certificates.Add(certificat);
                            }
                        }
                    }
                }
                return certificates.ToArray();
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Reads the same way as Certificate.getPublicCertificatesToken: it opens a session on the
        /// slot, finds the objects matching the template and builds one Certificate for each from
        /// the attributes at positions 0, 1 and 2. Certificate bytes that cannot be parsed throw
        /// out of this method.
        /// </summary>
        internal List<Certificate> getPublicCertificatesDongle(ISlot slot,List<IObjectAttribute> certSearchTemplate, List<CKA> certAttributes)
        {
            List<Certificate> certificates = new List<Certificate>();
            using (ISession session = slot.OpenSession(SessionType.ReadWrite))
            if (session != null) {
                List<IObjectHandle> foundCertificates = session.FindAllObjects(certSearchTemplate);
                foreach (IObjectHandle certificate in foundCertificates)
                {
                    List<IObjectAttribute> attributeValues = session.GetAttributeValue(certificate, certAttributes);
                    string id = ConvertUtils.BytesToHexString(attributeValues[0].GetValueAsByteArray());
                    string label = attributeValues[1].GetValueAsString();
                    byte[] data = attributeValues[2].GetValueAsByteArray();

                    Certificate cert = new Certificate(id, label, data);
                    certificates.Add(cert);
                }
            }
            return certificates;  
        }

        /// <summary>
        /// X509Store(StoreName) opens the current user's store; an unlisted enum value falls back
        /// to the personal store.
        /// </summary>
        internal X509Certificate2[] getCertificatesWindowsStore(BRIDATOEnumCertificateStore typestore)
        {
            X509Store store;
            switch (typestore)
            {
                case BRIDATOEnumCertificateStore.PERSONNEL:
                    store = new X509Store(StoreName.My);
                    break;
                case BRIDATOEnumCertificateStore.AUTORITE_CERTIFICATION:
                    store = new X509Store(StoreName.CertificateAuthority);
                    break;
                case BRIDATOEnumCertificateStore.AUTORITE_CONFIANCE:
                    store = new X509Store(StoreName.Root);
                    break;
                default:
                    store = new X509Store(StoreName.My);
                    break;
            }
            store.Open(OpenFlags.ReadOnly);

            List<X509Certificate2> certificats = new List<X509Certificate2>();

            var enumCollection = store.Certificates.GetEnumerator();
            while (enumCollection.MoveNext())
            {
                X509Certificate2 current = enumCollection.Current;
                // Entries with an empty thumbprint are left out of the result.
                if (!String.IsNullOrEmpty(current.Thumbprint))
                {
                    certificats.Add(current);
                }
            }
            return certificats.ToArray();
        }

        /// <summary>
        /// Procède à la signature du document avec les paramètres contenu dans le paramètre
        /// </summary>
        /// <param name="fileIn">Document à signer</param>
        /// <param name="fileOut">Document final signé</param>
        /// <param name="param">Parametre de la signature</param>
        [Obsolete("signeDocument is deprecated, please use signeDocuments instead.")]
        public void signeDocument(FileInfo fileIn, FileInfo fileOut, ZalraLinParam param)
        {
            // Signs one file: it validates the input, gets the PIN if the certificate needs one,
            // sets up the signature, adds an optional stamp and the signature, then saves to
            // fileOut with an empty user password and param.owner as owner password.
            try
            {
                // Both checks run before any PDF is opened.
                if (fileIn == null || !fileIn.Exists) throw new Exception("Le fichier " + fileIn?.FullName + " n'existe pas ou n'est pas definit");
                if (String.IsNullOrEmpty(param.certificate.thumbprint)) throw new Exception("Un empreinte de signature est obligatoire pour signer");

                using (Pdftools.PdfSecure.Secure securePDF = new Pdftools.PdfSecure.Secure())
                {
                    // param.owner is the owner password used to open the file.
                    if (!securePDF.Open(fileIn.FullName, param.owner))
                    {
                        throw new Exception("Error when opening to sign document :" + fileIn.Name + " --> " + securePDF.ErrorMessage);
                    }
                    using (Signature signature = new Signature())
                    {
                        // PIN rule: a certificate that needs authentication requires pinParam. An
                        // empty pin is filled from the callback, and an empty answer throws. The
                        // pin obtained is written back into param, so later calls with the same
                        // param do not ask again.
                        if (param.certificate.isNecessaryAuthentification())
                        {
                            if (param.pinParam != null)
                            {
                                if (String.IsNullOrEmpty(param.pinParam.pin))
                                {
                                    param.pinParam.pin = lanceDemandePin();
                                    if (String.IsNullOrEmpty(param.pinParam.pin))
                                    {
                                        throw new Exception("Un code Pin est obligatoire pour éffectuer une signature de document.");
                                    }
                                }
                            } else
                            {
                                //Si l'on utilise un certificat hardware, on insiste sur la nécéssité du code pin
                                throw new Exception("Un code Pin est obligatoire pour éffectuer une signature de document.");
                            }
                        }

                        // The signing certificate is selected by its thumbprint.
                        signature.SignerFingerprintStr = param.certificate.thumbprint;
                        if (param.certificate.GetType() == typeof(BRIDATODongleCertificate))
                        {
                            // Dongle signing goes through the first registered library, passed as
                            // the path, then ";;", then the PIN. For example, "lib.dll" and "1234"
                            // give "lib.dll;;1234". With no library registered, the indexing
                            // throws. Revocation info is not embedded, and the session begins with
                            // the same string.
                            signature.Provider = middleware[0].middleware.FullName + ";;" + param.pinParam.pin;
                            signature.EmbedRevocationInfo = false;
                            securePDF.BeginSession(signature.Provider);
                        }

                        if (param.timeSignParam != null)
                        {
                            // PDF date string: the literal D: followed by 14 digits for year,
                            // month, day, hour, minute and second, in the DateTime's own time with
                            // no zone.
                            signature.Date = param.timeSignParam.datetime.ToString("'D:'yyyyMMddHHmmss");
                        }

                        //Mise en place du tampon
                        if (param.stampParam != null)
                        {
                            var xml = param.stampParam.getXmlstamp();
                            if (xml != null)
                            {
                                // The stamp XML is written to a temporary file renamed with an
                                // .xml extension, then handed to AddStamps; if a file is not
                                // found, signing goes on without a stamp.
                                FileInfo fileInfo = BRIDATOFile.getFichierTemporaire();
                                var path = Path.ChangeExtension(fileInfo.FullName, ".xml");
                                File.Move(fileInfo.FullName, path);

                                if (fileInfo.Exists)
                                {
                                    FileInfo fileStamp = new FileInfo(path);

                                    if (fileStamp.Exists)
                                    {
                                        xml.Save(fileStamp.FullName);
                                        securePDF.AddStamps(fileStamp.FullName);
                                    }

                                }

                            }
                        }
                        //fin mise en place du tampon

                        if (param.type == BRIDATOEnumSignature.CERTIFICATION)
                        {
                            // A certification signature goes through AddDocMDPSignature; any other
                            // type adds an ordinary signature.
                            securePDF.AddDocMDPSignature(signature, 2);
                        }
                        else {
                            securePDF.AddSignature(signature);
                        }
                        

                        if (!securePDF.SaveAs(fileOut.FullName, "", param.owner))
                        {
                            // The PdfSecure error code decides which message is raised; both
                            // messages carry the file name.
                            if ((int)securePDF.ErrorCode == ERREUR_CODE_PIN)
                            {
                                throw new Exception("Error when trying to sign document :" + fileIn.Name + " --> Le code pin de la clé n'est pas valide ou " + securePDF.ErrorMessage);
                            }
                            else
                            {
                                throw new Exception("Error when trying to sign document :" + fileIn.Name + " --> " + securePDF.ErrorMessage);
                            }
                        }
                    }
                    // Close, EndSession and the global Terminate run only after a successful save;
                    // a failure leaves through the catch below, and the using block disposes
                    // securePDF.
                    securePDF.Close();
                    securePDF.EndSession();
                    Pdftools.PdfSecure.Secure.Terminate();
                }
            }
            catch (Exception e)
            {
                // Rethrown as a plain Exception with the same message, so callers get neither the
                // original type nor its stack.
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// Procède à la signature des documents avec les paramètres contenu dans le paramètre
        /// </summary>
        /// <param name="files">Documents à signer et documents finaux signés</param>
        /// <param name="param">Parametre de la signature</param>
        public void signeDocuments(BRIDATOFileSign[] files, ZalraLinParam param)
        {
            // Batch signing: the PIN is resolved once before the loop and reused for every file.
            // Each file is opened, signed and saved in turn with the same Secure object, which the
            // per-file finally closes. The first failure stops the batch, and files already saved
            // stay in place.
            try
            {
                using (Pdftools.PdfSecure.Secure securePDF = new Pdftools.PdfSecure.Secure())
                {
                    // Same PIN rule as signeDocument: an empty pin is asked for through the
                    // callback and stored back into param.
                    if (param.certificate.isNecessaryAuthentification())
                    {
                        if (param.pinParam != null)
                        {
                            if (String.IsNullOrEmpty(param.pinParam.pin))
                            {
                                param.pinParam.pin = lanceDemandePin();
                                if (String.IsNullOrEmpty(param.pinParam.pin))
                                {
                                    throw new Exception("Un code Pin est obligatoire pour éffectuer une signature de document.");
                                }
                            }
                        }
                        else
                        {
                            //Si l'on utilise un certificat hardware, on insiste sur la nécéssité du code pin
                            throw new Exception("Un code Pin est obligatoire pour éffectuer une signature de document.");
                        }
                    }
                    // An empty array signs nothing, but it still asks for a PIN when one is needed
                    // and still calls Terminate.
                    foreach (BRIDATOFileSign file in files)
                    {

                        if (file.Filein == null || !file.Filein.Exists) throw new Exception("Le fichier " + file.Filein?.FullName + " n'existe pas ou n'est pas definit");
                        // This depends only on param, so in practice it stops the batch at the
                        // first file, before anything is opened.
                        if (String.IsNullOrEmpty(param.certificate.thumbprint)) throw new Exception("Un empreinte de signature est obligatoire pour signer");

                        using (Signature signature = new Signature())
                        {
                            // The Secure object is reused, so each file is closed in the finally
                            // below before the next Open.
                            if (!securePDF.Open(file.Filein.FullName, param.owner)) throw new Exception(String.Format("Erreur lors de l'ouverture du document {0}: {1}", file.Filein.FullName, securePDF.ErrorMessage));

                            signature.SignerFingerprintStr = param.certificate.thumbprint;
                            if (param.certificate.GetType() == typeof(BRIDATODongleCertificate))
                            {
                                signature.EmbedRevocationInfo = false;
                            }

                            if (param.timeSignParam != null)
                            {
                                signature.Date = param.timeSignParam.datetime.ToString("'D:'yyyyMMddHHmmss");
                            }

                            //Mise en place du tampon
                            if (param.stampParam != null)
                            {
                                // A new temporary XML stamp file is written for each document.
                                FileInfo fileStamp = param.stampParam.getXmlFileStamp();
                                if (fileStamp != null && fileStamp.Exists)
                                {
                                    securePDF.AddStamps(fileStamp.FullName);
                                }
                            }
                            //fin mise en place du tampon

                            if (param.type == BRIDATOEnumSignature.CERTIFICATION)
                            {
                                securePDF.AddDocMDPSignature(signature, 2);
                            }
                            else
                            {
                                securePDF.AddSignature(signature);
                            }

                            // For dongles, the provider string (library path, ";;", PIN), the
                            // revocation setting and the session are set after the signature is
                            // added and before SaveAs.
                            if (param.certificate.GetType() == typeof(BRIDATODongleCertificate))
                            {
                                signature.Provider = middleware[0].middleware.FullName + ";;" + param.pinParam.pin;
                                signature.EmbedRevocationInfo = false;
                                securePDF.BeginSession(signature.Provider);
                            }
                            try
                            {
                                // Saved with an empty user password and param.owner as owner
                                // password.
                                if (!securePDF.SaveAs(file.Fileout.FullName, "", param.owner))
                                {
                                    if ((int)securePDF.ErrorCode == ERREUR_CODE_PIN)
                                    {
                                        throw new Exception("Error when trying to sign document :" + file.Filein.Name + " --> Le code pin de la clé n'est pas valide ou " + securePDF.ErrorMessage);
                                    }
                                    else
                                    {
                                        throw new Exception("Error when trying to sign document :" + file.Filein.Name + " --> " + securePDF.ErrorMessage);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                throw e;
                            }
                            finally
                            {
                                // EndSession runs only for dongle certificates, matching
                                // BeginSession above; Close runs for every file, even when saving
                                // failed.
                                if (param.certificate.GetType() == typeof(BRIDATODongleCertificate))
                                {
                                    securePDF.EndSession();
                                }
                                securePDF.Close();
                            }


                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The message goes to the console before the exception is rethrown to the caller.
                Console.WriteLine("{0}", e.Message);
                throw e;
            }
            finally
            {
                // Terminate runs once after the batch, whether it succeeded or not.
                Pdftools.PdfSecure.Secure.Terminate();
            }
        }

        public bool typeofSignature(string sNomFic)
        {
            Pdftools.PdfSecure.Secure securePDF = new Pdftools.PdfSecure.Secure();
            securePDF.Open(sNomFic, "");
            return true;
        }

        /// <summary>
        /// Lance un demande de pin au travers d'une delegation definit en public
        /// </summary>
        /// <returns></returns>
        public string lanceDemandePin()
        {
            // Returns an empty string when no callback is set, which the signing methods treat as
            // a missing PIN; an exception inside the callback is replaced by one with a generic
            // message.
            try {
                if (callbackdemandePin != null)
                {
                    return callbackdemandePin();
                }
                else
                {
                    return "";
                }
            } 
            catch (Exception)
            {
                throw new Exception("Erreur lors de l'appel de demande de code pin\r\n");
            }
        }
    }
}

// Stand-in for the signing part of the commercial Pdftools SDK (PdfSecure), what BRIDATOSign
// calls: Secure.AddStamps, AddSignature, AddDocMDPSignature, BeginSession/EndSession, SaveAs, Close
// and Terminate, and the signer's properties of Signature. The signature is made for real: a detached CMS (SHA-256 with RSA) built
// with BouncyCastle, signed with the private key of the certificate of Mono's "My" store whose SHA-1
// fingerprint is SignerFingerprintStr, or, once a session is begun on a provider
// "<PKCS#11 library>;<slot>;<PIN>", with the token's key (Pkcs11Interop). PDFsharp writes the
// signature field, the DocMDP permissions and the stamp images; the signature is appended to the file
// as an incremental update, so that the signatures already there stay valid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;
using Asn1Cms = Org.BouncyCastle.Asn1.Cms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using Pdftools.Pdf;

namespace Pdftools.PdfSecure
{
    public partial class Signature : IDisposable
    {
        /// <summary>SHA-1 fingerprint (hex) of the signer's certificate.</summary>
        public string SignerFingerprintStr { get; set; }
        /// <summary>Signing time written in the signature ("D:yyyyMMddHHmmss"); now when empty.</summary>
        public string Date { get; set; }
        /// <summary>"&lt;PKCS#11 library&gt;;&lt;slot&gt;;&lt;PIN&gt;" of the token holding the key.</summary>
        public string Provider { get; set; }
        /// <summary>Kept; no revocation information is fetched here.</summary>
        public bool EmbedRevocationInfo { get; set; } = true;

        public void Dispose()
        {
        }
    }

    public partial class Secure
    {
        // the SDK's code for a wrong PIN, which 011 tests; the next two are this stand-in's own
        private const int ERREUR_PIN = unchecked((int)0x8A130102);
        private const int ERREUR_CERTIFICAT = unchecked((int)0x8A130103);
        private const int ERREUR_SIGNATURE = unchecked((int)0x8A130104);
        private const int TAILLE_SIGNATURE = 8192;
        private const string PLAGE = "[0 0000000000 0000000000 0000000000]";

        private static readonly Pkcs11InteropFactories fabriques = new Pkcs11InteropFactories();

        private Signature signatureAjoutee;
        private readonly List<string> tampons = new List<string>();
        private IPkcs11Library bibliotheque;
        private readonly List<ISession> sessions = new List<ISession>();
        private int erreurSession;
        private string messageSession;

        /// <summary>Stamps described by an XML file (pdfstamp), drawn on the pages at SaveAs.</summary>
        public bool AddStamps(string xmlPath)
        {
            try
            {
                XDocument.Load(xmlPath);
                tampons.Add(xmlPath);
                return true;
            }
            catch (Exception e)
            {
                return Echec(ERREUR_SIGNATURE, "Stamp file unreadable: " + e.Message);
            }
        }

        /// <summary>The document is signed at SaveAs.</summary>
        public bool AddSignature(Signature signature)
        {
            signatureAjoutee = signature;
            return true;
        }

        /// <summary>Certifying signature (DocMDP) with the given permissions (1 to 3).</summary>
        public bool AddDocMDPSignature(Signature signature, int permissions)
        {
            signature.DocMdpPermissions = permissions;
            signatureAjoutee = signature;
            return true;
        }

        /// <summary>
        /// Loads the provider's PKCS#11 library and logs in with its PIN on the slot given, or on every
        /// token present. A wrong PIN gives the error 0x8A130102, reported again by SaveAs.
        /// </summary>
        public bool BeginSession(string provider)
        {
            EndSession();
            string[] parties = (provider ?? "").Split(';');
            string pin = parties.Length > 2 ? string.Join(";", parties.Skip(2)) : "";
            try
            {
                bibliotheque = fabriques.Pkcs11LibraryFactory.LoadPkcs11Library(fabriques, parties[0], AppType.MultiThreaded);
                foreach (ISlot slot in bibliotheque.GetSlotList(SlotsType.WithTokenPresent))
                {
                    if (parties.Length > 1 && parties[1].Length > 0 && slot.SlotId.ToString(CultureInfo.InvariantCulture) != parties[1]) continue;
                    ISession session;
                    try
                    {
                        session = slot.OpenSession(SessionType.ReadOnly);
                    }
                    catch (Pkcs11Exception)
                    {
                        continue;   // jeton non initialisé
                    }
                    try
                    {
                        session.Login(CKU.CKU_USER, pin);
                        sessions.Add(session);
                    }
                    catch (Pkcs11Exception e)
                    {
                        session.Dispose();
                        if (e.RV == CKR.CKR_USER_ALREADY_LOGGED_IN) { sessions.Add(slot.OpenSession(SessionType.ReadOnly)); continue; }
                        bool pinFaux = e.RV == CKR.CKR_PIN_INCORRECT || e.RV == CKR.CKR_PIN_INVALID || e.RV == CKR.CKR_PIN_LEN_RANGE || e.RV == CKR.CKR_PIN_LOCKED;
                        erreurSession = pinFaux ? ERREUR_PIN : ERREUR_SIGNATURE;
                        messageSession = (pinFaux ? "Wrong PIN for the token " : "Login failed on the token ") + slot.GetTokenInfo().Label.Trim() + " (" + e.RV + ")";
                    }
                }
                if (sessions.Count > 0) erreurSession = 0;
                else if (erreurSession == 0) { erreurSession = ERREUR_CERTIFICAT; messageSession = "No token present for " + parties[0]; }
            }
            catch (Exception e)
            {
                erreurSession = ERREUR_SIGNATURE;
                messageSession = "Cannot load the PKCS#11 library " + parties[0] + ": " + e.Message;
            }
            return erreurSession == 0 || Echec(erreurSession, messageSession);
        }

        public bool EndSession()
        {
            foreach (ISession session in sessions)
            {
                try { session.Logout(); } catch (Pkcs11Exception) { }
                session.Dispose();
            }
            sessions.Clear();
            bibliotheque?.Dispose();
            bibliotheque = null;
            erreurSession = 0;
            messageSession = null;
            return true;
        }

        /// <summary>Closes the document; stamps and signature not saved are dropped.</summary>
        public bool Close()
        {
            signatureAjoutee = null;
            tampons.Clear();
            Dispose();
            return true;
        }

        /// <summary>Nothing is kept between documents once sessions are ended.</summary>
        public static void Terminate()
        {
        }

        /// <summary>
        /// Writes the open document to path with its stamps and, when a signature was added, signed:
        /// then the file read is kept as it is and the changes are appended (an incremental update),
        /// unless it is encrypted or user/owner passwords are given, which encrypt the whole file.
        /// </summary>
        public bool SaveAs(string path, string userPassword, string ownerPassword)
        {
            Signature signature = signatureAjoutee;
            List<string> xmls = tampons.ToList();
            signatureAjoutee = null;
            tampons.Clear();
            if (!string.IsNullOrEmpty(signature?.Provider) && erreurSession != 0) return Echec(erreurSession, messageSession);
            if (document == null) return Echec((int)PDFErrorCode.E_FILE_NOT_OPEN, "No document open");
            try
            {
                byte[] original = File.ReadAllBytes(document.FullPath);
                string trailer = Trailer(Encoding.GetEncoding(28591).GetString(original), out int precedent, out bool table);
                bool ajout = signature != null && string.IsNullOrEmpty(userPassword) && string.IsNullOrEmpty(ownerPassword) && trailer != null && !trailer.Contains("/Encrypt");
                PdfDocument ecrit = Outils.Ouvrir(document.FullPath, motDePasse, ajout ? PdfDocumentOpenMode.Import : PdfDocumentOpenMode.Modify, out PDFErrorCode code, out string message);
                if (ecrit == null) return Echec((int)code, message);
                using (ecrit)
                {
                    foreach (string xml in xmls) PoseTampons(ecrit, XDocument.Load(xml));
                    Outils.Proteger(ecrit, userPassword, ownerPassword, PDFPermission.AllowModify);
                    if (signature == null)
                    {
                        Outils.Enregistrer(ecrit, path);
                        return true;
                    }
                    PrepareSignature(ecrit, signature);
                    ecrit.Options.NoCompression = true;
                    ecrit.Options.CompressContentStreams = false;
                    if (ajout)
                    {
                        File.WriteAllBytes(path, Signe(MiseAJour(original, ecrit, trailer, precedent, table), signature));
                        return true;
                    }
                    using (MemoryStream flux = new MemoryStream())
                    {
                        ecrit.Save(flux, false);
                        File.WriteAllBytes(path, Signe(flux.ToArray(), signature));
                    }
                }
                return true;
            }
            catch (SecureException e)
            {
                return Echec(e.Code, e.Message);
            }
            catch (Pkcs11Exception e)
            {
                return Echec(ERREUR_SIGNATURE, "Token error: " + e.Message);
            }
            catch (Exception e)
            {
                return Echec((int)PDFErrorCode.E_FILE_NOT_CREATE, e.Message);
            }
        }

        private bool Echec(int code, string message)
        {
            ErrorCode = (PDFErrorCode)code;
            ErrorMessage = message;
            return false;
        }

        /// <summary>
        /// Draws each stamp's images: page "first", "last", "all" or "1,3"; image rect "x y w h";
        /// relativepos "x y" from the left/bottom edge (negative: from the right/top edge); align
        /// "center" and/or "middle" centres it on the page. The images go into the page's resources and
        /// a content stream added after the page's own (kept apart by q/Q), so that a document opened
        /// for an incremental update (Import mode, where PDFsharp's XGraphics does not draw) takes them.
        /// </summary>
        private static void PoseTampons(PdfDocument document, XDocument xml)
        {
            Dictionary<string, PdfImage> images = new Dictionary<string, PdfImage>();
            foreach (XElement tampon in xml.Descendants().Where(x => x.Name.LocalName == "stamp"))
            {
                string pages = (string)tampon.Attribute("page") ?? "all";
                IEnumerable<int> numeros = pages == "first" ? new[] { 0 } : pages == "last" ? new[] { document.PageCount - 1 }
                    : pages == "all" ? Enumerable.Range(0, document.PageCount)
                    : pages.Split(',').Select(p => int.Parse(p.Trim(), CultureInfo.InvariantCulture) - 1).Where(p => p >= 0 && p < document.PageCount);
                double[] position = Nombres((string)tampon.Attribute("relativepos"), 2);
                string align = (string)tampon.Attribute("align") ?? "";
                foreach (int numero in numeros.ToList())
                {
                    PdfPage page = document.Pages[numero];
                    StringBuilder dessin = new StringBuilder("Q\n");
                    foreach (XElement image in tampon.Elements().Where(x => x.Name.LocalName == "image"))
                    {
                        double[] rect = Nombres((string)image.Attribute("rect"), 4);
                        double largeur = page.Width.Point, hauteur = page.Height.Point;
                        double x = align.Contains("center") ? (largeur - rect[2]) / 2 : position[0] >= 0 ? position[0] : largeur + position[0] - rect[2];
                        double y = align.Contains("middle") ? (hauteur - rect[3]) / 2 : position[1] >= 0 ? position[1] : hauteur + position[1] - rect[3];
                        string fichier = (string)image.Attribute("filename");
                        if (!images.TryGetValue(fichier, out PdfImage pdfImage))
                        {
                            using (XImage img = XImage.FromFile(fichier)) pdfImage = images[fichier] = new PdfImage(document, img);
                            document.Internals.AddObject(pdfImage);
                        }
                        dessin.AppendFormat(CultureInfo.InvariantCulture, "q {0} 0 0 {1} {2} {3} cm {4} Do Q\n", rect[2], rect[3], x + rect[0], y + rect[1], page.Resources.AddImage(pdfImage));
                    }
                    page.Contents.PrependContent().CreateStream(Encoding.ASCII.GetBytes("q\n"));
                    page.Contents.AppendContent().CreateStream(Encoding.ASCII.GetBytes(dessin.ToString()));
                }
            }
        }

        private static double[] Nombres(string texte, int nombre)
        {
            double[] valeurs = new double[nombre];
            string[] parties = (texte ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < nombre && i < parties.Length; i++) valeurs[i] = double.Parse(parties[i], CultureInfo.InvariantCulture);
            return valeurs;
        }

        /// <summary>
        /// Adds the signature dictionary (placeholders for /ByteRange and /Contents), its invisible
        /// field on the first page and, for a certification, the DocMDP reference and /Perms.
        /// </summary>
        private static void PrepareSignature(PdfDocument document, Signature signature)
        {
            PdfDictionary sig = new PdfDictionary(document);
            sig.Elements["/Type"] = new PdfName("/Sig");
            sig.Elements["/Filter"] = new PdfName("/Adobe.PPKLite");
            sig.Elements["/SubFilter"] = new PdfName("/adbe.pkcs7.detached");
            sig.Elements["/M"] = new PdfString(string.IsNullOrEmpty(signature.Date) ? DateTime.Now.ToString("'D:'yyyyMMddHHmmss") : signature.Date);
            sig.Elements["/ByteRange"] = new PdfLiteral(PLAGE);
            sig.Elements["/Contents"] = new PdfLiteral("<" + new string('0', 2 * TAILLE_SIGNATURE) + ">");
            document.Internals.AddObject(sig);
            if (signature.DocMdpPermissions > 0)
            {
                PdfDictionary parametres = new PdfDictionary(document);
                parametres.Elements["/Type"] = new PdfName("/TransformParams");
                parametres.Elements["/P"] = new PdfInteger(signature.DocMdpPermissions);
                parametres.Elements["/V"] = new PdfName("/1.2");
                PdfDictionary reference = new PdfDictionary(document);
                reference.Elements["/Type"] = new PdfName("/SigRef");
                reference.Elements["/TransformMethod"] = new PdfName("/DocMDP");
                reference.Elements["/TransformParams"] = parametres;
                sig.Elements["/Reference"] = new PdfArray(document, reference);
                PdfDictionary perms = new PdfDictionary(document);
                perms.Elements["/DocMDP"] = sig.Reference;
                document.Internals.Catalog.Elements["/Perms"] = perms;
            }

            PdfPage page = document.Pages[0];
            PdfDictionary formulaire = document.Internals.Catalog.Elements.GetDictionary("/AcroForm");
            if (formulaire == null)
            {
                formulaire = new PdfDictionary(document);
                document.Internals.Catalog.Elements["/AcroForm"] = formulaire;
            }
            PdfArray champs = formulaire.Elements.GetArray("/Fields");
            if (champs == null)
            {
                champs = new PdfArray(document);
                formulaire.Elements["/Fields"] = champs;
            }
            PdfDictionary champ = new PdfDictionary(document);
            champ.Elements["/Type"] = new PdfName("/Annot");
            champ.Elements["/Subtype"] = new PdfName("/Widget");
            champ.Elements["/FT"] = new PdfName("/Sig");
            champ.Elements["/T"] = new PdfString("Signature" + (champs.Elements.Count + 1));
            champ.Elements["/V"] = sig.Reference;
            champ.Elements["/F"] = new PdfInteger(132);
            champ.Elements["/Rect"] = new PdfArray(document, new PdfInteger(0), new PdfInteger(0), new PdfInteger(0), new PdfInteger(0));
            champ.Elements["/P"] = page.Reference;
            document.Internals.AddObject(champ);
            champs.Elements.Add(champ.Reference);
            formulaire.Elements["/SigFlags"] = new PdfInteger(3);
            PdfArray annotations = page.Elements.GetArray("/Annots");
            if (annotations == null)
            {
                annotations = new PdfArray(document);
                page.Elements["/Annots"] = annotations;
            }
            annotations.Elements.Add(champ.Reference);
        }

        /// <summary>
        /// The trailer dictionary of the file's last cross-reference section (null when it cannot be
        /// found), the section's offset and its form: a table, or a stream.
        /// </summary>
        private static string Trailer(string texte, out int position, out bool table)
        {
            Match fin = Regex.Match(texte, @"startxref\s+(\d+)\s+%%EOF\s*$");
            position = fin.Success ? int.Parse(fin.Groups[1].Value, CultureInfo.InvariantCulture) : -1;
            table = position >= 0 && position < texte.Length && string.CompareOrdinal(texte, position, "xref", 0, 4) == 0;
            int debut = position < 0 || position >= texte.Length ? -1 : table ? texte.IndexOf("trailer", position, StringComparison.Ordinal) : position;
            int finDico = debut < 0 ? -1 : texte.IndexOf(table ? "startxref" : "stream", debut, StringComparison.Ordinal);
            return finDico < 0 ? null : texte.Substring(debut, finDico - debut);
        }

        /// <summary>
        /// The file as it was read, followed by an incremental update: the objects that are new or that
        /// PDFsharp now writes otherwise than those of the document opened by Open, then a
        /// cross-reference section of the file's own form (table, or stream) whose trailer points back
        /// to the previous one with /Prev and keeps its /Root, /Info and /ID.
        /// </summary>
        private byte[] MiseAJour(byte[] original, PdfDocument ecrit, string trailer, int precedent, bool table)
        {
            document.Options.NoCompression = true;
            document.Options.CompressContentStreams = false;
            Dictionary<PdfObjectID, byte[]> lus = document.Internals.GetAllObjects().ToDictionary(o => PdfInternals.GetObjectID(o), o => Octets(document, o));
            List<(PdfObjectID id, long position)> ajouts = new List<(PdfObjectID, long)>();
            using (MemoryStream flux = new MemoryStream())
            {
                flux.Write(original, 0, original.Length);
                if (original[original.Length - 1] != '\n') flux.WriteByte((byte)'\n');
                foreach (PdfObject objet in ecrit.Internals.GetAllObjects().OrderBy(o => PdfInternals.GetObjectNumber(o)))
                {
                    byte[] octets = Octets(ecrit, objet);
                    PdfObjectID id = PdfInternals.GetObjectID(objet);
                    if (lus.TryGetValue(id, out byte[] lu) && lu.SequenceEqual(octets)) continue;
                    ajouts.Add((id, flux.Position));
                    flux.Write(octets, 0, octets.Length);
                }
                int taille = Math.Max(int.Parse(Regex.Match(trailer, @"/Size\s+(\d+)").Groups[1].Value, CultureInfo.InvariantCulture), ajouts.Max(a => a.id.ObjectNumber) + 1);
                string champs = string.Concat(new[] { @"/Root\s*\d+\s+\d+\s+R", @"/Info\s*\d+\s+\d+\s+R", @"/ID\s*\[[^\]]*\]" }.Select(m => Regex.Match(trailer, m).Value));
                long xref = flux.Position;
                StringBuilder fin = new StringBuilder();
                if (table)
                {
                    fin.Append("xref\n");
                    foreach (var a in ajouts) fin.AppendFormat(CultureInfo.InvariantCulture, "{0} 1\n{1:D10} {2:D5} n\r\n", a.id.ObjectNumber, a.position, a.id.GenerationNumber);
                    fin.AppendFormat(CultureInfo.InvariantCulture, "trailer\n<</Size {0}{1}/Prev {2}>>\n", taille, champs, precedent);
                }
                else
                {
                    // the stream's own entry comes last, under the next free number
                    ajouts.Add((new PdfObjectID(taille, 0), xref));
                    string lignes = new string(ajouts.SelectMany(a => new[] { 1, a.position >> 24, a.position >> 16, a.position >> 8, a.position, a.id.GenerationNumber >> 8, a.id.GenerationNumber })
                        .Select(b => (char)(b & 0xFF)).ToArray());
                    fin.AppendFormat(CultureInfo.InvariantCulture, "{0} 0 obj\n<</Type/XRef/Size {1}/W[1 4 2]/Index[{2}]{3}/Prev {4}/Length {5}>>\nstream\n{6}\nendstream\nendobj\n",
                        taille, taille + 1, string.Join(" ", ajouts.Select(a => a.id.ObjectNumber + " 1")), champs, precedent, lignes.Length, lignes);
                }
                fin.AppendFormat(CultureInfo.InvariantCulture, "startxref\n{0}\n%%EOF\n", xref);
                byte[] queue = Encoding.GetEncoding(28591).GetBytes(fin.ToString());
                flux.Write(queue, 0, queue.Length);
                return flux.ToArray();
            }
        }

        private static byte[] Octets(PdfDocument document, PdfObject objet)
        {
            using (MemoryStream flux = new MemoryStream())
            {
                document.Internals.WriteObject(flux, objet);
                return flux.ToArray();
            }
        }

        /// <summary>Fills /ByteRange, signs the bytes outside /Contents and writes the CMS into it.</summary>
        private byte[] Signe(byte[] pdf, Signature signature)
        {
            Encoding latin1 = Encoding.GetEncoding(28591);
            string texte = latin1.GetString(pdf);
            // the new signature is the last one in the file
            int debut = texte.LastIndexOf("<" + new string('0', 2 * TAILLE_SIGNATURE) + ">", StringComparison.Ordinal);
            int fin = debut + 2 * TAILLE_SIGNATURE + 2;
            int plage = texte.LastIndexOf(PLAGE, StringComparison.Ordinal);
            byte[] valeur = latin1.GetBytes(string.Format(CultureInfo.InvariantCulture, "[0 {0} {1} {2}]", debut, fin, pdf.Length - fin).PadRight(PLAGE.Length));
            Array.Copy(valeur, 0, pdf, plage, valeur.Length);

            byte[] donnees = new byte[debut + pdf.Length - fin];
            Array.Copy(pdf, 0, donnees, 0, debut);
            Array.Copy(pdf, fin, donnees, debut, pdf.Length - fin);

            byte[] cms = Cms(donnees, signature);
            if (cms.Length > TAILLE_SIGNATURE) throw new SecureException(ERREUR_SIGNATURE, "Signature too large");
            byte[] hexa = latin1.GetBytes(BitConverter.ToString(cms).Replace("-", ""));
            Array.Copy(hexa, 0, pdf, debut + 1, hexa.Length);
            return pdf;
        }

        /// <summary>Detached CMS over the data, with the key of the token (session begun) or of Mono's store.</summary>
        private byte[] Cms(byte[] donnees, Signature signature)
        {
            string empreinte = (signature.SignerFingerprintStr ?? "").Replace(" ", "").ToUpperInvariant();
            ISignatureFactory fabrique = null;
            Org.BouncyCastle.X509.X509Certificate certificat = null;
            if (!string.IsNullOrEmpty(signature.Provider))
            {
                foreach (ISession session in sessions)
                {
                    List<IObjectAttribute> modele = new List<IObjectAttribute>
                    {
                        fabriques.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE),
                        fabriques.ObjectAttributeFactory.Create(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509)
                    };
                    foreach (IObjectHandle objet in session.FindAllObjects(modele))
                    {
                        List<IObjectAttribute> valeurs = session.GetAttributeValue(objet, new List<CKA> { CKA.CKA_ID, CKA.CKA_VALUE });
                        byte[] der = valeurs[1].GetValueAsByteArray();
                        if (Empreinte(der) != empreinte) continue;
                        List<IObjectHandle> cles = session.FindAllObjects(new List<IObjectAttribute>
                        {
                            fabriques.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY),
                            fabriques.ObjectAttributeFactory.Create(CKA.CKA_ID, valeurs[0].GetValueAsByteArray())
                        });
                        if (cles.Count == 0) throw new SecureException(ERREUR_CERTIFICAT, "No private key on the token for the certificate " + empreinte);
                        certificat = new X509CertificateParser().ReadCertificate(der);
                        fabrique = new SignaturePkcs11(session, cles[0]);
                        break;
                    }
                    if (fabrique != null) break;
                }
            }
            else
            {
                X509Store magasin = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                magasin.Open(OpenFlags.ReadOnly);
                X509Certificate2 trouve = magasin.Certificates.Find(X509FindType.FindByThumbprint, empreinte, false).Cast<X509Certificate2>().FirstOrDefault(c => c.HasPrivateKey);
                magasin.Close();
                if (trouve != null)
                {
                    certificat = new X509CertificateParser().ReadCertificate(trouve.RawData);
                    fabrique = new Asn1SignatureFactory("SHA256WITHRSA", DotNetUtilities.GetRsaKeyPair((System.Security.Cryptography.RSA)trouve.PrivateKey).Private);
                }
            }
            if (fabrique == null) throw new SecureException(ERREUR_CERTIFICAT, "No certificate with a private key for the fingerprint " + empreinte);

            CmsSignedDataGenerator generateur = new CmsSignedDataGenerator();
            SignerInfoGeneratorBuilder signataire = new SignerInfoGeneratorBuilder();
            // the signing time of the CMS is the date of /M when one is given (now otherwise)
            if (DateTime.TryParseExact(signature.Date ?? "", "'D:'yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime date))
                signataire.WithSignedAttributeGenerator(new DefaultSignedAttributeTableGenerator(new Asn1Cms.AttributeTable(new Asn1EncodableVector(
                    new Asn1Cms.Attribute(Asn1Cms.CmsAttributes.SigningTime, new DerSet(new Asn1Cms.Time(date)))))));
            generateur.AddSignerInfoGenerator(signataire.Build(fabrique, certificat));
            generateur.AddCertificates(CollectionUtilities.CreateStore(new[] { certificat }));
            return generateur.Generate(new CmsProcessableByteArray(donnees), false).GetEncoded();
        }

        private static string Empreinte(byte[] der)
        {
            using (System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create())
            {
                return BitConverter.ToString(sha1.ComputeHash(der)).Replace("-", "");
            }
        }

        /// <summary>SHA-256 with RSA computed by the token (CKM_SHA256_RSA_PKCS).</summary>
        private sealed class SignaturePkcs11 : ISignatureFactory
        {
            private readonly ISession session;
            private readonly IObjectHandle cle;

            internal SignaturePkcs11(ISession session, IObjectHandle cle)
            {
                this.session = session;
                this.cle = cle;
            }

            public object AlgorithmDetails => new AlgorithmIdentifier(PkcsObjectIdentifiers.Sha256WithRsaEncryption, DerNull.Instance);

            public IStreamCalculator<IBlockResult> CreateCalculator() => new Calcul(this);

            private sealed class Calcul : IStreamCalculator<IBlockResult>
            {
                private readonly SignaturePkcs11 parent;
                private readonly MemoryStream flux = new MemoryStream();

                internal Calcul(SignaturePkcs11 parent)
                {
                    this.parent = parent;
                }

                public Stream Stream => flux;

                public IBlockResult GetResult()
                {
                    return new SimpleBlockResult(parent.session.Sign(fabriques.MechanismFactory.Create(CKM.CKM_SHA256_RSA_PKCS), parent.cle, flux.ToArray()));
                }
            }
        }

        private sealed class SecureException : Exception
        {
            internal int Code { get; }

            internal SecureException(int code, string message) : base(message)
            {
                Code = code;
            }
        }
    }
}

/*
 * Each test gets its own DiaClient base, seeded with societies, dossiers carrying AVAC flags and
 * two document types with different profiles, plus a temporary folder for input files that Dispose
 * deletes after quitting the proxy. Documents go in through ajouteDocument, which the Ajoute
 * helper wraps with a dossier id and a type id. They come back as files through getDocument,
 * getFichierArchive and appliqueTraitementPdf. Failures return 0, false or an empty string, with
 * the reason in errDernierMessageErreur. The PDF test builds a colour image PDF and reads the
 * image colour back from a PribeVia listing.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.PdfTools;
using BRIDATO.Util;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyiDepot as the WinDev program calls it: the iDepot basket of a dossier (PANIERE_DOC, files
    /// kept compressed and encrypted in the base), the PDF treatment, the backups, the counts.
    /// </summary>
    public class IDepotTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor, so the folder and the base exist when the
        /// seeding below runs.
        /// </summary>
        private readonly DirectoryInfo dossier = BRIDATOFile.getRepertoireTemporaire();
        private readonly string nom = DiaClient.NouvelleBase();
        private readonly ProxyiDepot idepot;

        public IDepotTests()
        {
            // The dossier flags and society flags are combined so that isDossierAVAC gives true
            // for 1 and 3 and false for 2 and 4. Type 1 counts as an invoice entered by the client
            // and has profile 0; type 2 does not count and has profile 2.
            MariaDb.Executer("INSERT INTO SOCIETE (SOC_CODE, SOC_I_AVAC) VALUES ('AVAC', 1), ('NONAVAC', 0);" +
                "INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_I_AVAC, SOC_CODE) VALUES (1, 'SUIT', 0, 'AVAC'), (2, 'NON', 2, 'AVAC'), (3, 'OUI', 1, 'NONAVAC'), (4, 'SUITNON', 0, 'NONAVAC');" +
                "INSERT INTO TYPE_IDEPOT (TID_ID, TID_LIBELLE, TID_B_FACTURESAISIECLIENT, TID_I_PROFIL) VALUES (1, 'Factures', 1, 0), (2, 'Relevés', 0, 2)", nom);
            // The proxy logs in as the collaborator that NouvelleBase created and is released by
            // Quit in Dispose.
            idepot = new ProxyiDepot(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
        }

        public void Dispose()
        {
            idepot.Quit();
            // Delete(true) removes the folder and every file the tests wrote into it; the
            // processed PDF is written elsewhere and is not removed here.
            dossier.Delete(true);
        }

        private string Fichier(string nomFichier, string texte)
        {
            // Files are written into the per-test folder so that Dispose removes them.
            string chemin = Path.Combine(dossier.FullName, nomFichier);
            File.WriteAllText(chemin, texte);
            return chemin;
        }

        private long Ajoute(long adrid, long type, string fichier, string sauvegarde = "")
        {
            // Only the dossier id and the type id are set; the proxy fills the rest, such as the
            // type label checked in the first test.
            BRIDATOEnrPaniere_doc doc = new BRIDATOEnrPaniere_doc { idAdr = adrid, oType_idepot = new BRIDATOEnrType_idepot { idId = type } };
            // Returns the new PDOC_ID, or 0 when the proxy refuses the document.
            return idepot.ajouteDocument(doc, fichier, sauvegarde);
        }

        [Fact]
        public void UnDocumentAjouteSeRelitSeModifieEtSaSauvegardeSeRetrouve()
        {
            BRIDATOEnrPaniere_doc doc = new BRIDATOEnrPaniere_doc { idAdr = 1, oType_idepot = new BRIDATOEnrType_idepot { idId = 2 } };
            // The second file is the backup; its id lands on doc.idBackup, which is read back
            // after the modification.
            long id = idepot.ajouteDocument(doc, Fichier("releve.txt", "relevé de janvier"), Fichier("scan.txt", "scan d'origine"));
            // The proxy's message is the assertion text, so a failed insert shows its reason.
            Assert.True(id > 0, idepot.errDernierMessageErreur);
            // ajouteDocument updates the object passed in, here filling the type label from
            // TYPE_IDEPOT.
            Assert.Equal("Relevés", doc.oType_idepot.sLibelle);

            // getDocument writes the stored content to a file carrying the original file name and
            // returns its path.
            string lu = idepot.getDocument(id);
            Assert.Equal("releve.txt", Path.GetFileName(lu));
            Assert.Equal("relevé de janvier", File.ReadAllText(lu));
            // The blob is the compressed, encrypted form that the static decryptBlob reads.
            byte[] blob = (byte[])MariaDb.Lire("SELECT PDOC_FICHIER FROM PANIERE_DOC WHERE PDOC_ID = " + id, nom);
            // Searching the raw bytes for a word of the text shows the content is not stored in
            // clear.
            Assert.DoesNotContain("janvier", System.Text.Encoding.UTF8.GetString(blob));
            string brut = Path.Combine(dossier.FullName, "blob.bin"), clair = Path.Combine(dossier.FullName, "clair.txt");
            File.WriteAllBytes(brut, blob);
            // decryptBlob returns true and writes the plain content of a blob file, the same
            // content getDocument gives.
            Assert.True(ProxyiDepot.decryptBlob(brut, clair));
            Assert.Equal("relevé de janvier", File.ReadAllText(clair));
            // And a blob the host made with cryptBlob is read back by the proxy.
            Assert.True(ProxyiDepot.cryptBlob(Fichier("hote.txt", "déposé par l'hôte"), brut));
            // The bytes are written into the row as a hexadecimal literal: BitConverter gives
            // "0A-FF" for bytes 0x0A and 0xFF, and removing the dashes gives 0x0AFF.
            MariaDb.Executer("UPDATE PANIERE_DOC SET PDOC_FICHIER = 0x" + BitConverter.ToString(File.ReadAllBytes(brut)).Replace("-", "") + " WHERE PDOC_ID = " + id, nom);
            Assert.Equal("déposé par l'hôte", File.ReadAllText(idepot.getDocument(id)));

            // modifieDocument replaces the content but keeps the backup, which getFichierArchive
            // still returns below.
            Assert.True(idepot.modifieDocument(id, Fichier("releve2.txt", "relevé corrigé")));
            Assert.Equal("relevé corrigé", File.ReadAllText(idepot.getDocument(id)));
            // The archive keeps the backup's own file name, scan.txt, not the name of the
            // replacing file.
            string archive = idepot.getFichierArchive(doc.idBackup);
            Assert.Equal("scan.txt", Path.GetFileName(archive));
            Assert.Equal("scan d'origine", File.ReadAllText(archive));
        }

        [Fact]
        public void LesErreursDuPanierSontRendues()
        {
            string fichier = Fichier("a.txt", "a");
            // Each refused insert returns 0 with its own message; the dossier id and the type id
            // are checked against the base.
            Assert.Equal(0, Ajoute(99, 1, fichier));
            Assert.Equal("Le dossier 99 n'existe pas.", idepot.errDernierMessageErreur);
            Assert.Equal(0, Ajoute(1, 9, fichier));
            Assert.Equal("Le type de document iDepot 9 n'existe pas.", idepot.errDernierMessageErreur);
            // A missing main file is refused with a message that starts with this text.
            Assert.Equal(0, Ajoute(1, 1, Path.Combine(dossier.FullName, "absent.txt")));
            Assert.StartsWith("Le document ", idepot.errDernierMessageErreur);
            // Nothing is inserted even when only the backup is missing, as the zero row count
            // below confirms.
            Assert.Equal(0, Ajoute(1, 1, fichier, Path.Combine(dossier.FullName, "absent.txt")));
            // COUNT(*) comes back boxed as a long, so it is compared with 0L.
            Assert.Equal(0L, MariaDb.Lire("SELECT COUNT(*) FROM PANIERE_DOC", nom));

            Assert.False(idepot.modifieDocument(42, fichier));
            Assert.Equal("Le document 42 n'existe pas dans le panier iDepot.", idepot.errDernierMessageErreur);
            // For an unknown id, getDocument returns an empty string rather than null.
            Assert.Equal("", idepot.getDocument(42));
            Assert.Equal("Le document 42 n'existe pas dans le panier iDepot.", idepot.errDernierMessageErreur);
            // A document without backup, an unknown backup: nothing, without message.
            long id = Ajoute(1, 1, fichier);
            // A successful insert clears the previous message.
            Assert.Equal("", idepot.errDernierMessageErreur);
            Assert.Equal("", idepot.getFichierArchive(0));
            Assert.Equal("", idepot.getFichierArchive(77));
            Assert.Equal("", idepot.errDernierMessageErreur);
            // A text file given to the PDF treatment yields an empty path and a message ending
            // with that phrase.
            Assert.Equal("", idepot.appliqueTraitementPdf(fichier, id));
            Assert.EndsWith("n'est pas un pdf", idepot.errDernierMessageErreur);

            // Code 6 gives two messages, each ending with CRLF, and code 0 gives the empty string.
            Assert.Equal("Fournisseur non reconnu\r\nDate de la facture introuvable\r\n", ProxyiDepot.getErreurOcr(6));
            Assert.Equal("", ProxyiDepot.getErreurOcr(0));
        }

        /// <summary>A one-page PDF holding a colour image (uncompressed: PDFsharp's Flate streams look damaged to the analysis under Mono).</summary>
        private string PdfImage(string nomFichier)
        {
            PdfDocument doc = new PdfDocument();
            MemoryStream bmp = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(bmp);
            // Writes an uncompressed 24-bit 120 by 120 bitmap in memory: a 54-byte header, then
            // three bytes per pixel, 43200 bytes of pixel data in all.
            bw.Write((byte)'B'); bw.Write((byte)'M'); bw.Write(54 + 120 * 120 * 3); bw.Write(0); bw.Write(54);
            bw.Write(40); bw.Write(120); bw.Write(120); bw.Write((short)1); bw.Write((short)24); bw.Write(0); bw.Write(120 * 120 * 3);
            bw.Write(2835); bw.Write(2835); bw.Write(0); bw.Write(0);
            // The three bytes of each pixel differ, so the image is in colour and the profile
            // treatment has something to turn gray.
            for (int i = 0; i < 120 * 120; i++) { bw.Write((byte)(i % 250)); bw.Write((byte)100); bw.Write((byte)200); }
            using (XGraphics g = XGraphics.FromPdfPage(doc.AddPage()))
                g.DrawImage(XImage.FromStream(new MemoryStream(bmp.ToArray())), 0, 0, 36, 36);
            doc.Options.NoCompression = true;
            doc.Options.CompressContentStreams = false;
            string chemin = Path.Combine(dossier.FullName, nomFichier);
            doc.Save(chemin);
            return chemin;
        }

        private static string Couleur(string pdf)
        {
            // The listing file is written next to the PDF, named after it with .txt appended.
            FileInfo liste = new FileInfo(pdf + ".txt");
            // The assertion fails the test if listImages reports failure.
            Assert.True(new PribeVia().listImages(new FileInfo(pdf), liste));
            // Takes the third line of the listing, splits it on runs of spaces and returns its
            // sixth field, which the tests compare with gray or rgb.
            return File.ReadAllLines(liste.FullName)[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[5];
        }

        [Fact]
        public void LeTraitementPdfSuitLeProfilDuTypeDuDocumentEtGardeLeNom()
        {
            string source = PdfImage("facture.pdf");
            // The same source goes into two documents of different types, so only the type's
            // profile differs between them.
            long facture = Ajoute(1, 1, source), releve = Ajoute(1, 2, source);

            // Type 1's profile turns the image gray. The result keeps the source name but sits in
            // another folder, so the source file is left as it was.
            string basse = idepot.appliqueTraitementPdf(source, facture);
            Assert.Equal("facture.pdf", Path.GetFileName(basse));
            Assert.NotEqual(Path.GetDirectoryName(source), Path.GetDirectoryName(basse));
            Assert.Equal("gray", Couleur(basse));
            // Type 2's profile leaves the image in rgb.
            Assert.Equal("rgb", Couleur(idepot.appliqueTraitementPdf(source, releve)));

            Assert.Equal("", idepot.appliqueTraitementPdf(source, 99));
            Assert.Equal("Le document 99 n'existe pas dans le panier iDepot.", idepot.errDernierMessageErreur);
            string absent = Path.Combine(dossier.FullName, "absent.pdf");
            Assert.Equal("", idepot.appliqueTraitementPdf(absent, facture));
            // The message is matched exactly as the proxy builds it, with the path followed
            // directly by the rest of the text.
            Assert.Equal("Le document " + absent + "n'existe pas.", idepot.errDernierMessageErreur);
        }

        [Fact]
        public void LeNombreDeFacturesSaisiesEtLIndicateurAvacDuDossier()
        {
            // A dossier with no document gives a count of 0 and no message.
            Assert.Equal(0, idepot.getNbFactureSaiseClient(1));
            Assert.Equal("", idepot.errDernierMessageErreur);
            string fichier = Fichier("f.txt", "f");
            Ajoute(1, 1, fichier); Ajoute(1, 1, fichier); Ajoute(1, 2, fichier); Ajoute(2, 1, fichier);
            // Only rows of type 1 count, since only it has TID_B_FACTURESAISIECLIENT set: two for
            // dossier 1 and one for dossier 2.
            Assert.Equal(2, idepot.getNbFactureSaiseClient(1));
            Assert.Equal(1, idepot.getNbFactureSaiseClient(2));
            // The business class counts every document of dossier 1 of any type, giving 3, and
            // uses the proxy's own connection.
            Assert.Equal(3, new BRIDATO.DiaClient.Metier.BRIDATOMetierIDepot(idepot.cnx).recupNbDocdansDossier(1));

            Assert.True(idepot.isDossierAVAC(1));
            Assert.False(idepot.isDossierAVAC(2));
            Assert.True(idepot.isDossierAVAC(3));
            Assert.False(idepot.isDossierAVAC(4));
            // An unknown dossier also returns false, but unlike the other dossiers it leaves a
            // message.
            Assert.False(idepot.isDossierAVAC(99));
            Assert.NotEqual("", idepot.errDernierMessageErreur);
        }
    }
}

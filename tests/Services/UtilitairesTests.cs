/*
 * Checks BRIDATOZip archives on disk and small helpers from BRIDATO.Util. The zip tests write real
 * files in fresh folders. They cover a password and a comment kept in the archive, keeping or
 * dropping folder paths, renaming a duplicate name on disk, adding entries to an existing archive,
 * and refusing an archive with an entry that would land outside the output folder. The other tests
 * cover text similarity scores, flag masks, CompteRendu message ordering and the check digits of
 * French identifiers.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO;
using BRIDATO.Util;
using Ionic.Zip;
using Xunit;

namespace Tests.Services
{
    /// <summary>BRIDATOZip over DotNetZip.</summary>
    public class ZipTests
    {
        /// <summary>
        /// Creates the parent folders first, so nested names like "un/note.txt" can be written.
        /// </summary>
        private static FileInfo Ecrit(DirectoryInfo dossier, string nom, string texte)
        {
            string chemin = Path.Combine(dossier.FullName, nom);
            Directory.CreateDirectory(Path.GetDirectoryName(chemin));
            File.WriteAllText(chemin, texte);
            return new FileInfo(chemin);
        }

        [Fact]
        public void DesFichiersSeCompressentAvecMotDePasseEtSeDecompressent()
        {
            DirectoryInfo dossier = Bouchons.NouveauDossier();
            FileInfo archive = new FileInfo(Path.Combine(dossier.FullName, "bulletins.zip"));
            BRIDATOZip zip = new BRIDATOZip(archive);
            zip.addFiles(new[] { Ecrit(dossier, "mai.txt", "Bulletin de mai"), Ecrit(dossier, "juin.txt", "Bulletin de juin") });
            zip.addCommentaire("Paie 2024 é");
            zip.addPassword("secret");
            // The comment and password are set before creerZip writes the archive.
            zip.creerZip();

            BRIDATOZip relu = new BRIDATOZip(archive);
            // Reopening the archive lists its entries in the order they were added, and the
            // comment keeps its accented character.
            Assert.Equal(new[] { "mai.txt", "juin.txt" }, relu.fichiers.Select(f => f.fichier.Name));
            Assert.Equal("Paie 2024 é", relu.getCommentaire());
            Assert.True(relu.isPassworded());
            DirectoryInfo sortie = new DirectoryInfo(Path.Combine(dossier.FullName, "sortie"));
            // A reader opened without the password cannot extract anything. The password is given
            // to that same reader on the next line.
            Assert.ThrowsAny<Exception>(() => relu.decompresseAll(sortie));
            relu.addPassword("secret");
            relu.decompresseAll(sortie);
            Assert.Equal("Bulletin de juin", File.ReadAllText(Path.Combine(sortie.FullName, "juin.txt")));
        }

        [Fact]
        public void LesCheminsSontGardesOuAplatisEtUnNomEnDoubleEstRenomme()
        {
            DirectoryInfo dossier = Bouchons.NouveauDossier();
            FileInfo archive = new FileInfo(Path.Combine(dossier.FullName, "a.zip"));
            BRIDATOZip zip = new BRIDATOZip(archive);
            FileInfo premier = Ecrit(dossier, "un/note.txt", "1");
            zip.addFile(premier);
            // A second file with the same name is renamed on disk, not only inside the archive.
            zip.addFile(Ecrit(dossier, "deux/note.txt", "2"));
            // The second note.txt is renamed on disk, beside its first place.
            Assert.True(File.Exists(Path.Combine(dossier.FullName, "deux", "note (1).txt")));
            zip.creerZip();

            BRIDATOZip ajout = new BRIDATOZip(archive);
            // With true, the entry keeps its folder path. saveZip adds it to the existing archive,
            // and the first two entries stay.
            ajout.addFile(Ecrit(dossier, "trois/annexe.txt", "3"), true);
            ajout.saveZip();
            BRIDATOZip relu = new BRIDATOZip(archive);
            Assert.Equal(new[] { "note.txt", "note (1).txt", "annexe.txt" }, relu.fichiers.Select(f => f.fichier.Name));
            // The stored path is the folder path without its root, with forward slashes: on Linux,
            // /tmp/bridato-services-x/trois gives tmp/bridato-services-x/trois.
            string dossierGarde = dossier.FullName.Substring(dossier.Root.FullName.Length).Replace('\\', '/') + "/trois";
            Assert.Equal(dossierGarde, relu.fichiers[2].path);

            DirectoryInfo sortie = Directory.CreateDirectory(Path.Combine(dossier.FullName, "sortie"));
            // Extraction by index. With false, the file lands directly in sortie and its stored
            // path is not rebuilt.
            relu.decompresseFichier(2, sortie, false);
            Assert.Equal("3", File.ReadAllText(Path.Combine(sortie.FullName, "annexe.txt")));
            Assert.Throws<BRIDATOException>(() => ajout.addFile(new FileInfo(Path.Combine(dossier.FullName, "absent.txt"))));
        }

        [Fact]
        public void UneEntreeQuiSortDuDossierEstRefusee()
        {
            DirectoryInfo dossier = Bouchons.NouveauDossier();
            string archive = Path.Combine(dossier.FullName, "piege.zip");
            // The archive is built with DotNetZip directly, so that it can hold an entry named
            // with "..".
            using (ZipFile z = new ZipFile())
            {
                z.AddEntry("bon.txt", "ok");
                z.AddEntry("../dehors.txt", "non");
                z.Save(archive);
            }
            DirectoryInfo sortie = new DirectoryInfo(Path.Combine(dossier.FullName, "sortie"));
            Assert.Contains("sort du répertoire", Assert.Throws<BRIDATOException>(() => new BRIDATOZip(new FileInfo(archive)).decompresseAll(sortie)).Message);
            // The whole extraction is refused before anything is written, so even the valid entry
            // is absent.
            Assert.False(File.Exists(Path.Combine(sortie.FullName, "bon.txt")));
            Assert.False(File.Exists(Path.Combine(dossier.FullName, "dehors.txt")));
        }
    }

    /// <summary>SimilarityText, BRIDATOBitMask, 012's CompteRendu and BRIDATOChaine's checks.</summary>
    public class UtilitairesTests
    {
        [Fact]
        public void LaSimilariteCompteLesMotsDeLaReference()
        {
            // The first text is the reference. One score per candidate comes back in the same
            // order, ignoring case and line breaks, and a score can fall below zero.
            Assert.Equal(new[] { 100.0, 50.0, -50.0 }, SimilarityText.compareText("facture n 12\r\nTotal", "FACTURE N 12 total", "facture total autre mot", "x facture facture facture facture"));
        }

        [Fact]
        public void LesMasquesDeBitsLisentPosentEtEnlevent()
        {
            FileAttributes attributs = FileAttributes.ReadOnly;
            BRIDATOBitMask.Set(ref attributs, FileAttributes.Hidden);
            Assert.True(BRIDATOBitMask.IsSet(attributs, FileAttributes.Hidden));
            BRIDATOBitMask.Unset(ref attributs, FileAttributes.ReadOnly);
            Assert.Equal(FileAttributes.Hidden, attributs);
            // 3 is ReadOnly (1) plus Hidden (2). Each name set in the value is listed with CRLF
            // after it.
            Assert.Equal("ReadOnly\r\nHidden\r\n", BRIDATOChaine.getEnumDescriptions(typeof(FileAttributes), 3));
        }

        [Fact]
        public void UnCompteRenduGardeSesMessagesDansLOrdreDemande()
        {
            CompteRendu cr = new CompteRendu(), autre = new CompteRendu();
            // Each new CompteRendu here gets the next number after the one created before it.
            Assert.Equal(cr.getMem() + 1, autre.getMem());
            cr.addMessage("b");
            // The index inserts "a" before the existing "b".
            cr.addMessage("a", 0);
            autre.addMessage("x");
            autre.addMessage("y");
            // The prefix and suffix wrap each message of the other report one by one: x and y give
            // [x][y].
            cr.concat("[", autre, "]");
            Assert.Equal("ab[x][y]", cr.getString());
            Assert.Equal(4, cr.GetNbOccurence());
            cr.raz();
            Assert.Equal("", cr.getString());
            // Once raz has emptied the list, index 3 is past its end and the insert throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => cr.addMessage("z", 3));
        }

        [Fact]
        public void LesIdentifiantsSontVerifiesParLeurCle()
        {
            Assert.True(BRIDATOChaine.isSirenValide("111111118"));
            // These values differ from the valid ones only in the last digit, so the check digit
            // alone makes them fail.
            Assert.False(BRIDATOChaine.isSirenValide("111111117"));
            Assert.False(BRIDATOChaine.isSirenValide("11111111800019"));
            Assert.True(BRIDATOChaine.isSiretValide("11111111800019"));
            Assert.False(BRIDATOChaine.isSiretValide("1111111180001A"));
            Assert.True(BRIDATOChaine.isValideIban("FR14 2004 1010 0505 0001 3M02 606"));
            // Only the check digits after FR differ from the valid IBAN.
            Assert.False(BRIDATOChaine.isValideIban("FR15 2004 1010 0505 0001 3M02 606"));
            Assert.False(BRIDATOChaine.isValideIban("fr14"));
            // A lower-case country code is accepted, and GP gives France. An unknown code gives
            // "".
            Assert.Equal("France", BRIDATOChaine.getPaysFromIban("gp76"));
            Assert.Equal("", BRIDATOChaine.getPaysFromIban("ZZ00"));
            Assert.True(BRIDATOChaine.isValideRib("20041 01005 0500013M026 06"));
            Assert.False(BRIDATOChaine.isValideRib("20041 01005 0500013M026 07"));
            Assert.True(BRIDATOChaine.isValideNumSecu("185057800608491"));
            // A number with 2A where the department goes is accepted as well.
            Assert.True(BRIDATOChaine.isValideNumSecu("185052A00608435"));
            Assert.False(BRIDATOChaine.isValideNumSecu("185057800608492"));
            Assert.False(BRIDATOChaine.isValideNumSecu(null));
            Assert.True(BRIDATOChaine.isValidEmail("alice.martin@bridato.test"));
            // An address with a display name in front of it is refused.
            Assert.False(BRIDATOChaine.isValidEmail("Alice <alice.martin@bridato.test>"));
        }
    }
}

using System;
using System.IO;
using System.Text;

namespace BRIDATO.Util
{
    /// <summary>
    /// Temporary files and folders, file names and the crypted zip form of the blobs.
    /// </summary>
    public class BRIDATOFile
    {
        /// <summary>Creates an empty file with a unique name in the temporary folder.</summary>
        public static FileInfo getFichierTemporaire()
        {
            return getFichierTemporaire(new DirectoryInfo(Path.GetTempPath()));
        }

        /// <summary>Creates an empty file with a unique name in the given folder.</summary>
        public static FileInfo getFichierTemporaire(DirectoryInfo repertoire)
        {
            if (!repertoire.Exists) repertoire.Create();
            FileInfo fichier = new FileInfo(Path.Combine(repertoire.FullName, "BRIDATO_" + Guid.NewGuid().ToString("N") + ".tmp"));
            using (fichier.Create()) { }
            fichier.Refresh();
            return fichier;
        }

        /// <summary>Creates an empty folder with a unique name in the temporary folder.</summary>
        public static DirectoryInfo getRepertoireTemporaire()
        {
            DirectoryInfo repertoire = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "BRIDATO_" + Guid.NewGuid().ToString("N")));
            repertoire.Create();
            repertoire.Refresh();
            return repertoire;
        }

        public static byte[] FileToBytes(string fichier)
        {
            return File.ReadAllBytes(fichier);
        }

        /// <summary>Replaces each character that a file name can't hold by '_'.</summary>
        public static string valideNomFichier(string nomFichier)
        {
            if (string.IsNullOrEmpty(nomFichier)) return nomFichier;
            StringBuilder nom = new StringBuilder(nomFichier);
            foreach (char c in Path.GetInvalidFileNameChars())
                nom.Replace(c, '_');
            // The Windows separators and reserved characters, which Mono accepts in a name.
            foreach (char c in "\\/:*?\"<>|")
                nom.Replace(c, '_');
            return nom.ToString();
        }

        /// <summary>Zips and crypts a file into a new temporary file, which the caller deletes.</summary>
        public static FileInfo CrypteZip(FileInfo fichierSource)
        {
            FileInfo fichierCrypte = getFichierTemporaire();
            BRIDATOCryptographie.BRIDATOZipCrypteDocumentGed(fichierSource, fichierCrypte);
            fichierCrypte.Refresh();
            return fichierCrypte;
        }

        /// <summary>Decrypts and unzips a file written by CrypteZip into fichierResultat.</summary>
        public static bool DecrypteDezip(FileInfo fichierCrypte, FileInfo fichierResultat)
        {
            bool ok = BRIDATOCryptographie.BRIDATODecrypteDezipDocumentGed(fichierCrypte, fichierResultat);
            fichierResultat.Refresh();
            return ok;
        }
    }
}

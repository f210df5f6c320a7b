/*
 * Wraps a DotNetZip archive kept at one path. The constructor lists the archive's entries, and
 * addFile queues files on disk in newfichiers. saveZip or creerZip writes the queue and then
 * checks the result's signature. Extraction checks every entry path against the target folder
 * first. Both the save and extract progress events feed the optional callbacks through the shared
 * ificencours counter.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using static System.IO.Directory;
using static System.IO.File;
using static System.IO.Path;
namespace BRIDATO.Util
{
    public class BRIDATOZip
    {
        /// <summary>
        /// Entries read from the archive by the constructor only; files written later are not
        /// added.
        /// </summary>
        public List<BRIDATOZipFile> fichiers;
        private List<BRIDATOZipDirectory> repertoires;
        /// <summary>
        /// Files queued for the next write; saveZip empties it after a good save and creerZip
        /// leaves it as is.
        /// </summary>
        private List<BRIDATOZipFile> newfichiers;
        private string commentaire;
        private string password;

        private FileInfo zipFile;
        /// <summary>
        /// Count of entries written or extracted so far, reset at the start of each save or
        /// extract-all.
        /// </summary>
        private int ificencours = 0;

        public BRIDATOZip(FileInfo destination)
        {
            zipFile = destination;
           
            // charge les fichiers / répertoires présents dans le zip déjà présent
            fichiers = new List<BRIDATOZipFile>();
            repertoires = new List<BRIDATOZipDirectory>();
            newfichiers = new List<BRIDATOZipFile>();

            // FileInfo caches its state, so the check for an existing archive needs a refresh
            // first.
            zipFile.Refresh();
            if (zipFile.Exists)
            {
                using (ZipFile zip = new ZipFile(zipFile.FullName))
                {
                    // Counts every entry, including directories and skipped ones, so it matches
                    // the entry's position in zip.Entries, which decompresseFichier takes as its
                    // index.
                    int indice = 0;
                    foreach (ZipEntry val in zip.Entries)
                    {
                        // E.g. "docs/a.txt" gives the directory "docs", then "docs\" is joined
                        // with the file name and backslashes are turned back into "/".
                        string temp_chemin = GetDirectoryName(val.FileName);
                        if (!string.IsNullOrEmpty(temp_chemin))
                            temp_chemin += @"\";
                        try
                        {
                            if (val.IsDirectory)
                            {
                                repertoires.Add(new BRIDATOZipDirectory(new DirectoryInfo(val.FileName), val.FileName));
                            }
                            else
                            {
                                fichiers.Add(new BRIDATOZipFile(new FileInfo((temp_chemin + BRIDATOFile.valideNomFichier(GetFileName(val.FileName))).Replace(@"\","/")),
                                     GetDirectoryName(val.FileName), indice));
                            }
                        }
                        catch
                        {
                        }
                        indice++;
                    }
                }
            }
        }

        public void addCommentaire(string commentaire)
        {
            this.commentaire = commentaire;
        }

        /// <summary>
        /// Throws if the file does not exist. Duplicates are sought only among queued files: by
        /// name when the file goes to the archive root, by full path when its folder is kept.
        /// </summary>
        public void addFile(FileInfo file, bool conserveChemin = false)
        {
            file.Refresh();
            if (!file.Exists)
            {
                throw new BRIDATOException("Le fichier " + file.FullName + " est inexistant.");
            };
            List<BRIDATOZipFile> fileSaved;
            if (!conserveChemin)
            {
                fileSaved = newfichiers.Where(T => T.fichier.Name == file.Name).ToList();
            }
            else
            {
                fileSaved = newfichiers.Where(T => T.fichier.FullName == file.FullName).ToList();
            }
            if (fileSaved.Count > 0)
            {
                // Builds "name (idx).ext" in the source folder and returns null when that name is
                // already queued or exists on disk.
                Func<int, FileInfo> incrementFileName = (idx) =>
                {
                    StringBuilder newFileName = new StringBuilder();
                    newFileName.AppendFormat("{0} ({1}){2}", GetFileNameWithoutExtension(file.FullName),
                        idx, file.Extension);
                    string newFileNameWithPath = Combine(file.DirectoryName, newFileName.ToString());
                    int count = newfichiers.Count(T => T.fichier.Name == newFileName.ToString());
                    FileInfo fileVerif = new FileInfo(newFileNameWithPath);
                    if (count < 1 && !fileVerif.Exists)
                        return fileVerif;
                    else
                        return null;
                };
               
                
                int idx = 0;
                FileInfo newFile = null;
                while ((newFile = incrementFileName(++idx)) == null) { };
                // The source file itself is renamed on disk, so the queued entry and the archive
                // use the new name.
                File.Move(file.FullName, newFile.FullName);
                file.Delete();
                file = newFile;
            }
            // The archive folder is "" for the root, or the source folder without its drive root,
            // e.g. C:\data\in\a.txt gives "data\in". The index stored is fichiers.Count at the
            // time of the call.
            newfichiers.Add(new BRIDATOZipFile(file, !conserveChemin ? "" : file.DirectoryName.Substring(file.Directory.Root.FullName.Length), fichiers.Count));
        }

        public void addFiles(FileInfo[] files, bool conserveChemin = false)
        {
            foreach (FileInfo fich in files)
            {
                addFile(fich, conserveChemin);
            }
        }
        public void addPassword(string password)
        {
            // A null or empty value leaves any earlier password in place.
            if (!string.IsNullOrEmpty(password))
            {
                this.password = password;
            }
        }

        /// <summary>
        /// Adds the queued files to the archive at zipFile and saves it at the same path. The
        /// password and comment are set before AddFile so the added entries take them. Parallel
        /// deflate is turned off, and UTF-8 is used for names only when the default encoding cannot
        /// hold them.
        /// </summary>
        public void saveZip()
        {
            using (ZipFile ZipFich = new ZipFile(zipFile.FullName))
            {
                if (!string.IsNullOrEmpty(password))
                    ZipFich.Password = password;
                if (!string.IsNullOrEmpty(commentaire))
                    ZipFich.Comment = commentaire;
                ZipFich.CompressionMethod = CompressionMethod.Deflate;
                ZipFich.ParallelDeflateThreshold = -1;
                ZipFich.AlternateEncoding = Encoding.UTF8;
                ZipFich.AlternateEncodingUsage = ZipOption.AsNecessary;
                
                foreach (BRIDATOZipFile val in newfichiers)
                {
                    ZipFich.AddFile(val.fichier.FullName, val.path);
                }

                ZipFich.SaveProgress += ZipFich_SaveProgress;
                ZipFich.Save(zipFile.FullName);
                // A file that is missing or lacks the zip signature after saving is deleted and
                // reported as a BRIDATOException.
                if(!controle(zipFile))
                {
                    if (File.Exists(zipFile.FullName))
                        File.Delete(zipFile.FullName);
                    throw new BRIDATOException("Le fichier " + zipFile.FullName + " n'a put être généré.");
                }
                // Emptying the queue keeps the next save from adding the same files again.
                newfichiers.Clear();
                zipFile.Refresh();
            }
        }

        /// <summary>
        /// Unlike saveZip, starts from an empty archive, so the file at zipFile is overwritten with
        /// the queued files alone. It uses the same settings and check.
        /// </summary>
        public void creerZip()
        {
            using (ZipFile ZipFich = new ZipFile())
            {
                if (!string.IsNullOrEmpty(password))
                    ZipFich.Password = password;
                if (!string.IsNullOrEmpty(commentaire))
                    ZipFich.Comment = commentaire;
                ZipFich.CompressionMethod = CompressionMethod.Deflate;
                ZipFich.ParallelDeflateThreshold = -1;
                ZipFich.AlternateEncoding = Encoding.UTF8;
                ZipFich.AlternateEncodingUsage = ZipOption.AsNecessary;
               
                foreach (BRIDATOZipFile val in newfichiers)
                {
                    ZipFich.AddFile(val.fichier.FullName, val.path);
                }

                ZipFich.SaveProgress += ZipFich_SaveProgress;
                ZipFich.Save(zipFile.FullName);
                if (!controle(zipFile))
                {
                    if (File.Exists(zipFile.FullName))
                        File.Delete(zipFile.FullName);
                    throw new BRIDATOException("Le fichier " + zipFile.FullName + " n'a put être généré.");
                }
                zipFile.Refresh();
            }
        }
        /// <summary>
        /// True only when the file's first two bytes read as ASCII "PK", the start of a zip record;
        /// a missing file or any I/O error gives false.
        /// </summary>
        private bool controle(FileInfo file)
        {
            try
            {
                if (file == null || !File.Exists(file.FullName))
                    return false;               
                using (FileStream fs = new FileStream(file.FullName, FileMode.Open))
                {
                    byte[] signature = new byte[2];
                    fs.Position = 0;
                    fs.Read(signature, 0, 2);
                    return Encoding.ASCII.GetString(signature) == "PK";
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Optional progress hooks; each stays null until a caller sets it, and a null hook is
        /// skipped.
        /// </summary>
        public delegate void setFichierEnCours(string message);
        public delegate void setProgression(long encours, long total);

        public setFichierEnCours callbackFichierEnCours;
        public setProgression callbackProgressionFichierencours;
        public setProgression callbackProgressionTotale;

        /// <summary>
        /// Extracts the entry at the given position in the archive, e.g. a BRIDATOZipFile.indice,
        /// and an index out of range throws. With conserveChemin false the entry is renamed in
        /// memory only, so it lands directly in the target folder. The path is checked before
        /// anything is written.
        /// </summary>
        public void decompresseFichier(int indice, DirectoryInfo repertoire, bool conserveChemin = true)
        {
            if(zipFile == null || !zipFile.Exists)
            {
                throw new BRIDATOException("Le fichier zip n'est pas specifié ou est inéxistant");
            }
            using (ZipFile ZipFich = new ZipFile(zipFile.FullName))
            {
                ZipEntry fichier = ZipFich.Entries.ToArray()[indice];
                if (!conserveChemin)
                    fichier.FileName = GetFileName(fichier.FileName);
                verifieCheminExtraction(fichier, repertoire.FullName);
                ZipFich.ExtractProgress += ZipFich_ExtractProgress;
                fichier.Password = password;
                fichier.Extract(repertoire.FullName);
            }
        }
        public void decompresseAll(DirectoryInfo directory)
        {
            if (zipFile == null || !zipFile.Exists)
            {
                throw new BRIDATOException("Le fichier zip n'est pas specifié ou est inéxistant");
            }
            // Creates the target folder if it is missing.
            directory.Refresh();
            if (!directory.Exists)
                directory.Create();
            using (ZipFile ZipFich = new ZipFile(zipFile.FullName))
            {
                if (!string.IsNullOrEmpty(password))
                    ZipFich.Password = password;
                // Every entry is checked before ExtractAll, so one entry outside the folder stops
                // the whole extraction before any file is written.
                foreach (ZipEntry entree in ZipFich.Entries)
                {
                    verifieCheminExtraction(entree, directory.FullName);
                }
                ZipFich.ExtractProgress += ZipFich_ExtractProgress;
                ZipFich.ExtractAll(directory.FullName);
            }
        }
        /// <summary>
        /// Resolves the entry against the target folder and throws if the result leaves it. The
        /// trailing separator keeps "C:\out" from matching "C:\out2\x". E.g. "..\x.txt" resolves
        /// outside and fails. The comparison ignores case.
        /// </summary>
        private static void verifieCheminExtraction(ZipEntry entree, string repertoire)
        {
            string baseDir = GetFullPath(repertoire);
            if (!baseDir.EndsWith(DirectorySeparatorChar.ToString()))
                baseDir += DirectorySeparatorChar;
            string cible = GetFullPath(Combine(baseDir, entree.FileName));
            if (!cible.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new BRIDATOException("L'entrée " + entree.FileName + " sort du répertoire de destination.");
            }
        }
        public string getCommentaire()
        {
            if (zipFile == null || !zipFile.Exists)
            {
                throw new BRIDATOException("Le fichier zip n'est pas specifié ou est inéxistant");
            }
            using (ZipFile ZipFich = new ZipFile(zipFile.FullName))
            {
                try
                {
                    // Turns the comment back into bytes with the alternate encoding and decodes
                    // them as UTF-8; a missing comment or any failure gives "". A comment that the
                    // default encoding could hold (é, à...) was written in it, not in UTF-8: it is
                    // kept as read.
                    byte[] octets = ZipFich.AlternateEncoding.GetBytes(ZipFich.Comment.ToArray());
                    // The second constructor argument makes invalid bytes throw
                    // DecoderFallbackException instead of yielding replacement characters, which
                    // is what selects the fallback.
                    try { return new UTF8Encoding(false, true).GetString(octets); }
                    catch (DecoderFallbackException) { return ZipFich.Comment; }
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Reads only the first entry's encryption, so an archive with mixed entries is judged by
        /// that one; an empty archive gives false.
        /// </summary>
        public bool isPassworded()
        {
            if (zipFile == null || !zipFile.Exists)
            {
                throw new BRIDATOException("Le fichier zip n'est pas specifié ou est inéxistant");
            }
            using (ZipFile ZipFich = new ZipFile(zipFile.FullName))
            {
                if (ZipFich.Entries.Count > 0)
                {
                    ZipEntry fichier = ZipFich.Entries.FirstOrDefault();
                    if (fichier.Encryption != EncryptionAlgorithm.None)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Each entry reports its bytes to the per-file hook and 100/100 when written; the total
        /// hook gets entries done over entries total. E.g. with three entries the totals are 1/3,
        /// 2/3, 3/3, then 100/100 at completion.
        /// </summary>
        void ZipFich_SaveProgress(object sender, Ionic.Zip.SaveProgressEventArgs e)
        {
            switch (e.EventType)
            {
                case ZipProgressEventType.Saving_Started:
                    ificencours = 0;
                    if (callbackProgressionFichierencours != null)
                        callbackProgressionFichierencours(0, 0);
                    if (callbackProgressionTotale != null)
                        callbackProgressionTotale(ificencours, e.EntriesTotal);
                    break;

                case ZipProgressEventType.Saving_EntryBytesRead:
                    if (callbackFichierEnCours != null)
                        callbackFichierEnCours(e.CurrentEntry.FileName);
                    if (callbackProgressionFichierencours != null)
                        callbackProgressionFichierencours(e.BytesTransferred, e.TotalBytesToTransfer);
                    break;

                case ZipProgressEventType.Saving_AfterWriteEntry:
                    ificencours++;
                    if (callbackProgressionFichierencours != null)
                        callbackProgressionFichierencours(100, 100);
                    if (callbackProgressionTotale != null)
                        callbackProgressionTotale(ificencours, e.EntriesTotal);
                    break;
                
                case ZipProgressEventType.Saving_Completed:
                    if (callbackProgressionFichierencours != null)
                        callbackProgressionFichierencours(100,100);
                    if (callbackProgressionTotale != null)
                        callbackProgressionTotale(100, 100);
                    break;
                case ZipProgressEventType.Saving_BeforeWriteEntry:
                    break;
            }
        }
        /// <summary>
        /// Same reporting as ZipFich_SaveProgress for extraction: it resets at the start of an
        /// extract-all, counts each extracted entry and ends with 100/100.
        /// </summary>
        void ZipFich_ExtractProgress(object sender, Ionic.Zip.ExtractProgressEventArgs e)
        {
            switch (e.EventType)
            {
                case ZipProgressEventType.Extracting_BeforeExtractAll:
                    ificencours = 0;
                    if (callbackProgressionFichierencours != null)
                        callbackProgressionFichierencours(0, 0);
                    if (callbackProgressionTotale != null)
                        callbackProgressionTotale(ificencours, e.EntriesTotal);
                    break;

                case ZipProgressEventType.Extracting_EntryBytesWritten:
                    if (callbackFichierEnCours != null)
                        callbackFichierEnCours(e.CurrentEntry.FileName);
                    if (callbackProgressionFichierencours != null)
                        callbackProgressionFichierencours(e.BytesTransferred, e.TotalBytesToTransfer);
                    break;

                case ZipProgressEventType.Extracting_AfterExtractEntry:
                    ificencours++;
                    if (callbackProgressionFichierencours != null)
                        callbackProgressionFichierencours(100, 100);
                    if (callbackProgressionTotale != null)
                        callbackProgressionTotale(ificencours, e.EntriesTotal);
                    break;

                case ZipProgressEventType.Extracting_AfterExtractAll:
                    if (callbackProgressionFichierencours != null)
                        callbackProgressionFichierencours(100, 100);
                    if (callbackProgressionTotale != null)
                        callbackProgressionTotale(100, 100);
                    break;
            }
        }
        /// <summary>
        /// Read-only record of a file path, its folder inside the archive and its index.
        /// </summary>
        public class BRIDATOZipFile
        {
            private FileInfo _fichier;
            private string _path;
            private int _indice;
            public FileInfo fichier
            {
                get
                {
                    return _fichier;
                }
            }
            public string path
            {
                get
                {
                    return _path;
                }
            }

            public int indice
            {
                get
                {
                    return _indice;
                }
            }

            public BRIDATOZipFile(FileInfo fichier, string path, int indice)
            {
                _fichier = fichier;
                _path = path;
                _indice = indice;
            }
        }
        /// <summary>
        /// Directory entry read from the archive, with its name kept as path.
        /// </summary>
        public class BRIDATOZipDirectory
        {
            public DirectoryInfo repertoire;
            public string path;
            public BRIDATOZipDirectory(DirectoryInfo repertoire, string path)
            {
                this.repertoire = repertoire;
                this.path = path;
            }
        }
    }
}

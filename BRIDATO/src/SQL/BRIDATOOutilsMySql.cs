/*
 * Administers a MySQL server over an administrator connection: existence checks, creation and
 * removal of databases, backup and restore by running the mysqldump and mysql client tools,
 * partial restore of chosen tables and reading of a backup's header. The constructor connects and
 * keeps the password, which the dump and restore methods later pass on the tools' command lines. A
 * backup streams mysqldump's output into a plain or gzip file; a restore creates the base if
 * needed and streams the file into mysql's input. RestaurationPartielle builds a plain dump
 * holding only the requested tables and hands it to the same restore path.
 */
using BRIDATO;
using BRIDATO.Log;
using BRIDATO.Util;
using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using static BRIDATO.SQL.BRIDATODescriptionModele;
using static BRIDATO.SQL.BRIDATOOutilsMySql;
using static BRIDATO.SQL.BRIDATOBddMySQLCnx;
using static BRIDATO.SQL.BRIDATOBddCnx;
using System.Data;

namespace BRIDATO.SQL
{
    internal class BRIDATOOutilsMySql : BRIDATOOutilBDD
    {

        #region ATTRIBUTS

        private BRIDATOBddMySQLCnx _cnx;
        /// <summary>
        /// Kept only after a successful connection; SauvegardeGzipDump and RestaurationGzip_Dump
        /// put it into the --password argument.
        /// </summary>
        private string _pass;

        /// <summary>
        /// Filled by GetInfoSauvegarde from the comment header of a gzip backup; any field whose
        /// line is absent stays null.
        /// </summary>
        public class BRIDATOInfoSauvegarde
        {
            public string version;
            public string typeBase;
            public string datetSauvegarde;
            public string[] listeTables;
        }
        #endregion

        #region CONSTRUCTEUR ET DESTRUCTEUR

        /*****************************************************************
        // EFFET  : Constructeur d'un objet de la classe BRIDATOOutilsMySql
        ******************************************************************/
        public BRIDATOOutilsMySql(string user, string pass, string serveur)
        {
            // Any case of admin or root becomes root; other names need at least six characters,
            // checked first so Substring cannot go out of range, and must begin with the prefix
            // tested next, in any case. Example: Admin connects as root, bob is refused.
            if (user.ToLower() == "admin" || user.ToLower() == "root") { user = "root"; }
            else if(user.Length < 6) { throw new BRIDATO.Util.BRIDATOException("Connexion impossible avec l'utilisateur " + user + ". Une connexion ADMIN est necessaire."); }
            else if(user.ToLower().Substring(0,6) != "acdsys") { throw new BRIDATO.Util.BRIDATOException("Connexion impossible avec l'utilisateur " + user + ". Une connexion ADMIN est necessaire."); }

            _cnx = new BRIDATOBddMySQLCnx();
            // The connection opens on the mysql system database, so it does not depend on any user
            // database existing.
            _cnx.Connect(user, pass, serveur, "mysql", true);

            // On failure the connection's last error message becomes the exception text.
            if (_cnx.isConnecte())
                _pass = pass;
            else
                throw new BRIDATO.Util.BRIDATOException(_cnx.err_DernierMsgErreur);
        }
        #endregion

        #region METHODES public OVERRIDE


        /// <summary>
        /// Both overrides only unpack the filter; a null filter raises NullReferenceException
        /// before any work.
        /// </summary>
        public override bool Sauvegarde(BRIDATOOutilsMySqlFiltreSauvegarde filtre)
            => SauvegardeGzipDump(filtre.nomBase, filtre.repertoire, filtre.fichierDestination, filtre.mode);
        public override bool Restauration(BRIDATOOutilsMySqlFiltreRestauration filtre)
            => RestaurationGzip_Dump(filtre.nomBase, filtre.fichier, filtre.mode);
        public override bool IsBaseExiste(string sNombase)
        {
            try
            {
                BRIDATOBddMySQL oReq = new BRIDATOBddMySQL(_cnx);

                // Backslashes are doubled before quotes are escaped, so the backslash added for a
                // quote is not doubled again: a'b becomes a\'b. A null name becomes the empty
                // pattern.
                if (oReq.Exec("show DATABASES " + " LIKE '" + (sNombase ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "'"))
                {
                    if (oReq.Suivant())
                    {
                        // Underscore and percent stay LIKE wildcards, so only the first returned
                        // row is compared, and against the lowercased requested name; a null name
                        // throws here and is wrapped below.
                        if (oReq.Col(0) == sNombase.ToLower())
                        {
                            // The reader is closed on each path that ran the query before
                            // returning.
                            oReq.dataReader.Close();
                            return true;
                        }
                        else
                        {
                            oReq.dataReader.Close();
                            return false;
                        }
                    }
                    else
                    {
                        oReq.dataReader.Close();
                        return false;
                    }
                }
                else return false;
            }
            catch (Exception e)
            {
                // Only the inner message is kept; the original exception object is not attached.
                throw new BRIDATOMySQLException("Erreur lors de la détection de l'existance d'une base :" + e.Message);
            }
        }
        public override bool SuppressionBase(string sNombase)
        {
            try
            {
                BRIDATOBddMySQL oReq = new BRIDATOBddMySQL(_cnx);
                // Backquotes are doubled so the name stays one quoted identifier: a`b becomes
                // `a``b`. IF EXISTS makes a missing base count as success too.
                if (oReq.Exec("DROP DATABASE IF EXISTS `" + (sNombase ?? "").Replace("`", "``") + "`"))
                {
                    oReq.dataReader.Close();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                throw new BRIDATOMySQLException("Erreur lors de la suppression de la base " + sNombase + " : " + e.Message);
            }
        }

        #endregion

        #region METHODES public
        /// <summary>
        /// Used by RestaurationGzip_Dump so a restore can target a base that does not yet exist; IF
        /// NOT EXISTS leaves an existing base and its tables untouched and still returns true.
        /// </summary>
        internal bool CreationBase(string sNombase)
        {
            try
            {
                BRIDATOBddMySQL oReqManip = new BRIDATOBddMySQL(_cnx);


                if (oReqManip.Exec("CREATE  DATABASE  IF NOT EXISTS `" + (sNombase ?? "").Replace("`", "``") + "`"))
                {
                    oReqManip.dataReader.Close();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                throw new BRIDATOMySQLException("Erreur lors de la création de la base " + sNombase + " : " + e.Message);
            }
        }


        #endregion

        #region METHODES privees

        /*****************************************************************
   // EFFET  : Sauvegarde d'une base sous format compressé dans un fichier
   ******************************************************************/
        private bool SauvegardeGzipDump(string nomBase, DirectoryInfo repertoire, string fichierDestination = "",BRIDATOEnumMode mode=BRIDATOEnumMode._GZIP  )
        {
            try
            {
                // This exception, like every failure below, is caught at the end and rewrapped, so
                // its message carries the save prefix twice.
                if (!IsBaseExiste(nomBase))
                {
                    throw new BRIDATOMySQLException("Erreur lors de la sauvegarde : La base " + nomBase + " n'existe pas sur le serveur : "+_cnx.host);
                }
                // Throws before any process starts when mysql, gzip or mysqldump cannot be found.
                ExisteExe_Prerequis();

                // An empty or null destination falls back to the base name: base base1, directory
                // C:\sav and _GZIP give C:\sav\base1.gz.
                if (string.IsNullOrEmpty(fichierDestination))
                    fichierDestination = nomBase;

                // mysqldump est lancé directement, chaque paramètre étant passé comme argument distinct ;
                // sa sortie est écrite dans le fichier de destination (compressée en gzip si demandé)
                string sErreur = "";

                String FichierSource = Assembly.GetExecutingAssembly().Location;

                String s_dirSortie = "";
                String s_args = "";

                // Each value that can hold spaces or quotes goes through ArgumentLigneCommande;
                // the fixed options are appended as they are.
                s_args += ArgumentLigneCommande("--host=" + _cnx.host);
                s_args += " " + ArgumentLigneCommande("--port=" + _cnx.port);
                s_args += " " + ArgumentLigneCommande("--user=" + _cnx.user);
                s_args += " " + ArgumentLigneCommande("--password=" + _pass);
                // --add-drop-table writes DROP TABLE IF EXISTS before each table and --add-locks
                // wraps its data in LOCK TABLES and UNLOCK TABLES; RestaurationPartielle splits
                // the dump on exactly these lines.
                s_args += " --skip-opt --add-drop-table --add-locks --create-options -K -e -q   ";
                s_args += " --default_character_set=latin1  --max_allowed_packet=2000M";
                s_args += " --routines=true " + ArgumentLigneCommande(nomBase);

                // A mode other than _GZIP or _DUMP leaves the path empty, so opening the output
                // file throws; a null repertoire yields a path starting with a backslash.
                if (mode == BRIDATOEnumMode._GZIP)
                {
                    s_dirSortie = repertoire?.ToString() + "\\" + fichierDestination + ".gz";
                }
                if (mode == BRIDATOEnumMode._DUMP)
                {
                    s_dirSortie = repertoire?.ToString() + "\\" + fichierDestination + ".sql";
                }

                System.Diagnostics.Process p = new Process();

                // Output and error are redirected so mysqldump's output can be copied into the
                // file and its messages collected without a console.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.FileName = CheminOutil("mysqldump");
                p.StartInfo.Arguments = s_args;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                // The WARNING test guards only the concatenation: every line, including the final
                // null, is logged, and non-warning lines are joined with no separator.
                p.ErrorDataReceived += (object sender, DataReceivedEventArgs e) => { if (e.Data != null) if (!e.Data.ToUpper().StartsWith("WARNING")) sErreur += e.Data ; BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Sauvegarde : " + e.Data); };
                p.Start();
                // Reading stderr asynchronously before copying stdout keeps mysqldump from
                // blocking on a full error pipe while this thread waits on its output.
                p.BeginErrorReadLine();
                using (FileStream oSortie = new FileStream(s_dirSortie, FileMode.Create, FileAccess.Write))
                {
                    if (mode == BRIDATOEnumMode._GZIP)
                    {
                        // leaveOpen lets the gzip stream be disposed first, writing its trailer,
                        // before the file stream closes.
                        using (GZipStream gzSortie = new GZipStream(oSortie, CompressionMode.Compress, true))
                        {
                            p.StandardOutput.BaseStream.CopyTo(gzSortie);
                        }
                    }
                    else
                    {
                        p.StandardOutput.BaseStream.CopyTo(oSortie);
                    }
                }
                // WaitForExit with no timeout also waits for the asynchronous error reading to
                // finish, so sErreur is complete when tested.
                p.WaitForExit();

                // Any non-warning error text fails the save even though a file may already have
                // been written.
                if (sErreur!= "")
                {
                    throw new BRIDATOMySQLException("Erreur lors de la sauvegarde:" + sErreur);
                }

                System.IO.FileInfo oContenuDump = new System.IO.FileInfo(s_dirSortie);
                // Guards against a run that wrote nothing; the file is left in place.
                if (oContenuDump.Length == 0)
                {
                    throw new BRIDATOMySQLException("Erreur lors de la sauvegarde: Fichier " + s_dirSortie  + " anormalement vide.");
                }

                return true;
            }
            catch (Exception e)
            {
                throw new BRIDATOMySQLException("Erreur lors de la sauvegarde:" + e.Message);
            }
        }

        /*****************************************************************
      // EFFET  : Restauration d'une base de donnee depuis un fichier sauvegarde
      ******************************************************************/
        private bool RestaurationGzip_Dump(string sNombase, FileInfo fichier, BRIDATOEnumMode mode)
        {

            try
            {
                // The base is created if missing so the restore can run into a new name; the
                // result of CreationBase is not checked.
                ExisteExe_Prerequis();
                CreationBase(sNombase);

                // mysql est lancé directement, chaque paramètre étant passé comme argument distinct ;
                // le contenu du fichier (décompressé si besoin) est envoyé sur son entrée standard

                String chemin = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";

                String fichierLog = BRIDATOFile.getFichierTemporaire().FullName;
                string sErreur = "";

                String s_args = "";
                s_args += ArgumentLigneCommande("--host=" + _cnx.host);
                s_args += " " + ArgumentLigneCommande("--port=" + _cnx.port);
                s_args += " " + ArgumentLigneCommande("--user=" + _cnx.user);
                s_args += " " + ArgumentLigneCommande("--password=" + _pass);

                // --database makes the dump's statements run in the target base, whatever name it
                // was saved from.
                s_args += " --default_character_set=latin1 " + ArgumentLigneCommande("--database=" + sNombase);

                System.Diagnostics.Process p = new Process();

                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.FileName = CheminOutil("mysql");
                p.StartInfo.Arguments = s_args;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                // Same handling as for the save: warnings are logged but do not fail the restore.
                p.ErrorDataReceived += (object sender, DataReceivedEventArgs e) => { if (e.Data != null) if (!e.Data.ToUpper().StartsWith("WARNING")) sErreur += e.Data; BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Restauration  : " + e.Data); };
                p.Start();
                // No output handler is attached, so mysql's standard output is read and dropped,
                // which keeps that pipe from filling.
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                // If mysql exits early, writing to its input raises IOException; it is swallowed
                // only when the process has ended, leaving the error text collected from stderr to
                // report the failure.
                try
                {
                    using (FileStream oEntree = fichier.OpenRead())
                    {
                        if (mode == BRIDATOEnumMode._GZIP)
                        {
                            // A mode other than _GZIP or _DUMP sends nothing, so mysql only sees
                            // end of input.
                            using (GZipStream gzEntree = new GZipStream(oEntree, CompressionMode.Decompress))
                            {
                                gzEntree.CopyTo(p.StandardInput.BaseStream);
                            }
                        }
                        else if (mode == BRIDATOEnumMode._DUMP)
                        {
                            oEntree.CopyTo(p.StandardInput.BaseStream);
                        }
                    }
                    // Closing input sends end of file; without it mysql keeps waiting and
                    // WaitForExit would never return.
                    p.StandardInput.Close();
                }
                catch (IOException) when (p.HasExited)
                {
                }
                p.WaitForExit();

                System.IO.FileInfo oFicTmp = new System.IO.FileInfo(fichierLog);
                oFicTmp.Delete();
                // The error text is tested only after the process has exited and its temporary
                // file was deleted.
                if (sErreur != "") { throw new BRIDATOMySQLException("Erreur lors de la restauration:" + sErreur); }
                if (System.IO.File.Exists(fichierLog)) { throw new BRIDATOMySQLException("Erreur lors de la restauration:" + System.IO.File.ReadAllLines(fichierLog)?.ToString()); }

                return true;
            }

            catch (Exception e)
            {
                throw new BRIDATOMySQLException("Erreur lors de la restauration:" + e.Message);
            }
        }

        /// <summary>
        /// Path of a client tool: nom.exe next to the running assembly (Windows), else nom found on
        /// the PATH (Debian's mariadb-client); null when it is in neither.
        /// </summary>
        private static string CheminOutil(string nom)
        {
            string chemin = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), nom + ".exe");
            if (File.Exists(chemin)) return chemin;
            // Each PATH entry is combined with the bare name and the first existing file wins;
            // with PATH unset, the single empty entry checks the name in the current directory.
            return (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator).Select(d => Path.Combine(d, nom)).FirstOrDefault(File.Exists);
        }

        /// <summary>
        /// Throws on the first missing tool (see CheminOutil), though the dump and restore here
        /// never start gzip.
        /// </summary>
        private bool ExisteExe_Prerequis()
        {
            // Used only in the messages, which name the assembly directory even though the PATH is
            // searched too.
            String chemin = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)  + "\\";
            if (CheminOutil("mysql") == null)
            {
                throw new BRIDATOMySQLException("Le fichier Mysql.exe n'existe pas dans :" + chemin);
            }
            if (CheminOutil("gzip") == null)
            {
                throw new BRIDATOMySQLException("Le fichier gzip.exe n'existe pas dans :" + chemin);
            }
            if (CheminOutil("mysqldump") == null)
            {
                throw new BRIDATOMySQLException("Le fichier mysqldump.exe n'existe pas dans :" + chemin);
            }

            return true;
        }

        /// <summary>
        /// Quotes one value for a Windows command line: backslashes are counted and written only
        /// once the next character is known, doubled plus one more before a quote, unchanged before
        /// other characters, and doubled at the end so the closing quote stays a delimiter.
        /// Example: a\"b becomes "a\\\"b", C:\dir\ becomes "C:\dir\\", and null becomes "".
        /// </summary>
        private static string ArgumentLigneCommande(string valeur)
        {
            StringBuilder sb = new StringBuilder("\"");
            int barres = 0;
            foreach (char c in valeur ?? "")
            {
                if (c == '\\') { barres++; continue; }
                if (c == '"') sb.Append('\\', barres * 2 + 1);
                else sb.Append('\\', barres);
                sb.Append(c);
                barres = 0;
            }
            sb.Append('\\', barres * 2);
            sb.Append('"');
            return sb.ToString();
        }

       
        /// <summary>
        /// Reads only the header of a gzip backup, stopping at -- FIN INFO or at the first table
        /// structure line, and returns the VERSION, TYPE, DATE and LISTETABLE values found.
        /// </summary>
        public static BRIDATOInfoSauvegarde GetInfoSauvegarde(FileInfo fichierSauvegarde)
        {
            string sErr = "";
            Boolean bBridato = false;
            var info = new BRIDATOInfoSauvegarde();
            try
            {
                GZipStream gzOne = new GZipStream(fichierSauvegarde.OpenRead(), CompressionMode.Decompress);
                StreamReader oSR = new StreamReader(gzOne, Encoding.Default);
                string sLigne;

                while ((sLigne = oSR.ReadLine()) != null)
                {
                    //-- Fin de page --
                    if (sLigne.Contains("-- FIN INFO")) break;

                    // Test si sauvegarde de type BRIDATO
                    if (sLigne.Contains("-- SAUVEGARDE BRIDATO --")) bBridato = true;

                    // Split('=')[1] keeps only the text between the first and second equals signs:
                    // -- TYPE=a=b gives a, and a marker with nothing after it gives an empty
                    // string.
                    if (sLigne.Contains("-- VERSION=")) info.version = sLigne.Split('=')[1];
                    if (sLigne.Contains("-- TYPE=")) info.typeBase = sLigne.Split('=')[1];
                    if (sLigne.Contains("-- DATE=")) info.datetSauvegarde = sLigne.Split('=')[1];
                    if (sLigne.Contains("-- LISTETABLE="))
                    {
                        // The list is split on commas with no trimming: -- LISTETABLE=t1, t2 gives
                        // t1 and " t2".
                        info.listeTables = sLigne.Split('=')[1].Split(',');
                    }

                    if (sLigne.Contains("-- Table structure for")) break;
                }
                oSR.Close();
                gzOne.Close();

                // A file carrying the "SAUVEGARDE BRIDATO" marker is rejected as an outdated
                // format, after the header fields are read.
                if (bBridato) { sErr = "Le fichier de sauvegarde " + fichierSauvegarde.FullName + " n'est pas dans la bonne version.Veuillez le sauvegarder à nouveau"; }
            }
            catch (Exception e)
            {
                throw new BRIDATOMySQLException("Erreur sur la récupération des informations sur le fichier de sauvegarde :" + fichierSauvegarde.FullName + "\n" + e.Message);
            }
            // Thrown outside the try, so this message is not wrapped again.
            if (sErr != "") throw new BRIDATOMySQLException(sErr);
            return info;
        }

        /// <summary>
        /// Copies from the gzip backup only the blocks of the named tables into a temporary plain
        /// dump, then restores it into sbase through RestaurationGzip_Dump in _DUMP mode.
        /// </summary>
        public bool RestaurationPartielle(System.IO.FileInfo sFichGZ, string[] listeTable_a_Restaurer, string sbase)
        {
            string sLigneCourante;
            string sNomtableCourante;
            bool InsideDrop = false;
            bool tableTrouvee=false;

            // Ouverture du fichier temporaire
            FileInfo fichierTemporaire = new FileInfo(BRIDATOFile.getFichierTemporaire().FullName);
            // Reading the backup and writing the temporary dump share code page 1252.
            StreamWriter oSWFichierTemporaire = new StreamWriter(fichierTemporaire.OpenWrite(), Encoding.GetEncoding(1252)); 

            // Ouverture du fichier zip 
            GZipStream gzOne = new GZipStream(sFichGZ.OpenRead(), CompressionMode.Decompress);
            StreamReader oSR = new StreamReader(gzOne, Encoding.GetEncoding(1252));
            
            // Parcouru de la sauvegarde
            while ((sLigneCourante = oSR.ReadLine()) != null)
            {
                // ecriture de commandes dans le fichier temporaire
                if (!InsideDrop && sLigneCourante.Length >=20 && sLigneCourante.Substring(0, 20).ToUpper()!="DROP TABLE IF EXISTS") oSWFichierTemporaire.WriteLine(sLigneCourante);
                
                // si on trouve un debut de restauration
                if (sLigneCourante.Length>=20 && sLigneCourante.Substring(0, 20).ToUpper() == "DROP TABLE IF EXISTS")
                {
                    InsideDrop = true;
                    // Takes the text between the first and last backquote: in DROP TABLE IF EXISTS
                    // `client`; the quotes sit at 21 and 28, giving Substring(22, 6) = client.
                    sNomtableCourante = sLigneCourante.Substring(sLigneCourante.IndexOf('`', 0)+1, sLigneCourante.LastIndexOf('`', sLigneCourante.Length-1)-1 - sLigneCourante.IndexOf('`', 0));
                    //si table a restaurer
                    var tablesTrouvees=listeTable_a_Restaurer.Where(t => t.Equals(sNomtableCourante)).ToArray();
                    if (tablesTrouvees.Length !=0)
                    {
                        tableTrouvee = true;
                        oSWFichierTemporaire.WriteLine(sLigneCourante);
                        //écrire tous le bloc jusqua la fin
                        while ((sLigneCourante = oSR.ReadLine()) != null && sLigneCourante != "UNLOCK TABLES;")
                        {
                            oSWFichierTemporaire.WriteLine(sLigneCourante);
                        }
                        // Writes that closing line; if the stream ended first it is null and an
                        // empty line is written.
                        oSWFichierTemporaire.WriteLine(sLigneCourante);
                    }
                }
            }


            //fermer tous les fichier
            oSR.Close();
            gzOne.Close();
            oSWFichierTemporaire.Close();

            // Nothing is restored when no requested table appears; the temporary file is left
            // behind.
            if (!tableTrouvee)
            {
                throw new BRIDATOMySQLException("Restauration partielle: Aucune tables demandées trouvées. restauration non effectuée.");
            }

            //envoyer la commende pour executer le script d'incrementation dans la base
            try
            {
                RestaurationGzip_Dump(sbase, fichierTemporaire,BRIDATOEnumMode._DUMP);
                // The temporary file is deleted only when the restore succeeds.
                fichierTemporaire.Delete();
            }
            catch (Exception e)
            {
                throw new BRIDATOMySQLException(e.Message);
            }

            return true;
        }
        /// <summary>
        /// Delegates to BRIDATODescriptionModele, built on this administrator connection.
        /// </summary>
        public ErreurTable[] verifStructure(BRIDATOFichierIni oFicIni, string sBase)
        {
            BRIDATODescriptionModele oDesBaseRef = new BRIDATODescriptionModele(_cnx);
         return   oDesBaseRef.verifStructure(oFicIni, sBase);            
        }

        #endregion
    }
}

/*
 * Brings a database in line with an INI description: each key of the @TABLE section is a table
 * whose columns, indexes and options are listed in its @RUBRIQUE_, @INDEX_ and @OPTION_ sections.
 * creerBDD creates every table, while majBDD reads the description last stored in the database,
 * compares it with the new file through isModifie and rebuilds only changed tables, copying rows
 * back from a _bck copy. Both then run an optional SQL script, write version and date into
 * PARAMETRE, store the new file as the current description and call the after-migration hook.
 * verifStructure checks live tables against a description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using BRIDATO.Util;
using System.Data.SqlClient;

namespace BRIDATO.SQL
{
    public class BRIDATODescriptionModele
    {
        /// <summary>
        /// Connection used by every query, table rebuild and PARAMETRE or DESCRIPTION access made
        /// by this class.
        /// </summary>
        protected BRIDATOBddCnx cnx;
        /// <summary>
        /// One column entry: nom is the INI key and definition its raw value, which isModifie
        /// compares as an exact string.
        /// </summary>
        internal class rubrique
        {
            public string nom;
            public string definition;
        }
        /// <summary>
        /// One parsed index; nom comes from the definition text rather than from the INI key, and
        /// definition keeps the whole raw value for comparison.
        /// </summary>
        internal class index
        {
            public string nom;
            public string definition;
            public bool bunique;
            public bool bfulltext;
            public bool bprimary;
            public string[] rubriques;
        }

        /// <summary>
        /// One table option entry, compared by name and exact value.
        /// </summary>
        internal class option
        {
            public string nom;
            public string valeur;
        }
        /// <summary>
        /// source holds the description read back from the database and destination the new file;
        /// isMajNecessaire and majBDD set both, creerBDD sets only destination, and isModifie reads
        /// both, so it is meaningful only after one of the first two.
        /// </summary>
        BRIDATOFichierIni source;
        BRIDATOFichierIni destination;
        public static string _ARCHIVE = "ARCHIVE";
        public BRIDATODescriptionModele(BRIDATOBddCnx cnx)
        {
            this.cnx = cnx;
        }

        /// <summary>
        /// Returns true when the file's description is newer than the stored one: a higher
        /// VERSION_BASE, or the same version with a later DATE. For example stored 3 against file 4
        /// gives true, stored 4 against file 3 gives false, and equal versions with equal dates
        /// give false. The stored description is copied to a temporary file by getFichierIni, read,
        /// then deleted.
        /// </summary>
        public bool isMajNecessaire(string psficiniupdate)
        {
            FileInfo fi = new FileInfo(psficiniupdate);
            if (!fi.Exists) throw new BRIDATOException("Le fichier " + psficiniupdate + " est inexistant.");

            BRIDATOTableDescription dscTable = new BRIDATOTableDescription(cnx);
            FileInfo descfi = dscTable.getFichierIni();
            if (!descfi.Exists) throw new BRIDATOException("Le fichier de description depuis la base est inexistant.");

            source = new BRIDATOFichierIni(descfi.FullName);
            destination = new BRIDATOFichierIni(fi.FullName);

            // A VERSION_BASE that is not a 16-bit integer makes Convert.ToInt16 throw, and that
            // exception reaches the caller unwrapped.
            Int16 iversionbase = Convert.ToInt16(source.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
            Int16 iversiondoc = Convert.ToInt16(destination.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
            DateTime dateanalyse = BRIDATODate.DateChaineVersDateTime(source.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);
            DateTime datedescription = BRIDATODate.DateChaineVersDateTime(destination.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);

            // The temporary copy is deleted once both files are parsed; the returns below only use
            // the values already read.
            descfi.Delete();

            if (iversionbase > iversiondoc) return false;
            if ((iversionbase == iversiondoc) && (dateanalyse >= datedescription)) return false;

            return true;
        }

        /// <summary>
        /// Creates every described table without reading any stored description, so no comparison
        /// or backup takes place and patchAvantMigration is not called. The order is tables,
        /// optional script, PARAMETRE version and date, stored description, then the
        /// after-migration hook; a failure in any of them is rethrown as a BRIDATOException
        /// carrying the inner message.
        /// </summary>
        public void creerBDD(string psficiniupdate, string psficsql = null)
        {
            FileInfo fi = new FileInfo(psficiniupdate);
            if (!fi.Exists) throw new BRIDATOException("Le fichier " + psficiniupdate + " est inexistant.");
            FileInfo patchfi = null; ;
            if (!string.IsNullOrEmpty(psficsql))
            {
                patchfi = new FileInfo(psficsql);
                if (!patchfi.Exists) throw new BRIDATOException("Le fichier " + psficsql + " est inexistant.");
            }

            Int16 iversion;
            DateTime dtversion;
            try
            {
                // Version and date are read first so a malformed file fails before any table is
                // created.
                destination = new BRIDATOFichierIni(fi.FullName);
                iversion = Convert.ToInt16(destination.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
                dtversion = BRIDATODate.DateChaineVersDateTime(destination.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);
            }
            catch (Exception e)
            {
                throw new BRIDATOException("Une erreur lors de la création de la base " + cnx.database + ".\r\n Impossible de lire la version ou la date de la base dans le fichier " + fi.FullName + ".\r\n Erreur système : " + e.Message);
            }

            // The current wait_timeout is saved and raised for the long run of statements; the
            // finally block puts the saved value back whether or not creation succeeds.
            int timeout = Convert.ToInt32(cnx.getVariable("wait_timeout"));
            cnx.setVariable("wait_timeout", "300000");
            try
            {
                // Tables are created in sorted name order, so the order does not depend on how the
                // INI lists them.
                string[] sections = destination.EnumSection("@TABLE");
                Array.Sort(sections);

                foreach (string section in sections)
                {
                    cnx.genererequeteCreatetable(
                        section,
                        getrubriques(destination, section),
                        getindexs(destination, section),
                        getoptions(destination, section));
                }
                // The script runs after the tables exist so it can act on them.
                if (patchfi != null)
                    executePatchSql(patchfi);
                // The version is written back as its integer text and the date reformatted as
                // yyyyMMdd, the same format read from the INI.
                patchbase(iversion.ToString(), dtversion.ToString("yyyyMMdd"));
                new BRIDATOTableDescription(cnx).addFichierIni(fi);
                if (patchApresMigration != null) patchApresMigration();
            }
            catch (Exception e)
            {
                throw new BRIDATOException("Une erreur est survenue dans la création de la base " + cnx.database + ".\r\n" + e.Message);
            }
            finally
            {
                cnx.setVariable("wait_timeout", timeout.ToString());
            }
        }

        /// <summary>
        /// Updates an existing database to the file's description. A lower file version, or the
        /// same version with an earlier date, throws; equal version and date pass, and only tables
        /// that isModifie sees as changed are rebuilt. Each such table is renamed to name_bck,
        /// recreated, given back its storage engine and refilled from the backup; then come the
        /// script, the version record, the new stored description and the after-migration hook,
        /// with the temporary copy deleted in finally.
        /// </summary>
        public void majBDD(string psficiniupdate, string psficsql = null)
        {
            FileInfo fi = new FileInfo(psficiniupdate);
            if (!fi.Exists) throw new BRIDATOException("Le fichier " + psficiniupdate + " est inexistant.");

            FileInfo patchfi = null;
            if (!string.IsNullOrEmpty(psficsql))
            {
                patchfi = new FileInfo(psficsql);
                if (!patchfi.Exists) throw new BRIDATOException("Le fichier " + psficsql + " est inexistant.");
            }
            // Runs before the stored description is read and outside the try block, so it executes
            // even if a later check rejects the update, and its exceptions reach the caller
            // unwrapped.
            if (patchAvantMigration != null)
                patchAvantMigration();

            BRIDATOTableDescription dscTable = new BRIDATOTableDescription(cnx);
            FileInfo descfi = dscTable.getFichierIni();
            if (!descfi.Exists) throw new BRIDATOException("Le fichier de description depuis la base est inexistant.");

            int timeout = Convert.ToInt32(cnx.getVariable("wait_timeout"));
            cnx.setVariable("wait_timeout", "300000");
            try
            {
                source = new BRIDATOFichierIni(descfi.FullName);
                destination = new BRIDATOFichierIni(fi.FullName);

                Int16 iversionbase = Convert.ToInt16(source.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
                Int16 iversiondoc = Convert.ToInt16(destination.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
                DateTime dateanalyse = BRIDATODate.DateChaineVersDateTime(source.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);
                DateTime datedescription = BRIDATODate.DateChaineVersDateTime(destination.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);

                if (iversionbase > iversiondoc) throw new BRIDATOException("La description de la base " + cnx.database + " est plus récente que la description disponible. Vous tentez de mettre à jour une base de version " + iversionbase + " en version " + iversiondoc);
                if ((iversionbase == iversiondoc) && (dateanalyse > datedescription)) throw new BRIDATOException("La date de la description de la base " + cnx.database + " est plus récente que la description disponible.");

                // Backup tables are dropped only when the version number rises, not when an equal
                // version arrives with a newer date.
                if (iversiondoc > iversionbase)
                {
                    //On a monter la description supprimons la table backup
                    cnx.supprimetableBck();
                }

                string[] sections = destination.EnumSection("@TABLE");
                Array.Sort(sections);
                foreach (string section in sections)
                {
                    // Unchanged tables are left as they are, data included.
                    if (isModifie(section))
                    {
                        // The engine is read before the rename so the recreated table can be set
                        // back to it; an empty result skips setEngine.
                        string myengine = cnx.getEngine(section);

                        // bbackupok records whether the rename worked; when it did not, the table
                        // is still recreated but no rows are copied back.
                        bool bbackupok = cnx.renameTable(section, section + "_bck");
                        cnx.genererequeteCreatetable(
                            section,
                            getrubriques(destination, section),
                            getindexs(destination, section),
                            getoptions(destination, section));
                        if (!string.IsNullOrEmpty(myengine)) cnx.setEngine(section, myengine);

                        if (bbackupok)
                        {
                            // Only the columns known to both descriptions are copied, so a
                            // column added in the new description keeps its default and a dropped
                            // one is left in the backup.
                            string[] nouvelles = getrubriques(destination, section).Select(T => T.nom).ToArray();
                            string[] rubriques = getrubriques(source, section).Select(T => T.nom).Where(T => nouvelles.Contains(T, StringComparer.OrdinalIgnoreCase)).ToArray();
                            if (rubriques.Length > 0)
                                cnx.copietable(section + "_bck", section, rubriques);
                        }
                    }
                }
                if (patchfi != null)
                    executePatchSql(patchfi);
                // The file's version and date, not the stored ones, become the PARAMETRE values.
                patchbase(iversiondoc.ToString(), datedescription.ToString("yyyyMMdd"));
                // The new file replaces the stored description, so the next isMajNecessaire or
                // majBDD compares against it.
                dscTable.addFichierIni(fi);

                if (patchApresMigration != null) patchApresMigration();

            }
            catch (Exception e)
            {
                throw new BRIDATOException("Une erreur est survenue dans la mise à jour de la base " + cnx.database + ".\r\n" + e.Message);
            }
            finally
            {
                cnx.setVariable("wait_timeout", timeout.ToString());
                // Removes the temporary copy made by getFichierIni, including when the update
                // failed.
                descfi?.Delete();
            }




        }
        /// <summary>
        /// Reads VERSION_BASE from a description file without touching the database; the Int16
        /// result widens to int.
        /// </summary>
        public static int getVersionDescriptionIni(string psficiniupdate)
        {
            FileInfo fi = new FileInfo(psficiniupdate);
            if (!fi.Exists) throw new BRIDATOException("Le fichier " + psficiniupdate + " est inexistant.");

            BRIDATOFichierIni destination = new BRIDATOFichierIni(fi.FullName);
            return Convert.ToInt16(destination.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
        }
        /// <summary>
        /// Returns true as soon as a column, index or option differs between source and destination
        /// for this table: a different count, a destination name missing from the source, or a
        /// differing definition or value. For example source columns A,B against destination A,B,C
        /// stop at the count check. Names are matched with the default case-sensitive comparer, and
        /// a duplicate name in the source list makes ToDictionary throw.
        /// </summary>
        bool isModifie(string snomtable)
        {
            rubrique[] rs = getrubriques(source, snomtable);
            rubrique[] rd = getrubriques(destination, snomtable);
            if (rs.Count() != rd.Count()) return true;
            Dictionary<string, rubrique> rss = rs.ToDictionary(T => T.nom, T => T);
            foreach (rubrique r in rd)
            {
                rubrique rsource = null;
                rss.TryGetValue(r.nom, out rsource);
                if (rsource == null)
                    return true;
                if (rsource.definition != r.definition)
                    return true;
            }


            index[] ixs = getindexs(source, snomtable);
            index[] ixd = getindexs(destination, snomtable);
            if (ixs.Count() != ixd.Count()) return true;
            Dictionary<string, index> ixss = ixs.ToDictionary(T => T.nom, T => T);
            foreach (index x in ixd)
            {
                index xsource = null;
                ixss.TryGetValue(x.nom, out xsource);
                if (xsource == null)
                    return true;
                if (xsource.definition != x.definition)
                    return true;
            }

            option[] ops = getoptions(source, snomtable);
            option[] opd = getoptions(destination, snomtable);
            if (ops.Count() != opd.Count()) return true;
            Dictionary<string, option> opss = ops.ToDictionary(T => T.nom, T => T);
            foreach (option x in opd)
            {
                option xsource = null;
                opss.TryGetValue(x.nom, out xsource);
                if (xsource == null)
                    return true;
                if (xsource.valeur != x.valeur)
                    return true;
            }
            return false;
        }

        
        rubrique[] getrubriques(BRIDATOFichierIni reader, string snomtable)
        {
            List<rubrique> volrubriques = new List<rubrique>();
            string[] names = reader.EnumSection("@RUBRIQUE_" + snomtable);
            foreach (var name in names)
            {
                rubrique orubrique = new rubrique();
                orubrique.nom = name;
                orubrique.definition = reader.GetSetting("@RUBRIQUE_" + snomtable, name, "");
                volrubriques.Add(orubrique);
            }
            return volrubriques.ToArray();
        }

        index[] getindexs(BRIDATOFichierIni reader, string snomtable)
        {
            List<index> voindexs = new List<index>();

            string[] names = reader.EnumSection("@INDEX_" + snomtable);
            foreach (var name in names)
            {
                index oindex = new index();

                string sdef = reader.GetSetting("@INDEX_" + snomtable, name, "");
                oindex.definition = sdef;

                string[] parties = sdef.Split(' ');
                // A first word other than the four handled leaves nom null and every flag false.
                switch (parties[0])
                {
                    case "PRIMARY":
                        oindex.bprimary = true;
                        // The second word is not read for primary keys, so each primary key gets
                        // this same name.
                        oindex.nom = "PRIMARY KEY";
                        break;
                    case "UNIQUE":
                        oindex.bunique = true;
                        oindex.nom = parties[1];
                        break;
                    case "FULLTEXT":
                        oindex.bfulltext = true;
                        oindex.nom = parties[1];
                        break;
                    case "INDEX":
                        oindex.nom = parties[1];
                        break;
                }

                // Drops the first and last characters, the parentheses, before splitting on
                // commas.
                string srublist = parties[2].Substring(1, parties[2].Length - 2);
                oindex.rubriques = srublist.Split(',');
                voindexs.Add(oindex);
            }
            return voindexs.ToArray();
        }

        option[] getoptions(BRIDATOFichierIni reader, string snomtable)
        {
            List<option> volrubriques = new List<option>();
            string[] names = reader.EnumSection("@OPTION_" + snomtable);
            foreach (var name in names)
            {
                option orubrique = new option();
                orubrique.nom = name;
                orubrique.valeur = reader.GetSetting("@OPTION_" + snomtable, name, "");
                volrubriques.Add(orubrique);
            }
            return volrubriques.ToArray();
        }

        /// <summary>
        /// Writes the VERSION/VERSION_BASE and VERSION/DATE rows of PARAMETRE. Each row is looked
        /// up with a record carrying only section and entry as the search example; a found row is
        /// reused so its id is kept, otherwise the search record itself is saved with the value
        /// set.
        /// </summary>
        private void patchbase(string sversionbase, string sdatebase)
        {
            BRIDATOEnrParametre enrver = new BRIDATOEnrParametre();
            enrver.sSection = "VERSION";
            enrver.sEntree = "VERSION_BASE";
            BRIDATOTableParametre verTable = new BRIDATOTableParametre(cnx);
            verTable.SQLSelectEnregistrements(new BRIDATOEnrParametre[] { enrver }, "", "");
            if (verTable.enregistrements.Length > 0)
            {
                enrver = verTable.enregistrements[0];

            }
            enrver.sVal = sversionbase;
            verTable.SauvegardeEnregistrement(enrver);

            enrver = new BRIDATOEnrParametre();
            enrver.sSection = "VERSION";
            enrver.sEntree = "DATE";
            verTable.SQLSelectEnregistrements(new BRIDATOEnrParametre[] { enrver }, "", "");
            if (verTable.enregistrements.Length > 0)
            {
                enrver = verTable.enregistrements[0];
            }
            enrver.sVal = sdatebase;
            verTable.SauvegardeEnregistrement(enrver);
            cnx.getVersionBase(true);
        }
        /// <summary>
        /// PARAMETRE record as used by patchbase: section, entry and value columns plus PAR_ID.
        /// Each setter calls AjouteHistoriqueModification only when the incoming value differs from
        /// the stored one.
        /// </summary>
        [BRIDATOAttributTableBdd("PARAMETRE", false)]
        class BRIDATOEnrParametre : BRIDATOEnr
        {
            [BRIDATOAttributRubriqueBdd("PAR_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
            private long private_idId;
            public long idId
            {
                get
                {
                    return private_idId;
                }
                set
                {
                    if (value != private_idId)
                    {
                        private_idId = value;
                        AjouteHistoriqueModification("private_idId");
                    }
                }
            }
            [BRIDATOAttributRubriqueBdd("PAR_SECTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
            private string private_sSection = "";
            public string sSection
            {
                get
                {
                    return private_sSection;
                }
                set
                {
                    // null becomes empty and longer text is cut to 100 characters; sEntree does
                    // the same and sVal cuts at 255.
                    if (String.IsNullOrEmpty(value)) value = "";
                    if (value != private_sSection)
                    {
                        if (!String.IsNullOrEmpty(value))
                            if (value.Length > 100) value = value.Substring(0, 100);
                        private_sSection = value;
                        AjouteHistoriqueModification("private_sSection");
                    }
                }
            }
            [BRIDATOAttributRubriqueBdd("PAR_ENTREE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
            private string private_sEntree = "";
            public string sEntree
            {
                get
                {
                    return private_sEntree;
                }
                set
                {
                    if (String.IsNullOrEmpty(value)) value = "";
                    if (value != private_sEntree)
                    {
                        if (!String.IsNullOrEmpty(value))
                            if (value.Length > 100) value = value.Substring(0, 100);
                        private_sEntree = value;
                        AjouteHistoriqueModification("private_sEntree");
                    }
                }
            }
            [BRIDATOAttributRubriqueBdd("PAR_VAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
            private string private_sVal = "";
            public string sVal
            {
                get
                {
                    return private_sVal;
                }
                set
                {
                    if (String.IsNullOrEmpty(value)) value = "";
                    if (value != private_sVal)
                    {
                        if (!String.IsNullOrEmpty(value))
                            if (value.Length > 255) value = value.Substring(0, 255);
                        private_sVal = value;
                        AjouteHistoriqueModification("private_sVal");
                    }
                }
            }
            public override Type getTypeBRIDATOTable()
            {
                return typeof(BRIDATOTableParametre);
            }
            public override string ToString()
            {
                return private_idId.ToString();
            }
        }
        class BRIDATOTableParametre : BRIDATOTable<BRIDATOEnrParametre>
        {
            public BRIDATOTableParametre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
            /// <summary>
            /// A one-argument call, such as the one in patchbase, binds to the public constructor
            /// because C# prefers the candidate that needs no omitted optional argument; this one
            /// is reached only when barchive is passed explicitly.
            /// </summary>
            internal BRIDATOTableParametre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
            protected override Type getTypeEnregistrement()
            {
                return typeof(BRIDATOEnrParametre);
            }
        }

        /// <summary>
        /// Picks the reader encoding from the file's first bytes, falling back to code page 1252
        /// when no byte order mark is recognised. A file shorter than four bytes leaves the unread
        /// bytes at zero, so it takes the fallback unless its first bytes already match a mark.
        /// </summary>
        private static Encoding GetEncoding(string filename)
        {
            // Read the BOM 
            var bom = new byte[4];
            using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                file.Read(bom, 0, 4);
            }

            // Analyze the BOM 
            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return Encoding.UTF7;
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return Encoding.UTF8;
            if (bom[0] == 0xff && bom[1] == 0xfe) return Encoding.Unicode; //UTF-16LE 
            if (bom[0] == 0xfe && bom[1] == 0xff) return Encoding.BigEndianUnicode; //UTF-16BE 
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return Encoding.UTF32;
            return Encoding.GetEncoding(1252);
        }

        /// <summary>
        /// Hooks set by the caller: patchAvantMigration runs only at the start of majBDD, and
        /// patchApresMigration runs last in both creerBDD and majBDD inside their try blocks, so
        /// its exceptions come back wrapped.
        /// </summary>
        public delegate void patch();
        public patch patchApresMigration;
        public patch patchAvantMigration;

        /// <summary>
        /// Runs a SQL script statement by statement. Lines are gathered with CRLF until one ends
        /// with the current delimiter; that delimiter is replaced by a semicolon and the gathered
        /// text runs through a new BRINOREL. A DELIMITER line changes the terminator, so after
        /// DELIMITER $$ the line END$$ closes the statement as END;. A statement that fails is
        /// ignored and collection restarts, and text after the last delimiter is never run.
        /// </summary>
        private void executePatchSql(FileInfo myfilesql)
        {
            string sligne = "";
            string srequete = "";
            string delimiter = ";";
            using (System.IO.StreamReader sr = new StreamReader(myfilesql.FullName, GetEncoding(myfilesql.FullName)))
            {

                sligne = sr.ReadLine();
                while (sligne != null)
                {
                    // Lines of three or more characters that start with # or -- are skipped; a
                    // shorter line, blank or not, is treated as SQL text.
                    if ((!((sligne.Length >= 3) && ((sligne.Substring(0, 1) == "#") || (sligne.Substring(0, 2) == "--")))))
                    {
                        // The check needs more than ten characters, so a bare DELIMITER line is
                        // treated as SQL; the new delimiter is the second space-separated word.
                        if ((sligne.Length > 10) && (sligne.Substring(0, 10).ToUpper() == "DELIMITER "))
                        {
                            delimiter = sligne.Split(' ')[1];
                        } else if (sligne.Length > 0 && sligne.EndsWith(delimiter, StringComparison.Ordinal))
                        {
                            // The closing line's delimiter is replaced so the executed text always
                            // ends with a semicolon, whatever delimiter is set.
                            srequete = srequete + sligne.Substring(0, sligne.Length - delimiter.Length) + ";";
                            
                            try
                            {
                                if (!string.IsNullOrEmpty(sligne))
                                using (BRINOREL sql = new BRINOREL(cnx))
                                    sql.ExecClose(srequete);
                            }
                            catch (Exception)
                            {
                            }
                            // Reset after each attempt, successful or not, so a failed statement
                            // does not carry into the next one.
                            srequete = "";
                        }
                        else
                        {
                            srequete = srequete + sligne + "\r\n";
                        }
                    }

                    sligne = sr.ReadLine();
                }
            }


        }

        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, so a`b becomes `a``b`;
        /// null gives an empty quoted name.
        /// </summary>
        private static string quoteIdentifiant(string snom)
        {
            return "`" + (snom ?? "").Replace("`", "``") + "`";
        }

        /// <summary>
        /// Checks each table of a description against the live database sBase and returns one
        /// ErreurTable per problem, in sorted table order. A problem is a table that cannot be
        /// read, described columns the SELECT rejects (with the server's message), or a live column
        /// absent from the description. An empty array means nothing was found.
        /// </summary>
        public ErreurTable[] verifStructure(BRIDATOFichierIni reader, string sBase)
        {
            List<ErreurTable> verreurs = new List<ErreurTable>();

            string[] sections = reader.EnumSection("@TABLE");
            Array.Sort(sections);
            foreach (string section in sections)
            {
                using (BRINOREL sql = new BRINOREL(cnx))
                {
                    // USE switches the connection's current database to sBase before the probes.
                    sql.Exec("USE " + quoteIdentifiant(sBase));
                    try
                    {
                        // Any failure of this probe is reported as a missing table, and the other
                        // checks for that table are skipped.
                        sql.ExecClose("SELECT 1 from " + quoteIdentifiant(section) + " LIMIT 1;");
                    }
                    catch
                    {
                        verreurs.Add(new ErreurTable(section, "La table n'existe pas"));
                        continue;
                    }
                    rubrique[] oRubriques = getrubriques(reader, section);
                    string sListeRubriques = String.Join(",", oRubriques.Select(T => quoteIdentifiant(T.nom)).ToArray());
                    // Selecting every described column fails if one is missing, and the error
                    // message is recorded for the table; a table with no described column yields
                    // an empty list and so an error too.
                    string requete1 = "SELECT " + sListeRubriques + " FROM " + quoteIdentifiant(section) + " LIMIT 1";
                    try
                    {
                        sql.Exec(requete1);
                    }
                    catch (Exception e)
                    {
                        verreurs.Add(new ErreurTable(section, e.Message));
                    }
                    // SELECT * exposes the live column names; its errors are not caught here and
                    // end the whole check.
                    string requete2 = "SELECT * FROM " + quoteIdentifiant(section) + " LIMIT 1";
                    sql.Exec(requete2);

                    List<string> srubs = oRubriques.Select(T => T.nom).ToList();
                    for (int i = 0; i < sql.getNbColonnes(); i++)
                    {
                        // List.Contains compares case-sensitively, so a column differing only in
                        // case from the description is reported as extra.
                        if (!srubs.Contains(sql.getNomColonne(i)))
                        {
                            verreurs.Add(new ErreurTable(section, "Le champ " + sql.getNomColonne(i) + " ne fait pas parti de la version actuelle de la définition livrée par BRIDATO"));
                        }
                    }
                }
            }

            return verreurs.ToArray();
        }
        /// <summary>
        /// One verifStructure finding: the table name and a message.
        /// </summary>
        public class ErreurTable
        {
            public string table;
            public string erreur;

            public ErreurTable(string table, string erreur)
            {
                this.table = table;
                this.erreur = erreur;
            }
        }
    }
}

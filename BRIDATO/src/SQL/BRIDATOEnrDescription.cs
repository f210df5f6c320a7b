/*
 * Keeps the current INI description of a database as a single row of the DESCRIPTION table and
 * copies it back out to a temporary file. addFichierIni drops and recreates the table before
 * inserting row 1, storing the text in a Memo column for Jet connections and as a longblob through
 * addBlob otherwise. getFichierIni is what BRIDATODescriptionModele reads before comparing
 * versions. BRIDATOBdd declares the abstract contract of a query object that runs statements,
 * steps through rows and reads columns.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using BRIDATO.Util;
using System.IO;
using System.Data.SqlTypes;

namespace BRIDATO.SQL
{
    [BRIDATOAttributTableBdd("DESCRIPTION", false)]
    public class BRIDATOEnrDescription : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("DESC_ID", true, null, true, false, 0, 0)]
        public long idId;

        public BRIDATOEnrDescription() : base() { }
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDescription);
        }
    }
    class BRIDATOTableDescription : BRIDATOTable<BRIDATOEnrDescription>
    {
        public BRIDATOTableDescription(BRIDATOBddCnx bddcnx) : base(bddcnx,false) {
            _bLogRequeteSiNomade = false;
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDescription);
        }

        /// <summary>
        /// Writes the blob of the first record to a new temporary file and returns it. Any error
        /// inside, a missing table included, is swallowed and ends in the same exception as an
        /// empty table, so the method either returns a file or throws.
        /// </summary>
        public FileInfo getFichierIni()
        {
            try
            {
                if (premierEnregistrementExist())
                {
                    FileInfo of = BRIDATOFile.getFichierTemporaire();
                    getBlobToFile(enregistrements[0].idId, "DESC_BLOB", of);
                    return of;
                }
            }
            catch (Exception)
            {


            }
            throw new BRIDATOException("Aucune description disponible sur la connexion courante.");
        }
        /// <summary>
        /// Replaces the stored description with the given file. Drop and create errors are ignored,
        /// so a table that was absent or already present does not stop the insert; whatever fails
        /// after that, the outer catch rethrows one generic BRIDATOException without the inner
        /// message.
        /// </summary>
        public void addFichierIni(FileInfo ficini)
        {
            try
            {
                if (cnx is BRIDATOBddJetCnx)
                {
                    string srequete = "DROP TABLE DESCRIPTION;";
                    try
                    {
                        ExecuteCommandSQL(srequete);
                    }
                    catch (Exception)
                    {
                    }

                    srequete = "CREATE TABLE DESCRIPTION (DESC_ID int , DESC_BLOB Memo);";
                    try
                    {
                        ExecuteCommandSQL(srequete);
                    }
                    catch (Exception)
                    {
                    }
                   try
                    {
                        // Jet gets the whole file as text read with File.ReadAllText, quoted by
                        // outilSQL.Quote into a literal under the fixed id 1.
                        string s = System.IO.File.ReadAllText(ficini.FullName);
                        srequete = "INSERT INTO [DESCRIPTION] VALUES ( 1," + outilSQL.Quote(s) + ")";
                        ExecuteCommandSQL(srequete);
                     
                    }
                    catch (Exception e1)
                    {
                        throw new BRIDATOException("Erreur lors de la mise à jour de la description de base.\r\n" + e1.Message + "\r\n" + srequete);
                    }
                }
                else
                {
                    string srequete = "DROP TABLE IF EXISTS DESCRIPTION;";
                    try
                    {
                        ExecuteCommandSQL(srequete);
                    }
                    catch (Exception)
                    {
                    }

                    // On other connections the id column is auto_increment, and addBlob is given
                    // id 1 for the freshly recreated, empty table.
                    srequete = "CREATE TABLE DESCRIPTION (DESC_ID int auto_increment  PRIMARY KEY, DESC_BLOB longblob);";
                    try
                    {
                        ExecuteCommandSQL(srequete);
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        addBlob(1, "DESC_BLOB", ficini);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            catch (Exception)
            {
                throw new BRIDATOException("Erreur lors de la sauvegarde de la description sur la connexion courante.");
            }
        }





    }









    /// <summary>
    /// Abstract query object: Exec runs a statement whose rows are then stepped with Suivant and
    /// read with the Col methods, getNbColonnes and getNomColonne, while ExecClose takes a
    /// statement without a result set and returns an int.
    /// </summary>
    internal abstract class BRIDATOBdd : IDisposable
    {
        public BRIDATOBddCnx cnx;
        public string err_DernierMsgErreur;
        public abstract bool Exec(string maRequeteSQL);
        public abstract int ExecClose(string maRequeteSQLSansResultat);
        public abstract bool Suivant();
        public abstract string Col(int iindex);
        public abstract int ColInt(int iindex);
        public abstract decimal ColDecimal(int iindex);
        public abstract byte[] ColByte(int iindex, int taille);
        public abstract long getLastInsertId();
        public abstract object readDataReader(int iindex);
        public abstract long getAZUUID(string sNomTable, int idPlageMin, int idPlageMax, int iPasIncrementation = 1);
        public abstract string getNomColonne(int iindex);
        public abstract int getNbColonnes();
        public abstract bool ExecBlob(string maRequeteSQL, byte[] buffer);
        public abstract void Dispose();
    }

}

using System;
using System.Text;
using System.Data.OleDb;
using ADODB;
using System.Data.Odbc;
using BRIDATO.Util;
using static BRIDATO.SQL.BRIDATOBddCnx;
using System.Security.Cryptography;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Classe de manipulation d'une base de données JET
    /// </summary>
    class BRIDATOBddJet : BRIDATOBdd
    {
        /// <summary>
        /// Commande courante
        /// </summary>
        [NonSerialized]
        public OleDbCommand cmd;
        /// <summary>
        /// Adaptateur de données
        /// </summary>
        public OleDbDataAdapter adapt;

        /// <summary>
        /// Dataset de BRIDATO contenant la requête en cours
        /// </summary>
        [NonSerialized]
        public OleDbDataReader dataReader;

        /// <summary>
        /// Indicateur de sauvegarde de la Cpt
        /// </summary>
        [NonSerialized]
        private Boolean bsaveCptOk;

        /// <summary>
        /// Initialise la commande sur la connexion Jet
        /// </summary>
        /// <param name="cnxJet">Connexion Jet</param>
        public BRIDATOBddJet(BRIDATOBddJetCnx cnxJet)
        {
            // Each instance owns one command bound to the connection given here; the reader and
            // the command are released by Dispose, not the connection.
            cmd = new OleDbCommand();
            cnx = cnxJet;
            cmd.Connection = cnxJet.JetCnx;
            // A timeout of zero means the command waits without limit, so a long copy or create
            // query is never cut off by the provider.
            cmd.CommandTimeout = 0;     //pas de timeout de commandes
        }

        /// <summary>
        /// Jet has no AZUUID function: 0 is returned, as the MySQL connection does when no row
        /// comes back, and the key is left to the table's counter.
        /// </summary>
        public override long getAZUUID(String sNomTable, int idPlageMin, int idPlageMax, int iPasIncrementation = 1)
        {
            return 0;
        }

        /// <summary>
        /// Requête sans résultat
        /// </summary>
        /// <param name="maRequeteSQL">Chaine de la requête SQL</param>
        /// <returns>Retourne True ou provoque une exception</returns>
        public override Boolean Exec(String maRequeteSQL)
        {
            err_DernierMsgErreur = "";

            // Only one open reader per connection is allowed by the provider, so the previous
            // reader must be closed before any new command runs.
            if (dataReader != null)
            {
                dataReader.Close();// liberer le dataReader précedent
            }

            try
            {
                cmd.CommandText = maRequeteSQL;
                // The reader stays open after return; the caller walks it with Suivant, which
                // closes it once the last row has been read.
                dataReader = cmd.ExecuteReader();
                return true;
            }

            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;
                // The raw message is kept in err_DernierMsgErreur and the query text is passed
                // along so the caller can report which statement failed.
                throw new BRIDATOException(err_DernierMsgErreur, maRequeteSQL);
            }

        }

        /// <summary>
        /// Requête sans résultat avec passage de blob
        /// </summary>
        /// <param name="maRequeteSQL">Chaine de la requête SQL</param>
        /// <param name="buffer">Tableau d'octets</param>
        /// <returns>Retourne True ou provoque une exception</returns>
        public override Boolean ExecBlob(String maRequeteSQL, byte[] buffer)
        {
            err_DernierMsgErreur = "";
            if (dataReader != null)
            {
                dataReader.Close();// liberer le dataReader précedent
            }

            try
            {
                cmd.CommandText = maRequeteSQL;
                // The blob travels as a positional OleDb parameter: OleDb ignores the name, so the
                // query must hold exactly one placeholder for it.
                OleDbParameter pr = new OleDbParameter("@file", buffer);
                pr.OleDbType = OleDbType.LongVarBinary;
                // Size is set to the full buffer length so the provider does not truncate the
                // binary value.
                pr.Size = buffer.Length; // taille maximal du blob
                // Parameters are cleared before the blob is added and after the call, so each
                // command sends only its own values.
                cmd.Parameters.Clear();
                cmd.Parameters.Add(pr);
                dataReader = cmd.ExecuteReader();
                // The reader is closed at once because the statement returns no rows and an open
                // reader would block the next command.
                dataReader.Close();
                cmd.Parameters.Clear();
                return true;
            }

            catch (Exception e)
            {
                cmd.Parameters.Clear();
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;
                throw new BRIDATOException(err_DernierMsgErreur, maRequeteSQL);
            }

        }


        /// <summary>
        /// Execute une requête sans résultat avec son resultat à null
        /// </summary>
        /// <param name="maRequeteSQLSansResultat">Requête SQL </param>
        /// <returns>
        /// Retourne le nombre de lignes affectées
        /// </returns>
        public override Int32 ExecClose(String maRequeteSQLSansResultat)
        {
            err_DernierMsgErreur = "";
            if (dataReader != null) dataReader.Close();// liberer le dataReader précedent
            try
            {
                cmd.CommandText = maRequeteSQLSansResultat;
                // ExecuteNonQuery returns the number of affected rows, or -1 for statements such
                // as CREATE or DROP.
                return cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;
                throw new BRIDATOException(err_DernierMsgErreur, maRequeteSQLSansResultat);
            }
        }

        /// <summary>
        /// Positionne le curseur sur l'enregistrement suivant
        /// </summary>
        /// <returns> False s'il n'y a plus d'enregistrement, sinon le curseur est sur un nouvel enregistrement </returns>
        public override Boolean Suivant()
        {
            // Read must succeed before any Col call; reading a column after false is returned
            // fails because the reader is then closed.
            Boolean b = dataReader.Read();
            if (!b)
            {
                // Closing on the end of rows frees the connection for the next command without an
                // explicit call from the caller.
                dataReader.Close();
            }
            return b;
        }

        /// <summary>
        /// Lit la valeur de l'enregistrement courant de la rubrique passée en parametre
        /// </summary>
        /// <param name="iindex"></param>
        /// <returns>Retourne la valeur de la colonne</returns>
        public override String Col(Int32 iindex)
        {
            // A database null gives an empty string here, since DBNull converts to an empty
            // string.
            return dataReader[iindex].ToString();
        }
        /// <summary>
        ///  Lit la valeur de l'enregistrement courant de la rubrique passée en parametre
        /// </summary>
        /// <param name="iindex"></param>
        /// <returns>Retourne la valeur de la colonne</returns>
        public override Int32 ColInt(Int32 iindex)
        {

            // GetInt32 does not convert: the column must already be a 32-bit integer, otherwise it
            // throws an invalid cast.
            return dataReader.GetInt32(iindex);
        }

        /// <summary>
        /// Lit la valeur de l'enregistrement courant de la rubrique passée en parametre
        /// </summary>
        /// <param name="iindex"></param>
        /// <returns>Retourne la valeur de la colonne</returns>
        public override decimal ColDecimal(Int32 iindex)
        {

            return dataReader.GetDecimal(iindex);
        }

        /// <summary>
        /// Lit la valeur de l'enregistrement courant de la rubrique passée en parametre
        /// </summary>
        /// <param name="iindex">Index du champ demandé</param>
        /// <param name="taille">Nombre d'octets à retourner</param>
        /// <returns></returns>
        public override byte[] ColByte(Int32 iindex, Int32 taille)
        {
            byte[] toto = new byte[taille];
            // Reads at most taille bytes from offset zero; if the field is shorter, the rest of
            // the array stays zero.
            dataReader.GetBytes(iindex, 0, toto, 0, taille);
            return toto;
        }

        /// <summary>
        /// Retourne l'id créé par l'insertion
        /// </summary>
        /// <returns></returns>
        public override long getLastInsertId()
        {
            Int32 i = 0;
            try
            {
                // @@IDENTITY returns the last counter value created on this connection, so it must
                // run on the same connection as the insert.
                String sRequeteIdentity = "SELECT @@IDENTITY;";
                if (Exec(sRequeteIdentity))
                {
                    if (Suivant())
                    {
                        i = ColInt(0);
                    }
                }
            }
            catch { }
            return i;
        }

        /// <summary>
        /// Retourne le valeur de la colonne à l'intex indexé
        /// </summary>
        /// <param name="iindex"></param>
        /// <returns></returns>
        public override object readDataReader(int iindex)
        {
            try
            {
                // Returns the raw value, DBNull included; only an invalid index or a closed reader
                // ends in null.
                return dataReader[iindex];
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }



        void con_ExecuteComplete(int RecordsAffected, ADODB.Error pError, ref ADODB.EventStatusEnum adStatus, ADODB.Command pCommand, ADODB.Recordset pRecordset, ADODB.Connection pConnection)
        {
            bsaveCptOk = true;
        }

        void rs_RecordsetChangeComplete(ADODB.EventReasonEnum adReason, ADODB.Error pError, ref ADODB.EventStatusEnum adStatus, ADODB.Recordset pRecordset)
        {
            bsaveCptOk = true;
        }

        /// <summary>
        /// Retourne le nom de la colonne à l'index iindex
        /// </summary>
        /// <param name="iindex">index du champ</param>
        /// <returns></returns>
        public override string getNomColonne(int iindex)
        {
            string s= dataReader.GetName(iindex);
            return s;
        }

        /// <summary>
        /// Retourne le nombre de colonnes du selecte
        /// </summary>
        /// <returns></returns>
        public override int getNbColonnes()
        {
            return dataReader.FieldCount;
        }

        /// <summary>
        /// Libère le lecteur et la commande
        /// </summary>
        public override void Dispose()
        {
            if (dataReader != null)
            {
                // The reader may already be closed by Suivant, so it is closed only if still open
                // before it is disposed.
                if (!dataReader.IsClosed) dataReader.Close();
                dataReader.Dispose();
            }
            if (cmd != null) cmd.Dispose();
        }
    }
}

using System;
using System.Text;
using System.Timers;
using MySqlConnector;

namespace BRIDATO.SQL
{
    /// 
    /// Classe de manipulation de la base de donnée MySQL
    /// 
    class BRIDATOBddMySQL : BRIDATOBdd
    {
        /// <summary>
        /// Commande courante
        /// </summary>
        [NonSerialized]
        public MySqlCommand cmd;

        /// <summary>
        /// Dataset de BRIDATO contenant la requête en cours
        /// </summary>
        [NonSerialized]
        public MySqlDataReader dataReader;

        public BRIDATOBddMySQL(BRIDATOBddMySQLCnx cnxMySQL)
        {
            // Each instance owns one command on the given MySQL connection; Dispose releases the
            // reader and the command but not the connection.
            cmd = new MySqlCommand();
            cnx = cnxMySQL;
            cmd.Connection = cnxMySQL.mySQlCnx;
            // Zero means no command timeout, so long statements are never cut off by the client.
            cmd.CommandTimeout = 0;     //pas de timeout de commandes
        }

        /// <summary>
        /// Execute dans le moteur de SQL une requête sans résultat
        /// </summary>
        /// <param name="maRequeteSQL">Chaine de la requête SQL</param>
        /// <returns>True ou un déclenchement d'une exception</returns>
        public override Boolean Exec(String maRequeteSQL)
        {
            err_DernierMsgErreur = "";

            // A MySQL connection allows only one open reader at a time, so the previous one must
            // be closed first.
            if (dataReader != null)
            {
                dataReader.Close();// liberer le dataReader précedent
            }

            try
            {
                cmd.CommandText = maRequeteSQL;
                // The reader stays open after return until Suivant reaches the end of rows.
                dataReader = cmd.ExecuteReader();
                return true;
            }

            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;
                throw new BRIDATO.Util.BRIDATOException(err_DernierMsgErreur, maRequeteSQL);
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
                // Vérification de la taille du paquet autorisé
                long size = Convert.ToInt64(((BRIDATOBddMySQLCnx)cnx).getVariable("max_allowed_packet"));
                // The limit is capped at 262144000 bytes (250 MiB), whatever the server allows.
                size = Math.Min(size, 262144000);
                // A size of 0 skips the check; otherwise a buffer larger than the limit is refused
                // before it is sent.
                if (size > 0 && size < buffer.Length)
                    throw new BRIDATO.Util.BRIDATOException("La taille du fichier est supérieure à la taille maximale autorisée.");

                cmd.CommandText = maRequeteSQL;
                // The parameter is named, so the query must use @file as the placeholder.
                if (cmd.Parameters.Contains("@file")) cmd.Parameters.RemoveAt("@file");
                MySqlParameter pr = new MySqlParameter("@file", MySqlDbType.LongBlob, buffer.Length);
                pr.Value = buffer;
                // Any earlier @file is removed above, so a later ExecBlob on the same instance
                // sends only the current buffer.
                cmd.Parameters.Add(pr);
                cmd.ExecuteNonQuery();
                return true;
            }

            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;
                throw new BRIDATO.Util.BRIDATOException(err_DernierMsgErreur, maRequeteSQL);
            }
        }

        /// <summary>
        /// Requête sans résultat
        /// </summary>
        /// <param name="maRequeteSQLSansResultat">Requête SQL </param>
        /// <returns>numbre de ligne(s) modifiée(s)</returns>
        public override Int32 ExecClose(String maRequeteSQLSansResultat)
        {
            err_DernierMsgErreur = "";
            if (dataReader != null) dataReader.Close();// liberer le dataReader précedent
            try
            {
                cmd.CommandText = maRequeteSQLSansResultat;
                // Returns the number of affected rows reported by the server.
                return cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;
                throw new BRIDATO.Util.BRIDATOException(err_DernierMsgErreur, maRequeteSQLSansResultat);
            }
        }

        /// <summary>
        /// Positionne le curseur sur l'enregistrement suivant
        /// </summary>
        /// <returns> False s'il n'y a plus d'enregistrement, sinon le curseur est sur un nouvel enregistrement </returns>
        public override Boolean Suivant()
        {
            // Read must return true before any column is read; after false the reader is closed.
            Boolean b = dataReader.Read();
            if (!b)
            {
                dataReader.Close();
            }
            return b;
        }

        /// <summary>
        /// Lit la valeur de l'enregistrement courant de la rubrique passée en parametre
        /// </summary>
        /// <param name="iindex"></param>
        /// <returns></returns>
        public override String Col(Int32 iindex)
        {
            // A database null gives an empty string.
            return dataReader[iindex].ToString();
        }

        /// <summary>
        ///  Lit la valeur de l'enregistrement courant de la rubrique passée en parametre
        /// </summary>
        /// <param name="iindex"></param>
        /// <returns></returns>
        public override Int32 ColInt(Int32 iindex)
        {
            // GetInt32 throws if the value is out of range for a 32-bit integer.
            return dataReader.GetInt32(iindex);
        }

        /// <summary>
        /// Lit la valeur de l'enregistrement courant de la rubrique passée en parametre
        /// </summary>
        /// <param name="iindex"></param>
        /// <returns></returns>
        public override decimal ColDecimal(Int32 iindex)
        {
            // The value is converted through Convert, so integer and floating columns are accepted
            // too, but a null throws.
            return Convert.ToDecimal(dataReader.GetValue(iindex));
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
            // Reads at most taille bytes from offset zero; a shorter field leaves the rest of the
            // array at zero.
            dataReader.GetBytes(iindex, 0, toto, 0, taille);
            return toto;
        }

        /// <summary>
        /// Retourne l'id créé par l'insertion
        /// </summary>
        /// <returns></returns>
        public override long getLastInsertId()
        {
            // The id comes from the last statement run by this command, so the insert must have
            // used this same instance.
            return cmd.LastInsertedId;
        }

        /// <summary>
        /// retourne le valeur de la colonne à l'intex indexé
        /// </summary>
        /// <param name="iindex"></param>
        /// <returns></returns>
        public override object readDataReader(int iindex)
        {
            try
            {
                // Returns the raw value, DBNull included; null only when the read itself fails.
                return dataReader[iindex];
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// exempl d'utilisation de la focntion AZUUID
        /// </summary>
        /// <param name="sNomTable"></param>
        /// <param name="idPlageMin"></param>
        /// <param name="idPlageMax"></param>
        /// <param name="iPasIncrementation"></param>
        /// <returns></returns>
        public override long getAZUUID(String sNomTable, int idPlageMin, int idPlageMax, int iPasIncrementation = 1)
        {
            // The table name is passed as a parameter, while the numeric bounds are written into
            // the text since they are integers.
            String srq = "SELECT AZUUID (@nomTable," + idPlageMin.ToString() + "," + idPlageMax.ToString() + "," + iPasIncrementation.ToString() + ")";
            // Clearing first removes parameters left by earlier calls so only @nomTable is sent.
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@nomTable", sNomTable);
            Int64 idVal = 0;
            if (Exec(srq))
            {
                if (Suivant())
                {
                    idVal = Convert.ToInt64(this.readDataReader(0));
                }
                // The reader may already be closed by Suivant; closing it again is harmless.
                dataReader.Close();
            }
            // 0 is returned when no row comes back.
            return idVal;
        }

        
        /// <summary>
        /// Retourne le nom de la colonne à l'index iindex
        /// </summary>
        /// <param name="iindex">index du champ</param>
        /// <returns></returns>
        public override string getNomColonne(int iindex)
        {
            return dataReader.GetName(iindex);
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
                // The reader may already be closed by Suivant, so it is closed only if still open,
                // then disposed.
                if (!dataReader.IsClosed) dataReader.Close();
                dataReader.Dispose();
            }
            if (cmd != null) cmd.Dispose();
        }
    }
}

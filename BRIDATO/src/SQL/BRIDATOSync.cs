/*
 * Turns SQL statements into replication log entries: a header row holding the statement, and
 * optional key rows that tie it to an address id, an exercise code or a column code. Sync handles
 * ordinary records and SyncBlob handles blob tables whose name carries both the blob kind and an
 * address id. Both first check LogRequete, then fill the header with the request type, RepId, the
 * statement, and the date and time. They look up the table's replication settings and build the
 * keys, either from the record itself or from a query on the master table. Both finish in
 * genereLogPourNomade, which saves the header and then the keys stamped with the header's id. The
 * logging flag, replication id and settings are read from the connection once and then cached for
 * the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Permet de generer les infos pour la replication
    /// </summary>
    class BRIDATOSync
    {
        /// <summary>
        /// Connection used for every read and save; while it is null, LogRequete is false, so Sync
        /// and SyncBlob do nothing.
        /// </summary>
        private BRIDATOBddCnx cnx;
        /// <summary>
        /// Lazy caches where null means "not read yet"; once filled they are never refreshed, so
        /// settings changed in the database later are not seen by this instance.
        /// </summary>
        private Dictionary<string, BRIDATOEnrParamReplique> _paramReplique=null;
        private bool? _LogRequete = null;
        private Int64? _RepId = null;
             
        public BRIDATOSync(BRIDATOBddCnx _cnx)
        {
            cnx = _cnx;
        }


        /// <summary>
        /// The numeric values are the same codes that Sync and SyncBlob write into iTypereq.
        /// </summary>
        public enum BRIDATOSyncTypeRq
        {
            REQ_INSERT = 1,REQ_UPDATE=2,REQ_DELETE=3,REQ_REPLACE=4,REQ_FORCE=5
        }

        /// <summary>
        /// Asks the connection only on the first read and caches the answer; a null connection
        /// gives false without caching anything.
        /// </summary>
        public bool LogRequete
        {
            get
            {
                if (cnx!=null)
                {
                    if (_LogRequete==null)
                    {
                        _LogRequete = cnx.logRequetes();
                    }
                    return (bool)_LogRequete;
                }
                return false;
            }
        }

        /// <summary>
        /// Read only inside the LogRequete branches of Sync and SyncBlob, where the connection is
        /// known to be non-null, so the cached value is filled on first use.
        /// </summary>
        public Int64 RepId
        {
            get
            {
                if (cnx != null && _RepId == null)
                {
                    _RepId = cnx.getRepId();
                }
                return (Int64)_RepId;
            }
        }
        /// <summary>
        /// Fonction pour logger une request sql pour les nomades
        /// </summary>
        /// <param name="sReqSQL">request sql</param>
        /// <param name="TypeReq">type de la requete</param>
        /// <param name="enregistrement">ce qui permet de retrouver la cle de l'enregistrement</param>
        public void Sync(string sReqSQL, BRIDATOSyncTypeRq TypeReq = BRIDATOSyncTypeRq.REQ_FORCE, BRIDATOEnr enregistrement = null)
        {

            // The whole method is skipped unless logging is on for this connection.
            if (LogRequete)
            {
                //si c'est un log!!!!
                if (enregistrement is BRIDATOEnrLog || enregistrement is BRIDATOEnrLogCles)
                {
                    // Log headers and log keys are not logged themselves, so saving a log entry
                    // does not create another log entry.
                    return;
                }

                // cles stays null unless the table has replication settings, and then only the
                // header is saved.
                BRIDATOEnrLog log = new BRIDATOEnrLog();
                BRIDATOEnrLogCles[] cles = null;

                // Maps the enum to the same number; a value outside these five cases leaves
                // iTypereq at its default.
                switch (TypeReq)
                {
                    case BRIDATOSyncTypeRq.REQ_INSERT: log.iTypereq = 1; break;
                    case BRIDATOSyncTypeRq.REQ_UPDATE: log.iTypereq = 2; break;
                    case BRIDATOSyncTypeRq.REQ_DELETE: log.iTypereq = 3; break;
                    case BRIDATOSyncTypeRq.REQ_REPLACE: log.iTypereq = 4; break;
                    case BRIDATOSyncTypeRq.REQ_FORCE: log.iTypereq = 5; break;
                }

                log.idRep = RepId;
                log.sRequete = sReqSQL;
                // The date is stored as a string in AAAAMMJJ form and the time in HHMMSS form.
                log.sDate = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.AAAAMMJJ);
                log.sHeure = BRIDATOHeure.DateTimeToHeure(DateTime.Now, BRIDATOHeure.Format.HHMMSS);

                // Without a record, only the header fields filled above are saved, with no table
                // name, primary key name or keys.
                if (enregistrement != null)
                {

                    Type type = enregistrement.GetType();
                    // getShemaClass takes a char by reference, and this one-element array supplies
                    // that slot starting with 'A'.
                    char[] uneTable = { 'A' };
                    BRIDATOAttributTableBdd shema = BRIDATOTable<BRIDATOEnr>.getShemaClass(type, ref uneTable[0], false);
                    // The primary key value of the record, as a string, is used both for direct
                    // keys and in the master-table filter.
                    string cleprimaire = shema.rubriqueClePrimaire.property.GetValue(enregistrement).ToString();

                    
                    // Settings are looked up by the schema's table name exactly as written, since
                    // the dictionary uses the default case-sensitive comparer.
                    BRIDATOEnrParamReplique paramRep = getParamTable(shema.sNomTable);

                    
                    log.sTable = shema.sNomTable;
                    log.sNomPrimary = shema.rubriqueClePrimaire.sNomRubrique;


                    // There are three cases: with no settings the header is saved without keys;
                    // with an empty master table one key row comes from the record's own fields;
                    // otherwise the keys come from the master table.
                    if (paramRep==null)
                    {
                        //table non parametree : log sans cles
                    }
                    else if (paramRep.sTableMaitre == "")
                    {
                        //L'enregistrement est deja dans la table maitre
                        cles = new BRIDATOEnrLogCles[1];
                        // genereLogCles fills only the codes enabled in the settings, so the
                        // primary key value is set here.
                        cles[0] = genereLogCles(paramRep, enregistrement, shema);
                        cles[0].sPrimaryVal = cleprimaire;
                    }
                    else
                    {
                        //recuperation des anciennes valeurs dans la table maitre
                        using (BRINOREL nreq = new BRINOREL(cnx))
                        {
                            // Builds the master-table query, filtered either on this record's
                            // primary key or on the linked column named in the settings.
                            string req = "";

                            // For example, with filter "ADR_ID,EXO_CODE", master "T_M", primary
                            // key "K" and value "O'B", the query is SELECT distinct
                            // ADR_ID,EXO_CODE FROM T_M WHERE K='O''B'.
                            if (string.IsNullOrEmpty(paramRep.sRubriquesLiée))
                            {
                                //aller cherche dans la table maitre les rubrique identifié dans le parametrage
                                req = "SELECT distinct " + paramRep.sRubriquesFiltre + " FROM " + paramRep.sTableMaitre + " WHERE " + log.sNomPrimary + "='" + protegeValeur(cleprimaire) + "'";
                            }
                            else
                            {
                                //recuperation de la valeur de la rubrique liée
                                string sValeurRubriqueliée= getValeurRubriqueliée(paramRep.sRubriquesLiée, shema, enregistrement);

                                // A linked value of "0" ends the method before anything is saved,
                                // not even the header.
                                if (sValeurRubriqueliée == "0")
                                {
                                    return;
                                }

                                //une table maitre doit etre positionné dans le paramétrage pour continuer
                                req = "SELECT distinct " + paramRep.sRubriquesFiltre + " FROM " + paramRep.sTableMaitre + " WHERE " + paramRep.sRubriquesLiée + "='" + protegeValeur(sValeurRubriqueliée) + "'";
                            }


                            // One key row is built per distinct row returned, and every row
                            // carries the same primary key value.
                            List<BRIDATOEnrLogCles> lcles = new List<BRIDATOEnrLogCles>();

                            // If Exec fails, cles stays null; if it returns no rows, cles is
                            // empty. In both cases genereLogPourNomade saves the header only.
                            if (nreq.Exec(req))
                            {
                                while (nreq.Suivant())
                                {

                                    BRIDATOEnrLogCles logcle = new BRIDATOEnrLogCles();
                                    logcle.sPrimaryVal = cleprimaire;
                                    int iNumCol;

                                    // Each column is copied only when its flag is on in the
                                    // settings and the column is in the result; an index below
                                    // zero means it is absent.
                                    iNumCol = nreq.getIndexColonne("ADR_ID");
                                    if (paramRep.bAdrId && iNumCol >= 0)
                                    {
                                        logcle.idAdr = nreq.ColInt(iNumCol);
                                    }

                                    iNumCol = nreq.getIndexColonne("EXO_CODE");
                                    if (paramRep.bExoCode && iNumCol >= 0)
                                    {
                                        logcle.sExoCode = nreq.Col(iNumCol);
                                    }

                                    iNumCol = nreq.getIndexColonne("COL_CODE");
                                    if (paramRep.bColCode && iNumCol >= 0)
                                    {
                                        logcle.sColCode = nreq.Col(iNumCol);
                                    }

                                    lcles.Add(logcle);
                                }

                                cles = lcles.ToArray();
                            }

                        }
                    }
                }

                //log pour nomade
                genereLogPourNomade(log, cles);
            }

        }



        /// <summary>
        /// Logs a statement on a blob table. The table name is trimmed of any prefix and split on
        /// '_': the first part chooses how the blob is handled, and the last part is read as the
        /// address id.
        /// </summary>
        public void SyncBlob(string sReqSQL, BRIDATOSyncTypeRq TypeReq, BRIDATOAttributTableBdd schema, Object cleprimaire)
        {
            if (LogRequete)
            {

                BRIDATOEnrLog log = new BRIDATOEnrLog();
                BRIDATOEnrLogCles[] cles = null;

                switch (TypeReq)
                {
                    case BRIDATOSyncTypeRq.REQ_INSERT: log.iTypereq = 1; break;
                    case BRIDATOSyncTypeRq.REQ_UPDATE: log.iTypereq = 2; break;
                    case BRIDATOSyncTypeRq.REQ_DELETE: log.iTypereq = 3; break;
                    case BRIDATOSyncTypeRq.REQ_REPLACE: log.iTypereq = 4; break;
                    case BRIDATOSyncTypeRq.REQ_FORCE: log.iTypereq = 5; break;
                }

                log.idRep = RepId;
                // The "@file" parameter is replaced by fixed marker text, so the stored statement
                // holds no binary data.
                log.sRequete = sReqSQL.Replace("@file", "{WDMemoBinaire(fake)}");
                log.sDate = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.AAAAMMJJ);
                log.sHeure = BRIDATOHeure.DateTimeToHeure(DateTime.Now, BRIDATOHeure.Format.HHMMSS);

                //Recupere la cle primair
                log.sNomPrimary = schema.rubriqueClePrimaire.sNomRubrique;

                //Ajoute le nom de la table enrg
                string nomTable = schema.sNomTable.ToUpper();
                // Drops everything up to the first dot, e.g. "X.DOCBLOB_12" becomes "DOCBLOB_12";
                // the header keeps this trimmed, upper-cased name.
                if (nomTable.IndexOf(".")>-1)
                {
                    nomTable = nomTable.Substring(nomTable.IndexOf(".") + 1);
                }

                // For example, "DOCBLOB_12" splits into "DOCBLOB" and "12", so the settings key is
                // "DOCBLOB" and the address id is 12.
                string[] tableAndCle = nomTable.Split('_');

                log.sTable = nomTable;

                //verification du type de blob!
                switch (tableAndCle[0])
                {
                    // Document blobs use the settings stored under their bare kind name.
                    case "DOCBLOB":
                        {
                            nomTable = tableAndCle[0];
                            break;
                        }
                    // Email blobs return here with no header saved.
                    case "EMAILBLOB":
                        {
                            //l'email doit etre deja trasferer en meme temps que l'email lui meme
                            nomTable = tableAndCle[0];
                            return;
                        }
                    // Basket blobs use the settings stored under PANIERE_BLOB rather than the bare
                    // kind name.
                    case "PANIERE":
                        {
                            //c'est du panier blob
                            nomTable = "PANIERE_BLOB";
                            break;
                        }
                    // Any other kind saves the header without keys and stops, so it never reaches
                    // the address-id parse or the settings lookup.
                    default:
                        {
                            //pas de synchro pour ces blob
                            //mais log pour les gens qui synchronise tout
                            genereLogPourNomade(log, cles);
                            return;
                        }
                }


                //AdrId de la piece liée
                Int64 AdrId = Convert.ToInt64(tableAndCle[tableAndCle.Length - 1]);

                // The address id was parsed from the last name part just before this, where a
                // non-numeric part throws FormatException. When no settings exist, the method
                // returns before saving even the header, unlike the default branch.
                BRIDATOEnrParamReplique paramRep = getParamTable(nomTable);

                if (paramRep == null)
                    return;


                using (BRINOREL nreq = new BRINOREL(cnx))
                {
                    // Filters the master table on both the blob's primary key value and the
                    // address id taken from the table name.
                    string req = "SELECT distinct " + paramRep.sRubriquesFiltre + " FROM " + paramRep.sTableMaitre + " WHERE " + schema.rubriqueClePrimaire.sNomRubrique + "='" + protegeValeur(cleprimaire.ToString()) + "' AND ADR_ID=" + AdrId.ToString();


                    List<BRIDATOEnrLogCles> lcles = new List<BRIDATOEnrLogCles>();

                    if (nreq.Exec(req))
                    {
                        while (nreq.Suivant())
                        {

                            BRIDATOEnrLogCles logcle = new BRIDATOEnrLogCles();
                            logcle.sPrimaryVal = cleprimaire.ToString();
                            int iNumCol;

                            iNumCol = nreq.getIndexColonne("ADR_ID");
                            if (paramRep.bAdrId && iNumCol >= 0)
                            {
                                logcle.idAdr = nreq.ColInt(iNumCol);
                            }

                            iNumCol = nreq.getIndexColonne("EXO_CODE");
                            if (paramRep.bExoCode && iNumCol >= 0)
                            {
                                logcle.sExoCode = nreq.Col(iNumCol);
                            }

                            iNumCol = nreq.getIndexColonne("COL_CODE");
                            if (paramRep.bColCode && iNumCol >= 0)
                            {
                                logcle.sColCode = nreq.Col(iNumCol);
                            }

                            lcles.Add(logcle);
                        }

                        // When no master row matches, one fallback key is still logged. It gets
                        // the name-derived address id only if the ADR_ID flag is on and the filter
                        // text contains ADR_ID.
                        if (lcles.Count == 0)
                        {
                            BRIDATOEnrLogCles logcle = new BRIDATOEnrLogCles();
                            logcle.sPrimaryVal = cleprimaire.ToString();
                            //correction pour le panier blob
                            if (paramRep.bAdrId && paramRep.sRubriquesFiltre.IndexOf("ADR_ID") >= 0)
                            {
                                logcle.idAdr = AdrId;
                            }
                            lcles.Add(logcle);
                        }

                        // If Exec fails, cles stays null and only the header is saved.
                        cles = lcles.ToArray();
                    }

                }

                //log pour nomade
                genereLogPourNomade(log, cles);

            }


        }

        /// <summary>
        /// protege une valeur inseree entre quotes dans une requete
        /// </summary>
        /// <param name="valeur">valeur a proteger</param>
        private static string protegeValeur(string valeur)
        {
            // Doubles each single quote so the value stays inside its quotes, e.g. "O'B" becomes
            // "O''B"; null is returned unchanged.
            return valeur == null ? valeur : valeur.Replace("'", "''");
        }

        /// <summary>
        /// renvoi la valeur de la clé liée
        /// </summary>
        /// <param name="snomRubrique">clé de liaison</param>
        /// <param name="attributTable">table concerné</param>
        /// <param name="enregistrement">enregistrement</param>
        private static string getValeurRubriqueliée(string snomRubrique, BRIDATOAttributTableBdd attributTable, BRIDATOEnr enregistrement)
        {
            //la cle est-elle dans la table
            try
            {
                // First looks among the record's own columns, ignoring case. First throws when
                // nothing matches, and a null value throws in ToString; both are caught and the
                // search moves on to linked tables.
                BRIDATOAttributRubriqueBdd shemarub = attributTable
                                                   .tabRubrique
                                                   .Where(T => T.sNomRubrique.ToUpper() == snomRubrique.ToUpper())
                                                   .First();

                return shemarub.property.GetValue(enregistrement).ToString();
            }
            catch (Exception)
            {
               //pas dans la table principal
            }
            
            //la cle est-elle dans une table liée
            try 
	        {	        
		         // In a linked table that owns the column, the value returned is the record's join
		         // field, not the column itself. A null tabTables throws inside this try and ends
		         // at the exception below.
		         foreach (BRIDATOAttributTableBdd shema in attributTable.tabTables )
                 {
                    //la cle est-elle dans la table
                    BRIDATOAttributRubriqueBdd shemarub = shema
                                                       .tabRubrique
                                                       .Where(T => T.sNomRubrique.ToUpper() == snomRubrique.ToUpper())
                                                       .FirstOrDefault();
                    if (shemarub!=null)
                    {
                        //recupere la valeur de l'enregistement liée
                        return shema.conditionJointure.property.GetValue(enregistrement).ToString();
                    }
                 }
	        }
	        catch (Exception)
	        {
               
	        }

                    
            // Reached only when neither the record's columns nor any linked table yields a value;
            // Sync lets this escape.
            throw new BRIDATOException("Erreur log requête, rubrique "+snomRubrique+" introuvable.");

        }

        /// <summary>
        /// genere les cles dans le cas ou la table liée est deja la table maitre
        /// </summary>
        /// <param name="paramRep"></param>
        /// <param name="enregistrement"></param>
        /// <param name="shema"></param>
        private static BRIDATOEnrLogCles genereLogCles(BRIDATOEnrParamReplique paramRep, BRIDATOEnr enregistrement, BRIDATOAttributTableBdd shema)
        {
            // For each code flagged in the settings, the value is looked up first among the
            // record's own columns, matched by exact case-sensitive name. Otherwise it comes from
            // a linked table whose primary key has that name: the linked record is read through
            // the join field, then its primary key.
            BRIDATOEnrLogCles logcle = new BRIDATOEnrLogCles();
            Type type = enregistrement.GetType();
            IEnumerable<BRIDATOAttributRubriqueBdd> enumRubriques = shema.tabRubrique;
            BRIDATOAttributRubriqueBdd[] Rubrique;

            //est ce qu'il faut la rubrique
            if (paramRep.bAdrId)
            {
                try
                {
                    //essai dans la table principal
                    Rubrique = enumRubriques.Where(T => T.sNomRubrique == "ADR_ID").ToArray();

                    // When the column is missing and tabTables is null, the else branch indexes an
                    // empty array; that throw becomes the BRIDATOException below. If no linked
                    // table matches, idAdr keeps its default and no error is raised.
                    if (Rubrique.Length==0 && shema.tabTables!=null)
	                {
                        //essai dans les autres table liée
                        foreach (BRIDATOAttributTableBdd table in shema.tabTables)
                        {
                            if (table.rubriqueClePrimaire.sNomRubrique=="ADR_ID")
                            {
                                // The unboxing cast requires the field to hold an Int64 exactly;
                                // any other type throws and is reported as a missing ADR_ID.
                                logcle.idAdr = (Int64)table.rubriqueClePrimaire.property.GetValue(table.conditionJointure.property.GetValue(enregistrement));
                                break;
                            }
                        }
	                }
                    else
	                {
                        logcle.idAdr = (Int64)Rubrique[0].property.GetValue(enregistrement);
	                }
                    
                }
                catch (Exception)
                {
                    throw new BRIDATOException("Erreur log requête, rubrique ADR_ID introuvable dans " + type);
                }
            }

            //est ce qu'il faut la rubrique
            if (paramRep.bExoCode)
            {
                // Same search as for ADR_ID; the value must be a string, or the cast throws and is
                // reported as a missing EXO_CODE.
                try
                {
                    //essai dans la table principal
                    Rubrique = enumRubriques.Where(T => T.sNomRubrique == "EXO_CODE").ToArray();

                    if (Rubrique.Length == 0 && shema.tabTables != null)
                    {
                        //essai dans les autres table liée
                        foreach (BRIDATOAttributTableBdd table in shema.tabTables)
                        {
                            if (table.rubriqueClePrimaire.sNomRubrique == "EXO_CODE")
                            {
                                logcle.sExoCode = (string)table.rubriqueClePrimaire.property.GetValue(table.conditionJointure.property.GetValue(enregistrement));
                                break;
                            }
                        }
                    }
                    else
                    {
                        logcle.sExoCode = (string)Rubrique[0].property.GetValue(enregistrement);
                    }
                }
                catch (Exception)
                {
                    throw new BRIDATOException("Erreur log requête, rubrique EXO_CODE introuvable dans " + type);
                }
            }

            //est ce qu'il faut la rubrique
            if (paramRep.bColCode)
            {
                // Same search again for COL_CODE, under the same string cast rule.
                try
                {
                    //essai dans la table principal
                    Rubrique = enumRubriques.Where(T => T.sNomRubrique == "COL_CODE").ToArray();

                    if (Rubrique.Length == 0 && shema.tabTables != null)
                    {
                        //essai dans les autres table liée
                        foreach (BRIDATOAttributTableBdd table in shema.tabTables)
                        {
                            if (table.rubriqueClePrimaire.sNomRubrique == "COL_CODE")
                            {
                                logcle.sColCode = (string)table.rubriqueClePrimaire.property.GetValue(table.conditionJointure.property.GetValue(enregistrement));
                                break;
                            }
                        }
                    }
                    else
                    {
                        logcle.sColCode = (string)Rubrique[0].property.GetValue(enregistrement);
                    }
                }
                catch (Exception)
                {
                    throw new BRIDATOException("Erreur log requête, rubrique COL_CODE introuvable dans " + type);
                }
            }


            // Codes whose flag is off stay at their defaults and are normalised later in
            // genereLogPourNomade.
            return logcle;

        }

        /// <summary>
        /// The header must be saved first, because the id it receives is written into every key row
        /// before the keys are saved.
        /// </summary>
        private void genereLogPourNomade(BRIDATOEnrLog log, BRIDATOEnrLogCles[] cles = null)
        {

            BRIDATOTableLog tabLog = new BRIDATOTableLog(cnx);

            log.sTable = log.sTable.ToUpper();
            log.sNomPrimary = log.sNomPrimary.ToUpper();

            // The returned record replaces the local one so that its idId can be read.
            log = tabLog.SauvegardeLog(log);

            // Keys are saved only when the header got a positive id and at least one key exists,
            // so a null or empty cles saves the header alone.
            if (log.idId > 0 && cles!=null && cles.Length>0)
            {
                for (int i = 0; i < cles.Length; i++)
                {
                    // Null or empty codes become "" and other codes are upper-cased, like the
                    // table and key names above.
                    cles[i].sColCode = string.IsNullOrEmpty(cles[i].sColCode) ? "" : cles[i].sColCode.ToUpper();
                    cles[i].sExoCode = string.IsNullOrEmpty(cles[i].sExoCode) ? "" : cles[i].sExoCode.ToUpper();
                    cles[i].idLog = log.idId;
                }

                BRIDATOTableLogCles TabLogCles = new BRIDATOTableLogCles(cnx);

                TabLogCles.SauvegardeCles(cles);
            }
        }

        /// <summary>
        /// Loaded from the settings table on the first read and cached; while the connection is
        /// null nothing is loaded.
        /// </summary>
        private Dictionary<string, BRIDATOEnrParamReplique> paramReplique
        {
            get
            {
                if (cnx != null)
                {
                    if (_paramReplique == null)
                    {
                        BRIDATOTableParamReplique tab = new BRIDATOTableParamReplique(cnx);
                        _paramReplique = tab.recupParametrageReplique();
                    }
                }
                return _paramReplique;
            }
        }

        /// <summary>
        /// An exact key match returns that table's settings; any other name gives null, which
        /// callers take to mean the table is not set up for replication.
        /// </summary>
        private BRIDATOEnrParamReplique getParamTable(string sNomTable)
        {
            if (paramReplique.ContainsKey(sNomTable))
            {
                return paramReplique[sNomTable];
            }
            else
            {
                //table non paramétré pour replication
                return null;
            }
        }
    }
}

/*
 * Maps PerAffilRetraiteATort entities to rows of the PER_AFFIL_RETRAITE_A_TORT table, which the
 * record class BRIDATOEnrPer_affil_retraite_a_tort describes column by column. Each read fills the
 * table's shared record set through recupAll or SQLSelectEnregistrements and then reads it back
 * through enregistrements, sorted by idId, so each select must run before its results are read.
 * Saves convert entities to records with EntiteToEnr, save them through the base class and convert
 * the saved records back to entities. Every delete path first removes linked rows in the
 * base_assuj table through DeleteParPerAffilRetraiteATortId, then deletes the rows here.
 */
namespace SoltaZa.Contexte.Dossier
{
    using BRIDATO;
    using BRIDATO.SQL;
    using BRIDATO.Util;
    using SoltaZa.Contexte.Dossier;
    using SoltaZa.Entites.Dossier;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class BRIDATOTablePer_affil_retraite_a_tort : BRIDATOTable<BRIDATOEnrPer_affil_retraite_a_tort>
    {
        /// <summary>
        /// Linked table used only for cascading deletes; it is created lazily by
        /// TableBaseAssujRetraiteATortLiee.
        /// </summary>
        private BRIDATOTableBase_assuj_retraite_a_tort tableBaseAssujRetraiteATortLiee;

        public BRIDATOTablePer_affil_retraite_a_tort(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        /// <summary>
        /// A call that passes only the connection binds to the one-argument constructor, and both
        /// constructors end up passing false for the archive flag.
        /// </summary>
        public BRIDATOTablePer_affil_retraite_a_tort(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPer_affil_retraite_a_tort);
        }
        
        private BRIDATOEnrPer_affil_retraite_a_tort SelectUnEnregistrementParIndex(PerAffilRetraiteATort entite, bool enCache)
        {
            return null;
        }
        
        private BRIDATOTableBase_assuj_retraite_a_tort TableBaseAssujRetraiteATortLiee
        {
            get
            {
                // The cached linked table is rebuilt when it is null or when its connection
                // differs from this table's cnx, so linked deletes always run on the current
                // connection.
                if (tableBaseAssujRetraiteATortLiee == null || tableBaseAssujRetraiteATortLiee.getCnx() != cnx)
                {
                    tableBaseAssujRetraiteATortLiee = new BRIDATOTableBase_assuj_retraite_a_tort(cnx);
                }
                return tableBaseAssujRetraiteATortLiee;
            }
        }

        /// <summary>
        /// Getter qui retourne la copie des enregistrements de cette table, triés sur le premier attribut de clé primaire.
        /// </summary>
        public new BRIDATOEnrPer_affil_retraite_a_tort[] enregistrements => base.enregistrements.OrderBy(enr => enr.idId).ToArray();

        /// <summary>
        /// Fonction qui sauvegarde les enregistrements passés en paramètres dans la base et qui les retourne triés sur le premier attribut de clé primaire
        /// </summary>
        public new virtual BRIDATOEnrPer_affil_retraite_a_tort[] SauvegardeEnregistrements(params BRIDATOEnrPer_affil_retraite_a_tort[] enrs)
        {
            // Only the returned array is sorted by idId; the order of the records passed in does
            // not change.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }
        
        /// <summary>
        /// Fonction qui récupère tous les enregistrements de la base de données.
        /// </summary>
        private BRIDATOEnrPer_affil_retraite_a_tort[] RecupererTous()
        {
            // recupAll must fill the record set first, because enregistrements only reads back
            // what is already loaded.
            recupAll();
            return enregistrements;
        }

        public PerAffilRetraiteATort[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Runs no query: it converts whatever the last select or recupAll left in the record set.
        /// </summary>
        public PerAffilRetraiteATort[] Entites => EnrsToEntites(enregistrements);

        private void CopieEntiteToEnr(PerAffilRetraiteATort entite, ref BRIDATOEnrPer_affil_retraite_a_tort enr)
        {
            // A negative Id is not copied, so the record keeps the idId that EntiteToEnr gave it.
            // For example, Id -1 with no index match stays a new record with idId 0.
            if(entite.Id >= 0)
            {
            	enr.idId = entite.Id;
            }

            // These fields are always overwritten. The date setters throw
            // BRIDATOEnrExceptionDateInvalide for a non-empty value that fails validation, which
            // stops the copy part way through.
            enr.idVer = entite.VersementId;
            enr.dDateDeb = entite.DateDeb;
            enr.dDateFin = entite.DateFin;
        }
        
        private static void CopieEnrToEntite(BRIDATOEnrPer_affil_retraite_a_tort enr, ref PerAffilRetraiteATort entite)
        {
            // All four fields are copied as stored, including an empty string for a date column
            // that holds no date.
            entite.Id = enr.idId;
            entite.VersementId = enr.idVer;
            entite.DateDeb = enr.dDateDeb;
            entite.DateFin = enr.dDateFin;
        }

        /// <summary>
        /// Picks the record to fill from the sign of entite.Id: negative reuses or creates, zero
        /// creates only, and positive updates an existing row. A null entity gives null rather than
        /// an exception.
        /// </summary>
        public BRIDATOEnrPer_affil_retraite_a_tort EntiteToEnr(PerAffilRetraiteATort entite)
        {
            if(entite == null)
            {
                return null;
            }

            BRIDATOEnrPer_affil_retraite_a_tort enr;

            // Negative Id reuses the record that matches by index if there is one, otherwise it
            // starts a new record with idId 0.
            if(entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if(enr == null)
                {
                    enr = new BRIDATOEnrPer_affil_retraite_a_tort { idId = 0 };
                }
            }
            else if(entite.Id == 0)
            {
                // Id zero means a strict creation: an existing record matching by index is refused
                // with an exception.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if(enr != null)
                {
                    throw new Exception(string.Format("PerAffilRetraiteATort déjà existant(e) {0}" + Environment.NewLine +
                                                      "Impossible de créer un(e) PerAffilRetraiteATort avec ces valeurs",
                                                      GetDetailsEnr(enr)));
                }
                enr = new BRIDATOEnrPer_affil_retraite_a_tort { idId = 0 };
            }
            else
            {
                // Positive Id: a record matching by index must carry the same id. Without an index
                // match, the row must be found by primary key, or an exception reports it as
                // missing.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if(enr != null)
                {
                    if(enr.idId != entite.Id)
                    {
                        throw new Exception(string.Format("PerAffilRetraiteATort déjà existant(e) {0}" + Environment.NewLine + 
                                                          "Impossible de créer un(e) PerAffilRetraiteATort avec ces valeurs",
                                                          GetDetailsEnr(enr)));
                    }
                }
                else
                {
                    enr = SelectUnEnregistrement(entite.Id);
                    if(enr == null)
                    {
                        throw new Exception(string.Format("PerAffilRetraiteATort inexistant(e) {0}" + Environment.NewLine + 
                                                          "Impossible de créer un(e) PerAffilRetraiteATort avec ces valeurs",
                                                          GetDetailsEntite(entite)));
                    }
                }
            }

            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Batch form of EntiteToEnr with the same three cases. Null entities are skipped, so the
        /// result can be shorter than the input. The first exception aborts the whole call and
        /// returns no records.
        /// </summary>
        public BRIDATOEnrPer_affil_retraite_a_tort[] EntiteToEnr(IEnumerable<PerAffilRetraiteATort> entites)
        {
            // Every row is loaded into the record set before the loop, and the lookups below pass
            // enCache as true.
            recupAll();

            List<BRIDATOEnrPer_affil_retraite_a_tort> enrs = new List<BRIDATOEnrPer_affil_retraite_a_tort>();
            foreach(PerAffilRetraiteATort entite in entites)
            {
                if(entite == null)
                {
                    continue;
                }

                BRIDATOEnrPer_affil_retraite_a_tort enr;

                if(entite.Id < 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if(enr == null)
                    {
                        enr = new BRIDATOEnrPer_affil_retraite_a_tort { idId = 0 };
                    }
                }
                else if(entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if(enr != null)
                    {
                        throw new Exception(string.Format("PerAffilRetraiteATort déjà existant(e) {0}" + Environment.NewLine +
                                                          "Impossible de créer un(e) PerAffilRetraiteATort avec ces valeurs",
                                                          GetDetailsEnr(enr)));
                    }
                    enr = new BRIDATOEnrPer_affil_retraite_a_tort { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if(enr != null)
                    {
                        if(enr.idId != entite.Id)
                        {
                            throw new Exception(string.Format("PerAffilRetraiteATort déjà existant(e) {0}" + Environment.NewLine + 
                                                              "Impossible de créer un(e) PerAffilRetraiteATort avec ces valeurs",
                                                              GetDetailsEnr(enr)));
                        }
                    }
                    else
                    {
                        enr = SelectUnEnregistrement(entite.Id);
                        if(enr == null)
                        {
                            throw new Exception(string.Format("PerAffilRetraiteATort inexistant(e) {0}" + Environment.NewLine + 
                                                              "Impossible de créer un(e) PerAffilRetraiteATort avec ces valeurs",
                                                              GetDetailsEntite(entite)));
                        }
                    }
                }

                CopieEntiteToEnr(entite, ref enr);
                enrs.Add(enr);
            }
            return enrs.ToArray();
        }
        
        /// <summary>
        /// A null record maps to null.
        /// </summary>
        public static PerAffilRetraiteATort EnrToEntite(BRIDATOEnrPer_affil_retraite_a_tort enr)
        {
            if(enr == null)
            {
                return null;
            }

            PerAffilRetraiteATort entite = new PerAffilRetraiteATort();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static PerAffilRetraiteATort[] EnrsToEntites(IEnumerable<BRIDATOEnrPer_affil_retraite_a_tort> enrs)
        {
            List<PerAffilRetraiteATort> entites = new List<PerAffilRetraiteATort>();
            foreach(BRIDATOEnrPer_affil_retraite_a_tort enr in enrs)
            {
                // Null records stay as null entries, so the output has the same count and order as
                // the input.
                PerAffilRetraiteATort entite = enr == null ? null : new PerAffilRetraiteATort();
                if(enr != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public PerAffilRetraiteATort SauvegardeEnregistrement(PerAffilRetraiteATort entite)
        {
            if(entite == null)
            {
                // A null entity is refused with an exception here, whereas EntiteToEnr alone would
                // return null.
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The returned entity is built from the record that the base save returns, not from
            // the entity passed in.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public PerAffilRetraiteATort[] SauvegardeEnregistrements(IEnumerable<PerAffilRetraiteATort> entites)
        {
            BRIDATOEnrPer_affil_retraite_a_tort[] enrs = EntiteToEnr(entites);
            // This call binds to the array overload above, so the entities come back sorted by
            // idId and not in input order.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public PerAffilRetraiteATort SelectUneEntite(object clePrimaire)
        {
            // When SelectUnEnregistrement gives null, EnrToEntite turns that into a null entity.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Fonction qui récupère les enregistrements de la bdd à l'aide de la clé étrangère versementId.
        /// </summary>
        public BRIDATOEnrPer_affil_retraite_a_tort[] SelectEnrsParVersementId(long versementId)
        {
            // Builds a condition such as (column=42), taking the column name from ChampPourRequete
            // for idVer. The select refills the record set, which is then returned sorted by idId.
            SQLSelectEnregistrements(string.Format("({0}={1})",
                                                   BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPer_affil_retraite_a_tort), nameof(BRIDATOEnrPer_affil_retraite_a_tort.idVer)),
                                                   versementId));
            return enregistrements;
        }
        
        /// <summary>
        /// Fonction qui récupère les enregistrements de la bdd à l'aide d'une liste de valeurs de la clé étrangère versementId.
        /// </summary>
        public BRIDATOEnrPer_affil_retraite_a_tort[] SelectEnrsParVersementId(IEnumerable<long> idsLies)
        {
            // An empty list returns early. Without this guard the list would stay "" and
            // Substring(1) would throw.
            if(idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrPer_affil_retraite_a_tort[0];
            }
            // idsLies is enumerated twice, once by Count and once here. For ids 3 and 7 the list
            // becomes ",3,7", Substring(1) gives "3,7" and the condition becomes (column IN
            // (3,7)).
            string liste = "";
            foreach(var id in idsLies)
            {
                liste += "," + id;
            }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))",
                                                   BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPer_affil_retraite_a_tort), nameof(BRIDATOEnrPer_affil_retraite_a_tort.idVer)),
                                                   liste.Substring(1)));
            return enregistrements;
        }

        public PerAffilRetraiteATort[] SelectEntitesParVersementId(IEnumerable<long> idsLies)
        {
            // Through the list overload, a null or empty list gives an empty entity array.
            return EnrsToEntites(SelectEnrsParVersementId(idsLies));
        }

        public PerAffilRetraiteATort[] SelectEntitesParVersementId(long versementId)
        {
            return EnrsToEntites(SelectEnrsParVersementId(versementId));
        }

        private void SupprimerEnregistrementsLies(long id)
        {
            // Removes the rows of the linked table that reference the given PART_ID value.
            TableBaseAssujRetraiteATortLiee.DeleteParPerAffilRetraiteATortId(id);
        }

        private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
        {
            TableBaseAssujRetraiteATortLiee.DeleteParPerAffilRetraiteATortId(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrPer_affil_retraite_a_tort enregistrement)
        {
            // Linked rows are deleted before the base delete of this row runs.
            SupprimerEnregistrementsLies(enregistrement.idId);
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A long key is used directly as the id. Any other key type is first looked up to get
            // idId, and when no row is found, no linked delete runs but the base delete is still
            // called.
            if(clePrimaire is long)
            {
                SupprimerEnregistrementsLies((long) clePrimaire);
            }
            else
            {
                BRIDATOEnrPer_affil_retraite_a_tort enr = SelectUnEnregistrement(clePrimaire);
                if(enr != null)
                {
                    SupprimerEnregistrementsLies(enr.idId);
                }
            }

            return base.DeleteEnregistrement(clePrimaire);
        }
        
        public override bool DeleteEnregistrements(string condition)
        {
        	// The select runs the same condition to learn which ids will be deleted, which
        	// replaces the record set as a side effect. Linked rows are deleted only when it
        	// returns more than zero rows.
        	if(SQLSelectEnregistrements(condition) > 0)
        	{
            	SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
        	}
        	
        	return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(params BRIDATOEnrPer_affil_retraite_a_tort[] enregistrements)
        {
            // A null or empty array deletes nothing and reports true.
            if(enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'entité donnée en paramètre de la bdd.
        /// </summary>
        public bool DeleteEnregistrement(PerAffilRetraiteATort entite)
        {
            // Deletes by the entity's Id, so only the Id field matters here.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            // Goes through the condition overload, so the linked rows of the matching row are
            // deleted too.
            return DeleteEnregistrements(string.Format("({0}={1})",
                                                       BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPer_affil_retraite_a_tort), nameof(BRIDATOEnrPer_affil_retraite_a_tort.idId)),
                                                       id));
        }

        public bool DeleteParVersementId(long versementId)
        {
            // Deletes every row with this VER_ID, and the condition overload cascades to the
            // linked rows of each one.
            return DeleteEnregistrements(string.Format("({0}={1})",
                                                       BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPer_affil_retraite_a_tort), nameof(BRIDATOEnrPer_affil_retraite_a_tort.idVer)),
                                                       versementId));
        }

        public bool DeleteParVersementId(IEnumerable<long> idsLies)
        {
            // A null or empty list reports true without running a query; otherwise the IN list is
            // built as in SelectEnrsParVersementId.
            if(idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string liste = "";
            foreach(var id in idsLies)
            {
                liste += "," + id;
            }
            return DeleteEnregistrements(string.Format("({0} IN ({1}))",
                                                   BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPer_affil_retraite_a_tort), nameof(BRIDATOEnrPer_affil_retraite_a_tort.idVer)),
                                                   liste.Substring(1)));
        }
        
        public string GetDetailsEntite(PerAffilRetraiteATort entite)
        {
            return "";
        }

        public string GetDetailsEnr(BRIDATOEnrPer_affil_retraite_a_tort enr)
        {
            return "";
        }
    }
    
    [BRIDATOAttributTableBdd("PER_AFFIL_RETRAITE_A_TORT", false, false)]
    public class BRIDATOEnrPer_affil_retraite_a_tort : BRIDATOEnr
    {
        /// <summary>
        /// PART_ID is the column behind idId, the key that enregistrements sorts on and that the
        /// linked deletes use.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PART_ID", true, sqlType: ChampBdd.TypeChampNumerique.SQLInt64)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("VER_ID", sqlType: ChampBdd.TypeChampNumerique.SQLInt64)]
        private long private_idVer;

        /// <summary>
        /// Both date columns are stored as strings of size 8 and default to "" rather than null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PART_DATE_DEB", sqlSize: 8)]
        private string private_dDateDeb = "";
        
        [BRIDATOAttributRubriqueBdd("PART_DATE_FIN", sqlSize: 8)]
        private string private_dDateFin = "";
        
        public BRIDATOEnrPer_affil_retraite_a_tort() : base()
        {
        }
        
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePer_affil_retraite_a_tort);
        }
        
        public override string ToString()
        {
            // Only the PART_ID value is shown, for example "15".
            return private_idId.ToString();
        }
        
        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // History is recorded only on a real change, so assigning the current value leaves
                // no trace.
                if(value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification(nameof(private_idId));
                }
            }
        }

        public long idVer
        {
            get
            {
                return private_idVer;
            }
            set
            {
                if(value != private_idVer)
                {
                    private_idVer = value;
                    AjouteHistoriqueModification(nameof(private_idVer));
                }
            }
        }
        
        public string dDateDeb
        {
            get
            {
                return private_dDateDeb;
            }
            set
            {
                // Null is turned into "", so the field is never null. An empty value is accepted
                // without validation.
                if(value == null)
                {
                    value = "";
                }
                if(value != private_dDateDeb)
                {
                    // A non-empty value must pass DateValide with Format.Date8. Otherwise the
                    // exception leaves the old value and its history untouched.
                    if(!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.Date8))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateDeb = value;
                    AjouteHistoriqueModification(nameof(private_dDateDeb));
                }
            }
        }
        
        public string dDateFin
        {
            get
            {
                return private_dDateFin;
            }
            // Same rules as dDateDeb: null becomes "", "" is accepted, and any other value must
            // pass Date8 validation.
            set
            {
                if(value == null)
                {
                    value = "";
                }
                if(value != private_dDateFin)
                {
                    if(!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.Date8))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateFin = value;
                    AjouteHistoriqueModification(nameof(private_dDateFin));
                }
            }
        }
    }
}

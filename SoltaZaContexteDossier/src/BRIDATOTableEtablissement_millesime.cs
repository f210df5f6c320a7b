using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Entites.Dossier;
using BRIDATO.SQL;
namespace SoltaZa.Contexte.Dossier
{
    ///<summary>
    /// Classe de gestion des interractions avec la table de l'entité Etablissement_millesime.
    ///</summary>
    public class BRIDATOTableEtablissement_millesime : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrEtablissement_millesime>
    {
        #region Constructeurs
        /// <summary>
        /// Always opens the table in non-archive mode.
        /// </summary>
        public BRIDATOTableEtablissement_millesime(BRIDATO.SQL.BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }
        /// <summary>
        /// When barchive is omitted, the call binds to the two-argument overload above, so the
        /// default value here is never used.
        /// </summary>
        public BRIDATOTableEtablissement_millesime(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }
        #endregion
        #region surcharge de méthodes de BRIDATO.SQL.BRIDATOTable
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEtablissement_millesime);
        }
        /// <summary>
        /// Retourne les enregistrements détenus par l'instance de BRIDATOTableEtablissement_millesime
        /// Attention : Ne retourne pas les enregistrements en base, mais ceux qui ont déjà été chargé en mémoire.
        /// </summary>
        public new BRIDATOEnrEtablissement_millesime[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }
        /// <summary>
        /// Sauvegarde les enregistrements spécifiés et retourne les nouveaux attributs détenus par le systeme de base de données
        /// </summary>
        /// <param name="enrs">Enregistrements à sauvegarder</param>
        public virtual new BRIDATOEnrEtablissement_millesime[] SauvegardeEnregistrements(BRIDATOEnrEtablissement_millesime[] enrs)
        {
            // Sorted by idId so that callers get the saved rows in a fixed order whatever order
            // the base returns them in.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }
        private BRIDATOEnrEtablissement_millesime[] RecupererTous()
        {
            // Loads every row from the database into memory before the in-memory set is returned.
            recupAll();
            return enregistrements;
        }
        /// <summary>
        /// Retourne un tableau contenant tous les enregistrements en base assimilés à des "entités" (objets simplifiés).
        /// En cas d'echec, une erreur sql est retournée.
        /// </summary>
        public EtablissementMillesime[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }
        /// <summary>
        /// Retourne un tableau d'entités actuellement chargé dans la table
        /// </summary>
        public EtablissementMillesime[] Entites { get { return EnrsToEntites(enregistrements); } }
        #endregion
        #region Conversions ENR/Entités
        /// <summary>
        /// Copie les valeurs des propriétés d'une structure EtablissementMillesime dans un accesseur de type BRIDATOEnrEtablissement_millesime.
        /// </summary>
        private void CopieEntiteToEnr(EtablissementMillesime entite, ref BRIDATOEnrEtablissement_millesime enr)
        {
            // A negative Id means "find by year and site", so it never overwrites the key. Only
            // zero or a positive Id is copied. A new row keeps the idId 0 it was given when
            // created.
            if (entite.Id >= 0) { enr.idId = entite.Id; }
			enr.iDecalFiscal = entite.DecalFiscal;
			enr.iAnnee = entite.Annee;
			enr.idEta = entite.EtablissementId;
        }
        /// <summary>
        /// Copie les valeurs des propriétés d'un accesseur de type BRIDATOEnrEtablissement_millesime dans une structure EtablissementMillesime.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrEtablissement_millesime enr, ref EtablissementMillesime entite)
        {
            entite.Id = enr.idId;
			entite.DecalFiscal = enr.iDecalFiscal;
			entite.Annee = enr.iAnnee;
			entite.EtablissementId = enr.idEta;
        }
        /// <summary>
        /// Retourne un nouvel enregistrement (ENR) correspondant à l'entité spécifiée.
        /// En cas d'echec, une erreur sql ou une exception est retournée.
        /// </summary>
        public BRIDATOEnrEtablissement_millesime EntiteToEnr(EtablissementMillesime entite)
        {
            if (entite == null) return null;


            // The year/site pair is the natural key. The Id sign picks the rule: a negative Id
            // reuses the existing row or creates one, zero must create a new row, and a positive
            // Id must update its own row.
            BRIDATOEnrEtablissement_millesime enr;
            if (entite.Id < 0)
            {
                // With false the lookup goes to the database, which replaces the rows loaded in
                // memory with the query result.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    enr = new BRIDATOEnrEtablissement_millesime() { idId = 0 };
                }
            }
            else if (entite.Id == 0)
            {
                // Id 0 means a new record, so a row already holding the same year and site is a
                // duplicate and is refused.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    throw new Exception(string.Format("EtablissementMillesime déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EtablissementMillesime avec ces valeurs", GetDetailsEnr(enr)));
                }
                enr = new BRIDATOEnrEtablissement_millesime() { idId = 0 };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    // Another row already owns this year and site, so changing this record to them
                    // would create a duplicate pair.
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception(string.Format("EtablissementMillesime déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EtablissementMillesime avec ces valeurs", GetDetailsEnr(enr)));
                    }
                }
                else
                {
                    // No row has the new year/site pair yet, so the record is fetched by its key
                    // so it can be updated. A missing key is an error rather than an implicit
                    // insert.
                    enr = base.SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                    {
                        throw new Exception(string.Format("EtablissementMillesime inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EtablissementMillesime avec ces valeurs", GetDetailsEntite(entite)));
                    }
                }
            }

            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        /// <summary>
        /// Retourne un nouveau tableau d'enregistrements (ENR) correspondant aux entités spécifiés.
        /// En cas d'echec, une erreur sql ou une exception est retournée.
        /// </summary>
        public BRIDATOEnrEtablissement_millesime[] EntiteToEnr(IEnumerable<EtablissementMillesime> entites)
        {
            // Everything is loaded once up front so that each lookup below uses the in-memory set.
            // This avoids one query per entity, and it avoids queries that would replace the
            // loaded rows in the middle of the loop.
            recupAll();
            List<BRIDATOEnrEtablissement_millesime> lstEnrs = new List<BRIDATOEnrEtablissement_millesime>();
            foreach (EtablissementMillesime entite in entites)
            {
                // Null entries are skipped, so the result can be shorter than the input.
                if (entite == null) continue;

                BRIDATOEnrEtablissement_millesime enr;
                if (entite.Id < 0)
                {
                    // With true the lookup searches only the loaded rows. Two entities in the same
                    // batch with the same year/site pair are not checked against each other,
                    // because the rows added to lstEnrs are not part of the loaded set.
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                    {
                        enr = new BRIDATOEnrEtablissement_millesime() { idId = 0 };
                    }
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        throw new Exception(string.Format("EtablissementMillesime déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EtablissementMillesime avec ces valeurs", GetDetailsEnr(enr)));
                    }
                    enr = new BRIDATOEnrEtablissement_millesime() { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                        {
                            throw new Exception(string.Format("EtablissementMillesime déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EtablissementMillesime avec ces valeurs", GetDetailsEnr(enr)));
                        }
                    }
                    else
                    {
                        // This falls back to the key among the loaded rows when the pair is not
                        // found there.
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null)
                        {
                            throw new Exception(string.Format("EtablissementMillesime inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EtablissementMillesime avec ces valeurs", GetDetailsEntite(entite)));
                        }
                    }
                }

                CopieEntiteToEnr(entite, ref enr);
                lstEnrs.Add(enr);
            }
            return lstEnrs.ToArray();
        }
        /// <summary>
        /// Retourne une nouvelle entité "EtablissementMillesime" assimilée à l'enregistrement spécifiée.
        /// En cas d'echec, une erreur sql ou une exception est retournée.
        /// </summary>
        public static EtablissementMillesime EnrToEntite(BRIDATOEnrEtablissement_millesime enr)
        {
            if (enr == null) return null;

            EtablissementMillesime entite = new EtablissementMillesime();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }      
        /// <summary>
        /// Retourne un nouveau tableau d'entité "EtablissementMillesime" assimilé aux enregistrements spécifiés.
        /// En cas d'echec, une erreur sql ou une exception est retournée.
        /// </summary>
        public static EtablissementMillesime[] EnrsToEntites(IEnumerable<BRIDATOEnrEtablissement_millesime> enrs)
        {
            List<EtablissementMillesime> lstEntites = new List<EtablissementMillesime>();
            foreach (BRIDATOEnrEtablissement_millesime enr in enrs)
            {
                // A null record gives a null entry, so the result always has the same length and
                // order as the input.
                EtablissementMillesime entite = (enr == null ? null : new EtablissementMillesime());
                if (entite != null) CopieEnrToEntite(enr, ref entite);
                lstEntites.Add(entite);
            }
            return lstEntites.ToArray();
        }
        #endregion
        /// <summary>
        /// Sauvegarde l'entité spécifiée et retourne l'entité assimilée aux nouveaux attributs.
        /// En cas d'echec, une erreur sql ou une exception est retournée.
        /// </summary>
        public EtablissementMillesime SauvegardeEnregistrement(EtablissementMillesime entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Conversion runs first, so duplicate or unknown-key errors are raised before anything
            // is written.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public EtablissementMillesime[] SauvegardeEnregistrements(IEnumerable<EtablissementMillesime> entites)
        {
            BRIDATOEnrEtablissement_millesime[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        ///<summary>
        /// Retourne une entité en select n'ayant qu'un id = à clePrimaire. Si aucune entité n'est trouvée, null est retourné.
        /// </summary>
        public EtablissementMillesime SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(base.SelectUnEnregistrement(clePrimaire));
        }
        ///<summary>
        /// Retourne les enregistrements n'ayant qu'un idEta = à etablissementId.
        /// en cas d'erreur, une structure vide est retournée.
        /// </summary>
        public BRIDATOEnrEtablissement_millesime[] SelectEnrsParEtablissementId(long etablissementId)
        {
            // The id is a long formatted into the SQL text. A negative id keeps its minus sign,
            // for example "(...=-5)".
            base.SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_millesime), "idEta") + "=" + etablissementId.ToString() + ")", "", "");
            return enregistrements;
        }
        ///<summary>
        /// Retourne les enregistrements n'ayant qu'un idEta = à idsLies.
        /// en cas d'erreur, une structure vide est retournée.
        /// </summary>
        public BRIDATOEnrEtablissement_millesime[] SelectEnrsParEtablissementId(IEnumerable<long> idsLies)
        {
            // An empty list returns straight away, because "IN ()" would be invalid SQL.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrEtablissement_millesime[0];
            }

            // Builds ",1,2,3" and then drops the leading comma with Substring(1), which gives
            // "1,2,3".
            string strIds = "";
            foreach (long id in idsLies)
            {
                strIds += "," + id.ToString();
            }
            base.SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_millesime), "idEta") + " IN (" + strIds.Substring(1) + "))", "", "");
            return enregistrements;
        }
        ///<summary>
        /// Retourne les entités n'ayant qu'un idEta = à idsLies.
        /// en cas d'erreur, une structure vide est retournée.
        /// </summary>
        public EtablissementMillesime[] SelectEntitesParEtablissementId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(idsLies));
        }
        ///<summary>
        /// Retourne les entités n'ayant qu'un idEta = à etablissementId.
        /// en cas d'erreur, une structure vide est retournée.
        /// </summary>
        public EtablissementMillesime[] SelectEntitesParEtablissementId(long etablissementId)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(etablissementId));
        }
        ///<summary>
        /// Retourne l'enregistrement correspondant à l'index spécifié.
        /// en cas d'erreur sql ou si deux enregistrements ou plus sont retournés, une exception est retournée.
        /// Si aucun enregistrement n'est retourné, null est retourné.
        /// </summary>
        public BRIDATOEnrEtablissement_millesime SelectUnEnregistrement(int annee, long etablissementId)
        {
            base.SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_millesime), "iAnnee") + "=" + annee.ToString() + ")" + " AND " + "(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_millesime), "idEta") + "=" + etablissementId.ToString() + ")", "", "");
            // Year and site are expected to be unique. A second match is treated as corrupted data
            // rather than picking one of the rows.
            if (enregistrements.Count() > 1)
            {
                throw new Exception("plusieurs EtablissementMillesime trouvé(e)s.");
            }
            return enregistrements.FirstOrDefault();
        }
        ///<summary>
        /// Retourne une entité basée sur l'index spécifié. Si aucun enregistrement n'est trouvé, null est retourné.
        /// </summary>
        public EtablissementMillesime SelectUneEntite(int annee, long etablissementId)
        {
            return EnrToEntite(SelectUnEnregistrement(annee, etablissementId));
        }
        /// <summary>
        /// Recherche l'enregistrement correspondant à l'index spécifié de l'entité.
        /// </summary>
        /// <param name="entite">Entité contenant les données d'index à rechercher.</param>
        /// <param name="enCache">Lors de la sélection de l'enregistrement, indique true s'il faut seulement chercher dans la liste des enregistrements chargés ou false s'il faut le rechercher directement en base en utilisant le même curseur.</param>
        private BRIDATOEnrEtablissement_millesime SelectUnEnregistrementParIndex(EtablissementMillesime entite, bool enCache)
        {
            if (enCache == false)
            {
                // Queries the database, which also replaces the records held in memory.
                return SelectUnEnregistrement(entite.Annee, entite.EtablissementId);
            }
            // Searches only the records already loaded, so the result is null if recupAll or a
            // select has not run first.
            return enregistrements.FirstOrDefault(enr => entite.Annee == enr.iAnnee && entite.EtablissementId == enr.idEta);
        }
        /// <summary>
        /// Suppression de l'enregistrement spécifié.
        /// En cas d'erreur, une exception est retournée.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrEtablissement_millesime enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Suppression un enregistrement spécifié. Les clés primaires spécifiés Etablissement_millesime. Si l'enregistrement est partagé par d'autres tables dans la base de données, il n'y aura pas de suppression en cascade.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement spécifié.</param>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Keys that are not long are first selected into memory, and the base delete is then
            // called with the same key.
            if(!(clePrimaire is long)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>
        /// Suppression des enregistrements correspondant à la condition spécifiée.
        /// Attention, ce sont seulement les enregistrements correspondant à la table Etablissement_millesime qui seront supprimés
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            // The matching rows are selected before the delete, which gives the base the records
            // the condition targets.
            base.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>
        /// Suppression des enregistrements spécifiés.
        /// Attention, ce sont seulement les enregistrements correspondant à la table Etablissement_millesime qui seront supprimés.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrEtablissement_millesime[] enregistrements)
        {
            // An empty or null array counts as a success, and the base is not called.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        /// <summary>
        /// Suppression l'enregistrement correspondant à l'entité spécifiée.
        /// En cas d'erreur, une exception est retournée.
        /// </summary>
        public bool DeleteEnregistrement(EtablissementMillesime entite)
        {
            // Binds to the long overload, which deletes through a condition on the key.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_millesime), "idId") + "=" + id.ToString() + ")");
        }
        public bool DeleteParEtablissementId(long etablissementId)
        {
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_millesime), "idEta") + "=" + etablissementId.ToString() + ")");
        }
        public bool DeleteParEtablissementId(IEnumerable<long> idsLies)
        {
            // No ids means nothing to delete, and this is reported as success. It also avoids
            // building an empty "IN ()" clause.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }

            // Same comma-joined list as in the select: ",4,7" becomes "4,7".
            string strIds = "";
            foreach (long id in idsLies)
            {
                strIds += "," + id.ToString();
            }
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_millesime), "idEta") + " IN (" + strIds.Substring(1) + "))");
        }
        /// <summary>
        /// Retourne les noms et valeurs de chaque champ constituant le détail de l'index de l'entité spécifiée.
        /// En cas d'erreur, une exception est retournée.
        /// </summary>
        public string GetDetailsEntite(EtablissementMillesime entite)
        {
            // Always returns an empty string, so error messages that use it carry no detail about
            // the entity.
            return "";
        }
        /// <summary>
        /// Retourne les noms et valeurs de chaque champ constituant le détail de l'index de l'enregistrement spécifié.
        /// En cas d'erreur, une exception est retournée.
        /// </summary>
        public string GetDetailsEnr(BRIDATOEnrEtablissement_millesime enr)
        {
            // Always returns an empty string, just as for the entity above.
            return "";
        }

    }
}

/*
 * Converts EntrepriseMillesime entities to and from BRIDATOEnrEntreprise_millesime records, and
 * offers save, select and delete calls on top of BRIDATOTable. In EntiteToEnr the sign of the
 * entity Id picks the mode. A negative Id finds or creates the row by its (Millesime,
 * EntrepriseId) pair. Zero creates a row and fails if the pair already exists. A positive Id
 * updates that row and fails if another row holds the pair. Select methods first run a query that
 * fills the table's buffer, then read the results back through the sorted enregistrements
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableEntreprise_millesime : BRIDATOTable<BRIDATOEnrEntreprise_millesime>
    {
        #region constructeurs

        public BRIDATOTableEntreprise_millesime(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        public BRIDATOTableEntreprise_millesime(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEntreprise_millesime);
        }

        /// <summary>
        /// Hides the base property and returns the buffered rows sorted by ascending idId, so ids
        /// 9, 2, 5 come out as 2, 5, 9. Every method here that returns enregistrements inherits
        /// this order.
        /// </summary>
        public new BRIDATOEnrEntreprise_millesime[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// Saves through the base class, then sorts the returned records by idId. The entity
        /// overload further down calls this one, because an array of records matches it.
        /// </summary>
        public new virtual BRIDATOEnrEntreprise_millesime[] SauvegardeEnregistrements(BRIDATOEnrEntreprise_millesime[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// recupAll must run first so that the buffer holds every row before it is read.
        /// </summary>
        private BRIDATOEnrEntreprise_millesime[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }

        public EntrepriseMillesime[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Runs no query and converts whatever the last select or recupAll left in the buffer.
        /// </summary>
        public EntrepriseMillesime[] Entites { get { return EnrsToEntites(enregistrements); } }

        #endregion

        #region Conversion Enregistrement <-> Entité

        /// <summary>
        /// Id is copied only when it is zero or more. With a negative Id the record keeps the id it
        /// was found with, or 0 for a new row. The date setters can throw here on invalid text.
        /// </summary>
        private void CopieEntiteToEnr(EntrepriseMillesime entite, ref BRIDATOEnrEntreprise_millesime enr)
        {
            if (entite.Id >= 0) { enr.idId = entite.Id; }
            enr.iEffectif = entite.Effectif;
            enr.dDateDebCvae = entite.DateDebCvae;
            enr.dDateFinCvae = entite.DateFinCvae;
            enr.iMillesime = entite.Millesime;
            enr.idEnt = entite.EntrepriseId;
        }

        private static void CopieEnrToEntite(BRIDATOEnrEntreprise_millesime enr, ref EntrepriseMillesime entite)
        {
            entite.Id = enr.idId;
            entite.Effectif = enr.iEffectif;
            entite.DateDebCvae = enr.dDateDebCvae;
            entite.DateFinCvae = enr.dDateFinCvae;
            entite.Millesime = enr.iMillesime;
            entite.EntrepriseId = enr.idEnt;
        }

        /// <summary>
        /// Resolves a single entity against the database with a fresh query each time (enCache
        /// false). For example, Id -1 with Millesime 7 and EntrepriseId 42 reuses the existing row
        /// for that pair, say idId 15, and overwrites its values. If no such row exists, it starts
        /// a new record with idId 0.
        /// </summary>
        public BRIDATOEnrEntreprise_millesime EntiteToEnr(EntrepriseMillesime entite)
        {
            if (entite == null) { return null; }
            BRIDATOEnrEntreprise_millesime enr;
            if (entite.Id < 0)//On selectionne pour eviter les doublons
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null) { enr = new BRIDATOEnrEntreprise_millesime { idId = 0 }; }
                
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    throw new Exception(string.Format("EntrepriseMillesime déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EntrepriseMillesime avec ces valeurs", GetDetailsEnr(enr)));
                }
                enr = new BRIDATOEnrEntreprise_millesime { idId = 0 };
            }
            else
            {
                // A positive Id looks up the pair first. If the pair belongs to row 20 while the
                // entity says 15, that is a conflict. If no row has the pair, the row is loaded by
                // its primary key, so an existing row can move to a new pair. An unknown id
                // throws.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception(string.Format("EntrepriseMillesime déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EntrepriseMillesime avec ces valeurs", GetDetailsEnr(enr)));
                    }
                }
                else
                {
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                    {
                        throw new Exception(string.Format("EntrepriseMillesime inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EntrepriseMillesime avec ces valeurs", GetDetailsEntite(entite)));
                    }
                }
            }
			
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Batch form of the conversion. It loads every row once and then searches only that cache,
        /// not the database. Null entities are skipped, so the result can be shorter than the
        /// input.
        /// </summary>
        public BRIDATOEnrEntreprise_millesime[] EntiteToEnr(IEnumerable<EntrepriseMillesime> entites)
        {
            recupAll();
            var resultat = new List<BRIDATOEnrEntreprise_millesime>();
            foreach (var entite in entites)
            {
                if (entite != null)
                {
                    BRIDATOEnrEntreprise_millesime enr;
                    if (entite.Id < 0)//On selectionne pour eviter les doublons
                    {
                        // The cache is not updated with rows created earlier in this loop, so those
                        // new rows are searched in the result list as well.
                        enr = SelectUnEnregistrementParIndex(entite, true) ?? SelectNouveauParIndex(resultat, entite);
                        if (enr == null) { enr = new BRIDATOEnrEntreprise_millesime { idId = 0 }; }
                        
                    }
                    else if (entite.Id == 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true) ?? SelectNouveauParIndex(resultat, entite);
                        if (enr != null)
                        {
                            throw new Exception(string.Format("EntrepriseMillesime déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EntrepriseMillesime avec ces valeurs", GetDetailsEnr(enr)));
                        }
                        enr = new BRIDATOEnrEntreprise_millesime { idId = 0 };
                    }
                    else
                    {
                        // A match found in the cache or among new records must carry the same id
                        // as the entity. Otherwise two entities would end up sharing one pair.
                        enr = SelectUnEnregistrementParIndex(entite, true) ?? SelectNouveauParIndex(resultat, entite);
                        if (enr != null)
                        {
                            if (enr.idId != entite.Id)
                            {
                                throw new Exception(string.Format("EntrepriseMillesime déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EntrepriseMillesime avec ces valeurs", GetDetailsEnr(enr)));
                            }
                        }
                        else
                        {
                            // Looks the id up in the cached rows instead of querying by primary
                            // key.
                            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                            if (enr == null)
                            {
                                throw new Exception(string.Format("EntrepriseMillesime inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) EntrepriseMillesime avec ces valeurs", GetDetailsEntite(entite)));
                            }
                        }
                    }
									
                    CopieEntiteToEnr(entite, ref enr);
                    // If two entities resolve to the same record, it is added only once and the
                    // later entity's values win. For example, two entities with Id -1 and the same
                    // pair: the second finds the first one's new record through
                    // SelectNouveauParIndex. With Id 0 the second one throws instead.
                    if (!resultat.Contains(enr)) { resultat.Add(enr); }
                }
            }
            return resultat.ToArray();
        }

        /// <summary>
        /// Matches only unsaved records (idId 0) that have the entity's Millesime and EntrepriseId.
        /// </summary>
        private static BRIDATOEnrEntreprise_millesime SelectNouveauParIndex(IEnumerable<BRIDATOEnrEntreprise_millesime> enrs, EntrepriseMillesime entite)
        {
            return enrs.FirstOrDefault(enr => enr.idId == 0 && enr.iMillesime == entite.Millesime && enr.idEnt == entite.EntrepriseId);
        }

        /// <summary>
        /// A null record gives a null entity.
        /// </summary>
        public static EntrepriseMillesime EnrToEntite(BRIDATOEnrEntreprise_millesime enr)
        {
            if (enr == null) { return null; }
            var resultat = new EntrepriseMillesime();
            CopieEnrToEntite(enr, ref resultat);
            return resultat;
        }

        /// <summary>
        /// A null record becomes a null entry, so the output stays the same length as the input and
        /// in the same order.
        /// </summary>
        public static EntrepriseMillesime[] EnrsToEntites(IEnumerable<BRIDATOEnrEntreprise_millesime> enrs)
        {
            List<EntrepriseMillesime> resultat = new List<EntrepriseMillesime>();
            foreach (var enr in enrs)
            {
                EntrepriseMillesime entite;
                if (enr == null)
                {
                    entite = null;
                }
                else
                {
                    entite = new EntrepriseMillesime();
                    CopieEnrToEntite(enr, ref entite);
                }
                resultat.Add(entite);
            }
            return resultat.ToArray();
        }

        #endregion

        #region Sauvegarde

        /// <summary>
        /// Conflicts found by EntiteToEnr surface here as exceptions. The returned entity is
        /// rebuilt from the record the base save returns.
        /// </summary>
        public EntrepriseMillesime SauvegardeEnregistrement(EntrepriseMillesime entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Null entities are dropped during conversion. The saved entities come back in ascending
        /// idId order.
        /// </summary>
        public EntrepriseMillesime[] SauvegardeEnregistrements(IEnumerable<EntrepriseMillesime> entites)
        {
            var liste = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(liste));
        }

        #endregion

        #region Selections

        public EntrepriseMillesime SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Builds the condition from the column that ChampPourRequete gives for idEnt. An
        /// entrepriseId of 42 gives "(&lt;column&gt;=42)", and the matching rows come back sorted
        /// from the buffer.
        /// </summary>
        public BRIDATOEnrEntreprise_millesime[] SelectEnrsParEntrepriseId(Int64 entrepriseId)
        {
            SQLSelectEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise_millesime), "idEnt"), entrepriseId));
            return enregistrements;
        }

        public BRIDATOEnrEntreprise_millesime[] SelectEnrsParEntrepriseId(IEnumerable<Int64> idsLies)
        {
            // A null or empty list returns an empty array without running a query.
            if (idsLies == null || idsLies.Count() == 0) { return new BRIDATOEnrEntreprise_millesime[0]; }
            var ids = "";
            // Produces ",3,8" for ids 3 and 8. Substring(1) then removes the leading comma to give
            // the IN list "3,8".
            foreach (var item in idsLies) { ids += ("," + item.ToString()); }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise_millesime), "idEnt"), ids.Substring(1)));
            return enregistrements;
        }

        public EntrepriseMillesime[] SelectEntitesParEntrepriseId(IEnumerable<Int64> idsLies)
        {
            return EnrsToEntites(SelectEnrsParEntrepriseId(idsLies));
        }

        public EntrepriseMillesime[] SelectEntitesParEntrepriseId(Int64 entrepriseId)
        {
            return EnrsToEntites(SelectEnrsParEntrepriseId(entrepriseId));
        }

        public BRIDATOEnrEntreprise_millesime SelectUnEnregistrement(int millesime, Int64 entrepriseId)
        {
            SQLSelectEnregistrements(string.Format("({0}={1}) AND ({2}={3})",
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise_millesime), "iMillesime"), millesime,
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise_millesime), "idEnt"), entrepriseId               ));
            // Several rows for one pair throw. No row gives null.
            if (enregistrements.Count() > 1) { throw new Exception("plusieurs EntrepriseMillesime trouvé(e)s."); }
            return enregistrements.FirstOrDefault();
        }

        public EntrepriseMillesime SelectUneEntite(int millesime, Int64 entrepriseId)
        {
            return EnrToEntite(SelectUnEnregistrement(millesime, entrepriseId));
        }

        /// <summary>
        /// With enCache false, it queries the database, which replaces the buffer. With true, it
        /// only searches the current buffer, which must already be loaded.
        /// </summary>
        private BRIDATOEnrEntreprise_millesime SelectUnEnregistrementParIndex(EntrepriseMillesime entite, bool enCache)
        {
            if (!enCache) { return SelectUnEnregistrement(entite.Millesime, entite.EntrepriseId); }            
            return enregistrements.FirstOrDefault(enr => entite.Millesime == enr.iMillesime&&
                                                         entite.EntrepriseId == enr.idEnt );
        }
		
        #endregion

        #region Suppressions

        public override bool DeleteEnregistrement(BRIDATOEnrEntreprise_millesime enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is Int64)) { SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }   
        
        public override bool DeleteEnregistrements(string condition)
        {
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        
        public override bool DeleteEnregistrements(BRIDATOEnrEntreprise_millesime[] enregistrements)
        {
            // A null or empty array counts as success and never reaches the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }
        
        /// <summary>
        /// The entity must not be null. Deletion goes by its Id through the Int64 overload.
        /// </summary>
        public bool DeleteEnregistrement(EntrepriseMillesime entite)
        {
            return DeleteEnregistrement(entite.Id);
        }
        
        /// <summary>
        /// Deletes through a condition on the idId column, so it passes through the
        /// DeleteEnregistrements(string) override above.
        /// </summary>
        public bool DeleteEnregistrement(Int64 id)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise_millesime), "idId"), id));
        }

        /// <summary>
        /// Removes every millesime row that belongs to the given ENT_ID.
        /// </summary>
        public bool DeleteParEntrepriseId(Int64 entrepriseId)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise_millesime), "idEnt"), entrepriseId));
        }

        public bool DeleteParEntrepriseId(IEnumerable<Int64> idsLies)
        {
            // A null or empty list returns true without deleting anything. Otherwise the IN list
            // is built the same way as in SelectEnrsParEntrepriseId.
            if (idsLies == null || idsLies.Count() == 0) { return true; }
            var ids = "";
            foreach (var item in idsLies) { ids += ("," + item.ToString()); }
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise_millesime), "idEnt"), ids.Substring(1)));
        }
        #endregion

        #region Détails

        public string GetDetailsEntite(EntrepriseMillesime entite)
        {
            return "";
        }

        public string GetDetailsEnr(BRIDATOEnrEntreprise_millesime enr)
        {
            return "";
        }
		
        #endregion
 
    }
}

/*
 * Loads, converts, saves and deletes COORDS_BANCAIRES_SPEC records through the BRIDATOTable base
 * and exchanges them with CoordsBancairesSpec entities. Reads return the base records sorted by
 * idId, and EnrToEntite or EnrsToEntites copy them into new entities. EntiteToEnr goes the other
 * way: it picks or creates a record from the sign of the entity's Id, then copies the fields
 * across. Saves run entity to record, then the base save, then record back to a new entity.
 * Deletes by condition select the matching rows before calling the base delete, and the DSN_ID
 * methods build their filters on the idDsn field.
 */
namespace SoltaZa.Contexte.Dossier
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BRIDATO.SQL;
    using SoltaZa.Entites.Dossier;

    public class BRIDATOTableCoords_bancaires_spec : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCoords_bancaires_spec>
    {
        /// <summary>
        /// A call with one argument binds to this constructor rather than to the one with the
        /// optional parameter. Both pass false to the base.
        /// </summary>
        public BRIDATOTableCoords_bancaires_spec(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false) // par défaut bchargeuneligne=false
        {
        }

        public BRIDATOTableCoords_bancaires_spec(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive) // par défaut bchargeuneligne=false
        {
        }

        /// <summary>
        /// Tells the base table which record type to build; pairs with the record's
        /// getTypeBRIDATOTable.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCoords_bancaires_spec);
        }


        /// <summary>
        /// Enregistrements de la table.
        /// </summary>
        public new BRIDATOEnrCoords_bancaires_spec[] enregistrements
        {
            // Hides the base property. Each read builds a new array sorted ascending by idId, but
            // code that reaches the property through the base type gets the base property instead.
            get =>
                base.enregistrements.OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Sauvegarde des enregistrements
        /// </summary>
        /// <param name="enrs">enregistrements à sauvegarder</param>
        /// <returns>les enregistrements sauvegardés</returns>
        public virtual BRIDATOEnrCoords_bancaires_spec[] SauvegardeEnregistrements(BRIDATOEnrCoords_bancaires_spec[] enrs)
        {
            // The entity overload of SauvegardeEnregistrements resolves to this one. Saved records
            // come back sorted by idId, not in input order.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Runs recupAll, then returns the sorted view of the table's records.
        /// </summary>
        private BRIDATOEnrCoords_bancaires_spec[] RecupererTous()
        {
            this.recupAll();
            return enregistrements;
        }

        public CoordsBancairesSpec[] RecupererToutesEntites()
        {
            return (EnrsToEntites(RecupererTous()));
        }
        /// <summary>
        /// Converts whatever records the table holds at that moment, without calling recupAll or a
        /// select first.
        /// </summary>
        public CoordsBancairesSpec[] Entites { get => (EnrsToEntites(enregistrements)); }


        /// <summary>
        /// An Id below zero is not copied, so a new record created for it keeps idId 0. The other
        /// four fields are always overwritten, and null strings become "" through the record
        /// setters.
        /// </summary>
        private void CopieEntiteToEnr(CoordsBancairesSpec entite, ref BRIDATOEnrCoords_bancaires_spec enr)
        {
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.idDsn = entite.DsnId;
            enr.sTypeUsage = entite.TypeUsage;
            enr.sBic = entite.Bic;
            enr.sIban = entite.Iban;

        }

        /// <summary>
        /// Copies idId back as well, so after a save the entity carries the record's id.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrCoords_bancaires_spec enr, ref CoordsBancairesSpec entite)
        {
            entite.Id = enr.idId;
            entite.DsnId = enr.idDsn;
            entite.TypeUsage = enr.sTypeUsage;
            entite.Bic = enr.sBic;
            entite.Iban = enr.sIban;

        }

        /// <summary>
        /// The branches follow the Id sign. Below zero reuses an index match or creates a record.
        /// Zero must not match the index and creates a record. Above zero needs either an index
        /// match with the same id or an existing row by primary key; otherwise an exception is
        /// thrown.
        /// </summary>
        public BRIDATOEnrCoords_bancaires_spec EntiteToEnr(CoordsBancairesSpec entite)
        {
            if (entite == null)
                return (null);
            BRIDATOEnrCoords_bancaires_spec retEnr;
            // SelectUnEnregistrementParIndex in this class always returns null, so here Id < 0 and
            // Id == 0 always create a new record. Example: Id -5 gives a new record whose idId
            // stays 0, while Id 42 loads row 42 and overwrites its fields.
            if (entite.Id < 0)
            {
                // Si Id < 0 Recherche d'abord par index (liés)
                retEnr = SelectUnEnregistrementParIndex(entite);
                // Si inexistant => création
                retEnr = retEnr ?? new BRIDATOEnrCoords_bancaires_spec { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                // Id 0 asks for a new row, so any index match counts as a duplicate.
                retEnr = SelectUnEnregistrementParIndex(entite);
                // Si existant => Erreur
                if (retEnr != null)
                    throw new Exception("CoordsBancairesSpec déjà existant(e) " + GetDetailsEnr(retEnr) + Environment.NewLine + "Impossible de créer un(e) CoordsBancairesSpec avec ces valeurs");

                // Si inexistant => création
                retEnr = new BRIDATOEnrCoords_bancaires_spec { idId = 0 };
            }
            else
            {
                // Si Id > 0 Recherche par index
                retEnr = SelectUnEnregistrementParIndex(entite);
                // Si existant mais id différents => Erreur
                if (retEnr != null)
                {
                    // An index match carrying another id means a different row already holds these
                    // values.
                    if (retEnr.idId != entite.Id)
                        throw new Exception("CoordsBancairesSpec déjà existant(e) " + GetDetailsEnr(retEnr) + Environment.NewLine + "Impossible de créer un(e) CoordsBancairesSpec avec ces valeurs");
                }
                else
                {
                    // Si inexistant => Erreur
                    retEnr = SelectUnEnregistrement(entite.Id);
                    // For Id 42 with no row 42, this throws. GetDetailsEntite returns "", so the
                    // message contains no field values.
                    if (retEnr == null)
                        throw new Exception("CoordsBancairesSpec inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) CoordsBancairesSpec avec ces valeurs");
                }
            }
            // The record from every branch is filled in place; nothing reaches the database until
            // a save method receives it.
            CopieEntiteToEnr(entite, ref retEnr);
            return (retEnr);
        }


        /// <summary>
        /// Unlike the single-entity overload, this calls recupAll once before the loop and passes
        /// true to the index lookup.
        /// </summary>
        public BRIDATOEnrCoords_bancaires_spec[] EntiteToEnr(IEnumerable<CoordsBancairesSpec> entites)
        {
            this.recupAll();
            var retEnrs = new List<BRIDATOEnrCoords_bancaires_spec>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and its
                // positions may not line up with it.
                if (entite == null)
                    continue;
                BRIDATOEnrCoords_bancaires_spec retEnr;
                if (entite.Id < 0)
                {
                    // Si Id < 0 Recherche d'abord par index (liés)
                    retEnr = SelectUnEnregistrementParIndex(entite, true);
                    // Si inexistant => création
                    retEnr = retEnr ?? new BRIDATOEnrCoords_bancaires_spec { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    retEnr = SelectUnEnregistrementParIndex(entite, true);
                    // Si existant => Erreur
                    if (retEnr != null)
                        throw new Exception("CoordsBancairesSpec déjà existant(e) " + GetDetailsEnr(retEnr) + Environment.NewLine + "Impossible de créer un(e) CoordsBancairesSpec avec ces valeurs");

                    // Si inexistant => création
                    retEnr = new BRIDATOEnrCoords_bancaires_spec { idId = 0 };
                }
                else
                {
                    // Si Id > 0 Recherche par index
                    retEnr = SelectUnEnregistrementParIndex(entite, true);
                    // Si existant mais id différents => Erreur
                    if (retEnr != null)
                    {
                        if (retEnr.idId != entite.Id)
                            throw new Exception("CoordsBancairesSpec déjà existant(e) " + GetDetailsEnr(retEnr) + Environment.NewLine + "Impossible de créer un(e) CoordsBancairesSpec avec ces valeurs");
                    }
                    else
                    {
                        // Si inexistant => Erreur
                        retEnr = SelectUnEnregistrement(entite.Id);
                        if (retEnr == null)
                            throw new Exception("CoordsBancairesSpec inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) CoordsBancairesSpec avec ces valeurs");
                    }
                }
                // An exception for any entity stops the loop, and nothing is returned for the
                // entities handled before it.
                CopieEntiteToEnr(entite, ref retEnr);
                retEnrs.Add(retEnr);
            }
            return (retEnrs.ToArray());
        }

        /// <summary>
        /// null in gives null out. Otherwise a new entity is filled from the record.
        /// </summary>
        public static CoordsBancairesSpec EnrToEntite(BRIDATOEnrCoords_bancaires_spec enr)
        {
            if (enr == null)
                return (null);
            var retEntite = new CoordsBancairesSpec();
            CopieEnrToEntite(enr, ref retEntite);
            return (retEntite);
        }

        /// <summary>
        /// Keeps nulls in place: records [r1, null] give [entity1, null], the same length as the
        /// input.
        /// </summary>
        public static CoordsBancairesSpec[] EnrsToEntites(IEnumerable<BRIDATOEnrCoords_bancaires_spec> enrs)
        {
            var retEntites = new List<CoordsBancairesSpec>();
            foreach (var enr in enrs)
            {
                var retEntite = enr == null ? null : new CoordsBancairesSpec();
                if (enr != null)
                    CopieEnrToEntite(enr, ref retEntite);
                retEntites.Add(retEntite);
            }
            return (retEntites.ToArray());
        }


        /// <summary>
        /// Sauvegarde l'enregistrement donné (insertion si id=0 sinon modification correspondante)
        /// </summary>
        /// <param name="entite">enregistrement à sauvegarder</param>
        /// <returns>l'enregistrement sauvegardé</returns>
        public CoordsBancairesSpec SauvegardeEnregistrement(CoordsBancairesSpec entite)
        {
            // null is rejected here because EntiteToEnr would turn it into a null record.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Entity to record by the Id rules, base save of that record, then a new entity built
            // from the saved record.
            return (EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite))));
        }

        /// <summary>
        /// Sauvegarde des enregistrements donnés (insertion si id=0 sinon modification correspondante)
        /// </summary>
        /// <param name="entites">enregistrements à sauvegarder</param>
        /// <returns>les enregistrements sauvegardés</returns>
        public CoordsBancairesSpec[] SauvegardeEnregistrements(IEnumerable<CoordsBancairesSpec> entites)
        {
            // Null entities are dropped before saving. The result follows idId order through the
            // array overload.
            var enrs = EntiteToEnr(entites);
            return (EnrsToEntites(SauvegardeEnregistrements(enrs)));
        }

        public CoordsBancairesSpec SelectUneEntite(object clePrimaire)
        {
            return (EnrToEntite(SelectUnEnregistrement(clePrimaire)));
        }


        /// <summary>
        /// Sélection des enregistrements concerné par le filtre donné.
        /// </summary>
        /// <param name="dsnId">param</param>
        public BRIDATOEnrCoords_bancaires_spec[] SelectEnrsParDsnId(long dsnId)
        {
            // Example: dsnId 12 gives the filter "(<idDsn field>=12)". After the select, the
            // method returns the sorted enregistrements view.
            this.SQLSelectEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCoords_bancaires_spec), "idDsn"), dsnId), "", "");
            return (enregistrements);
        }
        /// <summary>
        /// Sélection des enregistrements concerné par le filtre donné.
        /// </summary>
        /// <param name="idsLies">Ids Liés</param>
        public BRIDATOEnrCoords_bancaires_spec[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
        {
            // Null or empty input returns an empty array without any select. The sequence is
            // enumerated twice, once by Count and once by the loop.
            if (idsLies == null || idsLies.Count() == 0)
                return (new BRIDATOEnrCoords_bancaires_spec[0]);
            string sIds = "";
            foreach (var id in idsLies)
                sIds += "," + id.ToString();
            // Each id is prefixed with a comma, and Substring(1) removes the first one. Ids 3 and
            // 7 give ",3,7", then "3,7", so the filter is "(<idDsn field> IN (3,7))".
            this.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCoords_bancaires_spec), "idDsn"), sIds.Substring(1)), "", "");
            return (enregistrements);
        }

        public CoordsBancairesSpec[] SelectEntitesParDsnId(IEnumerable<long> idsLies)
        {
            return (EnrsToEntites(SelectEnrsParDsnId(idsLies)));
        }

        public CoordsBancairesSpec[] SelectEntitesParDsnId(long dsnId)
        {
            return (EnrsToEntites(SelectEnrsParDsnId(dsnId)));
        }

        /// <summary>
        /// Only delegates to the base.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrCoords_bancaires_spec enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// A long key goes straight to the base delete. Any other key type is first loaded with
        /// SelectUnEnregistrement.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // besoin d'un enregistrement pour les fkeys 
            if (!(clePrimaire is long))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// The condition string is run first as a select, then passed unchanged to the base delete.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            // besoin d'un enregistrement pour les fkeys et les historisations
            this.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>
        /// Null or empty input returns true without reaching the base.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrCoords_bancaires_spec[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0)
                return (true);
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'enregistrement, ayant l'entité donnée pour valeur.
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public bool DeleteEnregistrement(CoordsBancairesSpec entite)
        {
            // entite.Id is a long, so this calls DeleteEnregistrement(long), which deletes through
            // an idId condition. A null entite throws.
            return (DeleteEnregistrement(entite.Id));
        }

        public bool DeleteEnregistrement(long id)
        {
            // Builds "(<idId field>=id)" and goes through DeleteEnregistrements(string), which
            // selects before deleting.
            return (DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCoords_bancaires_spec), "idId"), id)));
        }
        
        public bool DeleteParDsnId(long dsnId)
        {
            return (DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCoords_bancaires_spec), "idDsn"), dsnId)));
        }

        /// <summary>
        /// Uses the same comma-joined IN list as SelectEnrsParDsnId. Null or empty input returns
        /// true and deletes nothing.
        /// </summary>
        public bool DeleteParDsnId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
                return (true);
            string sIds = "";
            foreach (var id in idsLies)
                sIds += "," + id.ToString();
            return (DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCoords_bancaires_spec), "idDsn"), sIds.Substring(1))));
        }

        /// <summary>
        /// Always returns "", so the exception messages in EntiteToEnr carry no entity details.
        /// </summary>
        public string GetDetailsEntite(CoordsBancairesSpec entite)
        {
            string sRes = "";
            return (sRes);
        }

        /// <summary>
        /// Always returns "" as well, so the duplicate messages name no existing record.
        /// </summary>
        public string GetDetailsEnr(BRIDATOEnrCoords_bancaires_spec enr)
        {
            string sRes = "";

            return (sRes);
        }


        #region .. Index ..

        /// <summary>
        /// Sélection d'un enregistrement par l'index.
        /// </summary>
        private BRIDATOEnrCoords_bancaires_spec SelectUnEnregistrementParIndex(CoordsBancairesSpec entite, bool enCache = false)
        {
            // No index lookup exists for this table: every caller gets null, whatever enCache is.
            return (null);
        }
        #endregion

    }
}

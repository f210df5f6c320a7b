/*
 * Loads, converts, saves and deletes BRIDATOEnrCotisation_agregee records and exchanges them with
 * CotisationAgregee entities. It follows the same Id-sign rules, idId-sorted views and
 * select-then-delete pattern as BRIDATOTableCoords_bancaires_spec. What it adds is
 * copiePropSaisie, passed from the save methods through EntiteToEnr into CopieEntiteToEnr. When it
 * is true, each Saisi amount is stored only if it differs from the matching Calc amount; when it
 * is false, the record's Saisi amounts are left untouched. Selects and deletes by link filter on
 * idBc, which is filled from BordereauCotisationId.
 */
namespace SoltaZa.Contexte.Dossier
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using BRIDATO.SQL;

    using SoltaZa.Entites.Dossier;

    public class BRIDATOTableCotisation_agregee : BRIDATOTable<BRIDATOEnrCotisation_agregee>
    {
        /// <summary>
        /// A call with one argument binds to this constructor rather than to the one with the
        /// optional parameter. Both pass false to the base.
        /// </summary>
        public BRIDATOTableCotisation_agregee(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false) // par défaut bchargeuneligne=false
        {
        }

        public BRIDATOTableCotisation_agregee(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive) // par défaut bchargeuneligne=false
        {
        }

        /// <summary>
        /// Tells the base table which record type to build.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCotisation_agregee);
        }

        /// <summary>
        /// Public here and always returns null. As a result, EntiteToEnr never finds an index
        /// match: Id &lt; 0 and Id == 0 always create a new record, and Id &gt; 0 always falls
        /// through to SelectUnEnregistrement.
        /// </summary>
        public BRIDATOEnrCotisation_agregee SelectUnEnregistrementParIndex(CotisationAgregee entite, bool b)
        {
            return null;
        }

        /// <summary>
        /// Enregistrements de la table.
        /// </summary>
        public new BRIDATOEnrCotisation_agregee[] enregistrements
        {
            // Hides the base property. Each read returns a new array sorted ascending by idId.
            get => base.enregistrements.OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Sauvegarde des enregistrements
        /// </summary>
        /// <param name="enrs">enregistrements à sauvegarder</param>
        /// <returns>les enregistrements sauvegardés</returns>
        public virtual BRIDATOEnrCotisation_agregee[] SauvegardeEnregistrements(BRIDATOEnrCotisation_agregee[] enrs)
        {
            // The entity overload of SauvegardeEnregistrements resolves here. Results are sorted
            // by idId rather than kept in input order.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Runs recupAll, then returns the sorted view.
        /// </summary>
        private BRIDATOEnrCotisation_agregee[] RecupererTous()
        {
            this.recupAll();
            return enregistrements;
        }

        public CotisationAgregee[] RecupererToutesEntites()
        {
            return (EnrsToEntites(RecupererTous()));
        }
        /// <summary>
        /// Converts the records currently held, without calling recupAll or a select first.
        /// </summary>
        public CotisationAgregee[] Entites { get => (EnrsToEntites(enregistrements)); }

        /// <summary>
        /// Copies Id only when it is zero or more. The Calc amounts, codes, rate, order, idBc and
        /// IdCrmReg are always copied; the Saisi amounts depend on copiePropSaisie.
        /// </summary>
        private void CopieEntiteToEnr(CotisationAgregee entite, ref BRIDATOEnrCotisation_agregee enr, bool copiePropSaisie)
        {
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.sInsee = entite.Insee;
            enr.rAssMontantCalc = entite.AssMontantCalc;
            if (copiePropSaisie)
            {
                // A Saisi amount equal to the Calc amount is stored as null. With AssMontantCalc
                // 100, a Saisi of 100 stores null and a Saisi of 120 stores 120. When
                // copiePropSaisie is false, rAssMontantSaisi keeps whatever the record already
                // had.
                enr.rAssMontantSaisi = entite.AssMontantSaisiEnr.HasValue && entite.AssMontantSaisiEnr.Value != entite.AssMontantCalc ? entite.AssMontantSaisiEnr : null;
            }
            enr.rCotMontantCalc = entite.CotMontantCalc;
            if (copiePropSaisie)
            {
                // Same rule for CotMontantSaisiEnr against CotMontantCalc: a null or equal value
                // stores null in rCotMontantSaisi.
                enr.rCotMontantSaisi = entite.CotMontantSaisiEnr.HasValue && entite.CotMontantSaisiEnr.Value != entite.CotMontantCalc ? entite.CotMontantSaisiEnr : null;
            }
            enr.sAssQual = entite.AssQual;
            enr.sCode = entite.Code;
            // CotTaux goes into rCotTauxCalc. BordereauCotisationId goes into idBc, the field the
            // link selects and deletes below filter on.
            enr.rCotTauxCalc = entite.CotTaux;
            enr.idBc = entite.BordereauCotisationId;
            enr.iOrdre = entite.Ordre;
            enr.rTauxDecl = entite.TauxDeclare;
            enr.sIdCrmReg = entite.IdCrmReg;

        }

        /// <summary>
        /// Saisi amounts are copied back exactly as stored, so after a save with copiePropSaisie
        /// true, a Saisi equal to its Calc amount comes back null.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrCotisation_agregee enr, ref CotisationAgregee entite)
        {
            entite.Id = enr.idId;
            entite.Insee = enr.sInsee;
            entite.AssMontantCalc = enr.rAssMontantCalc;
            entite.AssMontantSaisiEnr = enr.rAssMontantSaisi;
            entite.CotMontantCalc = enr.rCotMontantCalc;
            entite.CotMontantSaisiEnr = enr.rCotMontantSaisi;
            entite.AssQual = enr.sAssQual;
            entite.Code = enr.sCode;
            entite.CotTaux = enr.rCotTauxCalc;
            entite.BordereauCotisationId = enr.idBc;
            entite.Ordre = enr.iOrdre;
            entite.TauxDeclare = enr.rTauxDecl;
            entite.IdCrmReg = enr.sIdCrmReg;

        }

        /// <summary>
        /// The branches follow the Id sign. Below zero reuses an index match or creates a record.
        /// Zero rejects an index match and creates a record. Above zero needs an index match with
        /// the same id or an existing row by primary key. copiePropSaisie is passed on unchanged.
        /// </summary>
        public BRIDATOEnrCotisation_agregee EntiteToEnr(CotisationAgregee entite, bool copiePropSaisie)
        {
            if (entite == null)
                return (null);
            BRIDATOEnrCotisation_agregee retEnr;
            // Example: Id -3 gives a new record whose idId stays 0 because CopieEntiteToEnr skips
            // negative ids, while Id 15 loads row 15 and overwrites its fields.
            if (entite.Id < 0)
            {
                // Si Id < 0 Recherche d'abord par index (liés)
                retEnr = SelectUnEnregistrementParIndex(entite, false);
                // Si inexistant => création
                retEnr = retEnr ?? new BRIDATOEnrCotisation_agregee { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                // Id 0 asks for a new row, so an index match would be a duplicate.
                retEnr = SelectUnEnregistrementParIndex(entite, false);
                // Si existant => Erreur
                if (retEnr != null)
                    throw new Exception("CotisationAgregee déjà existant(e) " + GetDetailsEnr(retEnr) + Environment.NewLine + "Impossible de créer un(e) CotisationAgregee avec ces valeurs");

                // Si inexistant => création
                retEnr = new BRIDATOEnrCotisation_agregee { idId = 0 };
            }
            else
            {
                // Si Id > 0 Recherche par index
                retEnr = SelectUnEnregistrementParIndex(entite, false);
                // Si existant mais id différents => Erreur
                if (retEnr != null)
                {
                    // An index match with another id means a different row already holds these
                    // values.
                    if (retEnr.idId != entite.Id)
                        throw new Exception("CotisationAgregee déjà existant(e) " + GetDetailsEnr(retEnr) + Environment.NewLine + "Impossible de créer un(e) CotisationAgregee avec ces valeurs");
                }
                else
                {
                    // Si inexistant => Erreur
                    retEnr = SelectUnEnregistrement(entite.Id);
                    // GetDetailsEntite returns "", so this message names no values.
                    if (retEnr == null)
                        throw new Exception("CotisationAgregee inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) CotisationAgregee avec ces valeurs");
                }
            }
            // The chosen record is changed in place; nothing reaches the database until a save
            // method receives it.
            CopieEntiteToEnr(entite, ref retEnr, copiePropSaisie);
            return (retEnr);
        }


        /// <summary>
        /// Calls recupAll once before the loop and passes true to the index lookup; the
        /// single-entity overload does neither.
        /// </summary>
        public BRIDATOEnrCotisation_agregee[] EntiteToEnr(IEnumerable<CotisationAgregee> entites, bool copiePropSaisie)
        {
            this.recupAll();
            var retEnrs = new List<BRIDATOEnrCotisation_agregee>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so output positions need not match input positions.
                if (entite == null)
                    continue;
                BRIDATOEnrCotisation_agregee retEnr;
                if (entite.Id < 0)
                {
                    // Si Id < 0 Recherche d'abord par index (liés)
                    retEnr = SelectUnEnregistrementParIndex(entite, true);
                    // Si inexistant => création
                    retEnr = retEnr ?? new BRIDATOEnrCotisation_agregee { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    retEnr = SelectUnEnregistrementParIndex(entite, true);
                    // Si existant => Erreur
                    if (retEnr != null)
                        throw new Exception("CotisationAgregee déjà existant(e) " + GetDetailsEnr(retEnr) + Environment.NewLine + "Impossible de créer un(e) CotisationAgregee avec ces valeurs");

                    // Si inexistant => création
                    retEnr = new BRIDATOEnrCotisation_agregee { idId = 0 };
                }
                else
                {
                    // Si Id > 0 Recherche par index
                    retEnr = SelectUnEnregistrementParIndex(entite, true);
                    // Si existant mais id différents => Erreur
                    if (retEnr != null)
                    {
                        if (retEnr.idId != entite.Id)
                            throw new Exception("CotisationAgregee déjà existant(e) " + GetDetailsEnr(retEnr) + Environment.NewLine + "Impossible de créer un(e) CotisationAgregee avec ces valeurs");
                    }
                    else
                    {
                        // Si inexistant => Erreur
                        retEnr = SelectUnEnregistrement(entite.Id);
                        if (retEnr == null)
                            throw new Exception("CotisationAgregee inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) CotisationAgregee avec ces valeurs");
                    }
                }
                // The same copiePropSaisie applies to every entity in the batch. An exception for
                // any entity stops the loop with no result returned.
                CopieEntiteToEnr(entite, ref retEnr, copiePropSaisie);
                retEnrs.Add(retEnr);
            }
            return (retEnrs.ToArray());
        }

        /// <summary>
        /// null in gives null out. Otherwise a new entity is filled from the record.
        /// </summary>
        public static CotisationAgregee EnrToEntite(BRIDATOEnrCotisation_agregee enr)
        {
            if (enr == null)
                return (null);
            var retEntite = new CotisationAgregee();
            CopieEnrToEntite(enr, ref retEntite);
            return (retEntite);
        }

        /// <summary>
        /// Null records give null entries: [r1, null] becomes [entity1, null].
        /// </summary>
        public static CotisationAgregee[] EnrsToEntites(IEnumerable<BRIDATOEnrCotisation_agregee> enrs)
        {
            var retEntites = new List<CotisationAgregee>();
            foreach (var enr in enrs)
            {
                var retEntite = enr == null ? null : new CotisationAgregee();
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
        public CotisationAgregee SauvegardeEnregistrement(CotisationAgregee entite, bool copiePropSaisie)
        {
            // null is rejected first because EntiteToEnr would turn it into a null record.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Entity to record with the copiePropSaisie rule, base save, then a new entity from
            // the saved record.
            return (EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie))));
        }

        /// <summary>
        /// Sauvegarde des enregistrements donnés (insertion si id=0 sinon modification correspondante)
        /// </summary>
        /// <param name="entites">enregistrements à sauvegarder</param>
        /// <returns>les enregistrements sauvegardés</returns>
        public CotisationAgregee[] SauvegardeEnregistrements(IEnumerable<CotisationAgregee> entites, bool copiePropSaisie)
        {
            // Nulls are dropped. The result follows idId order through the array overload, not
            // input order.
            var enrs = EntiteToEnr(entites, copiePropSaisie);
            return (EnrsToEntites(SauvegardeEnregistrements(enrs)));
        }

        public CotisationAgregee SelectUneEntite(object clePrimaire)
        {
            return (EnrToEntite(SelectUnEnregistrement(clePrimaire)));
        }


        /// <summary>
        /// Sélection des enregistrements concerné par le filtre donné.
        /// </summary>
        /// <param name="bordereauCotisationId">param</param>
        public BRIDATOEnrCotisation_agregee[] SelectEnrsParBordereauCotisationId(long bordereauCotisationId)
        {
            // Example: bordereauCotisationId 8 gives "(<idBc field>=8)". After the select, the
            // sorted enregistrements view is returned.
            this.SQLSelectEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCotisation_agregee), "idBc"), bordereauCotisationId), "", "");
            return (enregistrements);
        }
        /// <summary>
        /// Sélection des enregistrements concerné par le filtre donné.
        /// </summary>
        /// <param name="idsLies">Ids Liés</param>
        public BRIDATOEnrCotisation_agregee[] SelectEnrsParBordereauCotisationId(IEnumerable<long> idsLies)
        {
            // Null or empty input returns an empty array without any select.
            if (idsLies == null || idsLies.Count() == 0)
                return (new BRIDATOEnrCotisation_agregee[0]);
            string sIds = "";
            foreach (var id in idsLies)
                sIds += "," + id.ToString();
            // Ids 4 and 9 become ",4,9", then "4,9" after Substring(1), giving "(<idBc field> IN
            // (4,9))".
            this.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCotisation_agregee), "idBc"), sIds.Substring(1)), "", "");
            return (enregistrements);
        }

        public CotisationAgregee[] SelectEntitesParBordereauCotisationId(IEnumerable<long> idsLies)
        {
            return (EnrsToEntites(SelectEnrsParBordereauCotisationId(idsLies)));
        }

        public CotisationAgregee[] SelectEntitesParBordereauCotisationId(long bordereauCotisationId)
        {
            return (EnrsToEntites(SelectEnrsParBordereauCotisationId(bordereauCotisationId)));
        }

        /// <summary>
        /// Only delegates to the base.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrCotisation_agregee enregistrement)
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
        /// The condition is run first as a select, then passed unchanged to the base delete.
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
        public override bool DeleteEnregistrements(BRIDATOEnrCotisation_agregee[] enregistrements)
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
        public bool DeleteEnregistrement(CotisationAgregee entite)
        {
            // entite.Id is a long, so this resolves to DeleteEnregistrement(long) and deletes
            // through an idId condition. A null entite throws.
            return (DeleteEnregistrement(entite.Id));
        }

        public bool DeleteEnregistrement(long id)
        {
            // Builds "(<idId field>=id)" and goes through the select-then-delete path.
            return (DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCotisation_agregee), "idId"), id)));
        }
        
        /// <summary>
        /// Deletes every record whose idBc equals the given value, through the select-then-delete
        /// path.
        /// </summary>
        public bool DeleteParBordereauCotisationId(long bordereauCotisationId)
        {
            return (DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCotisation_agregee), "idBc"), bordereauCotisationId)));
        }

        /// <summary>
        /// Null or empty input returns true and deletes nothing. Otherwise the ids are comma-joined
        /// into an IN filter, as in SelectEnrsParBordereauCotisationId.
        /// </summary>
        public bool DeleteParBordereauCotisationId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
                return (true);
            string sIds = "";
            foreach (var id in idsLies)
                sIds += "," + id.ToString();
            return (DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCotisation_agregee), "idBc"), sIds.Substring(1))));
        }

        /// <summary>
        /// Always returns "", so the EntiteToEnr exception messages carry no entity details.
        /// </summary>
        public string GetDetailsEntite(CotisationAgregee entite)
        {
            string sRes = "";
            return (sRes);
        }

        /// <summary>
        /// Always returns "" too, so the duplicate messages name no existing record.
        /// </summary>
        public string GetDetailsEnr(BRIDATOEnrCotisation_agregee enr)
        {
            string sRes = "";

            return (sRes);
        }


    }
}

/*
 * Converts between CONTRAT_CAISSE records and ContratCaisse entities and runs reads, saves and
 * deletes against that table. Reads build a SQL condition from a property's query column, run it
 * with SQLSelectEnregistrements, then read the loaded rows back through the enregistrements
 * property, which sorts them by idId, and copy them into entities with EnrsToEntites. Saves go
 * through EntiteToEnr, which looks up the existing record by the business key (establishment,
 * caisse, reference, entite, type pop), uses the entity Id to decide whether to reuse, create or
 * refuse, and then copies the entity onto the record before the base save. The batch form loads
 * the whole table once with recupAll and matches in memory, so enregistrements must keep holding
 * the full table for the whole loop.
 */
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{

    /// <summary>
	/// Classe encapsulant la table CONTRAT_CAISSE pour le stockage en base de donnees SQL
	/// </summary>
	public class BRIDATOTableContrat_caisse : BRIDATOTable<BRIDATOEnrContrat_caisse>
    {
        public BRIDATOTableContrat_caisse(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// A call that passes only the connection binds to the first constructor under C# overload
        /// rules; this one is chosen only when barchive is given.
        /// </summary>
        public BRIDATOTableContrat_caisse(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrContrat_caisse);
        }

        public BRIDATOEnrContrat_caisse[] enregistrements
        {
            get
            {
                // Every read in this class returns through this property, so results come back in
                // ascending idId order, with new records (idId 0) first.
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        public virtual BRIDATOEnrContrat_caisse[] SauvegardeEnregistrements(BRIDATOEnrContrat_caisse[] enrs)
        {
            // The saved records are returned sorted by idId, not in the order they were passed in.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        private BRIDATOEnrContrat_caisse[] RecupererTous()
        {
            // recupAll loads every row before the sorted read, so the result covers the whole
            // table.
            recupAll();
            return enregistrements;
        }

        public ContratCaisse[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        public ContratCaisse[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        #region etablissementId

        public BRIDATOEnrContrat_caisse[] SelectEnrsParEtablissementId(long etablissementId)
        {
            // Builds a single equality condition, for example establishment 5 gives "(col=5)",
            // where col is the query column that ChampPourRequete returns for idEta.
            base.SQLSelectEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idEta"), etablissementId), "", "");
            return enregistrements;
        }

        public BRIDATOEnrContrat_caisse[] SelectEnrsParEtablissementId(IEnumerable<long> idsLies)
        {
            // The empty case must return before the list is built, because Substring(1) on an
            // empty string throws ArgumentOutOfRangeException.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrContrat_caisse[0];

            string stringValeur = "";
            foreach (long idLie in idsLies)
            {
                stringValeur += "," + idLie;
            }

            // For ids {3, 7} the loop builds ",3,7", Substring(1) drops the leading comma, and the
            // condition becomes "(col IN (3,7))".
            base.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idEta"), stringValeur.Substring(1)), "", "");
            return enregistrements;
        }


        public ContratCaisse[] SelectEntitesParEtablissementId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(idsLies));
        }
        public ContratCaisse[] SelectEntitesParEtablissementId(long etablissementId)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(etablissementId));
        }
        #endregion
        #region caisseId

        public BRIDATOEnrContrat_caisse[] SelectEnrsParCaisseId(long caisseId)
        {
            // Same single-value condition as the establishment lookup, on the idCai column.
            base.SQLSelectEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idCai"), caisseId), "", "");
            return enregistrements;
        }

        public BRIDATOEnrContrat_caisse[] SelectEnrsParCaisseId(IEnumerable<long> idsLies)
        {
            // Same empty guard as the establishment list: it keeps Substring(1) from running on an
            // empty string.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrContrat_caisse[0];

            string stringValeur = "";
            foreach (long idLie in idsLies)
            {
                stringValeur += "," + idLie;
            }

            base.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idCai"), stringValeur.Substring(1)), "", "");
            return enregistrements;
        }


        public ContratCaisse[] SelectEntitesParCaisseId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParCaisseId(idsLies));
        }
        public ContratCaisse[] SelectEntitesParCaisseId(long caisseId)
        {
            return EnrsToEntites(SelectEnrsParCaisseId(caisseId));
        }
        #endregion



        public BRIDATOEnrContrat_caisse SelectUnEnregistrement(long etablissementId, long caisseId, string reference, string entite, string typePop)
        {
            // Only establishment and caisse are filtered in SQL; reference, entite and type pop
            // are matched in memory below.
            base.SQLSelectEnregistrements(string.Format(
                                    "({0}={1}) AND ({2}={3})"
                                    , BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idEta"), etablissementId
                                    , BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idCai"), caisseId
                                    ), "", "");

            // Null criteria become "" because the record setters store null as "", so a null
            // criterion would never equal a stored value.
            string referenceRecherchee = reference ?? "";
            string entiteRecherchee = entite ?? "";
            string typePopRecherche = typePop ?? "";

            BRIDATOEnrContrat_caisse[] trouves = enregistrements.Where(enr =>
                        enr.sReference == referenceRecherchee
                        && enr.sEntite == entiteRecherchee
                        && enr.sTypePop == typePopRecherche).ToArray();

            // Two or more rows sharing the full business key raise an error; no match gives null
            // through FirstOrDefault.
            if (trouves.Count() > 1)
                throw new Exception("plusieurs ContratCaisse trouvé(e)s.");

            return trouves.FirstOrDefault();
        }

        public ContratCaisse SelectUneEntite(long etablissementId, long caisseId, string reference, string entite, string typePop)
        {
            // Returns null when no record matches, since EnrToEntite maps null to null.
            return EnrToEntite(SelectUnEnregistrement(etablissementId, caisseId, reference, entite, typePop));
        }


        private void CopieEntiteToEnr(ContratCaisse entite, ref BRIDATOEnrContrat_caisse enr)
        {


            // A negative entity Id means find or create, so it is not copied; the record keeps the
            // id it was found with, or 0 when new.
            if (entite.Id >= 0) enr.idId = entite.Id;

            // idOldbqe, sOlddelegataire, sOldmodepaiement and sOldsiretpayeur are never assigned
            // here, so an existing record keeps its stored values for them and a new one keeps ""
            // or 0.
            enr.sPeriodicitePaiment = entite.PeriodicitePaiment;
            enr.sLibelle = entite.Libelle;
            enr.idEta = entite.EtablissementId;
            enr.idCai = entite.CaisseId;
            enr.sReference = entite.Reference;
            enr.sEntite = entite.Entite;
            enr.sTypePop = entite.TypePop;
        }

        private static void CopieEnrToEntite(BRIDATOEnrContrat_caisse enr, ref ContratCaisse entite)
        {


            // Every field the entity carries is copied, including the Id, so the entity always
            // gets the record's primary key.
            entite.Id = enr.idId;
            entite.PeriodicitePaiment = enr.sPeriodicitePaiment;
            entite.Libelle = enr.sLibelle;
            entite.EtablissementId = enr.idEta;
            entite.CaisseId = enr.idCai;
            entite.Reference = enr.sReference;
            entite.Entite = enr.sEntite;
            entite.TypePop = enr.sTypePop;
        }
        /// <summary>
        /// enCache=false interroge la base. enCache=true cherche seulement dans les enregistrements
        /// deja charges, que l'appelant doit avoir remplis avec recupAll. En cache, un null de
        /// l'entite est compare comme "", comme le font les setters de l'enregistrement.
        /// </summary>
        private BRIDATOEnrContrat_caisse SelectUnEnregistrementParIndex(ContratCaisse entite, bool enCache)
        {
            // Without the cache this runs a fresh SQL select, which replaces the loaded records
            // with the rows for that establishment and caisse.
            if (!enCache)
                return SelectUnEnregistrement(entite.EtablissementId, entite.CaisseId, entite.Reference, entite.Entite, entite.TypePop);
            else
            {
                return enregistrements.FirstOrDefault(enr =>
                        {
                            return entite.EtablissementId == enr.idEta
                                && entite.CaisseId == enr.idCai
                                && (entite.Reference ?? "") == enr.sReference
                                && (entite.Entite ?? "") == enr.sEntite
                                && (entite.TypePop ?? "") == enr.sTypePop;
                        });
            }
        }

        /// <summary>
        /// Chooses the record to save from the sign of entite.Id: negative means upsert by business
        /// key, zero means create only, positive means update that id.
        /// </summary>
        public BRIDATOEnrContrat_caisse EntiteToEnr(ContratCaisse entite)
        {
            if (entite == null) return null;

            BRIDATOEnrContrat_caisse enr;
            // Upsert: a key match is reused and keeps its own id; with no match a new record with
            // idId 0 is created.
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                    enr = new BRIDATOEnrContrat_caisse() { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                // Create: any existing row with the same business key makes the call fail instead
                // of adding a duplicate.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception(string.Format("ContratCaisse déjà existant(e) {0}" + Environment.NewLine +
                                                        "Impossible de créer un(e) ContratCaisse avec ces valeurs",
                                                        GetDetailsEnr(enr)));

                enr = new BRIDATOEnrContrat_caisse() { idId = 0 };
            }
            else /* entite.Id>0 */ {
                // Update: for Id 5, a key match on row 8 fails, a key match on row 5 is updated,
                // and no key match falls through to a primary key lookup.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception(string.Format("ContratCaisse déjà existant(e) {0}" + Environment.NewLine +
                                                            "Impossible de créer un(e) ContratCaisse avec ces valeurs",
                                                            GetDetailsEnr(enr)));
                }
                else
                {
                    // Reached when no row has the entity's business key; row 5 is loaded by id, so
                    // the copy below can change its key fields.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                        throw new Exception(string.Format("ContratCaisse inexistant(e) {0}" + Environment.NewLine +
                                                        "Impossible de créer un(e) ContratCaisse avec ces valeurs",
                                                        GetDetailsEntite(entite)));
                }


            }

            // Copying comes after the lookups because the lookups use the entity's key values, not
            // the record's.
            CopieEntiteToEnr(entite, ref enr);



            return enr;
        }

        /// <summary>
        /// Same three-way choice as the single-entity EntiteToEnr, but every lookup is in memory
        /// against one full load, so the whole batch costs one query.
        /// </summary>
        public BRIDATOEnrContrat_caisse[] EntiteToEnr(IEnumerable<ContratCaisse> entites)
        {
            // Must run before the loop: the cached lookups below only see rows already held in
            // enregistrements.
            recupAll();
            List<BRIDATOEnrContrat_caisse> ret = new List<BRIDATOEnrContrat_caisse>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so the returned array can be shorter than the input
                // and loses position alignment with it.
                if (entite == null) continue;

                BRIDATOEnrContrat_caisse enr;
                if (entite.Id < 0)
                {
                    // Upsert from the cache; an unmatched entity becomes a new record with idId 0.
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                        enr = new BRIDATOEnrContrat_caisse() { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    // A key already held in the table refuses the create. Two entities in the same
                    // batch with the same key are not checked against each other.
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                        throw new Exception(string.Format("ContratCaisse déjà existant(e) {0}" + Environment.NewLine +
                                                            "Impossible de créer un(e) ContratCaisse avec ces valeurs",
                                                            GetDetailsEnr(enr)));

                    enr = new BRIDATOEnrContrat_caisse() { idId = 0 };
                }
                else /* entite.Id>0 */ {

                    // An update whose key belongs to another id fails, as in the single-entity
                    // form.
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                            throw new Exception(string.Format("ContratCaisse déjà existant(e) {0}" + Environment.NewLine +
                                                                "Impossible de créer un(e) ContratCaisse avec ces valeurs",
                                                                GetDetailsEnr(enr)));
                    }
                    else
                    {
                        // Ce repli cherche la cle primaire dans le cache charge par recupAll.
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null)
                            throw new Exception(string.Format("ContratCaisse inexistant(e) {0}" + Environment.NewLine +
                                                                "Impossible de créer un(e) ContratCaisse avec ces valeurs",
                                                                GetDetailsEntite(entite)));
                    }

                }

                // The record is changed here, before any save, and the setters log only the fields
                // whose value really changes.
                CopieEntiteToEnr(entite, ref enr);

                ret.Add(enr);
            }

            return ret.ToArray();
        }

        public static ContratCaisse EnrToEntite(BRIDATOEnrContrat_caisse enr)
        {
            // Null in gives null out, so callers can pass a lookup result straight through.
            if (enr == null) return null;

            var entite = new ContratCaisse();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static ContratCaisse[] EnrsToEntites(IEnumerable<BRIDATOEnrContrat_caisse> enrs)
        {
            List<ContratCaisse> ret = new List<ContratCaisse>();
            // Null records give null entities in the same position, so output length and order
            // match the input.
            foreach (var enr in enrs)
            {
                ContratCaisse entite;
                if (enr == null)
                    entite = null;
                else
                {
                    entite = new ContratCaisse();
                    CopieEnrToEntite(enr, ref entite);
                }
                ret.Add(entite);
            }

            return ret.ToArray();
        }

        public ContratCaisse SauvegardeEnregistrement(ContratCaisse entite)
        {
            // Rejected here because EntiteToEnr would return null for it and there would be
            // nothing to save.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

            // The caller gets a new entity built from the record that the base save returns, not
            // the object it passed in.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public ContratCaisse[] SauvegardeEnregistrements(IEnumerable<ContratCaisse> entites)
        {
            var enrs = EntiteToEnr(entites);
            // The result is sorted by idId by the record overload, not kept in input order, and
            // null entities are already dropped.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }


        public ContratCaisse SelectUneEntite(object clePrimaire)
        {
            // Primary key lookup; returns null when no row has that key.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }


        public override bool DeleteEnregistrement(BRIDATOEnrContrat_caisse enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // When the key is not a long, the record is selected by that key before the base
            // delete runs.
            if (!(clePrimaire is long))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The rows matching the condition are selected with the same condition before the base
            // delete runs.
            base.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrContrat_caisse[] enregistrements)
        {
            // Null or empty input counts as success without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(ContratCaisse entite)
        {
            // The entity's Id goes to the long overload, so deletion goes through the
            // condition-based delete on idId.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            // Deletes by condition on idId, for example id 12 gives "(col=12)".
            return DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idId"), id));
        }

        #region etablissementId
        public bool DeleteParEtablissementId(long etablissementId)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idEta"), etablissementId));
        }

        public bool DeleteParEtablissementId(IEnumerable<long> idsLies)
        {
            // An empty id list deletes nothing and returns true, which also keeps Substring(1)
            // from running on an empty string.
            if (idsLies == null || idsLies.Count() == 0)
                return true;

            string stringValeur = "";
            foreach (long idLie in idsLies)
            {
                stringValeur += "," + idLie;
            }

            // For ids {3, 7} this deletes with "(col IN (3,7))" on the idEta column.
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idEta"), stringValeur.Substring(1)));
        }

        #endregion
        #region caisseId
        public bool DeleteParCaisseId(long caisseId)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idCai"), caisseId));
        }

        public bool DeleteParCaisseId(IEnumerable<long> idsLies)
        {
            // Same empty guard as the establishment delete list.
            if (idsLies == null || idsLies.Count() == 0)
                return true;

            string stringValeur = "";
            foreach (long idLie in idsLies)
            {
                stringValeur += "," + idLie;
            }

            // Same IN list as the establishment delete, on the idCai column.
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrContrat_caisse), "idCai"), stringValeur.Substring(1)));
        }

        #endregion

        public string GetDetailsEntite(ContratCaisse entite)
        {
            // The error messages above show only the type pop of the entity.
            return Environment.NewLine
                 + "- Type : " + entite.TypePop;
        }

        public string GetDetailsEnr(BRIDATOEnrContrat_caisse enr)
        {
            // The record version likewise shows only sTypePop, which the setter keeps non-null.
            return Environment.NewLine
                 + "- Type : " + enr.sTypePop;
        }
    }
}

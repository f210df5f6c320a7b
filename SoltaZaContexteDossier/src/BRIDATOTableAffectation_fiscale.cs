/*
 * Reads, writes and deletes AFFECTATION_FISCALE records through the BRIDATOTable base class and
 * converts them to and from AffectationFiscale entities. Saving an entity goes through
 * EntiteToEnr, which finds or creates the record and checks the six key columns (DSN id, NIC,
 * INSEE commune, personnel type, millesime, prod) for duplicates, then through the base save, then
 * back to an entity. Queries build SQL conditions from the column names that ChampPourRequete
 * gives and leave their results in the loaded records. The enregistrements property returns those
 * records sorted by id. Batch conversion loads the table first and searches it in memory, while
 * single conversion queries the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO;
using System.Data.SqlTypes;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableAffectation_fiscale : BRIDATOTable<BRIDATOEnrAffectation_fiscale>
    {
		#region constructors

		/// <summary>
		/// A call with only a connection binds to this overload, which passes barchive false. The
		/// second overload lets the caller choose the archive flag.
		/// </summary>
		public BRIDATOTableAffectation_fiscale(BRIDATOBddCnx bddcnx) : base(bddcnx, false){ }
		public BRIDATOTableAffectation_fiscale(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive){ }
		#endregion

		/// <summary>
		/// Tells the base class which record type to create for this table.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrAffectation_fiscale);
		}


        /// <summary>
        /// Replaces the base property with a new array of the loaded records ordered by idId
        /// ascending, so every caller here gets id order.
        /// </summary>
        public BRIDATOEnrAffectation_fiscale[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }
        /// <summary>
        /// Returns the saved records reordered by idId, not in the order they were passed. The
        /// entity overload of SauvegardeEnregistrements goes through here.
        /// </summary>
        public virtual BRIDATOEnrAffectation_fiscale[] SauvegardeEnregistrements(BRIDATOEnrAffectation_fiscale[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        #region requete sur table entière
        private BRIDATOEnrAffectation_fiscale[] RecupererTous()
        {
            // recupAll runs before reading the property, so the returned array reflects what it
            // loaded rather than an earlier select.
            recupAll();
            return this.enregistrements;
        }
        public AffectationFiscale[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }
        /// <summary>
        /// Converts whatever records are currently loaded, without querying, so its content depends
        /// on the last select or load.
        /// </summary>
        public AffectationFiscale[] Entites
        {
            get
            {
                return EnrsToEntites(this.enregistrements);
            }
        }
        #endregion

        #region Méthodes privées

        private void CopieEntiteToEnr(AffectationFiscale entite, ref BRIDATOEnrAffectation_fiscale enr)
        {
            // A negative entity Id leaves the record's own idId untouched. That is how an Id of -1
            // that matched an existing row keeps that row's key, and how an unmatched one stays 0.
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.iEffectif = entite.Effectif;
            enr.bExclure = entite.Exclure;
            enr.idDsn = entite.DsnId;
            enr.sNicFiscal = entite.NicFiscal;
            enr.sInseeCommune = entite.InseeCommune;
            enr.sTypePersonnel = entite.TypePersonnel;
            enr.iMillesime = entite.Millesime;
            enr.bProd = entite.Prod;
        }
        /// <summary>
        /// Copies all nine fields with no filtering. The strings come back as "" rather than null,
        /// because the record setters never store null.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrAffectation_fiscale enr, ref AffectationFiscale entite)
        {
            entite.Id = enr.idId;
            entite.Effectif = enr.iEffectif;
            entite.Exclure = enr.bExclure;
            entite.DsnId = enr.idDsn;
            entite.NicFiscal = enr.sNicFiscal;
            entite.InseeCommune = enr.sInseeCommune;
            entite.TypePersonnel = enr.sTypePersonnel;
            entite.Millesime = enr.iMillesime;
            entite.Prod = enr.bProd;
        }
        /// <summary>
        /// The sign of Id picks the mode: negative means find or create, 0 means create only,
        /// positive means update only. Example: for Id 7, a key match with idId 7 updates that row,
        /// a key match with idId 9 throws "déjà existant", and no key match loads row 7 by primary
        /// key, throwing "inexistant" if it is absent. All lookups here read the database (enCache
        /// false).
        /// </summary>
        public BRIDATOEnrAffectation_fiscale EntiteToEnr(AffectationFiscale entite)
        {
            if (entite == null)
                return null;

            BRIDATOEnrAffectation_fiscale enr;

            if (entite.Id < 0)
            {
                // on recherche s'il n'existe pas déjà
                enr = SelectUnEnregistrementParIndex(entite, false);
                // No row has these key values, so a new record with idId 0 is returned.
                if (enr == null)
                    enr = new BRIDATOEnrAffectation_fiscale { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                // Entité nouvelle.
                enr = SelectUnEnregistrementParIndex(entite, false);
                // Creating a row whose six key values already exist is refused, and the message
                // carries the clashing row's details.
                if (enr != null)
                    throw new Exception(string.Format("AffectationFiscale déjà existant(e) {0}{1}Impossible de créer un(e) AffectationFiscale avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));

                enr = new BRIDATOEnrAffectation_fiscale { idId = 0 };
            }
            else
            {
                // l'id de l'entité est > 0, on vérifie si lignes identiques existent
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    // The key values belong to another row, so giving them to this entity would
                    // duplicate that row.
                    if (enr.idId != entite.Id)
                        throw new Exception(string.Format("AffectationFiscale déjà existant(e) {0}{1}Impossible de créer un(e) AffectationFiscale avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                }
                else
                {
                    // on recherche l'enr original
                    enr = SelectUnEnregistrement(entite.Id);
                    // Neither a key match nor a row with this primary key exists, so there is
                    // nothing to update.
                    if (enr == null)
                        throw new Exception(string.Format("AffectationFiscale inexistant(e) {0}{1}Impossible de créer un(e) AffectationFiscale avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
                }
            }

            // Values are copied only after every check has passed, so a thrown exception leaves
            // the found record unchanged.
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }
        /// <summary>
        /// Uses the same three modes as the single-entity overload, but after recupAll every lookup
        /// searches the loaded records (enCache true), including the positive-Id lookup. Null
        /// entities are skipped, so the result can be shorter than the input.
        /// </summary>
        public BRIDATOEnrAffectation_fiscale[] EntiteToEnr(IEnumerable<AffectationFiscale> entites)
        {
            recupAll();

            List<BRIDATOEnrAffectation_fiscale> Lst = new List<BRIDATOEnrAffectation_fiscale>();

            foreach (AffectationFiscale entite in entites)
            {
                if (entite == null)
                    continue;

                BRIDATOEnrAffectation_fiscale enr;
                if (entite.Id < 0)
                {
                    // on recherche s'il n'existe pas déjà
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                        enr = new BRIDATOEnrAffectation_fiscale { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    // Entité nouvelle.
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                        throw new Exception(string.Format("AffectationFiscale déjà existant(e) {0}{1}Impossible de créer un(e) AffectationFiscale avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));

                    enr = new BRIDATOEnrAffectation_fiscale { idId = 0 };
                }
                else
                {
                    // l'id de l'entité est > 0, on vérifie si lignes identiques existent
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                            throw new Exception(string.Format("AffectationFiscale déjà existant(e) {0}{1}Impossible de créer un(e) AffectationFiscale avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                    }
                    else
                    {
                        // on recherche l'enr original
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        // The original row is looked up among the records loaded by recupAll, not
                        // read from the database by key.
                        if (enr == null)
                            throw new Exception(string.Format("AffectationFiscale inexistant(e) {0}{1}Impossible de créer un(e) AffectationFiscale avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
                    }
                }

                CopieEntiteToEnr(entite, ref enr);
                Lst.Add(enr);
            }

            return Lst.ToArray();
        }
        public static AffectationFiscale EnrToEntite(BRIDATOEnrAffectation_fiscale enr)
        {
            // A null record gives a null entity instead of an exception.
            if (enr == null)
                return null;

            AffectationFiscale entite = new AffectationFiscale();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }
        /// <summary>
        /// Null records are kept as null entries, so the output has the same length and positions
        /// as the input. Example: [r1, null] becomes [e1, null].
        /// </summary>
        public static AffectationFiscale[] EnrsToEntites(IEnumerable<BRIDATOEnrAffectation_fiscale> enrs)
        {
            List<AffectationFiscale> Lst = new List<AffectationFiscale>();

            foreach(BRIDATOEnrAffectation_fiscale enr in enrs)
            {
                if (enr == null)
                    Lst.Add(null);
                else
                {
                    AffectationFiscale entite = new AffectationFiscale();
                    CopieEnrToEntite(enr, ref entite);
                    Lst.Add(entite);
                }
            }
            return Lst.ToArray();
        }

        private static string EchapperValeur(string valeur)
        {
            // Doubles each double quote so the value can sit inside the double-quoted literals of
            // a query condition: a"b becomes a""b. A null value yields null through ?., and string
            // interpolation writes that as empty.
            return valeur?.Replace("\"", "\"\"");
        }

        #endregion

        #region requêtes

        public AffectationFiscale SauvegardeEnregistrement(AffectationFiscale entite)
        {
            // A null entity throws before any lookup. Otherwise the record found or created by
            // EntiteToEnr is saved by the base class and turned back into a new entity.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public AffectationFiscale[] SauvegardeEnregistrements(IEnumerable<AffectationFiscale> entites)
        {
            // An exception in EntiteToEnr stops the batch before anything is saved. The call below
            // resolves to the record overload that sorts, so the result follows idId order.
            BRIDATOEnrAffectation_fiscale[] enrs = EntiteToEnr(entites);

            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public AffectationFiscale SelectUneEntite(object clePrimaire)
        {
            // Primary-key lookup through the base class; EnrToEntite maps a null record to a null
            // entity.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrAffectation_fiscale[] SelectEnrsParDsnId( long dsnId )
        {
            // The condition has the form (column=dsnId), with the column name taken from
            // ChampPourRequete for idDsn. The loaded records are then returned sorted by id.
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.idDsn))}={dsnId})");
            return this.enregistrements;
        }
        public BRIDATOEnrAffectation_fiscale[] SelectEnrsParDsnId( IEnumerable<long> idsLies)
        {
            // A null or empty list returns an empty array without querying, which also avoids an
            // empty IN ().
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrAffectation_fiscale[] { };

            string lst = "";
            foreach (var id in idsLies)
                lst += "," + id;
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.idDsn))} IN ({lst.Substring(1)}))");
            return this.enregistrements;
        }
        public AffectationFiscale[] SelectEntitesParDsnId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites( SelectEnrsParDsnId( idsLies ) );
        }
        public AffectationFiscale[] SelectEntitesParDsnId(long dsnId)
        {
            return EnrsToEntites(SelectEnrsParDsnId(dsnId));
        }

        public BRIDATOEnrAffectation_fiscale SelectUnEnregistrement(long dsnId, string nicFiscal, string inseeCommune, string typePersonnel, int millesime, bool prod)
        {
            // All six key columns are ANDed together. String values are double-quoted after quote
            // doubling, and the boolean is rendered by cnx.getValeurPourRq.
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.idDsn))}={dsnId}) AND ({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.sNicFiscal))}=\"{EchapperValeur(nicFiscal)}\") AND ({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.sInseeCommune))}=\"{EchapperValeur(inseeCommune)}\") AND ({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.sTypePersonnel))}=\"{EchapperValeur(typePersonnel)}\") AND ({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.iMillesime))}={millesime}) AND ({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.bProd))}={cnx.getValeurPourRq(prod)})");

            // More than one match throws, and no match returns null from FirstOrDefault.
            if (this.enregistrements.Count() > 1)
                throw new Exception($"plusieurs {nameof(AffectationFiscale)} trouvé(e)s.");

            return this.enregistrements.FirstOrDefault();
        }

        public AffectationFiscale SelectUneEntite(long dsnId, string nicFiscal, string inseeCommune, string typePersonnel, int millesime, bool prod)
        {
            return EnrToEntite(SelectUnEnregistrement(dsnId, nicFiscal, inseeCommune, typePersonnel, millesime, prod));
        }

        private BRIDATOEnrAffectation_fiscale SelectUnEnregistrementParIndex(AffectationFiscale entite, bool enCache)
        {
            // With enCache false this queries the database and throws on several matches. With
            // true it searches the loaded records, comparing null entity strings as "" to match
            // the record setters, and returns the first match.
            if (!enCache)
                //lecture directe dans la base de données
                return SelectUnEnregistrement(entite.DsnId, entite.NicFiscal, entite.InseeCommune, entite.TypePersonnel, entite.Millesime, entite.Prod);

            //lecture dans les enregistrements en mémoire.
            return enregistrements.FirstOrDefault( enr => entite.DsnId == enr.idDsn && (entite.NicFiscal ?? "") == enr.sNicFiscal && (entite.InseeCommune ?? "") == enr.sInseeCommune && (entite.TypePersonnel ?? "") == enr.sTypePersonnel && entite.Millesime == enr.iMillesime && entite.Prod == enr.bProd );
        }

        #endregion

        public override bool DeleteEnregistrement(BRIDATOEnrAffectation_fiscale enregistrement)
        {
            // Forwards to the base delete unchanged.
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // For a key of any type other than Int64, a select by that key runs before the base
            // delete.
            if (! (clePrimaire is Int64))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        #region Delete

        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the matching rows first, then hands the same condition to the base delete.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrAffectation_fiscale[] enregistrements)
        {
            // Null or empty input counts as success without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(AffectationFiscale entite)
        {
            // Deletes by the entity's Id alone, through the long overload; a null entity throws
            // NullReferenceException here.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            // Deletes through a condition on the primary-key column rather than through the
            // object-key overload.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.idId))}={id})");
        }
        public bool DeleteParDsnId(long dsnId )
        {
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.idDsn))}={dsnId})");
        }
        public bool DeleteParDsnId( IEnumerable<long> idsLies)
        {
            // Uses the same empty-list guard and comma-joined IN list as SelectEnrsParDsnId,
            // returning true when there is nothing to delete.
            if (idsLies == null || idsLies.Count() == 0)
                return true;

            string lst = "";
            foreach (var id in idsLies)
                lst += "," + id;
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAffectation_fiscale).ChampPourRequete(nameof(BRIDATOEnrAffectation_fiscale.idDsn))} IN ({lst.Substring(1)}))");
        }
        #endregion

        #region details

        public string GetDetailsEntite(AffectationFiscale entite)
        {
            // Only the personnel type goes into the detail text, on a new line after "- Type : ".
            // This text is appended to the exception messages of EntiteToEnr.
            return $"{Environment.NewLine}- Type : {entite.TypePersonnel}";
        }
        public string GetDetailsEnr(BRIDATOEnrAffectation_fiscale enr)
        {
            return $"{Environment.NewLine}- Type : {enr.sTypePersonnel}";
        }
        #endregion

    }
}

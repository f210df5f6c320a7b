/*
 * Maps the suspension-declaration records to and from
 * SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entities and offers selects, saves and
 * deletes on top of the BRIDATOTable base. Each select builds a SQL condition from column names
 * given by ChampPourRequete, runs SQLSelectEnregistrements, then reads the loaded records back
 * through enregistrements, which this class returns sorted by idId. The start date, end date,
 * contract id and DSN id together act as a lookup key: EntiteToEnr uses it to find the stored
 * record an entity matches and to refuse duplicates, choosing create, reuse or update from the
 * sign of the entity Id. Saves go entity to record, through the base save, and back to entity.
 */
namespace SoltaZa.Contexte.Dossier
{
    using BRIDATO.SQL;
    using BRIDATO.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class BRIDATOTableDeclaration_suspension_travail : BRIDATOTable<BRIDATOEnrDeclaration_suspension_travail>
    {
        /// <summary>
        /// With only a connection argument, C# picks this overload over the one with the optional
        /// flag, so archive is false.
        /// </summary>
        public BRIDATOTableDeclaration_suspension_travail(BRIDATOBddCnx bddcnx):base(bddcnx,false)
        {
        }

        /// <summary>
        /// Passes barchive through to the base, where its effect is decided.
        /// </summary>
        public BRIDATOTableDeclaration_suspension_travail(BRIDATOBddCnx bddcnx, Boolean barchive = false)
                                    : base(bddcnx, barchive) {}

        /// <summary>
        /// Tells the base which record class to build for rows of this table.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDeclaration_suspension_travail);
        }

        public BRIDATOEnrDeclaration_suspension_travail[] SelectEnrsParDsnId(Int64 idLie)
        {
            // The Int64 id is written straight into the condition text; the result is whatever
            // that select loaded, sorted by idId.
            SQLSelectEnregistrements(
                        $"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idDsn))}={idLie})");
            return enregistrements;
        }

        public BRIDATOEnrDeclaration_suspension_travail[] SelectEnrsParDsnId(IEnumerable<Int64> idsLies)
        {
            // A null or empty list returns an empty array without querying; without this guard ids
            // would stay "" and Substring(1) would throw.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrDeclaration_suspension_travail[0];

            var ids = "";
            // Builds a list with a leading comma, e.g. ids 3, 8, 12 give ",3,8,12", and
            // Substring(1) drops the first comma to make "3,8,12".
            foreach (var id in idsLies)
            {
                ids += "," + id;
            }
            SQLSelectEnregistrements(
                        $"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idDsn))} IN ({ids.Substring(1)}))");
            return enregistrements;
        }

        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] SelectEntitesParDsnId(IEnumerable<Int64> idLies)
        {
            // Converts the loaded records to entities, keeping their idId order.
            return EnrsToEntites(SelectEnrsParDsnId(idLies));
        }

        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] SelectEntitesParDsnId(Int64 idLie)
        {
            return EnrsToEntites(SelectEnrsParDsnId(idLie));
        }

        public bool DeleteParDsnId(Int64 idLie)
        {
            // Goes through the DeleteEnregistrements(string) override below, which first selects
            // the matching rows.
            return DeleteEnregistrements(
                        $"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idDsn))}={idLie})");
        }

        public bool DeleteParDsnId(IEnumerable<Int64> idsLies)
        {
            // Nothing to delete counts as success; the guard also keeps Substring(1) from running
            // on an empty string.
            if (idsLies == null || idsLies.Count() == 0) return true;

            var ids = "";
            foreach (var id in idsLies)
            {
                ids += "," + id;
            }
            return DeleteEnregistrements(
                        $"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idDsn))} IN ({ids.Substring(1)}))");
        }

        /// <summary>
        /// Hides the base property with new, so code holding this table through a base-typed
        /// reference gets the base ordering instead; the sort by ascending idId is redone on every
        /// read.
        /// </summary>
        new public BRIDATOEnrDeclaration_suspension_travail[] enregistrements
        {
            get
            {
                return (from enr in base.enregistrements orderby enr.idId select enr).ToArray();
            }
        }

        new public virtual BRIDATOEnrDeclaration_suspension_travail[] SauvegardeEnregistrements(
						BRIDATOEnrDeclaration_suspension_travail[] enrs)
        {
            // Sorts what the base save returns by idId, so the output order can differ from the
            // input order.
            return (from enr in base.SauvegardeEnregistrements(enrs) orderby enr.idId select enr).ToArray();
        }

        private BRIDATOEnrDeclaration_suspension_travail[] RecupererTous()
        {
            // recupAll runs before reading enregistrements, which then returns what was loaded,
            // sorted by idId.
            recupAll();
            return enregistrements;
        }

        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Converts the records enregistrements returns, in idId order; unlike
        /// RecupererToutesEntites it does not call recupAll first.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] Entites => EnrsToEntites(enregistrements);

        private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entite,
                            ref BRIDATOEnrDeclaration_suspension_travail enr)
        {
            // A negative entity Id means no id is known, so the record keeps its own idId: 0 for a
            // new record, the stored id for a key match.
            if (entite.Id >= 0) enr.idId = entite.Id;
            // Writes go through the record setters, so codes are cut to three characters, dates
            // are validated and changed fields are reported; an invalid date throws partway, after
            // the earlier fields were already set.
            enr.sMotif = entite.Motif;
            enr.sFpPosDetach = entite.FpPosDetach;
            enr.idSt = entite.SuspensionTravailId;
            enr.rNbJoususFrac = entite.NbJourSusFrac;
            enr.dDateDeb = entite.DateDeb;
            enr.dDateFin = entite.DateFin;
            enr.idCt = entite.ContratId;
            enr.idDsn = entite.DsnId;
        }

        private static void CopieEnrToEntite(BRIDATOEnrDeclaration_suspension_travail enr,
                            ref SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entite)
        {
            // Copies every field back, including idId, so a record with idId 0 yields an entity
            // with Id 0.
            entite.Id = enr.idId;
            entite.Motif = enr.sMotif;
            entite.FpPosDetach = enr.sFpPosDetach;
            entite.SuspensionTravailId = enr.idSt;
            entite.NbJourSusFrac = enr.rNbJoususFrac;
            entite.DateDeb = enr.dDateDeb;
            entite.DateFin = enr.dDateFin;
            entite.ContratId = enr.idCt;
            entite.DsnId = enr.idDsn;
        }

        /// <summary>
        /// Picks the record an entity maps to from its Id: negative means find by key or create,
        /// zero means create and throw if the key already exists, positive means update that id and
        /// throw if the key belongs to another id or the id is missing. Each lookup here is its own
        /// database query.
        /// </summary>
        public BRIDATOEnrDeclaration_suspension_travail EntiteToEnr(SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entite)
        {
            if (entite == null) return null;

            BRIDATOEnrDeclaration_suspension_travail enr;
            if (entite.Id < 0)
            {
                // Example: Id -1 with dates, contract and DSN matching stored record 7 returns
                // record 7 and then overwrites its fields, keeping idId 7.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null) enr = new BRIDATOEnrDeclaration_suspension_travail() { idId = 0 };
            }
            else
            if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception($"DeclarationSuspensionTravail déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                        $"Impossible de créer un(e) DeclarationSuspensionTravail avec ces valeurs");
                // idId 0 marks the record as new; CopieEntiteToEnr then copies the entity's 0 over
                // it.
                enr = new BRIDATOEnrDeclaration_suspension_travail() { idId = 0 };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    // Example: entity Id 5 whose key matches record 7 throws; a key match is
                    // accepted only when it is record 5 itself.
                    if (enr.idId != entite.Id)
                        throw new Exception($"DeclarationSuspensionTravail déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) DeclarationSuspensionTravail avec ces valeurs");
                }
                else
                {
                    // No record holds this key, so the record is fetched by primary key, and a
                    // missing id throws.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                        throw new Exception($"DeclarationSuspensionTravail inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) DeclarationSuspensionTravail avec ces valeurs");
                }
            }

            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrDeclaration_suspension_travail[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.DeclarationSuspensionTravail> entites)
        {
            // Bulk form of EntiteToEnr: loads records once with recupAll, then matches each entity
            // in memory (enCache true) instead of running one query per entity.
            recupAll();
            List<BRIDATOEnrDeclaration_suspension_travail> enrs = new List<BRIDATOEnrDeclaration_suspension_travail>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and
                // positions need not line up.
                if (entite == null) continue;

                BRIDATOEnrDeclaration_suspension_travail enr;
                if (entite.Id < 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null) enr = new BRIDATOEnrDeclaration_suspension_travail() { idId = 0 };
                }
                else
                if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                        throw new Exception($"DeclarationSuspensionTravail déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) DeclarationSuspensionTravail avec ces valeurs");
                    enr = new BRIDATOEnrDeclaration_suspension_travail() { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                            throw new Exception($"DeclarationSuspensionTravail déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                                $"Impossible de créer un(e) DeclarationSuspensionTravail avec ces valeurs");
                    }
                    else
                    {
                        // Looks the id up in the same loaded set, where the single-entity form
                        // queries SelectUnEnregistrement.
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null)
                            throw new Exception($"DeclarationSuspensionTravail inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}" +
                                                $"Impossible de créer un(e) DeclarationSuspensionTravail avec ces valeurs");
                    }
                }

                CopieEntiteToEnr(entite, ref enr);
                enrs.Add(enr);
            }
            return (from enr in enrs select enr).ToArray();
        }

        public static SoltaZa.Entites.Dossier.DeclarationSuspensionTravail EnrToEntite(BRIDATOEnrDeclaration_suspension_travail enr)
        {
            // A null record gives a null entity.
            if (enr == null) return null;

            SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entite = new SoltaZa.Entites.Dossier.DeclarationSuspensionTravail();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_suspension_travail> enrs)
        {
            List<SoltaZa.Entites.Dossier.DeclarationSuspensionTravail> entites = new List<SoltaZa.Entites.Dossier.DeclarationSuspensionTravail>();
            foreach (var enr in enrs)
            {
                // A null record becomes a null entry, so the output keeps the input's length and
                // order; the field mapping repeats CopieEnrToEntite.
                entites.Add(enr == null ? null : new SoltaZa.Entites.Dossier.DeclarationSuspensionTravail()
                { 	Id = enr.idId,
										Motif = enr.sMotif,
										FpPosDetach = enr.sFpPosDetach,
										SuspensionTravailId = enr.idSt,
										NbJourSusFrac = enr.rNbJoususFrac,
										DateDeb = enr.dDateDeb,
										DateFin = enr.dDateFin,
										ContratId = enr.idCt,
										DsnId = enr.idDsn });
            }
            return entites.ToArray();
        }

        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail SauvegardeEnregistrement(SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entite)
        {
            // Unlike EntiteToEnr, which returns null for a null entity, saving one is an error.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

            // The returned entity is built from the record the base save returns, not from the
            // entity passed in.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.DeclarationSuspensionTravail> entites)
        {
            // Conversion runs over the whole batch before anything is saved, so a duplicate key or
            // missing id in any entity throws before the save.
            var enrs = EntiteToEnr(entites);
            // Results come back sorted by idId through the SauvegardeEnregistrements override
            // above.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail SelectUneEntite(Object clePrimaire)
        {
            // A null record from the lookup gives a null entity.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
			
							
		public BRIDATOEnrDeclaration_suspension_travail[] SelectEnrsParSuspensionTravailId(Int64 suspensionTravailId)
		{
			// Same pattern as the DSN selects, filtering on the column behind idSt.
			SQLSelectEnregistrements(
						$"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idSt))}={suspensionTravailId})");
			return enregistrements;
		}

		public BRIDATOEnrDeclaration_suspension_travail[] SelectEnrsParSuspensionTravailId(IEnumerable<Int64> idsLies)
		{
			// A null or empty list gives an empty array with no query and no Substring(1) on "".
			if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrDeclaration_suspension_travail[0];

			var ids = "";
			foreach (var id in idsLies)
			{
				ids += "," + id;
			}
			SQLSelectEnregistrements(
						$"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idSt))} IN ({ids.Substring(1)}))");
			return enregistrements;
		}

		public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] SelectEntitesParSuspensionTravailId(IEnumerable<Int64> idsLies)
		{
			return EnrsToEntites(SelectEnrsParSuspensionTravailId(idsLies));
		}

		public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] SelectEntitesParSuspensionTravailId(Int64 suspensionTravailId)
		{
			return EnrsToEntites(SelectEnrsParSuspensionTravailId(suspensionTravailId));
		}

		
							
		public BRIDATOEnrDeclaration_suspension_travail[] SelectEnrsParDeclarationContratId(Int64 contratId, Int64 dsnId)
		{
			// Rows must match both ids: contract AND DSN.
			SQLSelectEnregistrements(
						$"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idCt))}={contratId}) AND ({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idDsn))}={dsnId})");
			return enregistrements;
		}

		

		public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] SelectEntitesParDeclarationContratId(Int64 contratId, Int64 dsnId)
		{
			return EnrsToEntites(SelectEnrsParDeclarationContratId(contratId, dsnId));
		}

		
		
		public BRIDATOEnrDeclaration_suspension_travail SelectUnEnregistrement(string dateDeb, string dateFin, long contratId, long dsnId)
		{
			// The two date strings are wrapped in double quotes and escaped by ProtegeValeurSql;
			// the ids are numbers and written as they are.
			SQLSelectEnregistrements(
						$"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.dDateDeb))}=\"{ProtegeValeurSql(dateDeb)}\") AND ({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.dDateFin))}=\"{ProtegeValeurSql(dateFin)}\") AND ({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idCt))}={contratId}) AND ({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idDsn))}={dsnId})");
			// The four values are expected to identify at most one row: two or more matches throw,
			// and no match gives null.
			if (enregistrements.Count() > 1) throw new Exception("plusieurs DeclarationSuspensionTravail trouvé(e)s.");
			return enregistrements.FirstOrDefault();
		}	
		
		private static string ProtegeValeurSql(string valeur)
		{
			// null becomes "", the same value the record setters store for a missing date.
			if (valeur == null) return "";
			// Doubles backslashes and double quotes, e.g. a"b\c becomes a""b\\c, so the value
			// stays inside its quotes.
			return valeur.Replace("\\", "\\\\").Replace("\"", "\"\"");
		}
		
		public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail SelectUneEntite(string dateDeb, string dateFin, long contratId, long dsnId)
		{
			return EnrToEntite(SelectUnEnregistrement(dateDeb, dateFin, contratId, dsnId));
		}		
		
 		
		private BRIDATOEnrDeclaration_suspension_travail SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entite, bool enCache)
		{
			// enCache false queries the database; true searches only the records already loaded,
			// as the bulk EntiteToEnr does after recupAll.
			if(!enCache)
				return SelectUnEnregistrement(entite.DateDeb, entite.DateFin, entite.ContratId, entite.DsnId);
			// Null entity dates compare as "", matching how the setters store empty dates.
			return enregistrements.FirstOrDefault(enr => (entite.DateDeb ?? "") == enr.dDateDeb && (entite.DateFin ?? "") == enr.dDateFin && entite.ContratId == enr.idCt && entite.DsnId == enr.idDsn);
		}		
		
		public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_suspension_travail enregistrement)
        {
            // Passes straight to the base.
            return base.DeleteEnregistrement(enregistrement);
        }

        
        public override bool DeleteEnregistrement(Object clePrimaire)
        {
            // A key that is not an Int64 is first looked up with SelectUnEnregistrement, whose
            // result is not used here, before the base delete.
            if (!(clePrimaire is Int64)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the rows matching the condition, then runs the base delete with the same
            // condition; every condition-based delete in this class passes through here.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_suspension_travail[] enregistrements)
        {
            // A null or empty array counts as success without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entite)
        {
            // entite.Id is an Int64, so this calls the Int64 overload below rather than the Object
            // one.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(Int64 id)
        {
            // Deletes by a condition on the id column, so it goes through the select-then-delete
            // override above.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idId))}={id})");
        }

        
							
		public bool DeleteParSuspensionTravailId(Int64 suspensionTravailId)
		{
			return DeleteEnregistrements(
						$"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idSt))}={suspensionTravailId})");
		}

		public bool DeleteParSuspensionTravailId(IEnumerable<Int64> idsLies)
		{
			// A null or empty list returns true with nothing deleted; otherwise the comma list is
			// built the same way as in the DSN delete.
			if (idsLies == null || idsLies.Count() == 0) return true;
			
			var ids = "";
			foreach(var id in idsLies)
			{
				ids += "," + id;
			}
			return DeleteEnregistrements(
						$"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idSt))} IN ({ids.Substring(1)}))");
		}

		
		
							
		public bool DeleteParDeclarationContratId(Int64 contratId, Int64 dsnId)
		{
			// Removes only rows matching both the contract id and the DSN id.
			return DeleteEnregistrements(
						$"({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idCt))}={contratId}) AND ({typeof(BRIDATOEnrDeclaration_suspension_travail).ChampPourRequete(nameof(BRIDATOEnrDeclaration_suspension_travail.idDsn))}={dsnId})");
		}

		
		public string GetDetailsEntite(SoltaZa.Entites.Dossier.DeclarationSuspensionTravail entite)
        {
            // Both dates are parsed as Format.Date8 and shown as dd/MM/yyyy on separate lines;
            // this text goes into the missing-record exception message.
            return $"{Environment.NewLine}- Date de début {BRIDATODate.DateChaineVersDateTime(entite.DateDeb, BRIDATODate.Format.Date8).ToString("dd/MM/yyyy")}" +
                $"{Environment.NewLine}- Date de fin {BRIDATODate.DateChaineVersDateTime(entite.DateFin, BRIDATODate.Format.Date8).ToString("dd/MM/yyyy")}";
        }

        public string GetDetailsEnr(BRIDATOEnrDeclaration_suspension_travail enr)
        {
            // Same text built from a stored record, used in the duplicate-key exception messages
            // when the clash is with an existing row.
            return $"{Environment.NewLine}- Date de début {BRIDATODate.DateChaineVersDateTime(enr.dDateDeb, BRIDATODate.Format.Date8).ToString("dd/MM/yyyy")}" +
                $"{Environment.NewLine}- Date de fin {BRIDATODate.DateChaineVersDateTime(enr.dDateFin, BRIDATODate.Format.Date8).ToString("dd/MM/yyyy")}";
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using SoltaZa.Entites;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Implement the table CPLT_OETH in the concrete type of BridaToBdd.
	/// Concrete implementation of BRIDATOTable<BRIDATOEnrCplt_oeth>.
	/// </summary>
	public class BRIDATOTableCplt_oeth : BRIDATOTable<BRIDATOEnrCplt_oeth>
	{
		/// <summary>
		/// BRIDATOTableCplt_oeth constructor.
		/// </summary>
		/// <param name="bddcnx">Database where is find the MyTable.</param>
		public BRIDATOTableCplt_oeth(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}

		/// <summary>
		/// BRIDATOTableCplt_oeth constructor, specific the mode archive.
		/// </summary>
		/// <param name="bddcnx">Database where is find the MyTable.</param>
		/// <param name="barchive">True to recover current data in archive mode, false otherwise.</param>
		public BRIDATOTableCplt_oeth(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx, barchive)
		{
		}

		/// <summary>
		/// Get the type of a record.
		/// </summary>
		/// <returns>The type of record.</returns>
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrCplt_oeth);
		}


		/// <summary>
		/// Search if a record with the same index as input, exists or not.
		/// </summary>
		/// <param name="entite">The entity to use for search.</param>
		/// <param name="enCache">True to search in the cache first, false otherwise.</param>
		/// <returns>Null if no record match with the input index, or the found record otherwise.</returns>
		private BRIDATOEnrCplt_oeth SelectUnEnregistrementParIndex(CpltOeth entite, bool enCache)
		{
			return null;
		}

		/// <summary>
		/// Return read-only array of BRIDATOEnregistrementCplt_oeth in database table.
		/// </summary>
		public new BRIDATOEnrCplt_oeth[] enregistrements
		{
			get
			{
				// Sorting by idId gives callers a stable order whatever order the base table
				// stores.
				return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
			}
		}


		/// <summary>
		/// Save enrs input in database, enrs to insert if record key is 0 or record to duplicate if record key is < 0.
		/// </summary>
		/// <param name="enrs">Array of record to save.</param>
		/// <returns>Read-only array of saved BRIDATOEnregistrementCplt_oeth.</returns>
		public virtual new BRIDATOEnrCplt_oeth[] SauvegardeEnregistrements(BRIDATOEnrCplt_oeth[] enrs)
		{
			// The saved records come back sorted by idId, which can differ from the input order.
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

		/// <summary>
		/// Recover all records, read-only array of BRIDATOEnregistrementCplt_oeth in database table.
		/// </summary>
		/// <returns>Recovered read-only BRIDATOEnregistrementCplt_oeth.</returns>
		private BRIDATOEnrCplt_oeth[] RecupererTous()
		{
			// Loads the whole table before reading, so the result is every row and not only the
			// last selection.
			recupAll();
			return enregistrements;
		}

		/// <summary>
		/// Recover CpltOeth all records, return new instances of CpltOeth.
		/// </summary>
		/// <returns>Recovered CpltOeth array.</returns>
		public CpltOeth[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		/// <summary>
		/// Read-only new instances of CpltOeth  in database table.
		/// </summary>
		public CpltOeth[] Entites
		{
			get
			{
				// Reads only what is already loaded, with no new query. Call
				// RecupererToutesEntites to get the full table.
				return EnrsToEntites(enregistrements);
			}
		}


		/// <summary>
		/// Fast copy CpltOeth in BRIDATOEnrCplt_oeth.
		/// </summary>
		/// <param name="entite">Input CpltOeth for copy.</param>
		/// <param name="enr">Output BRIDATOEnrCplt_oeth copied.</param>
		private void CopieEntiteToEnr(CpltOeth entite, ref BRIDATOEnrCplt_oeth enr)
		{
			// A negative Id is not copied. The record keeps 0 for a new row, or the Id of the row
			// matched by index, so the save inserts or updates rather than writing a negative key.
			if (entite.Id >= 0)
				enr.idId = entite.Id;
			enr.idDsn = entite.DsnId;
			enr.sAccordOeth = entite.AccordOeth;
			enr.sTypeBoeth = entite.TypeBoeth;
			enr.rNbBoeth = entite.NbBoeth;
			enr.iMilRattache = entite.MilRattache;
		}

		/// <summary>
		/// Fast copy BRIDATOEnrCplt_oeth in CpltOeth.
		/// </summary>
		/// <param name="enr">Input BRIDATOEnrCplt_oeth for copy.</param>
		/// <param name="entite">Output CpltOeth copied.</param>
		private static void CopieEnrToEntite(BRIDATOEnrCplt_oeth enr, ref CpltOeth entite)
		{
			entite.Id = enr.idId;
			entite.DsnId = enr.idDsn;
			entite.AccordOeth = enr.sAccordOeth;
			entite.TypeBoeth = enr.sTypeBoeth;
			entite.NbBoeth = enr.rNbBoeth;
			entite.MilRattache = enr.iMilRattache;
		}

		/// <summary>
		/// Convert CpltOeth in BRIDATOEnrCplt_oeth using database to minimize creation.
		/// </summary>
		/// <param name="entite">Input CpltOeth to convert.</param>
		/// <returns>BRIDATOEnrCplt_oeth converted.</returns>
		public BRIDATOEnrCplt_oeth EntiteToEnr(CpltOeth entite)
		{
			// Teste d'entrée.
			if (entite == null)
				return null;

			// Every branch below either assigns enr or throws, so the copy never receives null.
			BRIDATOEnrCplt_oeth enr;
			// Recherche l'enregistrement correspondant.
			// Aucun index n'ayant match, ajoute un nouvel enregistrement.
			if (entite.Id < 0)
			{
				// An entity with a negative Id asks to reuse the row matching its index, or else
				// to add a new row. Id 0 asks for a strict insert, so any index match throws. A
				// positive Id asks for an update of that exact row. It must match through the
				// index with the same Id, or exist by primary key, or the call throws.
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr == null)
					enr = new BRIDATOEnrCplt_oeth { idId = 0 };
			}
			// Demande l'ajout d'un nouvel enregistrement, doit n'exister aucun index match.
			else if (entite.Id == 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
					throw new Exception(string.Format("CpltOeth déjà existant(e) {0}" + System.Environment.NewLine +
						"Impossible de créer un(e) CpltOeth avec ces valeurs", GetDetailsEnr(enr)));
				enr = new BRIDATOEnrCplt_oeth { idId = 0 };
			}
			// Demande la modification d'un enregistrement, doit exister cet enregistrement.
			else
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				// Teste si un index match.
				if (enr != null)
				{
					// Teste la cohérence des identifiants.
					if (enr.idId != entite.Id)
						throw new Exception(string.Format("CpltOeth déjà existant(e) {0}" + System.Environment.NewLine +
							"Impossible de créer un(e) CpltOeth avec ces valeurs", GetDetailsEnr(enr)));
				}
				// Aucun index ne match, recherche un enregistrement correspondant à l'indentifiant.
				else
				{
					enr = SelectUnEnregistrement(entite.Id);
					// Ne trouve aucun enregistrement pour la modification.
					if (enr == null)
						throw new Exception(string.Format("CpltOeth inexistant(e) {0}" + System.Environment.NewLine +
							"Impossible de créer un(e) CpltOeth avec ces valeurs", GetDetailsEntite(entite)));
				}
			}
			// Correspondance des valeurs de l'enregistrement avec l'entité.
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		/// <summary>
		/// Rapid convert an array of CpltOeth into a an array of BRIDATOEnrCplt_oeth.
		/// </summary>
		/// <param name="entites">Input CpltOeth IEnumerable to convert.</param>
		/// <returns></returns>
		public BRIDATOEnrCplt_oeth[] EntiteToEnr(IEnumerable<CpltOeth> entites)
		{
			// Force le chargement de la table dans le cache.
			recupAll();
			// Null entities are skipped, so the returned array can be shorter than the input and
			// positions do not line up with it.
			List<BRIDATOEnrCplt_oeth> enrs = new List<BRIDATOEnrCplt_oeth>();
			foreach (var entite in entites)
			{
				// Teste d'entrée.
				if (entite == null)
					continue;

				BRIDATOEnrCplt_oeth enr;
				// Recherche l'enregistrement correspondant.
				// Aucun index n'ayant match, ajoute un nouvel enregistrement.
				if (entite.Id < 0)
				{
					// Same Id rules as the single-entity overload. Here the index search may read
					// the cache, because recupAll above has just loaded the whole table.
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr == null)
						enr = new BRIDATOEnrCplt_oeth { idId = 0 };
				}
				// Demande l'ajout d'un nouvel enregistrement, doit n'exister aucun index match.
				else if (entite.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
						throw new Exception(string.Format("CpltOeth déjà existant(e) {0}" + System.Environment.NewLine +
							"Impossible de créer un(e) CpltOeth avec ces valeurs", GetDetailsEnr(enr)));
					enr = new BRIDATOEnrCplt_oeth { idId = 0 };
				}
				// Demande la modification d'un enregistrement, doit exister cet enregistrement.
				else
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					// Teste si un index match.
					if (enr != null)
					{
						// Teste la cohérence des identifiants.
						if (enr.idId != entite.Id)
							throw new Exception(string.Format("CpltOeth déjà existant(e) {0}" + System.Environment.NewLine +
								"Impossible de créer un(e) CpltOeth avec ces valeurs", GetDetailsEnr(enr)));
					}
					// Aucun index ne match, recherche un enregistrement correspondant à l'indentifiant.
					else
					{
						enr = SelectUnEnregistrement(entite.Id);
						// Ne trouve aucun enregistrement pour la modification.
						if (enr == null)
							throw new Exception(string.Format("CpltOeth inexistant(e) {0}" + System.Environment.NewLine +
								"Impossible de créer un(e) CpltOeth avec ces valeurs", GetDetailsEntite(entite)));
					}
				}
				// Correspondance des valeurs de l'enregistrement avec l'entité.
				CopieEntiteToEnr(entite, ref enr);
				enrs.Add(enr);
			}
			return enrs.ToArray();
		}

		/// <summary>
		/// Convert a BRIDATOEnrCplt_oeth into a CpltOeth.
		/// </summary>
		/// <param name="enr">Input BRIDATOEnrCplt_oeth to convert.</param>
		/// <returns></returns>
		public static CpltOeth EnrToEntite(BRIDATOEnrCplt_oeth enr)
		{
			// A null record maps to null rather than to an empty entity.
			if (enr == null)
				return null;

			CpltOeth entite = new CpltOeth();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		
		/// <summary>
		/// Rapid convert an array of BRIDATOEnrCplt_oeth into an array of CpltOeth.
		/// </summary>
		/// <param name="enrs">Input BRIDATOEnrCplt_oeth IEnumerable to convert.</param>
		/// <returns></returns>
		public static CpltOeth[] EnrsToEntites(IEnumerable<BRIDATOEnrCplt_oeth> enrs)
		{
			List<CpltOeth> entites = new List<CpltOeth>();
			foreach (var enr in enrs)
			{
				// Null records give null entries in place, so the output keeps the same length and
				// order as the input.
				CpltOeth entite = enr == null ? null : new CpltOeth();
				if (enr != null)
					CopieEnrToEntite(enr, ref entite);
				entites.Add(entite);
			}
			return entites.ToArray();
		}


		/// <summary>
		/// Save input CpltOeth in database, entite to insert if entity key is 0 or record to duplicate if record key is less than 0.
		/// </summary>
		/// <param name="entite">CpltOeth to save in database table.</param>
		/// <returns>Saved new instance of CpltOeth.</returns>
		public CpltOeth SauvegardeEnregistrement(CpltOeth entite)
		{
			// A null entity is refused here, while the single EntiteToEnr would return null for
			// it.
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			// The entity is converted under the Id rules of EntiteToEnr, saved, and then copied
			// into a new CpltOeth. The caller's instance is not updated.
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		/// <summary>
		/// Save an array of CpltOeth in database.
		/// </summary>
		/// <param name="entites">Array of CpltOeth to save in database.</param>
		/// <returns>Read-only array of CpltOeth saved.</returns>
		public CpltOeth[] SauvegardeEnregistrements(IEnumerable<CpltOeth> entites)
		{
			var enrs = EntiteToEnr(entites);
			// Ordering by idId comes from the record-level SauvegardeEnregistrements, so the
			// returned entities follow that order and not the input order.
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}


		/// <summary>
		/// Recover the record with primary key defined in parameter.
		/// </summary>
		/// <param name="clePrimaire">Primary key of record to search.</param>
		/// <returns>Return the record match with primary key, null otherwise.</returns>
		public CpltOeth SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}


		/// <summary>
		/// Recover the <see cref="BRIDATOEnrCplt_oeth"/> records with Dsn id input.
		/// </summary>
		/// <param name="dsnId">DSN id for research.</param>
		/// <returns>Return the selected <see cref="BRIDATOEnrCplt_oeth"/> records match with Dsn id parameter.</returns>
		public BRIDATOEnrCplt_oeth[] SelectEnrsParDsnId(Int64 dsnId)
		{
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCplt_oeth), "idDsn")}={dsnId})");
			// Returns what the base table holds after this select, ordered by idId.
			return enregistrements;
		}

		/// <summary>
		/// Recover a <see cref="BRIDATOEnrCplt_oeth"/> with enumerable Dsn id input.
		/// </summary>
		/// <param name="idsLies">Dsn id for research.</param>
		/// <returns>Return the selected <see cref="BRIDATOEnrCplt_oeth"/> match with enumerable Dsn id parameter, otherwise an empty array.</returns>
		public BRIDATOEnrCplt_oeth[] SelectEnrsParDsnId(IEnumerable<Int64> idsLies)
		{
			// An empty list returns at once with no query. Otherwise the condition would end in
			// "IN ()".
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrCplt_oeth[] { };
			string ids = "";
			foreach (Int64 idLie in idsLies)
				ids += "," + idLie.ToString();
			// Substring(1) drops the leading comma. For ids 5 and 7, the text ",5,7" becomes "IN
			// (5,7)".
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCplt_oeth), "idDsn")} IN ({ids.Substring(1)}))");
			return enregistrements;
		}

		/// <summary>
		/// Recover all CpltOeth with enumerable Dsn id input.
		/// </summary>
		/// <param name="idsLies">Array or IEnumerable of foreign keys as primitive type.</param>
		/// <returns>Return an array of CpltOeth or empty CpltOeth array if none.</returns>
		public CpltOeth[] SelectEntitesParDsnId(IEnumerable<Int64> idsLies)
		{
			return EnrsToEntites(SelectEnrsParDsnId(idsLies));
		}

		/// <summary>
		/// Recover all CpltOeth with Dsn id input.
		/// </summary>
		/// <param name="dsnId">Foreign key as primitive type.</param>
		/// <returns>Return an array of CpltOeth or empty CpltOeth array if none.</returns>
		public CpltOeth[] SelectEntitesParDsnId(Int64 dsnId)
		{
			return EnrsToEntites(SelectEnrsParDsnId(dsnId));
		}


		/// <summary>
		/// Delete the record in the database with the same primary key.
		/// </summary>
		/// <param name="enregistrement">Record to delete.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public override bool DeleteEnregistrement(BRIDATOEnrCplt_oeth enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		/// <summary>
		/// Delete the record in the database with the primary key defined in parameter.
		/// </summary>
		/// <param name="clePrimaire">Primary key of the record to delete.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A key that is not a long is first loaded through SelectUnEnregistrement before the
			// base delete runs.
			if (!(clePrimaire is long))
				SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		/// <summary>
		/// Delete all records with at least one property match with SQL condition in parameter.
		/// </summary>
		/// <param name="condition">SQL condition in text format.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public override bool DeleteEnregistrements(string condition)
		{
			// The matching rows are selected first so the base delete runs with them loaded.
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}

		/// <summary>
		/// Delete an array of input records.
		/// </summary>
		/// <param name="enregistrements">Array of records to delete.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public override bool DeleteEnregistrements(BRIDATOEnrCplt_oeth[] enregistrements)
		{
			// Rien à supprimer.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;

			// An empty or null array returns true before reaching the base delete.
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Delete the input entite in database.
		/// </summary>
		/// <param name="entite">CpltOeth entity for delete record in database.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public bool DeleteEnregistrement(CpltOeth entite)
		{
			// The entity must not be null; its Id is dereferenced directly. Deletion goes through
			// the idId condition, not through a loaded record.
			return DeleteEnregistrement(entite.Id);
		}

		/// <summary>
		/// Delete the input identifier in database.
		/// </summary>
		/// <param name="id">Identifier entry to delete in database.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public bool DeleteEnregistrement(Int64 id)
		{
			// Deletes by condition on the key column, so a missing Id yields no row removed rather
			// than a lookup failure.
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCplt_oeth), "idId")}={id})");
		}

		/// <summary>
		/// Delete an array of records with Dsn id input.
		/// </summary>
		/// <param name="dsnId">Key value for delete operation.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public bool DeleteParDsnId(Int64 dsnId)
		{
			// Removes every row of the given declaration in one condition.
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCplt_oeth), "idDsn")}={dsnId})");
		}

		/// <summary>
		/// Delete an array of records with enumerable Dsn id input.
		/// </summary>
		/// <param name="idsLies">Keys values for delete operation.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public bool DeleteParDsnId(IEnumerable<Int64> idsLies)
		{
			// Nothing to delete counts as success and sends no query. The id list is built the
			// same way as in SelectEnrsParDsnId.
			if (idsLies == null || idsLies.Count() == 0)
				return true;

			string ids = "";
			foreach (Int64 idLie in idsLies)
			{
				ids += "," + idLie.ToString();
			}
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCplt_oeth), "idDsn")} IN ({ids.Substring(1)}))");
		}


		/// <summary>
		/// Returns all the details for the <paramref name="entite"/>'s row.
		/// </summary>
		/// <param name="entite"><see cref="CpltOeth"/> to detail.</param>
		/// <returns>Returns all the details for the <paramref name="entite"/>'s row.</returns>
		public string GetDetailsEntite(CpltOeth entite)
		{
			return "";
		}

		/// <summary>
		/// Returns all the details for the <paramref name="enr"/>'s row.
		/// </summary>
		/// <param name="enr"><see cref="BRIDATOEnrCplt_oeth"/> to detail.</param>
		/// <returns>Returns all the details for the <paramref name="enr"/>'s row.</returns>
		public string GetDetailsEnr(BRIDATOEnrCplt_oeth enr)
		{
			return "";
		}

	}
}

/*
 * Gives typed access to the PREAVIS table: SQL-filtered selects and deletes by DSN id, contract id
 * or both, and conversion between BRIDATOEnrPreavis records and Preavis entities. Each select runs
 * SQLSelectEnregistrements and then reads the shadowing enregistrements property, which returns
 * the loaded records sorted by idId. Entity saves go through EntiteToEnr, which resolves each
 * entity to an existing or new record from its Id and from the start date, contract id and DSN id.
 * It then copies the entity's values in, saves, and converts the saved records back to entities.
 * The batch path loads the whole table with recupAll first and then searches only that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BRIDATO.SQL;
using BRIDATO.Util;
using Bridato.UtilsDivers;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTablePreavis : BRIDATOTable<BRIDATOEnrPreavis>
	{
		public BRIDATOTablePreavis(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		/// <summary>
		/// A call with only a connection binds to the first constructor, because C# prefers the
		/// overload that needs no default argument; in both cases barchive ends up false.
		/// </summary>
		public BRIDATOTablePreavis(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrPreavis);
		}

		
		// // Fonctions bases
		public BRIDATOEnrPreavis[] SelectEnrsParDsnId(long idLie)
		{
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrPreavis).ChampPourRequete("idDsn"), idLie), "", "");
			return enregistrements;
		}
		public BRIDATOEnrPreavis[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
		{
			// Returning early keeps sIds.Substring(1) from running on an empty string, which would
			// throw.
			if ((idsLies == null) || (idsLies.Count() == 0))
				return new BRIDATOEnrPreavis[] { };

			string sIds = "";
			// For example, ids 3 and 7 build ",3,7", and Substring(1) turns it into "3,7" for the
			// IN clause.
			foreach (long id in idsLies)
				sIds += "," + id.ToString();

			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrPreavis).ChampPourRequete("idDsn"), sIds.Substring(1)), "", "");
			return enregistrements;
		}
		public Preavis[] SelectEntitesParDsnId(IEnumerable<long> idLies)
		{
			return EnrsToEntites(SelectEnrsParDsnId(idLies));
		}
		public Preavis[] SelectEntitesParDsnId(long idLie)
		{
			return EnrsToEntites(SelectEnrsParDsnId(idLie));
		}
		public BRIDATOEnrPreavis[] SelectEnrsParContratId(long idLie)
		{
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrPreavis).ChampPourRequete("idCt"), idLie), "", "");
			return enregistrements;
		}
		public Preavis[] SelectEntitesParContratId(long idLie)
		{
			return EnrsToEntites(SelectEnrsParContratId(idLie));
		}
		public BRIDATOEnrPreavis[] SelectEnrsParContratDsn(long contratId, long dsnId)
		{
			BRIDATOEnrPreavis enr = new BRIDATOEnrPreavis();
			// This is the same filter as SelectEnrsParDeclarationContratId, but the property names
			// come from lambdas on a throwaway record instead of literals.
			SQLSelectEnregistrements(string.Format("({0}={1}) AND ({2}={3})",
				typeof(BRIDATOEnrPreavis).ChampPourRequete(ObjectHelper.GetPropertyName(() => enr.idCt)),
				contratId,
				typeof(BRIDATOEnrPreavis).ChampPourRequete(ObjectHelper.GetPropertyName(() => enr.idDsn)),
				dsnId)
			, "", "");
			return enregistrements;
		}
		public Preavis[] SelectEntitesParContratDsn(long contratId, long dsnId)
		{
			return EnrsToEntites(SelectEnrsParContratDsn(contratId, dsnId));
		}
		public bool DeleteParDsnId(long idLie)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrPreavis).ChampPourRequete("idDsn"), idLie));
		}
		public bool DeleteParDsnId(IEnumerable<long> idsLies)
		{
			// An empty or null list counts as success, with nothing deleted and no query run.
			if ((idsLies == null) || (idsLies.Count() == 0))
				return true;

			string sIds = "";
			foreach (long id in idsLies)
				sIds += "," + id.ToString();

			return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrPreavis).ChampPourRequete("idDsn"), sIds.Substring(1)));
		}


		#region surcharge des fonctions avec tri


		/// <summary>
		/// Hides the base property, so every read inside this class, including after each select,
		/// returns a new array sorted by idId.
		/// </summary>
		public new BRIDATOEnrPreavis[] enregistrements
		{
			get
			{
				return base.enregistrements.OrderBy((enr) => enr.idId).ToArray();
			}
		}
		public virtual BRIDATOEnrPreavis[] SauvegardeEnregistrements(BRIDATOEnrPreavis[] enrs)
		{
			// Saved records come back sorted by idId, not in the order they were passed.
			return base.SauvegardeEnregistrements(enrs).OrderBy((enr) => enr.idId).ToArray();
		}



		private BRIDATOEnrPreavis[] RecupererTous()
		{
			recupAll();
			return enregistrements;
		}

		public Preavis[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}
		public Preavis[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}
		#endregion



		#region Transformation Entite vers Enr et inversement

		private void CopieEntiteToEnr(Preavis entite, ref BRIDATOEnrPreavis enr)
		{
			// Un Id négatif n'est pas reporté sur l'enregistrement
			if (entite.Id >= 0)
				enr.idId = entite.Id;
			// Each assignment goes through the record's setters: sType is cut to 2 characters, and
			// a non-empty date that is not valid AAAAMMJJ throws BRIDATOEnrExceptionDateInvalide.
			enr.sType = entite.TypePreavis;
			enr.dDateFin = entite.DateFin;
			enr.dDateDeb = entite.DateDeb;
			enr.idCt = entite.ContratId;
			enr.idDsn = entite.DsnId;
		}
		private static void CopieEnrToEntite(BRIDATOEnrPreavis enr, ref Preavis entite)
		{
			// Copies every field as it stands, including the id, with no filtering.
			entite.Id = enr.idId;
			entite.TypePreavis = enr.sType;
			entite.DateFin = enr.dDateFin;
			entite.DateDeb = enr.dDateDeb;
			entite.ContratId = enr.idCt;
			entite.DsnId = enr.idDsn;
		}
		public BRIDATOEnrPreavis EntiteToEnr(Preavis entite)
		{
			if (entite == null)
				return null;

			BRIDATOEnrPreavis enr;

			// 3 cas :
			// - Id > 0 : il faut que l'Id de l'entité soit cohérent avec les autres valeurs
			// - Id = 0 : l'Id de l'entité doit être inexistant en BDD
			// - Id < 0 : récupération de l'enr via les autres valeurs
			if (entite.Id < 0)
			{
				// With enCache false, the key lookup is a database query on start date, contract
				// and DSN, and it throws if more than one record matches.
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr == null)
					enr = new BRIDATOEnrPreavis() { idId = 0 };
			}
			else if (entite.Id == 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
					throw new Exception(string.Format("Preavis déjà existant(e) {0}{1}" +
									"Impossible de créer un(e) Preavis avec ces valeurs",
									GetDetailsEnr(enr),
									Environment.NewLine));
				else
					enr = new BRIDATOEnrPreavis() { idId = 0 };
			}
			else
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					// For example, an entity with Id 5 whose start date, contract and DSN match
					// the stored record 8 is rejected.
					if (enr.idId != entite.Id)
						throw new Exception(string.Format("Preavis déjà existant(e) {0}{1}" +
									"Impossible de créer un(e) Preavis avec ces valeurs",
									GetDetailsEnr(enr),
									Environment.NewLine));
				}
				else
				{
					// No record has this key, so the record is loaded by primary key;
					// CopieEntiteToEnr then overwrites its date, contract and DSN with the
					// entity's values.
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null)
						throw new Exception(string.Format("Preavis inexistant(e) {0}{1}" +
									"Impossible de créer un(e) Preavis avec ces valeurs",
									GetDetailsEntite(entite),
									Environment.NewLine));
				}
			}

			// The copy runs after resolution. A negative Id is not copied, so a new record keeps
			// idId 0.
			CopieEntiteToEnr(entite, ref enr);

			return enr;
		}
		public BRIDATOEnrPreavis[] EntiteToEnr(IEnumerable<Preavis> entites)
		{
			// on force le chargement de la totalité en cache 
			recupAll();

			List<BRIDATOEnrPreavis> enrs = new List<BRIDATOEnrPreavis>();
			foreach (Preavis entite in entites)
			{
				if (entite == null)
					continue;

				BRIDATOEnrPreavis enr;
				// 3 cas :
				// - Id > 0 : il faut que l'Id de l'entité soit cohérent avec les autres valeurs
				// - Id = 0 : l'Id de l'entité doit être inexistant en BDD
				// - Id < 0 : récupération de l'enr via les autres valeurs
				if (entite.Id < 0)
				{
					// The search runs only in the records loaded by recupAll, so no query is
					// issued per entity.
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr == null)
						enr = new BRIDATOEnrPreavis() { idId = 0 };
				}
				else if (entite.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
						throw new Exception(string.Format("Preavis déjà existant(e) {0}{1}" +
									"Impossible de créer un(e) Preavis avec ces valeurs",
									GetDetailsEnr(enr),
									Environment.NewLine));
					else
						enr = new BRIDATOEnrPreavis() { idId = 0 };
				}
				else
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{
						if (enr.idId != entite.Id)
							throw new Exception(string.Format("Preavis déjà existant(e) {0}{1}" +
									"Impossible de créer un(e) Preavis avec ces valeurs",
									GetDetailsEnr(enr),
									Environment.NewLine));
					}
					else
					{
						// Looks up the id in the cached, sorted records instead of querying by
						// primary key as the single-entity overload does.
						enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
						if (enr == null)
							throw new Exception(string.Format("Preavis inexistant(e) {0}{1}" +
									"Impossible de créer un(e) Preavis avec ces valeurs",
									GetDetailsEntite(entite),
									Environment.NewLine));
					}
				}

				CopieEntiteToEnr(entite, ref enr);
				// Null entities were skipped, so the result can be shorter than the input.
				enrs.Add(enr);
			}

			return enrs.ToArray();
		}


		public static Preavis EnrToEntite(BRIDATOEnrPreavis enr)
		{
			if (enr == null)
				return null;

			Preavis entite = new Preavis();
			CopieEnrToEntite(enr, ref entite);

			return entite;
		}
		public static Preavis[] EnrsToEntites(IEnumerable<BRIDATOEnrPreavis> enrs)
		{
			List<Preavis> entites = new List<Preavis>();
			// Null records become null entities, so each position matches the input.
			foreach (BRIDATOEnrPreavis enr in enrs)
			{
				Preavis entite;
				if (enr != null)
				{
					entite = new Preavis();
					CopieEnrToEntite(enr, ref entite);
				}
				else
					entite = null;

				entites.Add(entite);
			}

			return entites.ToArray();
		}


		#endregion
		

		#region Surcharge des fonctions en typé entité (au lieu d'enregistrement)


		#region sauvegarde et selection d'enregistrements

		public Preavis SauvegardeEnregistrement(Preavis entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			// The chain is entity to record, then save, then back to a new entity; a null entity
			// is refused before any lookup.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public Preavis[] SauvegardeEnregistrements(IEnumerable<Preavis> entites)
		{
			BRIDATOEnrPreavis[] enrs = EntiteToEnr(entites);
			// This calls the array overload above, so the returned entities are in idId order.
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		public Preavis SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		

		public BRIDATOEnrPreavis[] SelectEnrsParDeclarationContratId(long contratId, long dsnId)
		{
			SQLSelectEnregistrements(string.Format("({0}={1}) AND ({2}={3})", typeof(BRIDATOEnrPreavis).ChampPourRequete("idCt"), contratId, typeof(BRIDATOEnrPreavis).ChampPourRequete("idDsn"), dsnId), "", "");
			return enregistrements;
		}
		public Preavis[] SelectEntitesParDeclarationContratId(long contratId, long dsnId)
		{
			return EnrsToEntites(SelectEnrsParDeclarationContratId(contratId, dsnId));
		}
				
		
		public BRIDATOEnrPreavis SelectUnEnregistrement(string dateDeb, long contratId, long dsnId)
		{
			// Doubling each double quote keeps it from ending the quoted literal; for example,
			// ab"c becomes ab""c.
			string sDateDeb = (dateDeb ?? "").Replace("\"", "\"\"");
			SQLSelectEnregistrements(string.Format("({0}=\"{1}\") AND ({2}={3}) AND ({4}={5})", typeof(BRIDATOEnrPreavis).ChampPourRequete("dDateDeb"), sDateDeb, typeof(BRIDATOEnrPreavis).ChampPourRequete("idCt"), contratId, typeof(BRIDATOEnrPreavis).ChampPourRequete("idDsn"), dsnId), "", "");

			// Zero matches gives null through FirstOrDefault, and two or more throw.
			if (enregistrements.Count() > 1)
				throw new Exception("plusieurs Preavis trouvé(e)s.");

			return enregistrements.FirstOrDefault();
		}
		public Preavis SelectUneEntite(string dateDeb, long contratId, long dsnId)
		{
			return EnrToEntite(SelectUnEnregistrement(dateDeb, contratId, dsnId));
		}
		
		/// <summary>
		/// Retourne l'enregistrement correspondant à l'entité passée en paramètre via les valeurs des index (index primaire et index secondaires)
		/// </summary>
		/// <param name="entite">Entité contenant les valeurs de l'index.</param>
		/// <param name="enCache">True si la recherche doit se faire uniquement dans les enregistrements en cache (via la fonction recupAll()), false sinon</param>
		private BRIDATOEnrPreavis SelectUnEnregistrementParIndex(Preavis entite, bool enCache)
		{
			if (!enCache)
				return SelectUnEnregistrement(entite.DateDeb, entite.ContratId, entite.DsnId);
			else
				return enregistrements.FirstOrDefault((enr) =>
				((entite.DateDeb ?? "") == enr.dDateDeb)
				&& (entite.ContratId == enr.idCt)
				&& (entite.DsnId == enr.idDsn)
				);

		}
		#endregion


		#region Suppression des enregistrements

		public override bool DeleteEnregistrement(BRIDATOEnrPreavis enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A key that is not a long is first looked up with SelectUnEnregistrement; a long key
			// goes straight to the base delete.
			if (!(clePrimaire is long))
				SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// The DSN, contract and id deletes in this class all come through here, so the
			// matching records are selected before the base delete runs.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrPreavis[] enregistrements)
		{
			// Nothing to delete counts as success.
			if ((enregistrements == null) || (enregistrements.Count() == 0))
				return true;

			return base.DeleteEnregistrements(enregistrements);
		}
		public bool DeleteEnregistrement(Preavis entite)
		{
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(long id)
		{
			// Deletes by id through the condition-based override above rather than the primary-key
			// overload.
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrPreavis).ChampPourRequete("idId"), id));
		}


		public bool DeleteParDeclarationContratId(long contratId, long dsnId)
		{
			return DeleteEnregistrements(string.Format("({0}={1}) AND ({2}={3})", typeof(BRIDATOEnrPreavis).ChampPourRequete("idCt"), contratId, typeof(BRIDATOEnrPreavis).ChampPourRequete("idDsn"), dsnId));
		}
		#endregion

		#region fonctions pour les détails
		public string GetDetailsEntite(Preavis entite)
		{
			// Shows only the start date, read as AAAAMMJJ and written day/month/year, for the
			// exception messages in EntiteToEnr.
			return Environment.NewLine +
				"- Date de début " + BRIDATODate.DateChaineVersDateTime(entite.DateDeb, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy")
				;
		}
		public string GetDetailsEnr(BRIDATOEnrPreavis enr)
		{
			return Environment.NewLine +
				"- Date de début " + BRIDATODate.DateChaineVersDateTime(enr.dDateDeb, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy")
				;
		}
		#endregion


		#endregion



	}
}

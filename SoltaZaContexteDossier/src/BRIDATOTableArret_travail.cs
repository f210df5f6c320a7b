/*
 * Drives the base BRIDATOTable for loads, saves and deletes, and converts between records and
 * entities in both directions. A save runs the entity through EntiteToEnr, which uses the sign of
 * Id to choose between reusing and creating a record, then through the base save, then back
 * through EnrToEntite. Record arrays returned here come from the enregistrements property, which
 * sorts the table's current records by idId. Each select method therefore runs its SQL first and
 * then reads that shared state. Deleting by id, by bank or by employee builds a condition and goes
 * through DeleteEnregistrements(condition), which selects that condition before deleting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO;
using BRIDATO.SQL;
using SoltaZa.Entites;
using SoltaZa.Entites.Dossier;
namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Table for ARRET_TRAVAIL rows. It converts between BRIDATOEnrArret_travail records and
	/// ArretTravail entities, and selects, saves and deletes by key, bank or employee.
	/// </summary>
	public class BRIDATOTableArret_travail : BRIDATOTable<BRIDATOEnrArret_travail>
	{
		/// <summary>
		/// A call with only a connection binds to this constructor, not the optional-parameter one,
		/// and passes false to the base. The second overload is used only when barchive is given
		/// explicitly.
		/// </summary>
		public BRIDATOTableArret_travail(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{

		}

		public BRIDATOTableArret_travail(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrArret_travail);
		}

		private BRIDATOEnrArret_travail SelectUnEnregistrementParIndex(ArretTravail Arret_travail, bool enCache)
		{
			return null;
		}

		/// <summary>
		/// Replaces the base property for callers of this type with a copy ordered by idId
		/// ascending, so ids 9, 2, 5 come back as 2, 5, 9.
		/// </summary>
		public BRIDATOEnrArret_travail[] enregistrements
		{
			get
			{
				return base.enregistrements.OrderBy((BRIDATOEnrArret_travail enr) => enr.idId).ToArray();
			}
		}

		/// <summary>
		/// Saves through the base and returns the saved records re-sorted by idId, not in the order
		/// they were passed in.
		/// </summary>
		public virtual BRIDATOEnrArret_travail[] SauvegardeEnregistrements(BRIDATOEnrArret_travail[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy((BRIDATOEnrArret_travail enr) => enr.idId).ToArray();
		}

		private BRIDATOEnrArret_travail[] RecupererTous()
		{
			// recupAll must run first so that the sorted property holds every row, not just the
			// last selection.
			recupAll();
			return enregistrements;
		}

		public ArretTravail[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		/// <summary>
		/// Converts only the records the table currently holds; no query is run.
		/// </summary>
		public ArretTravail[] Entites
		{
			get { return EnrsToEntites(enregistrements); }
		}


		/// <summary>
		/// A negative entity Id is not copied, so a new record made for it keeps idId 0. The record
		/// setters may cut the motifs and the SIRET or throw on a bad date. A throw partway leaves
		/// the fields already assigned changed.
		/// </summary>
		private void CopieEntiteToEnr(ArretTravail entite, ref BRIDATOEnrArret_travail enr)
		{
			if (entite.Id >= 0) enr.idId = entite.Id;
			enr.sMotifDeb = entite.MotifDeb;
			enr.dDateFinPrev = entite.DateFinPrev;
			enr.bSubrogation = entite.Subrogation;
			enr.dDateDebSub = entite.DateDebSub;
			enr.dDateFinSub = entite.DateFinSub;
			enr.dDateFin = entite.DateFin;
			enr.sMotifFin = entite.MotifFin;
			enr.dDateAccident = entite.DateAccident;
			enr.idBqe = entite.BanqueId;
			enr.dDateDjtp = entite.DateDjtp;
			enr.idSal = entite.SalarieId;
			enr.sSiretCent = entite.SiretCent;
		}

		/// <summary>
		/// Copies every field, Id included, whereas CopieEntiteToEnr skips negative ids.
		/// </summary>
		private static void CopieEnrToEntite(BRIDATOEnrArret_travail enr, ref ArretTravail entite)
		{
			entite.Id = enr.idId;
			entite.MotifDeb = enr.sMotifDeb;
			entite.DateFinPrev = enr.dDateFinPrev;
			entite.Subrogation = enr.bSubrogation;
			entite.DateDebSub = enr.dDateDebSub;
			entite.DateFinSub = enr.dDateFinSub;
			entite.DateFin = enr.dDateFin;
			entite.MotifFin = enr.sMotifFin;
			entite.DateAccident = enr.dDateAccident;
			entite.BanqueId = enr.idBqe;
			entite.DateDjtp = enr.dDateDjtp;
			entite.SalarieId = enr.idSal;
			entite.SiretCent = enr.sSiretCent;
		}

		/// <summary>
		/// Chooses the record to fill from the entity's Id. A negative Id reuses an index match or
		/// starts a new record with idId 0. An Id of zero always creates a new record, and an index
		/// match throws "déjà existant". A positive Id must match the id of any index match; with
		/// no index match, the row with that primary key must exist. For example, Id 5 with no
		/// index match and no row 5 throws "inexistant".
		/// </summary>
		public BRIDATOEnrArret_travail EntiteToEnr(ArretTravail entite)
		{
			if (entite == null) return null;

			BRIDATOEnrArret_travail enr;

			if (entite.Id < 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr == null)
				{
					enr = new BRIDATOEnrArret_travail { idId = 0 };
				}
			}
			else if (entite.Id == 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null) throw new Exception(string.Format("ArretTravail déjà existant(e) {0}{1}Impossible de créer un(e) ArretTravail avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
				enr = new BRIDATOEnrArret_travail { idId = 0 };
			}
			else // (Id > 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);	// On regarde si un(e) ArretTravail avec de mêmes valeurs existe
				if (enr != null)
				{
					if (enr.idId != entite.Id) throw new Exception(string.Format("ArretTravail déjà existant(e) {0}{1}Impossible de créer un(e) ArretTravail avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
				}
				else
				{
					enr = SelectUnEnregistrement(entite.Id);	// On regarde si la rubrique à priori de mise à jour existe
					if (enr == null) throw new Exception(string.Format("ArretTravail inexistant(e) {0}{1}Impossible de créer un(e) ArretTravail avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
				}
			}

			CopieEntiteToEnr(entite, ref enr);

			return enr;
		}

		/// <summary>
		/// Batch form of the single-entity rules. recupAll loads the table first and the index
		/// lookups run with enCache true. Null entities are skipped, so the result can be shorter
		/// than the input and positions need not line up.
		/// </summary>
		public BRIDATOEnrArret_travail[] EntiteToEnr(IEnumerable<ArretTravail> entites)
		{
			recupAll();

			List<BRIDATOEnrArret_travail> liste = new List<BRIDATOEnrArret_travail>();

			foreach (var entite in entites)
			{
				if (entite == null) continue;

				BRIDATOEnrArret_travail enr;

				if (entite.Id < 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr == null)
					{
						enr = new BRIDATOEnrArret_travail { idId = 0 };
					}
				}
				else if (entite.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null) throw new Exception(string.Format("ArretTravail déjà existant(e) {0}{1}Impossible de créer un(e) ArretTravail avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
					enr = new BRIDATOEnrArret_travail { idId = 0 };
				}
				else // (Id > 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, true); // On regarde si un(e) ArretTravail avec de mêmes valeurs existe
					if (enr != null)
					{
						if (enr.idId != entite.Id) throw new Exception(string.Format("ArretTravail déjà existant(e) {0}{1}Impossible de créer un(e) ArretTravail avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
					}
					else
					{
						enr = SelectUnEnregistrement(entite.Id);	// On regarde si la rubrique à priori de mise à jour existe
						if (enr == null) throw new Exception(string.Format("ArretTravail inexistant(e) {0}{1}Impossible de créer un(e) ArretTravail avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
					}
				}

				CopieEntiteToEnr(entite, ref enr);

				liste.Add(enr);
			}

			return liste.ToArray();
		}

		public static ArretTravail EnrToEntite(BRIDATOEnrArret_travail enr)
		{
			if (enr == null) return null;
			var entite = new ArretTravail();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		/// <summary>
		/// Unlike EntiteToEnr, a null record stays as a null entry, so output index i always
		/// matches input index i.
		/// </summary>
		public static ArretTravail[] EnrsToEntites(IEnumerable<BRIDATOEnrArret_travail> enrs)
		{
			var liste = new List<ArretTravail>();
			foreach (var enr in enrs)
			{
				ArretTravail entite;
				if (enr == null)
				{
					entite = null;
				}
				else
				{
					entite = new ArretTravail();
					CopieEnrToEntite(enr, ref entite);
				}
				liste.Add(entite);
			}
			return liste.ToArray();
		}

		/// <summary>
		/// Reassigning entite changes only the local variable, not the caller's object. Callers
		/// must use the returned entity to see the record as saved.
		/// </summary>
		public ArretTravail SauvegardeEnregistrement(ArretTravail entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

			BRIDATOEnrArret_travail enr = EntiteToEnr(entite);

			if (enr == null) throw new Exception("Impossible d'enregistrer une entité nulle.");

			BRIDATOEnrArret_travail enrSauve = base.SauvegardeEnregistrement(enr);

			entite = EnrToEntite(enrSauve);

			return entite;
		}

		public ArretTravail[] SauvegardeEnregistrements(IEnumerable<ArretTravail> entites)
		{
			BRIDATOEnrArret_travail[] enrs = EntiteToEnr(entites);

			// The array binds to the virtual record overload, which saves and sorts by idId, so
			// the returned entities come back in id order rather than input order.
			BRIDATOEnrArret_travail[] enrsSauve = SauvegardeEnregistrements(enrs);

			return EnrsToEntites(enrsSauve);
		}

		public ArretTravail SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public BRIDATOEnrArret_travail[] SelectEnrsParBanqueId(long banqueId)
		{
			// The query fills the table's current records, which are then returned through the
			// sorted property. banqueId is written as a number, so 12 gives "(column=12)", with
			// the column name from ChampPourRequete.
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idBqe"), banqueId));
			return enregistrements;
		}

		public BRIDATOEnrArret_travail[] SelectEnrsParBanqueId(IEnumerable<long> idsLies)
		{
			// This guard is needed: with no ids, listeIds stays "" and Substring(1) below would
			// throw ArgumentOutOfRangeException.
			if (idsLies == null || idsLies.Count() == 0)
			{
				return new BRIDATOEnrArret_travail[] { };
			}

			string listeIds = "";
			// Each id is written with a leading comma, so 3 and 7 build ",3,7". Substring(1) then
			// drops the first comma, giving IN (3,7).
			foreach (var id in idsLies) listeIds += "," + id;

			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idBqe"), listeIds.Substring(1)));
			return enregistrements;
		}

		public ArretTravail[] SelectEntitesParBanqueId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParBanqueId(idsLies));
		}

		public ArretTravail[] SelectEntitesParBanqueId(long banqueId)
		{
			return EnrsToEntites(SelectEnrsParBanqueId(banqueId));
		}
		public BRIDATOEnrArret_travail[] SelectEnrsParSalarieId(long salarieId)
		{
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idSal"), salarieId));
			return enregistrements;
		}

		public BRIDATOEnrArret_travail[] SelectEnrsParSalarieId(IEnumerable<long> idsLies)
		{
			// Same empty guard and comma-list building as the bank version, applied to the idSal
			// column.
			if (idsLies == null || idsLies.Count() == 0)
			{
				return new BRIDATOEnrArret_travail[] { };
			}

			string listeIds = "";
			foreach (var id in idsLies) listeIds += "," + id;

			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idSal"), listeIds.Substring(1)));
			return enregistrements;
		}

		public ArretTravail[] SelectEntitesParSalarieId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParSalarieId(idsLies));
		}

		public ArretTravail[] SelectEntitesParSalarieId(long salarieId)
		{
			return EnrsToEntites(SelectEnrsParSalarieId(salarieId));
		}
		public override bool DeleteEnregistrement(BRIDATOEnrArret_travail enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}


		/// <summary>
		/// A key that is not a boxed long first triggers a select by that key, whose result is
		/// discarded, and then the base delete runs. A long key goes straight to the base delete.
		/// </summary>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is long))
			{
				SelectUnEnregistrement(clePrimaire);
			}

			return base.DeleteEnregistrement(clePrimaire);
		}

		/// <summary>
		/// Rows matching the condition are loaded into the table first, then the base delete runs
		/// with the same condition.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{
			SQLSelectEnregistrements(condition);

			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrArret_travail[] enregistrements)
		{
			// A null or empty array reports success without calling the base.
			if (enregistrements == null || enregistrements.Count() == 0) return true;

			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// entite must not be null, because its Id is read directly and nothing else is used.
		/// </summary>
		public bool DeleteEnregistrement(ArretTravail entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		/// <summary>
		/// Goes through the condition path, so the row is selected before it is deleted. For
		/// example, id 8 gives "(column=8)" on the idId column.
		/// </summary>
		public bool DeleteEnregistrement(long id)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idId"), id));
		}
		public bool DeleteParBanqueId(long banqueId)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idBqe"), banqueId));
		}

		public bool DeleteParBanqueId(IEnumerable<long> idsLies)
		{
			// A null or empty list returns true without issuing a delete, which also avoids
			// calling Substring(1) on an empty string.
			if (idsLies == null || idsLies.Count() == 0)
			{
				return true;
			}

			string listeIds = "";
			foreach (var id in idsLies) listeIds += "," + id;

			return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idBqe"), listeIds.Substring(1)));
		}
		public bool DeleteParSalarieId(long salarieId)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idSal"), salarieId));
		}

		/// <summary>
		/// Same comma-list rule as DeleteParBanqueId, here on the idSal column. A list of 4 and 6
		/// deletes with "(column IN (4,6))".
		/// </summary>
		public bool DeleteParSalarieId(IEnumerable<long> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
			{
				return true;
			}

			string listeIds = "";
			foreach (var id in idsLies) listeIds += "," + id;

			return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrArret_travail).ChampPourRequete("idSal"), listeIds.Substring(1)));
		}

		public string GetDetailsEntite(ArretTravail entite)
		{
			string strDetails = "";

			return strDetails;
		}

		public string GetDetailsEnr(BRIDATOEnrArret_travail enr)
		{
			string strDetails = "";

			return strDetails;
		}
	}
}

/*
 * Converts between BRIDATOEnrEtablissement_periode records and EtablissementPeriode entities, and
 * wraps the base table's select, save and delete calls for both forms. Saving first maps each
 * entity to a record, using the pair (DateMois, EtablissementId) as a natural key to find an
 * existing row. The sign of the entity Id then decides the case: below zero means insert or update
 * by key, zero means create only, and above zero means update that exact row. Query methods build
 * a condition from column names given by ChampPourRequete and run SQLSelectEnregistrements. They
 * then read enregistrements, which comes back sorted by idId.
 */
using SoltaZa.Entites.Dossier;
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableEtablissement_periode :
			BRIDATOTable<BRIDATOEnrEtablissement_periode>
	{
		public BRIDATOTableEtablissement_periode(BRIDATOBddCnx bddcnx)
			: base(bddcnx, false)
		{
		}
		public BRIDATOTableEtablissement_periode(BRIDATOBddCnx bddcnx, bool barchive = false)
			: base(bddcnx, barchive)
		{
		}
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrEtablissement_periode);
		}

		/// <summary>
		/// Hides the base property and returns a new array sorted by ascending idId, so loaded ids
		/// 7, 3, 5 come back as 3, 5, 7.
		/// </summary>
		new public BRIDATOEnrEtablissement_periode[] enregistrements
		{
			get
			{
				return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
			}
		}

		/// <summary>
		/// Saved records are returned in the same ascending-id order.
		/// </summary>
		public virtual new BRIDATOEnrEtablissement_periode[] SauvegardeEnregistrements(BRIDATOEnrEtablissement_periode[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

		/// <summary>
		/// recupAll loads every row before the cache is read.
		/// </summary>
		private BRIDATOEnrEtablissement_periode[] RecupererTous()
		{
			recupAll();
			return enregistrements;
		}

		public EtablissementPeriode[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		public EtablissementPeriode[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}

		/// <summary>
		/// A negative Id is not copied, so the record keeps the id chosen by EntiteToEnr: 0 for a
		/// new row, or the matched row's id. The record's closing-date field is left as it was.
		/// </summary>
		private void CopieEntiteToEnr(EtablissementPeriode entite,
				ref BRIDATOEnrEtablissement_periode enr)
		{

			if (entite.Id >= 0 )
			{
				enr.idId = entite.Id;
			}
			enr.iEffectif = entite.Effectif;
			enr.dDateMois = entite.DateMois;
			enr.idEta = entite.EtablissementId;
		}
		
		private static void CopieEnrToEntite(BRIDATOEnrEtablissement_periode enr,
				ref EtablissementPeriode entite)
		{
			entite.Id = enr.idId;
			entite.Effectif = enr.iEffectif;
			entite.DateMois = enr.dDateMois;
			entite.EtablissementId = enr.idEta;
		}
		
		/// <summary>
		/// Example: an entity with Id 5 whose key already belongs to record 8 throws. If no record
		/// holds that key, record 5 is loaded by primary key and overwritten, which is how a row's
		/// month can change.
		/// </summary>
		public BRIDATOEnrEtablissement_periode EntiteToEnr(EtablissementPeriode entite)
		{
			if (entite == null) return null;

			BRIDATOEnrEtablissement_periode enr;
			// A negative Id means insert or update: reuse the row holding the same key, or else
			// start a new record with id 0.
			if (entite.Id < 0L)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr == null) enr = new BRIDATOEnrEtablissement_periode { idId =  0L } ;
			}
			else if (entite.Id == 0L)
			{
				// Id 0 means create only, so a key that already exists is an error.
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					throw new Exception($"EtablissementPeriode déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) EtablissementPeriode avec ces valeurs");
				}
				else enr = new BRIDATOEnrEtablissement_periode { idId =  0L };
			}
			else
			{
				// A positive Id must match the row holding the key, if there is one.
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					if (enr.idId != entite.Id)
					{
						throw new Exception($"EtablissementPeriode déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) EtablissementPeriode avec ces valeurs");
					}
				}
				else
				{
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null)
					{
						throw new Exception($"EtablissementPeriode inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) EtablissementPeriode avec ces valeurs");
					}
				}
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		/// <summary>
		/// Batch form: all rows are loaded once, then each key is searched in memory instead of
		/// queried. Null entries are skipped. A null sequence throws at the foreach. An exception
		/// stops the whole conversion, so nothing has been saved yet.
		/// </summary>
		public BRIDATOEnrEtablissement_periode[] EntiteToEnr(IEnumerable<EtablissementPeriode> entites)
		{
			recupAll();
			List<BRIDATOEnrEtablissement_periode> enrs = new List<BRIDATOEnrEtablissement_periode>();
			foreach (var entite in  entites)
			{
				if (entite == null) continue;

				BRIDATOEnrEtablissement_periode enr;
				if (entite.Id < 0L)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr == null) enr = new BRIDATOEnrEtablissement_periode { idId =  0L } ;
				}
				else if (entite.Id == 0L)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{
						throw new Exception($"EtablissementPeriode déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) EtablissementPeriode avec ces valeurs");
					}
					else enr = new BRIDATOEnrEtablissement_periode { idId =  0L };
				}
				else
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{
						if (enr.idId != entite.Id)
						{
							throw new Exception($"EtablissementPeriode déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) EtablissementPeriode avec ces valeurs");
						}
					}
					else
					{
						// The primary-key lookup also runs on the loaded cache rather than the
						// database.
						enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
						if (enr == null)
						{
							throw new Exception($"EtablissementPeriode inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) EtablissementPeriode avec ces valeurs");
						}
					}
				}
				CopieEntiteToEnr(entite, ref enr);
				enrs.Add(enr);
			}
			return enrs.ToArray();
		}
		
		public static EtablissementPeriode EnrToEntite(BRIDATOEnrEtablissement_periode enr)
		{
			if (enr == null) return null;

			EtablissementPeriode entite = new EtablissementPeriode();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		/// <summary>
		/// Null records become null entries in the same position, so the output has the input's
		/// length.
		/// </summary>
		public static EtablissementPeriode[] EnrsToEntites(IEnumerable<BRIDATOEnrEtablissement_periode> enrs)
		{
			List<EtablissementPeriode> entites = new List<EtablissementPeriode>();
			foreach (var enr in  enrs)
			{
				EtablissementPeriode entite;

				if (enr == null) entite = null;
				else
				{

					entite = new EtablissementPeriode();
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}
			return entites.ToArray();
		}
		
		/// <summary>
		/// Returns the entity rebuilt from the saved record, so an id assigned on insert is visible
		/// to the caller.
		/// </summary>
		public EtablissementPeriode SauvegardeEnregistrement(EtablissementPeriode entite)
		{
			if(entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		/// <summary>
		/// Every entity is converted and checked before the batch save, so one key conflict aborts
		/// the save of all of them.
		/// </summary>
		public EtablissementPeriode[] SauvegardeEnregistrements(IEnumerable<EtablissementPeriode> entites)
		{
			BRIDATOEnrEtablissement_periode[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		
		public EtablissementPeriode SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public BRIDATOEnrEtablissement_periode[] SelectEnrsParEtablissementId(long etablissementId)
		{
			SQLSelectEnregistrements(
					$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_periode), nameof(BRIDATOEnrEtablissement_periode.idEta))}={etablissementId})");
			return enregistrements;
		}

		public BRIDATOEnrEtablissement_periode[] SelectEnrsParEtablissementId(
				IEnumerable<long> idsLies)
		{
			// An empty id list returns an empty array without querying.
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrEtablissement_periode[] { };
			// Builds ",1,2,3" for ids 1, 2, 3; Substring(1) drops the leading comma to give
			// "1,2,3".
			string liste = "";
			foreach (long id in  idsLies)
			{
				liste += "," + id.ToString();
			}
			SQLSelectEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_periode), nameof(BRIDATOEnrEtablissement_periode.idEta))} IN ({liste.Substring(1)}))");
			return enregistrements;
		}

		public EtablissementPeriode[] SelectEntitesParEtablissementId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParEtablissementId(idsLies));
		}

		public EtablissementPeriode[] SelectEntitesParEtablissementId(long etablissementId)
		{
			return EnrsToEntites(SelectEnrsParEtablissementId(etablissementId));
		}

		public BRIDATOEnrEtablissement_periode SelectUnEnregistrement(string dateMois, long etablissementId)
		{
			// Doubling each quote keeps the value inside the quoted literal. A null dateMois is
			// interpolated as an empty literal.
			string dateMoisEchappee = dateMois?.Replace("\"", "\"\"");
			SQLSelectEnregistrements(
					$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_periode), nameof(BRIDATOEnrEtablissement_periode.dDateMois))}=\"{dateMoisEchappee}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_periode), nameof(BRIDATOEnrEtablissement_periode.idEta))}={etablissementId})"
			);

			// Zero matches returns null, while two or more throw because the key is expected to be
			// unique.
			if (enregistrements.Count() > 1)
			{
				throw new Exception($"plusieurs EtablissementPeriode trouvé(e)s.");
			}
			return enregistrements.FirstOrDefault();
		}

		public EtablissementPeriode SelectUneEntite(string dateMois, long etablissementId)
		{
			return EnrToEntite(SelectUnEnregistrement(dateMois, etablissementId));
		}

		/// <summary>
		/// With enCache false the database is queried. With true, only loaded records are searched,
		/// and a null DateMois is compared as "".
		/// </summary>
		private BRIDATOEnrEtablissement_periode SelectUnEnregistrementParIndex(
				EtablissementPeriode entite, bool enCache)
		{
			if (!enCache)
				return SelectUnEnregistrement(entite.DateMois, entite.EtablissementId);

			return enregistrements.FirstOrDefault(enr => (entite.DateMois ?? "") == enr.dDateMois && entite.EtablissementId == enr.idEta);
		}

		public override bool DeleteEnregistrement(BRIDATOEnrEtablissement_periode enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		/// <summary>
		/// A key that is not a long is first run through SelectUnEnregistrement before the base
		/// delete.
		/// </summary>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is long) )
				SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		/// <summary>
		/// Rows matching the condition are loaded before the same condition is used to delete.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}

		/// <summary>
		/// A null or empty array returns true without calling the base.
		/// </summary>
		public override bool DeleteEnregistrements(BRIDATOEnrEtablissement_periode[] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Only the entity's Id is used; a null entity throws.
		/// </summary>
		public bool DeleteEnregistrement(EtablissementPeriode entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		/// <summary>
		/// Goes through the condition overload, e.g. "(column=5)", so the matching row is selected
		/// before deletion.
		/// </summary>
		public bool DeleteEnregistrement(long id)
		{
		    return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_periode), nameof(BRIDATOEnrEtablissement_periode.idId))}={id})");
		}

		public bool DeleteParEtablissementId(long etablissementId)
		{
			return DeleteEnregistrements(
					$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_periode), nameof(BRIDATOEnrEtablissement_periode.idEta))}={etablissementId})");
		}

		/// <summary>
		/// Uses the same comma list as the select by ids; an empty list returns true with no
		/// delete.
		/// </summary>
		public bool DeleteParEtablissementId(IEnumerable<long> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string liste = "";
			foreach (long id in  idsLies)
			{
				liste += "," + id.ToString();
			}
			return DeleteEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_periode), nameof(BRIDATOEnrEtablissement_periode.idEta))} IN ({liste.Substring(1)}))");
		}

		/// <summary>
		/// Error detail shows only the month date, converted from the slash-less string to
		/// dd/MM/yyyy.
		/// </summary>
		public string GetDetailsEntite(EtablissementPeriode entite)
		{
			return $"{Environment.NewLine}- Date {BRIDATODate.DateChaineVersDateTime(entite.DateMois, BRIDATODate.Format.JJMMAAAAsansSlash).ToString( "dd/MM/yyyy" )}";
		}
		public string GetDetailsEnr(BRIDATOEnrEtablissement_periode enr)
		{
			return $"{Environment.NewLine}- Date {BRIDATODate.DateChaineVersDateTime(enr.dDateMois, BRIDATODate.Format.JJMMAAAAsansSlash).ToString( "dd/MM/yyyy" )}";
		}


	}
}

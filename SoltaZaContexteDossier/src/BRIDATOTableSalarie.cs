/*
 * Converts between `Salarie` entities and `BRIDATOEnrSalarie` records, and saves, selects and
 * deletes them through the base table. Saving first resolves each entity to an existing or new
 * record. The salarié's `Code` is the lookup key, checked against the entity `Id`. Single saves
 * look up by SQL, while batch saves search the rows loaded by `recupAll`. Record arrays are
 * returned sorted by `idId`. Every delete path removes the linked work-stoppage rows, by salarié
 * id, before the base delete runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using BRIDATO.SQL;

using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableSalarie : BRIDATOTable<BRIDATOEnrSalarie>
	{
		/// <summary>
		/// Created lazily by `TableArretTravailLiee` and kept between calls.
		/// </summary>
		private BRIDATOTableArret_travail tableArretTravailLiee;

		public BRIDATOTableSalarie(BRIDATOBddCnx bddcnx) :
			base(bddcnx, false)
		{ }
		public BRIDATOTableSalarie(BRIDATOBddCnx bddcnx, bool barchive = false) :
			base(bddcnx, barchive)
		{ }

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrSalarie);
		}

		private BRIDATOTableArret_travail TableArretTravailLiee
		{
			get
			{
				// The linked table is rebuilt whenever this table's connection object differs, so
				// linked deletes run on the same connection as the salarié delete.
				if (tableArretTravailLiee == null || tableArretTravailLiee.getCnx() != cnx)
				{
					tableArretTravailLiee = new BRIDATOTableArret_travail(cnx);
				}
				return tableArretTravailLiee;
			}
		}


		/// <summary>
		/// Hides the base property and returns a new array sorted ascending by `idId` on each read,
		/// so callers get records in Id order.
		/// </summary>
		public new BRIDATOEnrSalarie[] enregistrements
		{
			get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); }
		}

		
		/// <summary>
		/// Same contract as the base save, but the returned records are reordered by `idId` rather
		/// than kept in input order.
		/// </summary>
		public virtual new BRIDATOEnrSalarie[] SauvegardeEnregistrements(BRIDATOEnrSalarie[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}


		private BRIDATOEnrSalarie[] RecupererTous()
		{
			recupAll();
			return enregistrements;
		}

		public Salarie[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		/// <summary>
		/// Renvoie les entitées dans l'ordre de leur Id.
		/// </summary>
		public Salarie[] Entites
		{
			get { return EnrsToEntites(enregistrements); }
		}

		/// <summary>
		/// A negative entity Id leaves `enr.idId` untouched. Example: Id -1 and a Code lookup found
		/// record 42, so the record keeps 42; if nothing was found it stays 0.
		/// </summary>
		private void CopieEntiteToEnr(Salarie entite, ref BRIDATOEnrSalarie enr)
		{
			if (entite.Id >= 0)
			{
				enr.idId = entite.Id;
			}
			enr.sNomUsage = entite.NomUsage;
			enr.sCivilite = entite.Civilite;
			enr.sMail = entite.Mail;
			enr.sNtt = entite.Ntt;
			enr.sNaissanceDep = entite.NaissanceDep;
			enr.sNaissancePays = entite.NaissancePays;
			enr.sNaissanceLieu = entite.NaissanceLieu;
			enr.sLibVoie = entite.LibVoie;
			enr.sCodePostal = entite.CodePostal;
			enr.sLocalite = entite.Localite;
			enr.sPays = entite.Pays;
			enr.sCodeDistrib = entite.CodeDistrib;
			enr.sNir = entite.Nir;
			enr.sNomFam = entite.NomFam;
			enr.sPrenom = entite.Prenom;
			enr.dNaissance = entite.NaissanceDate;
			enr.sCpltLoc = entite.CpltLoc;
			enr.sServiceDistrib = entite.ServiceDistrib;
			enr.sCodeUe = entite.CodeUe;
			enr.dDateDerniereModif = entite.DateDerniereModif;
			enr.iNbEnfants = entite.NbEnfants;
			enr.sStatutEtr = entite.StatutEtr;
			enr.sEmbauche = entite.Embauche;
			enr.sNiveauFormation = entite.NiveauFormation;
			enr.sNivDiplome = entite.NivDiplome;
			enr.sLibNaissance = entite.LibNaissance;

			enr.sCode = entite.Code;
		}


		private static void CopieEnrToEntite(BRIDATOEnrSalarie enr, ref Salarie entite)
		{
			entite.Id = enr.idId;
			entite.NomUsage = enr.sNomUsage;
			entite.Civilite = enr.sCivilite;
			entite.Mail = enr.sMail;
			entite.Ntt = enr.sNtt;
			entite.NaissanceDep = enr.sNaissanceDep;
			entite.NaissancePays = enr.sNaissancePays;
			entite.NaissanceLieu = enr.sNaissanceLieu;
			entite.LibVoie = enr.sLibVoie;
			entite.CodePostal = enr.sCodePostal;
			entite.Localite = enr.sLocalite;
			entite.Pays = enr.sPays;
			entite.CodeDistrib = enr.sCodeDistrib;
			entite.Nir = enr.sNir;
			entite.NomFam = enr.sNomFam;
			entite.Prenom = enr.sPrenom;
			entite.NaissanceDate = enr.dNaissance;
			entite.CpltLoc = enr.sCpltLoc;
			entite.ServiceDistrib = enr.sServiceDistrib;
			entite.CodeUe = enr.sCodeUe;
			entite.DateDerniereModif = enr.dDateDerniereModif;
			entite.NbEnfants = enr.iNbEnfants;
			entite.StatutEtr = enr.sStatutEtr;
			entite.Embauche = enr.sEmbauche;
			entite.NiveauFormation = enr.sNiveauFormation;
			entite.NivDiplome = enr.sNivDiplome;
			entite.LibNaissance = enr.sLibNaissance;

			entite.Code = enr.sCode;
		}


		/// <summary>
		/// Resolves an entity to the record to save. A negative Id means match by `Code` if
		/// possible, otherwise new. Id 0 means must be new, so an existing `Code` throws. A
		/// positive Id requires any `Code` match to carry that same Id, or else a record with that
		/// Id must exist. Example: Id 5 and Code "A", where "A" belongs to record 7, throws.
		/// </summary>
		public BRIDATOEnrSalarie EntiteToEnr(Salarie entite)
		{
			if (entite == null)
			{
				return null;
			}
			BRIDATOEnrSalarie enr;
			if (entite.Id < 0)
			{
				// On cherche s'il existe :
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr == null)
				{
					enr = new BRIDATOEnrSalarie() { idId = 0 };  // On recherchera ou l'on sauvera 'hors Id'.
				}
			}
			else if (entite.Id == 0)
			{
				// On cherche s'il existe :
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					throw new Exception("Salarie déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Salarie avec ces valeurs");
				}
				enr = new BRIDATOEnrSalarie() { idId = 0 };
			}
			else
			{
				// On cherche s'il existe :
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					// déjà inscrit avec cet Id ou un erronné :
					if (enr.idId != entite.Id)
					{
						throw new Exception("Salarie déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Salarie avec ces valeurs");
					}
				}
				else
				{
					// Il n'existe pas encore, il faut vérifier que l'Id ne pointe pas sur un autre.
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null)
					{
						throw new Exception("Salarie inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) Salarie avec ces valeurs");
					}
				}
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		/// <summary>
		/// Batch form of the resolution above: all rows are loaded once and each lookup searches
		/// them in memory instead of querying per entity. Null entities are skipped, so the result
		/// can be shorter than the input.
		/// </summary>
		public BRIDATOEnrSalarie[] EntiteToEnr(IEnumerable<Salarie> entites)
		{
			recupAll();

			List<BRIDATOEnrSalarie> enrs = new List<BRIDATOEnrSalarie>();

			foreach (Salarie entite in entites)
			{
				if (entite == null)
				{
					continue;
				}

				BRIDATOEnrSalarie enr;
				if (entite.Id < 0)
				{
					// On cherche s'il existe :
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr == null)
					{
						enr = new BRIDATOEnrSalarie() { idId = 0 };  // On recherchera ou l'on sauvera 'hors Id'.
					}
				}
				else if (entite.Id == 0)
				{
					// On cherche s'il existe :
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{
						throw new Exception("Salarie déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Salarie avec ces valeurs");
					}
					enr = new BRIDATOEnrSalarie() { idId = 0 };
				}
				else
				{
					// On cherche s'il existe :
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{
						// déjà inscrit avec cet Id ou un erronné :
						if (enr.idId != entite.Id)
						{
							throw new Exception("Salarie déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Salarie avec ces valeurs");
						}
					}
					else
					{
						// Il n'existe pas encore, il faut vérifier que l'Id ne pointe pas sur un autre.
						enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
						if (enr == null)
						{
							throw new Exception("Salarie inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) Salarie avec ces valeurs");
						}
					}
				}
				CopieEntiteToEnr(entite, ref enr);
				enrs.Add(enr);
			}
			return enrs.ToArray();
		}


		public static Salarie EnrToEntite(BRIDATOEnrSalarie enr)
		{
			if (enr == null)
			{
				return null;
			}
			Salarie entite = new Salarie();
			CopieEnrToEntite(enr, ref entite);

			return entite;
		}

		/// <summary>
		/// Unlike the batch `EntiteToEnr`, null records are kept as null entries, so output
		/// positions match input positions.
		/// </summary>
		public static Salarie[] EnrsToEntites(IEnumerable<BRIDATOEnrSalarie> enrs)
		{
			List<Salarie> entites = new List<Salarie>();
			foreach (BRIDATOEnrSalarie enr in enrs)
			{
				Salarie entite = null;
				if (enr != null)
				{
					entite = new Salarie();
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}
			return entites.ToArray();
		}

		/// <summary>
		/// A null entity throws here rather than returning null. The record returned by the base
		/// save is converted back, so the caller sees its stored `idId`.
		/// </summary>
		public new Salarie SauvegardeEnregistrement(Salarie entite)
		{
			if (entite == null)
			{
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			}
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public Salarie[] SauvegardeEnregistrements(IEnumerable<Salarie> entites)
		{
			BRIDATOEnrSalarie[] enrs = EntiteToEnr(entites);
			// `enrs` is a record array, so this calls the record overload; the entities come back
			// in `idId` order, not in input order.
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}


		/// <summary>
		/// Récupère un Salarie par Id.
		/// </summary>
		/// <param name="clePrimaire">Normalement le ID ou la valeur sous forme string ou un objet de type <code>BRIDATOEnrSalarie</code>.</param>
		/// <returns></returns>
		public Salarie SelectUneEntite(Object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		/// <summary>
		/// Sélectionne un [Salarie] par Code.
		/// </summary>
		/// <param name="code">Le Code demandé</param>
		/// <returns>Le premier enregistrement [Salarie] trouvé
		///          <code>null</code> si non trouvé.
		/// </returns>
		public BRIDATOEnrSalarie SelectUnEnregistrement(string code)
		{
			// Doubles each quote so the value stays inside the quoted SQL literal. Example: `ab"c`
			// becomes `ab""c`, giving `(field="ab""c")`.
			string codeEchappe = code == null ? null : code.Replace("\"", "\"\"");
			SQLSelectEnregistrements(string.Format("({0}=\"{1}\")",
										  BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSalarie), "sCode"),
										  codeEchappe),
										 "");

			// After the select, `enregistrements` holds only the matching rows, so more than one
			// row means the `Code` is not unique and throws.
			if (enregistrements.Count() > 1)
			{
				throw new Exception("plusieurs " + typeof(Salarie).Name + " trouvé(e)s.");
			}
			return enregistrements.FirstOrDefault();
		}

		public Salarie SelectUneEntite(string code)
		{
			return EnrToEntite(SelectUnEnregistrement(code));
		}

		
		/// <summary>
		/// `enCache` chooses an SQL query by `Code` (false) or a search of the already loaded rows
		/// (true).
		/// </summary>
		private BRIDATOEnrSalarie SelectUnEnregistrementParIndex(Salarie entite, bool enCache)
		{
			if (!enCache)
			{
				return SelectUnEnregistrement(entite.Code);
			}
			
			// In a batch the lookup reads the records loaded by recupAll; a null Code matches a
			// record whose sCode is empty.
			return enregistrements.FirstOrDefault(enr => ((entite.Code ?? "") == enr.sCode));
		}

		/// <summary>
		/// Deletes the work-stoppage rows that reference this salarié id.
		/// </summary>
		private void SupprimerEnregistrementsLies(long id)
		{
			TableArretTravailLiee.DeleteParSalarieId(id);
		}

		private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
		{
			TableArretTravailLiee.DeleteParSalarieId(ids);
		}



		//      DELETE
		public override bool DeleteEnregistrement(BRIDATOEnrSalarie enregistrement)
		{
			SupprimerEnregistrementsLies(enregistrement.idId);
			return base.DeleteEnregistrement(enregistrement);
		}
		/// <summary>
		/// A `long` key is used directly as the id. Any other key is first resolved to a record so
		/// its id is known; if none is found, only the base delete runs.
		/// </summary>
		public override bool DeleteEnregistrement(Object clePrimaire)
		{
			if (clePrimaire is long)
			{
				SupprimerEnregistrementsLies((long)clePrimaire);
			}
			else
			{
				BRIDATOEnrSalarie enr = SelectUnEnregistrement(clePrimaire);
				if (enr != null)
				{
					SupprimerEnregistrementsLies(enr.idId);
				}
			}
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// The matching rows are selected first so their ids are known before the base delete
			// removes them. This also reloads `enregistrements` with those rows.
			if (SQLSelectEnregistrements(condition) > 0)
			{
				SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			}
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrSalarie[] enregistrements)
		{
			// A null or empty array deletes nothing and reports success.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
				return true;
			}
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Goes through the `long` overload below, so deletion is by Id only; the entity's other
		/// fields are ignored.
		/// </summary>
		public bool DeleteEnregistrement(Salarie entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		/// <summary>
		/// Builds `(idField=id)` and uses the condition-based delete, which also removes linked
		/// rows. Example: id 12 gives `(field=12)`.
		/// </summary>
		public bool DeleteEnregistrement(long id)
		{
			return DeleteEnregistrements( string.Format("({0}={1})",
										  BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSalarie), "idId"),
										  id) );
		}

		/// <summary>
		/// Used only to add the `Code` to exception messages.
		/// </summary>
		public string GetDetailsEntite(Salarie entite)
		{
			return Environment.NewLine + "- Code : " + entite.Code;
		}
		public string GetDetailsEnr(BRIDATOEnrSalarie enr)
		{
			return Environment.NewLine + "- Code : " + enr.sCode;
		}
	}
}

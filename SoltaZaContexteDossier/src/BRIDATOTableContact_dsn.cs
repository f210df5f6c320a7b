/*
 * Converts between CONTACT_DSN records and ContactDsn entities, and wraps the base table's load,
 * save and delete calls with entity-level and DSN-id-level variants. Selects such as
 * SelectEnrsParDsnId run a SQL select that fills the table's loaded set, then read it back through
 * enregistrements, which sorts by idId. A save goes from entity through EntiteToEnr, which picks a
 * new or existing record from the sign of Id, then through the base save and back to an entity.
 * Deletes by id or DSN id build a condition string and go through DeleteEnregistrements(string),
 * which selects the matching rows before deleting them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Table access for the CONTACT_DSN rows, converting between BRIDATOEnrContact_dsn records and
	/// ContactDsn entities.
	/// </summary>
	public class BRIDATOTableContact_dsn : BRIDATOTable<BRIDATOEnrContact_dsn>
	{
			public BRIDATOTableContact_dsn(BRIDATOBddCnx bddcnx):base(bddcnx)
			{}
			public BRIDATOTableContact_dsn(BRIDATOBddCnx bddcnx, bool barchive = false):base(bddcnx, barchive)
			{}
			protected override Type getTypeEnregistrement()
			{
				return typeof(BRIDATOEnrContact_dsn);
			}

			private BRIDATOEnrContact_dsn SelectUnEnregistrementParIndex(ContactDsn c, bool enCache)
			{
				return null;
			}

			/// <summary>
			/// Hides the base property: it returns the same loaded records as a new array sorted by
			/// idId.
			/// </summary>
			public BRIDATOEnrContact_dsn[] enregistrements
			{
				get
				{
					return base.enregistrements.OrderBy(enr=>enr.idId).ToArray();
				}
			}

			/// <summary>
			/// The saved records come back sorted by idId, so their order can differ from the order
			/// of enrs.
			/// </summary>
			public virtual BRIDATOEnrContact_dsn[] SauvegardeEnregistrements(BRIDATOEnrContact_dsn[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

			private BRIDATOEnrContact_dsn[] RecupererTous()
			{
				// recupAll loads every row before the sorted set is read back.
				recupAll();
				return enregistrements;
			}

			// ENTITES
			public ContactDsn[] RecupererToutesEntites()
			{
				return EnrsToEntites(RecupererTous());
			}

			public ContactDsn[] Entites
			{
				get
				{
					return EnrsToEntites(enregistrements);
				}
			}

			/// <summary>
			/// A negative Id is not copied, so the record keeps its own idId (0 for a new one).
			/// Every other field is overwritten and passes through the record setters, so null
			/// strings become "" and long ones are cut.
			/// </summary>
			private void CopieEntiteToEnr(ContactDsn entite, ref BRIDATOEnrContact_dsn enr)
			{
				if (entite.Id >= 0)
					enr.idId = entite.Id;
				enr.sNom = entite.Nom;
				enr.sTel = entite.Tel;
				enr.sMail = entite.Mail;
				enr.sType = entite.TypeContact;
				enr.idDsn = entite.DsnId;
				}

			private static void CopieEnrToEntite(BRIDATOEnrContact_dsn enr, ref ContactDsn entite)
			{
				entite.Id = enr.idId;
				entite.Nom = enr.sNom;
				entite.Tel = enr.sTel;
				entite.Mail = enr.sMail;
				entite.TypeContact = enr.sType;
				entite.DsnId = enr.idDsn;
				}

			/// <summary>
			/// Chooses the target record from entite.Id. A negative or zero Id gives a new record
			/// with idId 0. A positive Id needs an existing row: for Id 5 with no index match,
			/// SelectUnEnregistrement(5) must return the row, otherwise an "inexistant" exception
			/// is thrown. The entity's fields are then copied onto the chosen record.
			/// </summary>
			public BRIDATOEnrContact_dsn EntiteToEnr(ContactDsn entite)
			{
				if (entite == null)
					return null;
				BRIDATOEnrContact_dsn enr;
				if (entite.Id < 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, false);
					if (enr == null)
					{
						enr = new BRIDATOEnrContact_dsn();
						enr.idId = 0;
					}
				}
				else if (entite.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, false);
					if (enr != null)
						throw new Exception(string.Format("ContactDsn déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ContactDsn avec ces valeurs", GetDetailsEnr(enr)));
					enr = new BRIDATOEnrContact_dsn();
					enr.idId = 0;
				}
				else
				{
					enr = SelectUnEnregistrementParIndex(entite, false);
					if (enr != null)
					{
						// An index match that belongs to a different key is rejected, so a
						// positive Id cannot take over another row's values.
						if (enr.idId != entite.Id)
							throw new Exception(string.Format("ContactDsn déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ContactDsn avec ces valeurs", GetDetailsEnr(enr)));
					}
					else
					{
					enr = SelectUnEnregistrement(entite.Id);
						if (enr == null)
							throw new Exception(string.Format("ContactDsn inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ContactDsn avec ces valeurs", GetDetailsEntite(entite)));
					}
				}
				CopieEntiteToEnr(entite, ref enr);
				return enr;
			}

		/// <summary>
		/// Applies the same rules as the single-entity version, but loads the whole table first and
		/// passes true for enCache. Null entities are skipped, so the result can be shorter than
		/// the input.
		/// </summary>
		public BRIDATOEnrContact_dsn[] EntiteToEnr(IEnumerable<ContactDsn> entites)
		{
			recupAll();
			List<BRIDATOEnrContact_dsn> enrs = new List<BRIDATOEnrContact_dsn>();
			foreach(ContactDsn entite in entites)
			{
				if (entite != null)
				{
					BRIDATOEnrContact_dsn enr;
					if (entite.Id < 0)
					{
						enr = SelectUnEnregistrementParIndex(entite, true);
						if (enr == null)
						{
							enr = new BRIDATOEnrContact_dsn();
							enr.idId = 0;
						}
						}
						else if (entite.Id == 0)
						{
							enr = SelectUnEnregistrementParIndex(entite, true);
							if (enr != null)
								throw new Exception(string.Format("ContactDsn déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ContactDsn avec ces valeurs", GetDetailsEnr(enr)));
							enr = new BRIDATOEnrContact_dsn();
							enr.idId = 0;
						}
						else
						{
							enr = SelectUnEnregistrementParIndex(entite, true);
							if (enr != null)
							{
						if (enr.idId != entite.Id)
									throw new Exception(string.Format("ContactDsn déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ContactDsn avec ces valeurs", GetDetailsEnr(enr)));
					}
					else
					{
								enr = SelectUnEnregistrement(entite.Id);
								if (enr == null)
									throw new Exception(string.Format("ContactDsn inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ContactDsn avec ces valeurs", GetDetailsEntite(entite)));
							}
						}
						CopieEntiteToEnr(entite, ref enr);
						enrs.Add(enr);
					}
			}
			return enrs.ToArray();
		}

			public static ContactDsn EnrToEntite(BRIDATOEnrContact_dsn enr)
			{
				if (enr == null)
					return null;
				ContactDsn entite = new ContactDsn();
				CopieEnrToEntite(enr, ref entite);
				return entite;
			}

			/// <summary>
			/// Positions are kept: a null record gives null at the same index.
			/// </summary>
			public static ContactDsn[] EnrsToEntites(IEnumerable<BRIDATOEnrContact_dsn> enrs)
			{
			List<ContactDsn> entites = new List<ContactDsn>();
			foreach(BRIDATOEnrContact_dsn enr in enrs)
				{
				ContactDsn entite = null;
				if (enr != null)
				{
					entite = new ContactDsn();
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
				}
			return entites.ToArray();
				}

			/// <summary>
			/// A null entity throws before conversion. The result is rebuilt from the record the
			/// base save returns.
			/// </summary>
			public ContactDsn SauvegardeEnregistrement(ContactDsn entite)
			{
				if (entite == null)
					throw new Exception("Impossible de sauvegarder une entité nulle.");
				return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
			}

		/// <summary>
		/// The returned entities follow the idId order of the save, not the input order.
		/// </summary>
		public ContactDsn[] SauvegardeEnregistrements(IEnumerable<ContactDsn> entites)
		{
			BRIDATOEnrContact_dsn[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		public ContactDsn SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

			public BRIDATOEnrContact_dsn[] SelectEnrsParDsnId(long dsnId)
			{
			// The condition takes the form "(column=value)", where ChampPourRequete supplies the
			// column for idDsn; the loaded set is then read back sorted.
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrContact_dsn).ChampPourRequete("idDsn"),dsnId));
			return enregistrements;
			}
			public BRIDATOEnrContact_dsn[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
			{
        // A null or empty list returns an empty array without running a query. idsLies is
        // enumerated twice, once by Count and once by the loop.
        if (idsLies == null || idsLies.Count() == 0)
                    return new BRIDATOEnrContact_dsn[0];
        // For ids 3 and 7, lesIds becomes ",3,7", and Substring(1) drops the leading comma, giving
        // "(column IN (3,7))".
        string lesIds = "";
        foreach (long id in idsLies)
        {
          lesIds += "," + id.ToString();
        }
				SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrContact_dsn).ChampPourRequete("idDsn"),lesIds.Substring(1)));
				return enregistrements;
			}

			public ContactDsn[] SelectEntitesParDsnId(IEnumerable<long> idsLies)
			{
			return EnrsToEntites(SelectEnrsParDsnId(idsLies));
			}
			public ContactDsn[] SelectEntitesParDsnId(long dsnId)
			{
			return EnrsToEntites(SelectEnrsParDsnId(dsnId));
			}			public override bool DeleteEnregistrement(BRIDATOEnrContact_dsn enregistrement)
		{
		return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(Object clePrimaire)
		{
			if(!(clePrimaire is long))
				SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
			}

			public override bool DeleteEnregistrements(String condition)
			{
			// The matching rows are loaded first, then the base delete runs with the same
			// condition.
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
			}

		public override bool DeleteEnregistrements(BRIDATOEnrContact_dsn[] enregistrements)
		{
		// A null or empty array returns true without calling the base.
		if (enregistrements == null || enregistrements.Count()==0)
			return true;
			return base.DeleteEnregistrements(enregistrements);
			}

		public bool DeleteEnregistrement(ContactDsn entite)
		{
			// Deletes through the condition path using entite.Id, so an entity with Id 0 targets
			// idId 0.
			return DeleteEnregistrement(entite.Id);
		}

			public bool DeleteEnregistrement(long id)
			{
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrContact_dsn).ChampPourRequete("idId"),id));
			}

			public bool DeleteParDsnId(long dsnId)
			{
				return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrContact_dsn).ChampPourRequete("idDsn"),dsnId));
			}

			public bool DeleteParDsnId(IEnumerable<long> idsLies)
			{
				// A null or empty list returns true without a query. Otherwise the ids are
				// comma-joined as in SelectEnrsParDsnId.
				if (idsLies == null || idsLies.Count() == 0)
					return true;
				string lesIds = "";
				foreach (long id in idsLies)
				{
					lesIds += "," + id.ToString();
				}
				return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrContact_dsn).ChampPourRequete("idDsn"), lesIds.Substring(1)));
			}
			
		public string GetDetailsEntite(ContactDsn entite)
		{
			return "";
		}

		public string GetDetailsEnr(BRIDATOEnrContact_dsn enr)
		{
			return "";
		}
	}
}

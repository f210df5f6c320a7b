/*
 * Wraps the generic BRIDATOTable for BRIDATOEnrDeclaration_caisse records and converts them to and
 * from Entites.Dossier.DeclarationCaisse objects. When an entity is saved, EntiteToEnr uses the
 * sign of its Id to choose update-or-create, strict create or update. It checks the key made of
 * DsnId, OpsId and Delegataire for clashes, then the record is saved and copied back into a new
 * entity. Reads build SQL conditions from the record's column names and return the loaded rows
 * sorted by idId. Every delete path first removes matching rows in the linked Versement_ops and
 * Declaration_contrat_caisse tables, reached through table objects created on demand for the
 * current connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableDeclaration_caisse : BRIDATOTable<BRIDATOEnrDeclaration_caisse>
	{
		/// <summary>
		/// Cached linked tables, used only by the delete paths to remove child rows.
		/// </summary>
		private BRIDATOTableVersement_ops tableVersementOpsLiee;
		private BRIDATOTableDeclaration_contrat_caisse tableDeclarationContratCaisseLiee;

		public BRIDATOTableDeclaration_caisse(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

		/// <summary>
		/// A one-argument call binds to the first constructor, so both paths pass false unless
		/// barchive is given.
		/// </summary>
		public BRIDATOTableDeclaration_caisse(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDeclaration_caisse); }

		/// <summary>
		/// Rebuilt when missing or when its connection differs from this table's cnx, so linked
		/// deletes run on the same connection as the caller's table.
		/// </summary>
		private BRIDATOTableVersement_ops TableVersementOpsLiee => (tableVersementOpsLiee == null) || (tableVersementOpsLiee.getCnx() != cnx) ? tableVersementOpsLiee = new BRIDATOTableVersement_ops(cnx) : tableVersementOpsLiee;
		private BRIDATOTableDeclaration_contrat_caisse TableDeclarationContratCaisseLiee => (tableDeclarationContratCaisseLiee == null) || (tableDeclarationContratCaisseLiee.getCnx() != cnx) ? tableDeclarationContratCaisseLiee = new BRIDATOTableDeclaration_contrat_caisse(cnx) : tableDeclarationContratCaisseLiee;

		/// <summary>
		/// Hides the base property. Each read sorts by idId in ascending order and builds a new
		/// array, so repeated reads in a loop sort again every time.
		/// </summary>
		public new BRIDATOEnrDeclaration_caisse[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }

		/// <summary>
		/// Declared with new, so a caller holding the base type gets the base result without this
		/// sort.
		/// </summary>
		public new virtual BRIDATOEnrDeclaration_caisse[] SauvegardeEnregistrements(BRIDATOEnrDeclaration_caisse[] enrs) { return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray(); }

		/// <summary>
		/// Loads every row, then returns them sorted through enregistrements.
		/// </summary>
		private BRIDATOEnrDeclaration_caisse[] RecupererTous()
		{
			recupAll();
			return enregistrements;
		}
		public Entites.Dossier.DeclarationCaisse[] RecupererToutesEntites() { return EnrsToEntites(RecupererTous()); }

		public Entites.Dossier.DeclarationCaisse[] Entites { get { return EnrsToEntites(this.enregistrements); } }

		/// <summary>
		/// An Id of zero or below is not copied, so the record keeps its own id. For example, an
		/// entity with Id -1 that matched row 12 still updates row 12.
		/// </summary>
		private void CopieEntiteToEnr(Entites.Dossier.DeclarationCaisse entite, ref BRIDATOEnrDeclaration_caisse enr)
		{
			if (entite.Id >= 0)
				enr.idId = entite.Id;
			enr.sLibelle = entite.Libelle;
			enr.sType = entite.TypeCaisse;
			enr.idCai = entite.CaisseId;
			enr.idDsn = entite.DsnId;
			enr.sOpsId = entite.OpsId;
			enr.sDelegataire = entite.Delegataire;
		}

		private static void CopieEnrToEntite(BRIDATOEnrDeclaration_caisse enr, ref Entites.Dossier.DeclarationCaisse entite)
		{
			entite.Id = enr.idId;
			entite.Libelle = enr.sLibelle;
			entite.TypeCaisse = enr.sType;
			entite.CaisseId = enr.idCai;
			entite.DsnId = enr.idDsn;
			entite.OpsId = enr.sOpsId;
			entite.Delegataire = enr.sDelegataire;
		}

		/// <summary>
		/// Chooses which record the entity becomes. Id &lt; 0 updates the row with the same key or
		/// creates one, Id 0 must create, and Id &gt; 0 must update that exact row.
		/// </summary>
		public BRIDATOEnrDeclaration_caisse EntiteToEnr(Entites.Dossier.DeclarationCaisse entite)
		{
			if (entite == null)
				return null;
			BRIDATOEnrDeclaration_caisse enr;
			if (entite.Id < 0)
			{
				// A row already holding the same DsnId, OpsId and Delegataire is reused, so the
				// entity updates it. If there is none, a new record with id 0 is made.
				enr = this.SelectUnEnregistrementParIndex(entite);
				if (enr == null)
					enr = new BRIDATOEnrDeclaration_caisse { idId = 0 };
			}
			else if (entite.Id == 0)
			{
				// A strict create fails when any row already holds the key.
				enr = SelectUnEnregistrementParIndex(entite);
				if (enr != null)
					throw new Exception($"DeclarationCaisse déjà existant(e) {this.GetDetailsEnr(enr)}{Environment.NewLine}" +
						"Impossible de créer un(e) DeclarationCaisse avec ces valeurs");
				enr = new BRIDATOEnrDeclaration_caisse { idId = 0 };
			}
			else
			{
				// The key may belong only to this entity's own row. An entity with Id 5 whose key
				// sits on row 9 throws.
				enr = SelectUnEnregistrementParIndex(entite);
				if (enr != null)
				{
					if (enr.idId != entite.Id)
						throw new Exception($"DeclarationCaisse déjà existant(e) {this.GetDetailsEnr(enr)}{Environment.NewLine}" +
							"Impossible de créer un(e) DeclarationCaisse avec ces valeurs");
				}
				else
				{
					// No row holds the key, so the row is fetched by primary key, and a missing
					// row throws.
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null)
						throw new Exception($"DeclarationCaisse inexistant(e) {this.GetDetailsEntite(entite)}{Environment.NewLine}" +
							"Impossible de créer un(e) DeclarationCaisse avec ces valeurs");
				}
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		public BRIDATOEnrDeclaration_caisse[] EntiteToEnr(IEnumerable<Entites.Dossier.DeclarationCaisse> entites)
		{
			// Loads all rows once so that each key and id check runs in memory instead of as a
			// query. Null entities are skipped, so the result can be shorter than the input.
			this.recupAll();
			List<BRIDATOEnrDeclaration_caisse> res = new List<BRIDATOEnrDeclaration_caisse>();
			foreach (Entites.Dossier.DeclarationCaisse entite in entites)
			{
				if (entite != null)
				{
					BRIDATOEnrDeclaration_caisse enr;
					if (entite.Id < 0)
					{
						enr = this.SelectUnEnregistrementParIndex(entite, enCache: true);
						if (enr == null)
							enr = new BRIDATOEnrDeclaration_caisse { idId = 0 };
					}
					else if (entite.Id == 0)
					{
						enr = SelectUnEnregistrementParIndex(entite, enCache: true);
						if (enr != null)
							throw new Exception($"DeclarationCaisse déjà existant(e) {this.GetDetailsEnr(enr)}{Environment.NewLine}" +
								"Impossible de créer un(e) DeclarationCaisse avec ces valeurs");
						enr = new BRIDATOEnrDeclaration_caisse { idId = 0 };
					}
					else
					{
						enr = SelectUnEnregistrementParIndex(entite, enCache: true);
						if (enr != null)
						{
							if (enr.idId != entite.Id)
								throw new Exception($"DeclarationCaisse déjà existant(e) {this.GetDetailsEnr(enr)}{Environment.NewLine}" +
									"Impossible de créer un(e) DeclarationCaisse avec ces valeurs");
						}
						else
						{
							// This lookup reads the loaded rows, so an update by id costs no
							// query.
							enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
							if (enr == null)
								throw new Exception($"DeclarationCaisse inexistant(e) {this.GetDetailsEntite(entite)}{Environment.NewLine}" +
									"Impossible de créer un(e) DeclarationCaisse avec ces valeurs");
						}
					}
					CopieEntiteToEnr(entite, ref enr);
					res.Add(enr);
				}
			}
			return res.ToArray();
		}

		public static Entites.Dossier.DeclarationCaisse EnrToEntite(BRIDATOEnrDeclaration_caisse enr)
		{
			if (enr == null)
				return null;
			Entites.Dossier.DeclarationCaisse entite = new Entites.Dossier.DeclarationCaisse();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		/// <summary>
		/// A null record gives a null entity at the same position, so input and output line up.
		/// </summary>
		public static Entites.Dossier.DeclarationCaisse[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_caisse> enrs)
		{
			List<Entites.Dossier.DeclarationCaisse> res = new List<Entites.Dossier.DeclarationCaisse>();
			foreach (BRIDATOEnrDeclaration_caisse enr in enrs)
			{
				Entites.Dossier.DeclarationCaisse entite;
				if (enr == null)
				{
					entite = null;
				}
				else
				{
					entite = new Entites.Dossier.DeclarationCaisse();
					CopieEnrToEntite(enr, ref entite);
				}
				res.Add(entite);
			}
			return res.ToArray();
		}

		/// <summary>
		/// The returned entity is built from the record that the base SauvegardeEnregistrement
		/// returns, not from the entity that was passed in.
		/// </summary>
		public Entites.Dossier.DeclarationCaisse SauvegardeEnregistrement(Entites.Dossier.DeclarationCaisse entite)
		{
			if (entite == null)
				throw new Exception($"Impossible de sauvegarder une entité nulle.");
			return EnrToEntite(this.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public Entites.Dossier.DeclarationCaisse[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.DeclarationCaisse> entites)
		{
			// Conversion runs first for the whole batch, so one invalid entity throws before
			// anything is saved.
			BRIDATOEnrDeclaration_caisse[] enrs = this.EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		public Entites.Dossier.DeclarationCaisse SelectUneEntite(object clePrimaire) { return EnrToEntite(SelectUnEnregistrement(clePrimaire)); }

		public BRIDATOEnrDeclaration_caisse[] SelectEnrsParDsnId(long dsnId)
		{
			// Builds a condition such as "(column=5)", using the column name that ChampPourRequete
			// gives for idDsn.
			this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrDeclaration_caisse).ChampPourRequete(nameof(BRIDATOEnrDeclaration_caisse.idDsn))}={dsnId})"
				, "", "");
			return this.enregistrements;
		}
		public BRIDATOEnrDeclaration_caisse[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
		{
			// A null or empty list returns an empty array without a query, which also avoids an
			// empty IN list.
			if ((idsLies == null) || (idsLies.Count() == 0))
				return new BRIDATOEnrDeclaration_caisse[0];
			else
			{
				// Each id gets a leading comma and Substring(1) drops the first one, so {3,7}
				// becomes "3,7".
				string ids = "";
				foreach (long id in idsLies)
					ids += $",{id}";
				this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrDeclaration_caisse).ChampPourRequete(nameof(BRIDATOEnrDeclaration_caisse.idDsn))} IN ({ids.Substring(1)}))"
					, "", "");
				return this.enregistrements;
			}
		}
		public Entites.Dossier.DeclarationCaisse[] SelectEntitesParDsnId(IEnumerable<long> idsLies) { return EnrsToEntites(this.SelectEnrsParDsnId(idsLies)); }
		public Entites.Dossier.DeclarationCaisse[] SelectEntitesParDsnId(long dsnId) { return EnrsToEntites(this.SelectEnrsParDsnId(dsnId)); }

		public BRIDATOEnrDeclaration_caisse SelectUnEnregistrement(long dsnId, string opsId, string delegataire)
		{
			// Inner double quotes are doubled to escape them inside the quoted SQL text. A null
			// opsId or delegataire interpolates as empty and compares to "", matching the ?? "" in
			// the cached lookup.
			this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrDeclaration_caisse).ChampPourRequete(nameof(BRIDATOEnrDeclaration_caisse.idDsn))}={dsnId}) " +
				$"AND ({typeof(BRIDATOEnrDeclaration_caisse).ChampPourRequete(nameof(BRIDATOEnrDeclaration_caisse.sOpsId))}=\"{opsId?.Replace("\"", "\"\"")}\") " +
				$"AND ({typeof(BRIDATOEnrDeclaration_caisse).ChampPourRequete(nameof(BRIDATOEnrDeclaration_caisse.sDelegataire))}=\"{delegataire?.Replace("\"", "\"\"")}\")"
				, "", "");
			// More than one match throws, and no match returns null.
			if (this.enregistrements.Count() > 1)
				throw new Exception("plusieurs DeclarationCaisse trouvé(e)s.");
			return this.enregistrements.FirstOrDefault();
		}
		public Entites.Dossier.DeclarationCaisse SelectUneEntite(long dsnId, string opsId, string delegataire) { return EnrToEntite(SelectUnEnregistrement(dsnId, opsId, delegataire)); }

		private BRIDATOEnrDeclaration_caisse SelectUnEnregistrementParIndex(Entites.Dossier.DeclarationCaisse entite, bool enCache = false)
		{
			// With enCache false the key is queried. With true it is searched among the rows
			// already loaded, which the batch EntiteToEnr loads first.
			if (!enCache)
				return this.SelectUnEnregistrement(entite.DsnId, entite.OpsId, entite.Delegataire);
			return this.enregistrements.FirstOrDefault(enr => (entite.DsnId == enr.idDsn) && ((entite.OpsId ?? "") == enr.sOpsId) && ((entite.Delegataire ?? "") == enr.sDelegataire));
		}

		private void SupprimerEnregistrementsLies(long id)
		{
			// Child rows are removed before the parent row, in this order.
			this.TableVersementOpsLiee.DeleteParDeclarationCaisseId(id);
			this.TableDeclarationContratCaisseLiee.DeleteParDeclarationCaisseId(id);
		}
		private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
		{
			this.TableVersementOpsLiee.DeleteParDeclarationCaisseId(ids);
			this.TableDeclarationContratCaisseLiee.DeleteParDeclarationCaisseId(ids);
		}

		public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_caisse enregistrement)
		{
			// Linked rows go first, then the record itself.
			SupprimerEnregistrementsLies(enregistrement.idId);
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A long key is used directly. Any other key type is looked up to find the id, and
			// base deletion is attempted even when no row is found.
			if (clePrimaire is long)
				SupprimerEnregistrementsLies((long)clePrimaire);
			else
			{
				BRIDATOEnrDeclaration_caisse enr = SelectUnEnregistrement(clePrimaire);
				if (enr != null)
					SupprimerEnregistrementsLies(enr.idId);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// The select both counts the matches and loads them, so their ids can drive the linked
			// deletes before the condition removes the parent rows.
			if (this.SQLSelectEnregistrements(condition, "", "") > 0)
				SupprimerEnregistrementsLies(this.enregistrements.Select(e => e.idId));
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_caisse[] enregistrements)
		{
			// Null or empty input returns true without touching the database.
			if ((enregistrements == null) || (enregistrements.Count() == 0))
				return true;
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			return base.DeleteEnregistrements(enregistrements);
		}
		public bool DeleteEnregistrement(Entites.Dossier.DeclarationCaisse entite) { return DeleteEnregistrement(entite.Id); }
		/// <summary>
		/// Goes through the condition-based delete, so linked rows are removed as well.
		/// </summary>
		public bool DeleteEnregistrement(long id)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrDeclaration_caisse).ChampPourRequete(nameof(BRIDATOEnrDeclaration_caisse.idId))}={id})");
		}
		public bool DeleteParDsnId(long dsnId)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrDeclaration_caisse).ChampPourRequete(nameof(BRIDATOEnrDeclaration_caisse.idDsn))}={dsnId})");
		}
		public bool DeleteParDsnId(IEnumerable<long> idsLies)
		{
			// Null or empty input returns true, and no DELETE with an empty IN list is built.
			if ((idsLies == null) || (idsLies.Count() == 0))
				return true;
			string ids = "";
			foreach (long id in idsLies)
				ids += $",{id}";
			return DeleteEnregistrements($"({typeof(BRIDATOEnrDeclaration_caisse).ChampPourRequete(nameof(BRIDATOEnrDeclaration_caisse.idDsn))} IN ({ids.Substring(1)}))");
		}

		public string GetDetailsEntite(Entites.Dossier.DeclarationCaisse entite) { return $""; }

		public string GetDetailsEnr(BRIDATOEnrDeclaration_caisse enr) { return $""; }

	}
}

using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Table <B>LIEU_TRAVAIL</B> (BRIDATO Factory 22.0.1.3) .
	/// Lieu de Travail.
	/// </summary>
	public class BRIDATOTableLieu_travail : BRIDATOTable<BRIDATOEnrLieu_travail>
	{
		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="bddcnx">Informations de connexion à la base de données.</param>
		public BRIDATOTableLieu_travail(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="bddcnx">Informations de connexion à la base de données.</param>
		/// <param name="barchive">Indique si l'on doit gérer en plus la table d'archive.</param>
		public BRIDATOTableLieu_travail(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		/// <summary>
		/// Retourne le Type de l'enregistrement utilisé par la Table.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{
			// The base table uses this type to build and map its records, so it must stay the
			// record class of LIEU_TRAVAIL.
			return typeof(BRIDATOEnrLieu_travail);
		}
		/// <summary>Retourne les enregistrements (triés par défaut par id.Id).</summary>
		public BRIDATOEnrLieu_travail[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }
		/// <summary>
		/// Hides the base method only to return the saved records sorted by idId, in the same order
		/// as the enregistrements property.
		/// </summary>
		public virtual BRIDATOEnrLieu_travail[] SauvegardeEnregistrements(BRIDATOEnrLieu_travail[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}
		private BRIDATOEnrLieu_travail[] RecupererTous()
		{
			// Loads every row into the cache first, so the sorted enregistrements property then
			// holds the whole table.
			recupAll();
			return enregistrements;
		}
		#region Methodes pour les Entites
		/// <summary>Méthode interne : Charge les enregistrements en cache.</summary>
		/// <returns>Toutes les entités de la table <B>LIEU_TRAVAIL</B>.</returns>
		public LieuTravail[] RecupererToutesEntites()
		{
			// Unlike Entites, this reloads the table before converting, so it does not depend on
			// an earlier query.
			return EnrsToEntites(RecupererTous());
		}
		/// <summary>
		/// Retourne les entités représentés par les enregistrements.
		/// </summary>
		public LieuTravail[] Entites { get { return EnrsToEntites(enregistrements); } }
		/// <summary>Méthode interne : Effectue une copie des champs pour passer d'une entité en un enregistrement .</summary>
		/// <param name="entite">Entité contenant les bonnes valeurs</param>
		/// <param name="enr">Enregistrement à modifier</param>
		private void CopieEntiteToEnr(LieuTravail entite, ref BRIDATOEnrLieu_travail enr)
		{
			// A negative Id means "find by code", so it is not copied. The record keeps the id
			// found by code, or 0 for a new row.
			if (entite.Id >= 0) { enr.idId = entite.Id; }
			enr.sApe = entite.Ape;
			enr.sLibVoie = entite.LibVoie;
			enr.sCodePostal = entite.CodePostal;
			enr.sLocalite = entite.Localite;
			enr.sPays = entite.Pays;
			enr.sCodeDistrib = entite.CodeDistrib;
			enr.sCpltLoc = entite.CpltLoc;
			enr.sServiceDistrib = entite.ServiceDistrib;
			enr.sNature = entite.Nature;
			enr.sInsee = entite.Insee;
			enr.sCode = entite.Code;
		}
		/// <summary>Méthode interne : Effectue une copie des champs pour passer d'un enregistrement en une entité.</summary>
		/// <param name="enr">Enregistrement contenant les bonnes valeurs</param>
		/// <param name="entite">Entité à modifier</param>
		private static void CopieEnrToEntite(BRIDATOEnrLieu_travail enr, ref LieuTravail entite)
		{
			entite.Id = enr.idId;
			entite.Ape = enr.sApe;
			entite.LibVoie = enr.sLibVoie;
			entite.CodePostal = enr.sCodePostal;
			entite.Localite = enr.sLocalite;
			entite.Pays = enr.sPays;
			entite.CodeDistrib = enr.sCodeDistrib;
			entite.CpltLoc = enr.sCpltLoc;
			entite.ServiceDistrib = enr.sServiceDistrib;
			entite.Nature = enr.sNature;
			entite.Insee = enr.sInsee;
			entite.Code = enr.sCode;
		}
		/// <summary>
		/// Retourne un enregistrement en fonction d'une entite.
		/// </summary>
		/// <param name="entite">Entité correspondant à l'enregistrement cherché.</param>
		/// <returns>Enregistrement <B>LIEU_TRAVAIL</B> correspondant à l'entité.</returns>
		public BRIDATOEnrLieu_travail EntiteToEnr(LieuTravail entite)
		{
			// A null entity gives a null record rather than an error. SauvegardeEnregistrement
			// rejects null before it gets here.
			if (entite == null) { return null; }
			BRIDATOEnrLieu_travail enr;
			// Id drives the save mode. Below 0 it updates the row with the same code, or creates
			// one if none exists. At 0 it creates and fails if the code is taken. Above 0 it
			// updates and fails if the code belongs to another id or the id is absent.
			if (entite.Id < 0)
			{
				// Il faut rechercher te, vérifier que l'index est unique !
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr == null) { enr = new BRIDATOEnrLieu_travail { idId = 0 }; }
			}
			else if (entite.Id == 0)
			{
				// Il faut rechercher te, vérifier que l'index est unique en création!
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					// Id 0 means creation, so any existing row with this code is a duplicate.
					throw new Exception(String.Format("LieuTravail déjà existant(e) {0}{1}Impossible de créer un(e) LieuTravail avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
				}
				enr = new BRIDATOEnrLieu_travail { idId = 0 };
			}
			else
			{
				// Il faut rechercher te, vérifier que l'index est unique en modification !
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					// The code already belongs to a different row. Saving would give two rows the
					// same code, e.g. updating id 5 to a code held by id 8.
					if (enr.idId != entite.Id)
					{
						throw new Exception(String.Format("LieuTravail déjà existant(e) {0}{1}Impossible de créer un(e) LieuTravail avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
					}
				}
				else
				{
					// No row has this code, so the code is being changed. The row is then found by
					// primary key instead.
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null) { throw new Exception(String.Format("LieuTravail inexistant(e) {0}{1}Impossible de créer un(e) LieuTravail avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine)); }
				}
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		/// <summary>
		/// Retourne des enregistrements en fonction d'entités.
		/// </summary>
		/// <param name="entites">Entités correspondant aux enregistrements cherchés.</param>
		/// <returns>Enregistrements <B>LIEU_TRAVAIL</B> correspondant à l'entité.</returns>
		public BRIDATOEnrLieu_travail[] EntiteToEnr(IEnumerable<LieuTravail> entites)
		{
			// The whole table is cached once, and each entity is then checked against it in memory
			// (enCache true), instead of one query per entity.
			recupAll();
			List<BRIDATOEnrLieu_travail> enrs = new List<BRIDATOEnrLieu_travail>();
			foreach (LieuTravail entite in entites)
			{
				// Null entities are skipped, so the result can be shorter than the input.
				if (entite == null) { continue; }
				BRIDATOEnrLieu_travail enr;
				if (entite.Id < 0)
				{
					// Il faut rechercher te, vérifier que l'index est unique !
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr == null) { enr = new BRIDATOEnrLieu_travail { idId = 0 }; }
				}
				else if (entite.Id == 0)
				{
					// Il faut rechercher te, vérifier que l'index est unique en création!
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{
						throw new Exception(String.Format("LieuTravail déjà existant(e) {0}{1}Impossible de créer un(e) LieuTravail avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
					}
					enr = new BRIDATOEnrLieu_travail { idId = 0 };
				}
				else
				{
					// Il faut rechercher te, vérifier que l'index est unique en modification !
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{
						if (enr.idId != entite.Id)
						{
							throw new Exception(String.Format("LieuTravail déjà existant(e) {0}{1}Impossible de créer un(e) LieuTravail avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
						}
					}
					else
					{
						enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
						if (enr == null) { throw new Exception(String.Format("LieuTravail inexistant(e) {0}{1}Impossible de créer un(e) LieuTravail avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine)); }
					}
				}
				CopieEntiteToEnr(entite, ref enr);
				enrs.Add(enr);
			}
			return enrs.ToArray();
		}
		/// <summary>
		/// Retourne une entité en fonction d'un enregistrement.
		/// </summary>
		/// <param name="enr">Enregistrement correspondant à l'entité à construire.</param>
		/// <returns>Entité correspondant à l'enregistrement.</returns>
		public static LieuTravail EnrToEntite(BRIDATOEnrLieu_travail enr)
		{
			if (enr == null) { return null; }
			LieuTravail entite = new LieuTravail();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		/// <summary>
		/// Retourne des entités en fonction d'enregistrements.
		/// </summary>
		/// <param name="enrs">Enregistrements correspondant aux entités à construire.</param>
		/// <returns>Entités correspondant aux enregistrements.</returns>
		public static LieuTravail[] EnrsToEntites(IEnumerable<BRIDATOEnrLieu_travail> enrs)
		{
			// A null record gives a null entity in the same position, so the output stays
			// index-aligned with the input.
			List<LieuTravail> entites = new List<LieuTravail>();
			foreach (BRIDATOEnrLieu_travail enr in enrs)
			{
				LieuTravail entite = enr == null ? null : new LieuTravail();
				if (enr != null) { CopieEnrToEntite(enr, ref entite); }
				entites.Add(entite);
			}
			return entites.ToArray();
		}
		/// <summary>
		/// Sauvegarde une entité dans la table.
		/// </summary>
		/// <param name="entite">Entite à sauvegarder.</param>
		/// <returns>Entité sauvegardée (et créée si nouvelle entité).</returns>
		public LieuTravail SauvegardeEnregistrement(LieuTravail entite)
		{
			if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
			// The returned entity is built from the saved record, so a new row comes back with its
			// assigned id.
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		/// <summary>
		/// Sauvegarde des entité dans la table.
		/// </summary>
		/// <param name="entites">Entités à sauvegarder.</param>
		/// <returns>Entités sauvegardées (et créées si nouvelles entités).</returns>
		public LieuTravail[] SauvegardeEnregistrements(IEnumerable<LieuTravail> entites)
		{
			BRIDATOEnrLieu_travail[] enrs = EntiteToEnr(entites);
			// Calls the record overload, so the result comes back sorted by idId, not in input
			// order.
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		/// <summary>
		/// Retourne une entité en fonction de sa clé primaire.
		/// </summary>
		/// <param name="clePrimaire">Valeur de la clé pour la recherche.</param>
		/// <returns>Entité avec la valeur de clé primaire demandée.</returns>
		public LieuTravail SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		/// <summary>
		/// Retourne l'enregistrement correspondant à l'index demandé.
		/// </summary>
		/// <param name="code"></param>
		/// <returns>Enregistrement ou null s'il n'est pas trouvé.</returns>
		public BRIDATOEnrLieu_travail SelectUnEnregistrement(string code)
		{
			// Double quotes are doubled inside the quoted literal, and a null code is searched as
			// an empty string.
			SQLSelectEnregistrements(String.Format("({0}=\"{1}\")", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLieu_travail), "sCode"), (code ?? "").Replace("\"", "\"\"")), "", "");
			// The code must identify at most one row. The count is read from the enregistrements
			// after this query.
			if (enregistrements.Count() > 1)
			{
				throw new Exception(String.Format("plusieurs LieuTravail trouvé(e)s."));
			}
			return enregistrements.FirstOrDefault();
		}
		/// <summary>
		/// Retourne l'entité correspondant à l'index demandé.
		/// </summary>
		/// <param name="code"></param>
		/// <returns>Entité ou null s'il n'est pas trouvé.</returns>
		public LieuTravail SelectUneEntite(string code)
		{
			return EnrToEntite(SelectUnEnregistrement(code));
		}
		/// <summary>
		/// Retourne l'enregistrement correspondant à l'index de l'entité demandée.
		/// </summary>
		/// <param name="entite">Entité pour laquelle il faut chercher l'enregistrement correspondant dans la base</param>
		/// <returns>Enregistrement ou null s'il n'est pas trouvé.</returns>
		private BRIDATOEnrLieu_travail SelectUnEnregistrementParIndex(LieuTravail entite, bool enCache)
		{
			if (enCache)
			{
				// Compares with C# string equality, so it is case-sensitive.
				return enregistrements.FirstOrDefault(enr => (entite.Code ?? "") == enr.sCode);
			}
			else
			{
				return SelectUnEnregistrement(entite.Code);
			}
		}
		public override bool DeleteEnregistrement(BRIDATOEnrLieu_travail enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// For a key that is not a long, the row is selected first.
			if (!(clePrimaire is long)) { SelectUnEnregistrement(clePrimaire); }
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// Loads the rows matching the condition before the base deletion runs on the same
			// condition.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrLieu_travail[] enregistrements)
		{
			// An empty or null array counts as success without calling the base.
			if (enregistrements == null || enregistrements.Count() == 0) { return true; }
			return base.DeleteEnregistrements(enregistrements);
		}
		public bool DeleteEnregistrement(LieuTravail entite)
		{
			// Deletes by primary key through a condition on idId, so the other fields of the
			// entity play no part.
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(long id)
		{
			return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLieu_travail), "idId"), id));
		}
		/// <summary>
		/// The detail text is the code only. It is appended to the duplicate and missing-row error
		/// messages.
		/// </summary>
		public string GetDetailsEntite(LieuTravail entite)
		{
			return Environment.NewLine + "- Code : " + entite.Code;
		}
		public string GetDetailsEnr(BRIDATOEnrLieu_travail enr)
		{
			return Environment.NewLine + "- Code : " + enr.sCode;
		}
		#endregion
	}
}

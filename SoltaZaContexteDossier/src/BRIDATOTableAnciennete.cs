/*
 * Converts Anciennete entities to and from BRIDATOEnrAnciennete records and wraps the base table's
 * select, save and delete calls. Before the fields are copied, the TypeAnc plus
 * DeclarationContratId pair of an entity is looked up as a natural key, and the result decides
 * whether the entity is inserted, updated or refused. A save converts the entity to a record
 * through EntiteToEnr, saves it through the base table, then converts the result back to an
 * entity. Selects run SQLSelectEnregistrements and then return the enregistrements property,
 * sorted by idId. The single conversion queries the database for each lookup, while the batch
 * conversion calls recupAll once and matches against the rows it loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.SqlTypes;
using System.Data;

using System.Linq.Expressions;

using BRIDATO.SQL;


using SoltaZa.Entites;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableAnciennete : BRIDATOTable<BRIDATOEnrAnciennete>
	{
		/// <summary>
		/// Both constructors pass the archive flag to the base, and a call with one argument gives
		/// false.
		/// </summary>
		public BRIDATOTableAnciennete(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{ }

		public BRIDATOTableAnciennete(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{ }

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrAnciennete);
		}

		/// <summary>
		/// Hides the base property with a copy sorted by idId, so the select and save wrappers
		/// below return records in ascending id order.
		/// </summary>
		public BRIDATOEnrAnciennete[] enregistrements
		{
			get
			{
				return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
			}
		}

		public virtual BRIDATOEnrAnciennete[] SauvegardeEnregistrements(BRIDATOEnrAnciennete[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

		private BRIDATOEnrAnciennete[] RecupererTous()
		{
			recupAll();

			return enregistrements;
		}

		public SoltaZa.Entites.Dossier.Anciennete[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		public SoltaZa.Entites.Dossier.Anciennete[] Entites
		{
			get { return EnrsToEntites(enregistrements); }
		}

		/// <summary>
		/// A negative entity Id leaves the record's idId alone, so a record found by the key pair
		/// keeps its own id and a new record keeps 0.
		/// </summary>
		private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.Anciennete entite, ref BRIDATOEnrAnciennete enr)
		{
			if (entite.Id >= 0) enr.idId = entite.Id;                                          // champ clé primaire                          
			enr.sUnite = entite.Unite;
			enr.iValeur = entite.Valeur;                                                                         
			enr.sType = entite.TypeAnc;
			enr.idDc = entite.DeclarationContratId;                                                             
		}

		private static void CopieEnrToEntite(BRIDATOEnrAnciennete enr, ref SoltaZa.Entites.Dossier.Anciennete entite)
		{
			entite.Id = enr.idId;                                                    // champ clé primaire  
			entite.Unite = enr.sUnite;
			entite.Valeur = enr.iValeur;
			entite.TypeAnc = enr.sType;
			entite.DeclarationContratId = enr.idDc;
		}

		/// <summary>
		/// Id &lt; 0 means insert or update by the key pair, Id == 0 means a strict insert, and Id
		/// &gt; 0 means an update of that id; a null entity returns null.
		/// </summary>
		public BRIDATOEnrAnciennete EntiteToEnr(SoltaZa.Entites.Dossier.Anciennete entite)
		{
			if (entite == null) return null;

			BRIDATOEnrAnciennete enr;
			// Example: Id -1, TypeAnc A and DeclarationContratId 5, with a stored row of id 12
			// holding that pair, gives row 12, which is then updated rather than duplicated.
			if (entite.Id < 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr == null) enr = new BRIDATOEnrAnciennete { idId = 0 };
			}
			else if (entite.Id == 0)
			{
				// Id 0 asks for a new row, so an existing row with the same key pair is refused
				// rather than overwritten.
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
					throw new Exception($"Anciennete déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Anciennete avec ces valeurs");
				enr = new BRIDATOEnrAnciennete { idId = 0 };
			}
			else
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					// A row holding the pair under another id would leave two rows sharing the
					// pair, so the call throws; a row with the same id is reused.
					if (enr.idId != entite.Id)
						throw new Exception($"Anciennete déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Anciennete avec ces valeurs");
				}
				else
				{
					// No row holds the pair, so the new values go onto the row with the entity's
					// id, which must exist.
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null)
						throw new Exception($"Anciennete inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) Anciennete avec ces valeurs");
				}
			}

			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		/// <summary>
		/// Batch form of the conversion above with the same three Id cases, searching the loaded
		/// rows instead of querying once per entity; null entities are skipped, so the result can
		/// be shorter than the input.
		/// </summary>
		public BRIDATOEnrAnciennete[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.Anciennete> entites)
		{
			// Must run first, because both the key-pair match and the id match below search
			// enregistrements in memory.
			recupAll();
			List<BRIDATOEnrAnciennete> enrs = new List<BRIDATOEnrAnciennete>();
			foreach (SoltaZa.Entites.Dossier.Anciennete entite in entites)
			{
				if (entite != null)
				{
					BRIDATOEnrAnciennete enr;
					if (entite.Id < 0)
					{
						enr = SelectUnEnregistrementParIndex(entite, true);
						if (enr == null) enr = new BRIDATOEnrAnciennete { idId = 0 };
					}
					else if (entite.Id == 0)
					{
						enr = SelectUnEnregistrementParIndex(entite, true);
						if (enr != null)
							throw new Exception($"Anciennete déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Anciennete avec ces valeurs");
						enr = new BRIDATOEnrAnciennete { idId = 0 };
					}
					else
					{
						enr = SelectUnEnregistrementParIndex(entite, true);
						if (enr != null)
						{
							if (enr.idId != entite.Id)
								throw new Exception($"Anciennete déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Anciennete avec ces valeurs");
						}
						else
						{
							enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
							if (enr == null)
								throw new Exception($"Anciennete inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) Anciennete avec ces valeurs");
						}
					}

					CopieEntiteToEnr(entite, ref enr);
					enrs.Add(enr);
				}
			}
			return enrs.ToArray();
		}

		public static SoltaZa.Entites.Dossier.Anciennete EnrToEntite(BRIDATOEnrAnciennete enr)
		{
			if (enr == null) return null;

			SoltaZa.Entites.Dossier.Anciennete entite = new SoltaZa.Entites.Dossier.Anciennete();
			CopieEnrToEntite(enr, ref entite);

			return entite;
		}

		/// <summary>
		/// Keeps positions: a null record becomes a null entry, so the output has as many entries
		/// as the input.
		/// </summary>
		public static SoltaZa.Entites.Dossier.Anciennete[] EnrsToEntites(IEnumerable<BRIDATOEnrAnciennete> enrs)
		{
			List<SoltaZa.Entites.Dossier.Anciennete> entites = new List<SoltaZa.Entites.Dossier.Anciennete>();
			foreach (BRIDATOEnrAnciennete enr in enrs)
			{
				SoltaZa.Entites.Dossier.Anciennete entite = null;
				if (enr != null)
				{
					entite = new SoltaZa.Entites.Dossier.Anciennete();
					CopieEnrToEntite(enr, ref entite);
				}

				entites.Add(entite);
			}
			return entites.ToArray();
		}

		/// <summary>
		/// Throws on a null entity instead of returning null, and returns the saved state as a new
		/// entity.
		/// </summary>
		public SoltaZa.Entites.Dossier.Anciennete SauvegardeEnregistrement(SoltaZa.Entites.Dossier.Anciennete entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public SoltaZa.Entites.Dossier.Anciennete[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.Anciennete> entites)
		{
			BRIDATOEnrAnciennete[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
 
		public SoltaZa.Entites.Dossier.Anciennete SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public BRIDATOEnrAnciennete[] SelectEnrsParDeclarationContratId(long declarationContratId)
		{


			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnciennete), "idDc")}={declarationContratId})", "", "");

			return enregistrements;
		}

		public BRIDATOEnrAnciennete[] SelectEnrsParDeclarationContratId(IEnumerable<long> idsLies)
		{
			// A null or empty list returns an empty array without a query, since an empty IN ()
			// list is not valid SQL.
			if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrAnciennete[0];

			// For ids 4, 7 and 9 this builds ",4,7,9", and Substring(1) drops the leading comma to
			// give 4,7,9.
			string listIds = "";
			foreach (long l in idsLies)
				listIds += "," + l.ToString();

			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnciennete), "idDc")} IN ({listIds.Substring(1)}))", "", "");

			return enregistrements;
		}

		public SoltaZa.Entites.Dossier.Anciennete[] SelectEntitesParDeclarationContratId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParDeclarationContratId(idsLies));
		}

		 public SoltaZa.Entites.Dossier.Anciennete[] SelectEntitesParDeclarationContratId(long declarationContratId)
		 {
			 return EnrsToEntites(SelectEnrsParDeclarationContratId(declarationContratId));
		}
		
		/// <summary>
		/// Returns the single row for the pair, null when there is none, and throws when more than
		/// one row matches.
		/// </summary>
		public BRIDATOEnrAnciennete SelectUnEnregistrement(string typeAnc, long declarationContratId)
		{
			// Doubles each double quote because the value is placed inside a double-quoted
			// literal; a null typeAnc stays null and is inserted as empty text.
			string typeAncEchappe = typeAnc?.Replace("\"", "\"\"");

			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnciennete), "sType")}=\"{typeAncEchappe}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnciennete), "idDc")}={declarationContratId})", "", "");

			if (enregistrements.Count() > 1) throw new Exception("plusieurs Anciennete trouvé(e)s.");

			return enregistrements.FirstOrDefault();
		}


		public SoltaZa.Entites.Dossier.Anciennete SelectUneEntite(string typeAnc, long declarationContratId)
		{
			return EnrToEntite(SelectUnEnregistrement(typeAnc,declarationContratId));
		}

		/// <summary>
		/// With enCache false this queries the database; with true it searches the loaded rows,
		/// matching a null TypeAnc against an empty sType.
		/// </summary>
		private BRIDATOEnrAnciennete SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.Anciennete entite, bool enCache)
		{
			if (!enCache) return SelectUnEnregistrement(entite.TypeAnc, entite.DeclarationContratId);

			return enregistrements.FirstOrDefault(enr => ((entite.TypeAnc ?? "") == enr.sType) && (entite.DeclarationContratId == enr.idDc));
		}


		public override bool DeleteEnregistrement(BRIDATOEnrAnciennete enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A key that is not a long first loads its row before the base delete; a long key goes
			// straight to the base.
			if (!(clePrimaire is long))
				SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// Loads the rows matching the condition before the base delete runs with that same
			// condition.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrAnciennete[] enregistrements)
		{
			// Null or empty input counts as success and skips the base call.
			if (enregistrements == null || enregistrements.Count() == 0) return true;

			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// entite must not be null; its Id is passed to the overload that deletes by a condition on
		/// the idId column.
		/// </summary>
		public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.Anciennete entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(long id)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnciennete), "idId")}={id})");
		}

		public bool DeleteParDeclarationContratId(long declarationContratId)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnciennete), "idDc")}={declarationContratId})");
		}

		/// <summary>
		/// Uses the same empty-list guard and comma-joined IN list as the select above, and an
		/// empty list returns true.
		/// </summary>
		public bool DeleteParDeclarationContratId(IEnumerable<long> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0) return true;

			string listIds = "";
			foreach (long l in idsLies)
				listIds += "," + l.ToString();

			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnciennete), "idDc")} IN ({listIds.Substring(1)}))");
		}


		/// <summary>
		/// Builds the detail text for the exception messages above: a new line, then the type.
		/// </summary>
		public string GetDetailsEntite(SoltaZa.Entites.Dossier.Anciennete entite)
		{
			return $"{Environment.NewLine}- Type : {entite.TypeAnc}";
		}
        
		public string GetDetailsEnr(BRIDATOEnrAnciennete enr)
		{
			return $"{Environment.NewLine}- Type : {enr.sType}";
		}
	}

}

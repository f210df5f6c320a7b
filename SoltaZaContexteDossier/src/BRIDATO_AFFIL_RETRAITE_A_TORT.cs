/*
 * Converts AffilRetraiteATort entities to and from BRIDATOEnrAffil_retraite_a_tort records and
 * wraps the base table's select, save and delete calls. A save converts the entity to a record,
 * saves it through the base table, then converts the saved record back. The natural-key lookup
 * here returns null, so the conversion depends only on the entity Id: zero or negative yields a
 * new record with id 0, and a positive Id must match a stored row. Selects and deletes filter on
 * the primary key or on the idAp column. The record class below maps the fields to columns, cuts
 * both text fields to 8 characters and reports each changed value through
 * AjouteHistoriqueModification.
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
	public class BRIDATOTableAffil_retraite_a_tort : BRIDATOTable<BRIDATOEnrAffil_retraite_a_tort>
	{
		public BRIDATOTableAffil_retraite_a_tort(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{ }

		public BRIDATOTableAffil_retraite_a_tort(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{ }

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrAffil_retraite_a_tort);
		}

		/// <summary>
		/// Called from the same Id cases as in the conversions, but it returns null for every
		/// entity, so no stored row is found by content.
		/// </summary>
		private BRIDATOEnrAffil_retraite_a_tort SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.AffilRetraiteATort entite, bool enCache)
		{

			return null;
		}

		/// <summary>
		/// Hides the base property with a copy sorted by idId, so the select and save wrappers
		/// return records in ascending id order.
		/// </summary>
		public BRIDATOEnrAffil_retraite_a_tort[] enregistrements
		{
			get
			{
				return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
			}
		}

		public virtual BRIDATOEnrAffil_retraite_a_tort[] SauvegardeEnregistrements(BRIDATOEnrAffil_retraite_a_tort[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

		private BRIDATOEnrAffil_retraite_a_tort[] RecupererTous()
		{
			recupAll();

			return enregistrements;
		}

		public SoltaZa.Entites.Dossier.AffilRetraiteATort[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		public SoltaZa.Entites.Dossier.AffilRetraiteATort[] Entites
		{
			get { return EnrsToEntites(enregistrements); }
		}

		/// <summary>
		/// A negative Id keeps the record's idId, which is 0 for a new record. The record setters
		/// cut the text fields, so a 10-character Option keeps only its first 8 characters.
		/// </summary>
		private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.AffilRetraiteATort entite, ref BRIDATOEnrAffil_retraite_a_tort enr)
		{
			if (entite.Id >= 0) enr.idId = entite.Id;                                          // champ clé primaire                          
			enr.sOption = entite.Option;                                           // Longueur maxi : 8            
			enr.idAp = entite.AffiliationPrevId;
			enr.sRefAdheEmployeur = entite.RefAdheEmployeur;                       // Longueur maxi : 8            
		}

		private static void CopieEnrToEntite(BRIDATOEnrAffil_retraite_a_tort enr, ref SoltaZa.Entites.Dossier.AffilRetraiteATort entite)
		{
			entite.Id = enr.idId;                                                    // champ clé primaire  
			entite.Option = enr.sOption;
			entite.AffiliationPrevId = enr.idAp;
			entite.RefAdheEmployeur = enr.sRefAdheEmployeur;
		}

		/// <summary>
		/// Because the index lookup gives null, Id &lt; 0 and Id == 0 both end with a new record
		/// whose idId is 0. Id &gt; 0 loads that row by primary key and throws if it is missing. A
		/// null entity returns null.
		/// </summary>
		public BRIDATOEnrAffil_retraite_a_tort EntiteToEnr(SoltaZa.Entites.Dossier.AffilRetraiteATort entite)
		{
			if (entite == null) return null;

			BRIDATOEnrAffil_retraite_a_tort enr;
			// Example: Id -3 gives a new record with idId 0, since CopieEntiteToEnr skips negative
			// ids, so the save inserts a row.
			if (entite.Id < 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr == null) enr = new BRIDATOEnrAffil_retraite_a_tort { idId = 0 };
			}
			else if (entite.Id == 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
					throw new Exception($"AffilRetraiteATort déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) AffilRetraiteATort avec ces valeurs");
				enr = new BRIDATOEnrAffil_retraite_a_tort { idId = 0 };
			}
			else
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
				if (enr != null)
				{
					if (enr.idId != entite.Id)
						throw new Exception($"AffilRetraiteATort déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) AffilRetraiteATort avec ces valeurs");
				}
				else
				{
					// The only path that reuses a stored row: the row with the entity's id is
					// loaded, then overwritten by the copy below.
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null)
						throw new Exception($"AffilRetraiteATort inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) AffilRetraiteATort avec ces valeurs");
				}
			}

			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		/// <summary>
		/// Batch form of the conversion above. Null entities are skipped, so the result can be
		/// shorter than the input, and positive ids are still loaded one at a time through
		/// SelectUnEnregistrement.
		/// </summary>
		public BRIDATOEnrAffil_retraite_a_tort[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.AffilRetraiteATort> entites)
		{
			recupAll();
			List<BRIDATOEnrAffil_retraite_a_tort> enrs = new List<BRIDATOEnrAffil_retraite_a_tort>();
			foreach (SoltaZa.Entites.Dossier.AffilRetraiteATort entite in entites)
			{
				if (entite != null)
				{
					BRIDATOEnrAffil_retraite_a_tort enr;
					if (entite.Id < 0)
					{
						enr = SelectUnEnregistrementParIndex(entite, true);
						if (enr == null) enr = new BRIDATOEnrAffil_retraite_a_tort { idId = 0 };
					}
					else if (entite.Id == 0)
					{
						enr = SelectUnEnregistrementParIndex(entite, true);
						if (enr != null)
							throw new Exception($"AffilRetraiteATort déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) AffilRetraiteATort avec ces valeurs");
						enr = new BRIDATOEnrAffil_retraite_a_tort { idId = 0 };
					}
					else
					{
						enr = SelectUnEnregistrementParIndex(entite, true);
						if (enr != null)
						{
							if (enr.idId != entite.Id)
								throw new Exception($"AffilRetraiteATort déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) AffilRetraiteATort avec ces valeurs");
						}
						else
						{
							enr = SelectUnEnregistrement(entite.Id);
							if (enr == null)
								throw new Exception($"AffilRetraiteATort inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) AffilRetraiteATort avec ces valeurs");
						}
					}

					CopieEntiteToEnr(entite, ref enr);
					enrs.Add(enr);
				}
			}
			return enrs.ToArray();
		}

		public static SoltaZa.Entites.Dossier.AffilRetraiteATort EnrToEntite(BRIDATOEnrAffil_retraite_a_tort enr)
		{
			if (enr == null) return null;

			SoltaZa.Entites.Dossier.AffilRetraiteATort entite = new SoltaZa.Entites.Dossier.AffilRetraiteATort();
			CopieEnrToEntite(enr, ref entite);

			return entite;
		}

		/// <summary>
		/// Keeps positions: a null record becomes a null entry, so the output has as many entries
		/// as the input.
		/// </summary>
		public static SoltaZa.Entites.Dossier.AffilRetraiteATort[] EnrsToEntites(IEnumerable<BRIDATOEnrAffil_retraite_a_tort> enrs)
		{
			List<SoltaZa.Entites.Dossier.AffilRetraiteATort> entites = new List<SoltaZa.Entites.Dossier.AffilRetraiteATort>();
			foreach (BRIDATOEnrAffil_retraite_a_tort enr in enrs)
			{
				SoltaZa.Entites.Dossier.AffilRetraiteATort entite = null;
				if (enr != null)
				{
					entite = new SoltaZa.Entites.Dossier.AffilRetraiteATort();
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
		public SoltaZa.Entites.Dossier.AffilRetraiteATort SauvegardeEnregistrement(SoltaZa.Entites.Dossier.AffilRetraiteATort entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public SoltaZa.Entites.Dossier.AffilRetraiteATort[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.AffilRetraiteATort> entites)
		{
			BRIDATOEnrAffil_retraite_a_tort[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
 
		public SoltaZa.Entites.Dossier.AffilRetraiteATort SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		/// <summary>
		/// Selects the rows whose column mapped to idAp equals the id, and returns them sorted by
		/// idId.
		/// </summary>
		public BRIDATOEnrAffil_retraite_a_tort[] SelectEnrsParAffiliationPrevId(long affiliationPrevId)
		{


			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAffil_retraite_a_tort), "idAp")}={affiliationPrevId})", "", "");

			return enregistrements;
		}

		public BRIDATOEnrAffil_retraite_a_tort[] SelectEnrsParAffiliationPrevId(IEnumerable<long> idsLies)
		{
			// A null or empty list returns an empty array without a query, since an empty IN ()
			// list is not valid SQL.
			if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrAffil_retraite_a_tort[0];

			// For ids 3 and 8 this builds ",3,8", and Substring(1) drops the leading comma to give
			// 3,8.
			string listIds = "";
			foreach (long l in idsLies)
				listIds += "," + l.ToString();

			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAffil_retraite_a_tort), "idAp")} IN ({listIds.Substring(1)}))", "", "");

			return enregistrements;
		}

		public SoltaZa.Entites.Dossier.AffilRetraiteATort[] SelectEntitesParAffiliationPrevId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParAffiliationPrevId(idsLies));
		}

		 public SoltaZa.Entites.Dossier.AffilRetraiteATort[] SelectEntitesParAffiliationPrevId(long affiliationPrevId)
		 {
			 return EnrsToEntites(SelectEnrsParAffiliationPrevId(affiliationPrevId));
		}
		
		public override bool DeleteEnregistrement(BRIDATOEnrAffil_retraite_a_tort enregistrement)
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

		public override bool DeleteEnregistrements(BRIDATOEnrAffil_retraite_a_tort[] enregistrements)
		{
			// Null or empty input counts as success and skips the base call.
			if (enregistrements == null || enregistrements.Count() == 0) return true;

			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// entite must not be null; its Id is passed to the overload that deletes by a condition on
		/// the idId column.
		/// </summary>
		public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.AffilRetraiteATort entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(long id)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAffil_retraite_a_tort), "idId")}={id})");
		}

		/// <summary>
		/// Deletes every row whose idAp equals the given id, through the condition-based delete.
		/// </summary>
		public bool DeleteParAffiliationPrevId(long affiliationPrevId)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAffil_retraite_a_tort), "idAp")}={affiliationPrevId})");
		}

		public bool DeleteParAffiliationPrevId(IEnumerable<long> idsLies)
		{
			// Uses the same empty-list guard and comma-joined IN list as the select, and an empty
			// list returns true.
			if (idsLies == null || idsLies.Count() == 0) return true;

			string listIds = "";
			foreach (long l in idsLies)
				listIds += "," + l.ToString();

			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAffil_retraite_a_tort), "idAp")} IN ({listIds.Substring(1)}))");
		}


		/// <summary>
		/// Returns empty text, so the duplicate and missing-row messages above carry no details
		/// about the entity.
		/// </summary>
		public string GetDetailsEntite(SoltaZa.Entites.Dossier.AffilRetraiteATort entite)
		{
			return $"";
		}
        
		public string GetDetailsEnr(BRIDATOEnrAffil_retraite_a_tort enr)
		{
			return $"";
		}
	}

    /// <summary>
    /// Maps the class to the AFFIL_RETRAITE_A_TORT table; each attribute below ties a private field
    /// to a column, and ART_ID backs the idId key.
    /// </summary>
    [BRIDATOAttributTableBdd("AFFIL_RETRAITE_A_TORT", false, false)]
    public class BRIDATOEnrAffil_retraite_a_tort : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("ART_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 0)]
        private long private_idId;
        
        [BRIDATOAttributRubriqueBdd("AP_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 0)]
        private long private_idAp;
        
        /// <summary>
        /// Starts as empty text, the same value the setter stores for null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ART_OPTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 8)]
        private string private_sOption = "";
        
        [BRIDATOAttributRubriqueBdd("ART_REF_ADHE_EMPLOYEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 37, 8)]
        private string private_sRefAdheEmployeur = "";




        public BRIDATOEnrAffil_retraite_a_tort() : base()
        { }

        // Pour l'obtention d'informations sur les champs de la table
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableAffil_retraite_a_tort);
        }

        /// <summary>
        /// Shows only the primary key, so idId 42 prints as 42.
        /// </summary>
        public override string ToString()
        {
			return private_idId.ToString();
        }

		public long  idId
		{
			get { return private_idId; }
			// Assigning an equal value does nothing; a different value is stored and its private
			// field name is passed to AjouteHistoriqueModification.
			set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
		}

		public long  idAp
		{
			get { return private_idAp; }
			set { if (value != private_idAp) { private_idAp = value; AjouteHistoriqueModification("private_idAp"); } }
		}

		public string  sOption 
		{
			get { return private_sOption; }
			// Null or empty input becomes empty text. A differing value longer than 8 characters
			// is cut, so ABCDEFGHIJ is stored as ABCDEFGH, and the change is recorded under the
			// private field name.
			set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sOption) { if (!string.IsNullOrEmpty(value) && value.Length > 8) value = value.Substring(0, 8); private_sOption = value; AjouteHistoriqueModification("private_sOption"); } }
		}

		public string  sRefAdheEmployeur 
		{
			get { return private_sRefAdheEmployeur; }
			// Applies the same null handling and 8-character cut as sOption, and records the
			// change under private_sRefAdheEmployeur.
			set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sRefAdheEmployeur) { if (!string.IsNullOrEmpty(value) && value.Length > 8) value = value.Substring(0, 8); private_sRefAdheEmployeur = value; AjouteHistoriqueModification("private_sRefAdheEmployeur"); } }
		}
	}

}

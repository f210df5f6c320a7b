/*
 * Moves CpltBaseAssujettie entities to and from the database through
 * BRIDATOEnrCplt_base_assujettie records held by the BRIDATOTable base. Reads fill the base's
 * record set through recupAll or SQLSelectEnregistrements, and the select methods then return that
 * set sorted by idId, so they reflect whatever the last query loaded. Saving first turns each
 * entity into a record with EntiteToEnr. That step decides from the sign of Id and a lookup on the
 * key sType, idBa and sIdCrmReg whether to reuse a record, create one or throw. The saved records
 * are then converted back to entities. Deletions build a condition string and load the matching
 * records before the base deletes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableCplt_base_assujettie : BRIDATOTable<BRIDATOEnrCplt_base_assujettie>
	{
		#region Constructeurs
		/// <summary>
		/// Both constructors pass barchive to the base. A call with only a connection binds to this
		/// overload rather than to the one with the optional parameter.
		/// </summary>
		public BRIDATOTableCplt_base_assujettie(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}
		public BRIDATOTableCplt_base_assujettie(BRIDATOBddCnx bddcnx, bool barchive = false): base (bddcnx, barchive)
		{
		}
		#endregion
		
		#region Implémentation BRIDATOTable
		override protected Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrCplt_base_assujettie);
		}
		/// <summary>
		/// Builds a new array sorted by idId on each read. For example, loaded ids 7, 2, 5 come
		/// back as 2, 5, 7.
		/// </summary>
		public BRIDATOEnrCplt_base_assujettie[] enregistrements
		{
			get
			{
				return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
			}
		}

		/// <summary>
		/// Sorts the saved records by idId, so results follow id order rather than input order.
		/// </summary>
		public virtual BRIDATOEnrCplt_base_assujettie[] SauvegardeEnregistrements(BRIDATOEnrCplt_base_assujettie[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}
	#endregion

	#region Converseurs entités/enregistrements
	private BRIDATOEnrCplt_base_assujettie[] RecupererTous()
	{
		// Loads every row before the loaded set is read.
		this.recupAll();
		return this.enregistrements;
	}
	public CpltBaseAssujettie[] RecupererToutesEntites()
	{
		return EnrsToEntites(RecupererTous());
	}
	public CpltBaseAssujettie[] Entites
	{
		// Converts only what is already loaded and runs no query.
		get { return EnrsToEntites(this.enregistrements); }
	}

	private void CopieEntiteToEnr(CpltBaseAssujettie entite, ref BRIDATOEnrCplt_base_assujettie enr, bool copiePropSaisie)
	{
		// Id is copied only when it is 0 or more. A negative Id keeps the record's own idId, which
		// is 0 for a new record or the id of the record found by key.
		if(entite.Id>=0)
			enr.idId = entite.Id;
		enr.rMontantCalc = entite.MontantCalc;
		if(copiePropSaisie)
			enr.rMontantSaisi =  entite.MontantSaisiEnr == entite.MontantCalc? null: entite.MontantSaisiEnr;
		enr.bExclure = entite.Exclure;
		enr.sType = entite.TypeCba;
		enr.idBa = entite.BaseAssujettieId;
		enr.sIdCrmReg = entite.IdCrmReg;
	}

	private static void CopieEnrToEntite(BRIDATOEnrCplt_base_assujettie enr, ref  CpltBaseAssujettie entite)
	{
		entite.Id = enr.idId;
		entite.MontantCalc = (double) enr.rMontantCalc;
		entite.MontantSaisiEnr = enr.rMontantSaisi;
		entite.Exclure = enr.bExclure;
		entite.TypeCba = enr.sType;
		entite.BaseAssujettieId = enr.idBa;
		entite.IdCrmReg = enr.sIdCrmReg;
	}

	public BRIDATOEnrCplt_base_assujettie EntiteToEnr(CpltBaseAssujettie entite, bool copiePropSaisie)
	{
		if(entite == null) return null;BRIDATOEnrCplt_base_assujettie enr;
		// Negative Id: looks up the key in the database, reuses a match, or starts a new record
		// with idId 0.
		if(entite.Id < 0)
		{
			enr = this.SelectUnEnregistrementParIndex(entite, false);
			if(enr == null) enr = new BRIDATOEnrCplt_base_assujettie() { idId = 0 };
		}
		else if(entite.Id == 0)
		{
			// Id 0 asks for a new record, so any existing record with the same key throws.
			enr = this.SelectUnEnregistrementParIndex(entite, false);
			if(enr != null) throw new Exception(string.Format("CpltBaseAssujettie déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CpltBaseAssujettie avec ces valeurs", GetDetailsEnr(enr)));
			enr = new BRIDATOEnrCplt_base_assujettie() { idId = 0 };
		}
		else
		{
			// Positive Id: a record matching the key must carry the same id, otherwise the key
			// belongs to another record and the call throws. With no key match, the record is
			// loaded by primary key and the call throws if it is absent.
			enr = this.SelectUnEnregistrementParIndex(entite, false);
			if(enr != null) { if(enr.idId != entite.Id) throw new Exception(string.Format("CpltBaseAssujettie déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CpltBaseAssujettie avec ces valeurs", GetDetailsEnr(enr))); }
			else
			{
				enr = this.SelectUnEnregistrement(entite.Id);
				if (enr == null) throw new Exception(string.Format("CpltBaseAssujettie inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CpltBaseAssujettie avec ces valeurs", GetDetailsEntite(entite)));
			}

		}
		CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
		return enr;
	}
	public BRIDATOEnrCplt_base_assujettie[] EntiteToEnr(IEnumerable<CpltBaseAssujettie> entites, bool copiePropSaisie)
	{
		// Loads all rows once, so the key and id lookups below search the loaded set instead of
		// running one query per entity.
		this.recupAll();
		List<BRIDATOEnrCplt_base_assujettie> listeEnrs = new List<BRIDATOEnrCplt_base_assujettie>();
		// Null entities are skipped, so the result can be shorter than the input.
		foreach (CpltBaseAssujettie entite in entites.Where(e => e != null))
		{	BRIDATOEnrCplt_base_assujettie enr;
			if(entite.Id < 0)
			{
				enr = this.SelectUnEnregistrementParIndex(entite, true);
				if(enr == null) enr = new BRIDATOEnrCplt_base_assujettie() { idId = 0 };
			}
			else if(entite.Id == 0)
			{
				enr = this.SelectUnEnregistrementParIndex(entite, true);
				if(enr != null) throw new Exception(string.Format("CpltBaseAssujettie déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CpltBaseAssujettie avec ces valeurs", GetDetailsEnr(enr)));
				enr = new BRIDATOEnrCplt_base_assujettie() { idId = 0 };
			}
			else
			{
				enr = this.SelectUnEnregistrementParIndex(entite, true);
				if(enr != null) { if(enr.idId != entite.Id) throw new Exception(string.Format("CpltBaseAssujettie déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CpltBaseAssujettie avec ces valeurs", GetDetailsEnr(enr))); }
				else
				{
					// Searches the loaded records for the id instead of querying by primary key.
					enr = this.enregistrements.FirstOrDefault(e => e.idId == entite.Id);
					if (enr == null) throw new Exception(string.Format("CpltBaseAssujettie inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CpltBaseAssujettie avec ces valeurs", GetDetailsEntite(entite)));
				}

			}
			CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
			listeEnrs.Add(enr);
		}
		return listeEnrs.ToArray();
	}

	public static CpltBaseAssujettie EnrToEntite(BRIDATOEnrCplt_base_assujettie enr)
	{
		if(enr == null) return null;
		CpltBaseAssujettie entite = new CpltBaseAssujettie();
		CopieEnrToEntite(enr, ref entite);
		return entite;
	}
	public static CpltBaseAssujettie[] EnrsToEntites(IEnumerable<BRIDATOEnrCplt_base_assujettie> enrs)
	{
		List<CpltBaseAssujettie> listeEntites = new List<CpltBaseAssujettie>();
		foreach (BRIDATOEnrCplt_base_assujettie enr in enrs)
		{
			// Null records stay null entries, so the output lines up index for index with the
			// input.
			CpltBaseAssujettie entite = (enr == null)? null : new CpltBaseAssujettie();
			if(entite != null) CopieEnrToEntite(enr, ref entite);
			listeEntites.Add(entite);
		}
		return listeEntites.ToArray();
	}

	public CpltBaseAssujettie SauvegardeEnregistrement(CpltBaseAssujettie entite, bool copiePropSaisie)
	{
		// The null check sits here because EntiteToEnr would return null and pass it on to the
		// save.
		if(entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
		return EnrToEntite(this.SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
	}
	public CpltBaseAssujettie[] SauvegardeEnregistrements(IEnumerable<CpltBaseAssujettie> entites, bool copiePropSaisie)
	{
		BRIDATOEnrCplt_base_assujettie[] enrs = EntiteToEnr(entites, copiePropSaisie);
		// This call binds to the record-array override above, which sorts by idId, so the entities
		// come back in id order rather than input order.
		return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
	}
	public CpltBaseAssujettie SelectUneEntite(object clePrimaire)
	{
		return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
	}
	#endregion

	#region Méthodes spécifiques
	public BRIDATOEnrCplt_base_assujettie[] SelectEnrsParBaseAssujettieId(long baseAssujettieId)
	{
		// The condition is "(column=id)", with the column name returned by ChampPourRequete for
		// idBa.
		this.SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrCplt_base_assujettie).ChampPourRequete("idBa"), baseAssujettieId));
		return this.enregistrements; 
	}
	public BRIDATOEnrCplt_base_assujettie[] SelectEnrsParBaseAssujettieId(IEnumerable<long> idsLies)
	{
		// A null or empty list returns an empty array without running a query.
		if(idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrCplt_base_assujettie[0];
		string idsListe = "";
		foreach(long id in idsLies)
		{
			idsListe += "," + id.ToString();
		}
		// For ids 3 and 8 the loop builds ",3,8", and Substring(1) drops the leading comma to give
		// "IN (3,8)".
		this.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrCplt_base_assujettie).ChampPourRequete("idBa"), idsListe.Substring(1)));
		return this.enregistrements; 
	}
	public CpltBaseAssujettie[] SelectEntitesParBaseAssujettieId(IEnumerable<long> idsLies)
	{
		return EnrsToEntites(SelectEnrsParBaseAssujettieId(idsLies)); 
	}
	public CpltBaseAssujettie[] SelectEntitesParBaseAssujettieId(long baseAssujettieId)
	{
		return EnrsToEntites(SelectEnrsParBaseAssujettieId(baseAssujettieId)); 
	}
	public BRIDATOEnrCplt_base_assujettie SelectUnEnregistrement(string typeCba, long baseAssujettieId, string idCrmReg)
	{
		// String values go inside double quotes, and EchappeValeur doubles any inner quotes. A
		// null value formats as empty text, which matches the "" that records store for null.
		this.SQLSelectEnregistrements(string.Format("({0}=\"{1}\") AND ({2}={3}) AND ({4}=\"{5}\")", typeof(BRIDATOEnrCplt_base_assujettie).ChampPourRequete("sType"), EchappeValeur(typeCba), typeof(BRIDATOEnrCplt_base_assujettie).ChampPourRequete("idBa"), baseAssujettieId, typeof(BRIDATOEnrCplt_base_assujettie).ChampPourRequete("sIdCrmReg"), EchappeValeur(idCrmReg)));
		// More than one match throws; no match returns null.
		if(this.enregistrements.Count() > 1) throw new Exception("plusieurs CpltBaseAssujettie trouvé(e)s."); 
		return this.enregistrements.FirstOrDefault(); 
	}
	public CpltBaseAssujettie SelectUneEntite(string typeCba, long baseAssujettieId, string idCrmReg)
	{
		return EnrToEntite(SelectUnEnregistrement(typeCba , baseAssujettieId , idCrmReg ));
	}
	private BRIDATOEnrCplt_base_assujettie SelectUnEnregistrementParIndex(CpltBaseAssujettie entite, bool enCache)
	{
		// The cached search replaces null with "" on the entity side because the record setters
		// store "" for null. The uncached path runs the database query instead.
		return enCache ? 
			this.enregistrements.FirstOrDefault(enr =>
				(entite.TypeCba ?? "") == enr.sType &&
				entite.BaseAssujettieId == enr.idBa &&
				(entite.IdCrmReg ?? "") == enr.sIdCrmReg
			)
			:
			SelectUnEnregistrement(entite.TypeCba, entite.BaseAssujettieId, entite.IdCrmReg);
	}
	private static string EchappeValeur(string valeur)
	{
		// Doubles each double quote, so a"b becomes a""b.
		return valeur == null ? null : valeur.Replace("\"", "\"\"");
	}
	#endregion

	#region Supression d'enregistrements
	public override bool DeleteEnregistrement(BRIDATOEnrCplt_base_assujettie enregistrement)
	{
		return base.DeleteEnregistrement(enregistrement);
	}
	public override bool DeleteEnregistrement(object clePrimaire)
	{
		// A key that is not a long first loads its record before the base deletes it.
		if(!(clePrimaire is long)) this.SelectUnEnregistrement(clePrimaire);
		return base.DeleteEnregistrement(clePrimaire);
	}

	public override bool DeleteEnregistrements(string condition)
	{
		// Loads the matching records before the base deletes with the same condition.
		this.SQLSelectEnregistrements(condition);
		return base.DeleteEnregistrements(condition);
	}
	public override bool DeleteEnregistrements(BRIDATOEnrCplt_base_assujettie[] enregistrements)
	{
		// A null or empty array returns true without calling the base.
		if(enregistrements == null || enregistrements.Count() == 0) return true;
		return base.DeleteEnregistrements(enregistrements);
	}
	public bool DeleteEnregistrement(CpltBaseAssujettie entite)
	{
		// Goes through the long overload, so the deletion takes the condition-based path.
		return DeleteEnregistrement(entite.Id);
	}
	public bool DeleteEnregistrement(long id)
	{
		return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrCplt_base_assujettie).ChampPourRequete("idId"), id));
	}
	public bool DeleteParBaseAssujettieId(long baseAssujettieId)
	{
		return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrCplt_base_assujettie).ChampPourRequete("idBa"), baseAssujettieId));
	}
	public bool DeleteParBaseAssujettieId(IEnumerable<long> idsLies)
	{
		// A null or empty list returns true and deletes nothing.
		if(idsLies == null || idsLies.Count() == 0) return true;
		string idsListe = "";
		foreach(long id in idsLies)
		{
			idsListe += "," + id.ToString();
		}
		return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrCplt_base_assujettie).ChampPourRequete("idBa"), idsListe.Substring(1)));
	}
	#endregion
	
	#region Message d'erreur
	public string GetDetailsEntite(CpltBaseAssujettie entite)
	{
		// Both detail strings start with a new line so they appear under the first line of the
		// error message. Only the type is shown.
		return Environment.NewLine + string.Format("- Type : {0}", entite.TypeCba);
	}
	public string GetDetailsEnr(BRIDATOEnrCplt_base_assujettie enr)
	{
		return Environment.NewLine + string.Format("- Type : {0}", enr.sType);
	}
	#endregion
}

}

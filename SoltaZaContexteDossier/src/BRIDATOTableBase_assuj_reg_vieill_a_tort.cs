/*
 * Maps BASE_ASSUJ_REG_VIEILL_A_TORT records to BaseAssujRegVieillATort entities and back, and
 * offers save, select and delete by primary key or by VER_ID. To save, an entity goes through
 * EntiteToEnr, which finds or creates a record, checks for clashes and copies the values in. The
 * base class then saves it, and the result is turned back into a new entity. Selects and deletes
 * build a SQL condition from ChampPourRequete and pass it to the inherited
 * SQLSelectEnregistrements or DeleteEnregistrements. Results are then read from the table's shared
 * loaded set through enregistrements, so a select must run before that property is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableBase_assuj_reg_vieill_a_tort : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrBase_assuj_reg_vieill_a_tort>
	{
		// Méthodes générées par la surcharge des méthodes de base

		public BRIDATOTableBase_assuj_reg_vieill_a_tort(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx) { }
		/// <summary>
		/// A call with only a connection binds to the one-parameter constructor, because C# prefers
		/// the overload that needs no default argument.
		/// </summary>
		public BRIDATOTableBase_assuj_reg_vieill_a_tort(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Surcharge de la méthode de base pour retourner le type d'enregistrement de BASE_ASSUJ_REG_VIEILL_A_TORT
		/// </summary>
		/// <returns></returns>
		protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrBase_assuj_reg_vieill_a_tort); }

		private BRIDATOEnrBase_assuj_reg_vieill_a_tort SelectUnEnregistrementParIndex(BaseAssujRegVieillATort entite, bool enCache) 
        { 
			return null;
		}
        /// <summary>
        /// Récupère tous les enregistrements
        /// </summary>
        new public BRIDATOEnrBase_assuj_reg_vieill_a_tort[] enregistrements
        {
            get
            {
                // Returns a fresh array sorted by ascending idId on each read; reordering or
                // replacing items in that array does not change the base class's set.
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }
		public virtual BRIDATOEnrBase_assuj_reg_vieill_a_tort[] SauvegardeEnregistrements(BRIDATOEnrBase_assuj_reg_vieill_a_tort[] enrs) 
        {
			// The saved records come back sorted by idId, not in the order they were passed in.
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

		/// <summary>
		/// recupAll loads every row first, then the sorted view of the loaded set is returned.
		/// </summary>
		private BRIDATOEnrBase_assuj_reg_vieill_a_tort[] RecupererTous() { recupAll(); return enregistrements; }
		public BaseAssujRegVieillATort[] RecupererToutesEntites() { return EnrsToEntites(RecupererTous()); }

		public BaseAssujRegVieillATort[] Entites
		{
			get
			{
				// Converts only what is already loaded, without querying; RecupererToutesEntites
				// loads all rows first.
				return EnrsToEntites(enregistrements);
			}
		}

		/// <summary>
		/// Copie une entité dans un enregistrement sans copier sa clé primaire
		/// </summary>
		private void CopieEntiteToEnr(BaseAssujRegVieillATort entite, ref BRIDATOEnrBase_assuj_reg_vieill_a_tort enr) 
        {
		    // Id is copied when it is zero or more. A negative Id leaves enr.idId as it was, e.g.
		    // 0 on a freshly created record.
		    if (entite.Id >= 0) { enr.idId = entite.Id; }
			enr.idVer = entite.VersementId;
			enr.sCode = entite.Code;
			enr.dDateDebRatt = entite.DateDebRatt;
			enr.dDateFinRatt = entite.DateFinRatt;
			enr.rMontant = entite.Montant;
			enr.sNumeroContratRatt = entite.NumeroContratRatt;
		}
		/// <summary>
		/// Copie un enregistrement dans une entité sans copier sa clé primaire
		/// </summary>
		private static void CopieEnrToEntite(BRIDATOEnrBase_assuj_reg_vieill_a_tort enr, ref BaseAssujRegVieillATort entite) 
        {
			// Unlike CopieEntiteToEnr, Id is always copied, so the entity carries the record's
			// key.
			entite.Id = enr.idId;
			entite.VersementId = enr.idVer;
			entite.Code = enr.sCode;
			entite.DateDebRatt = enr.dDateDebRatt;
			entite.DateFinRatt = enr.dDateFinRatt;
			entite.Montant = enr.rMontant;
			entite.NumeroContratRatt = enr.sNumeroContratRatt;
		}
		/// <summary>
		/// Chooses the target record by the sign of entite.Id. A negative Id reuses an index match
		/// or creates a record with idId 0. Zero creates a new record but throws if an index match
		/// exists. A positive Id throws on an index match with a different id; otherwise it loads
		/// the row by primary key and throws if absent. For example, Id 42 with no index match
		/// calls SelectUnEnregistrement(42). Only after a record is chosen are the values copied
		/// in.
		/// </summary>
		public BRIDATOEnrBase_assuj_reg_vieill_a_tort EntiteToEnr(BaseAssujRegVieillATort entite) 
        {
			if (entite == null) { return null; }
			BRIDATOEnrBase_assuj_reg_vieill_a_tort enT;

			if (entite.Id < 0) 
            {
				// Recherche par index
				enT = SelectUnEnregistrementParIndex(entite, false);
				// The new record starts at idId 0, and the negative Id is not copied onto it.
				if (enT == null) { enT = new BRIDATOEnrBase_assuj_reg_vieill_a_tort() { idId = 0 }; }
			} 
            else if (entite.Id == 0) 
            {
				// Recherche par index
				enT = SelectUnEnregistrementParIndex(entite, false);
				if (enT != null) 
                {
					throw new Exception(string.Format
                        (
						    "BaseAssujRegVieillATort déjà existant(e) {0}{1}" +
                            "Impossible de créer un(e) BaseAssujRegVieillATort avec ces valeurs", 
                            GetDetailsEnr(enT), 
                            Environment.NewLine
                        ));
				} 
                else 
                {
                    enT = new BRIDATOEnrBase_assuj_reg_vieill_a_tort() { idId = 0 }; 
                }
			} 
            else 
            {
				// Recherche par index
				enT = SelectUnEnregistrementParIndex(entite, false);
				if (enT != null) 
                {
					// An index match is accepted only when it is the same row as the entity's Id;
					// a different idId means the values already belong to another row.
					if (enT.idId != entite.Id)
                    {
						throw new Exception(string.Format
                            (
							    "BaseAssujRegVieillATort déjà existant(e) {0}{1}" +
                                "Impossible de créer un(e) BaseAssujRegVieillATort avec ces valeurs", 
                                GetDetailsEnr(enT), 
                                Environment.NewLine
                            ));
					}
				} 
                else 
                {
					// With no index match, the row must already exist under this primary key,
					// because a positive Id means an update, not a creation.
					enT = SelectUnEnregistrement(entite.Id);
					if (enT == null) 
                    {
						throw new Exception(string.Format
                            (
						        "BaseAssujRegVieillATort inexistant(e) {0}{1}" +
                                "Impossible de créer un(e) BaseAssujRegVieillATort avec ces valeurs", 
                                GetDetailsEntite(entite), 
                                Environment.NewLine
                            ));
					}
				}
			}
			// Copying goes through the record's setters, so on an existing row only the fields
			// whose values differ are added to its history.
			CopieEntiteToEnr(entite, ref enT);

			return enT;
		}
		public BRIDATOEnrBase_assuj_reg_vieill_a_tort[] EntiteToEnr(IEnumerable<BaseAssujRegVieillATort> entites) 
        {
			// All rows are loaded once before the loop, and the index lookups below run with
			// enCache set to true.
			recupAll();
			List<BRIDATOEnrBase_assuj_reg_vieill_a_tort> enrs = new List<BRIDATOEnrBase_assuj_reg_vieill_a_tort>();
			foreach (BaseAssujRegVieillATort er in entites) 
            {
				// Null entities are skipped, so the returned array can be shorter than the input
				// and its positions need not match. Any exception in the loop aborts the whole
				// call, and no array is returned.
				if (er != null) 
                {
					BRIDATOEnrBase_assuj_reg_vieill_a_tort enT;

					if (er.Id < 0) 
                    {
						// Recherche par index
						enT = SelectUnEnregistrementParIndex(er, true);
						if (enT == null) { enT = new BRIDATOEnrBase_assuj_reg_vieill_a_tort() { idId = 0 }; }
					} 
                    else if (er.Id == 0) 
                    {
						// Recherche par index
						enT = SelectUnEnregistrementParIndex(er, true);
						if (enT != null) 
                        {
							throw new Exception(string.Format
                                (
								    "BaseAssujRegVieillATort déjà existant(e) {0}{1}" +
                                    "Impossible de créer un(e) BaseAssujRegVieillATort avec ces valeurs", 
                                    GetDetailsEnr(enT), 
                                    Environment.NewLine
                                ));
						} 
                        else 
                        {
                            enT = new BRIDATOEnrBase_assuj_reg_vieill_a_tort() { idId = 0 }; 
                        }
					} 
                    else 
                    {
						// Recherche par index
						enT = SelectUnEnregistrementParIndex(er, true);
						if (enT != null) 
                        {
							if (enT.idId != er.Id) 
                            {
								throw new Exception(string.Format
                                    (
								        "BaseAssujRegVieillATort déjà existant(e) {0}{1}" +
                                        "Impossible de créer un(e) BaseAssujRegVieillATort avec ces valeurs", 
                                        GetDetailsEnr(enT), 
                                        Environment.NewLine
                                    ));
							}
						} 
                        else 
                        {
							enT = SelectUnEnregistrement(er.Id);
							if (enT == null) 
                            {
								throw new Exception(string.Format
                                    (
								        "BaseAssujRegVieillATort inexistant(e) {0}{1}" +
                                        "Impossible de créer un(e) BaseAssujRegVieillATort avec ces valeurs", 
                                        GetDetailsEntite(er), 
                                        Environment.NewLine
                                    ));
							}
						}
					}
					CopieEntiteToEnr(er, ref enT);
					enrs.Add(enT);
				}
			}
			return enrs.ToArray();
		}
		public static BaseAssujRegVieillATort EnrToEntite(BRIDATOEnrBase_assuj_reg_vieill_a_tort enr) 
        {
			// A null record gives a null entity rather than an exception.
			if (enr == null) { return null; }
			BaseAssujRegVieillATort entite = new BaseAssujRegVieillATort();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		public static BaseAssujRegVieillATort[] EnrsToEntites(IEnumerable<BRIDATOEnrBase_assuj_reg_vieill_a_tort> enrs) 
        {
			List<BaseAssujRegVieillATort> entites = new List<BaseAssujRegVieillATort>();
			foreach (BRIDATOEnrBase_assuj_reg_vieill_a_tort enr in enrs) 
            {
				// Null records are kept as null entries, so the output has the same length and
				// order as the input.
				BaseAssujRegVieillATort entite = enr == null ? null : new BaseAssujRegVieillATort();
				if (enr != null) CopieEnrToEntite(enr, ref entite);
				entites.Add(entite);
			}
			return entites.ToArray();
		}
		public BaseAssujRegVieillATort SauvegardeEnregistrement(BaseAssujRegVieillATort entite) 
        {
			// The returned entity is a new object built from the saved record; the caller's entity
			// is not changed, so any key assigned on save appears only in the result.
			if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public BaseAssujRegVieillATort[] SauvegardeEnregistrements(IEnumerable<BaseAssujRegVieillATort> entites) 
        {
			BRIDATOEnrBase_assuj_reg_vieill_a_tort[] enrs = EntiteToEnr(entites);
			// enrs is a record array, so this calls the record overload, whose result is sorted by
			// idId; the entities returned may not follow the input order.
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		public BaseAssujRegVieillATort SelectUneEntite(object clePrimaire)
        {
			// An unknown key gives null, because EnrToEntite maps a null record to null.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		/// <summary>
		/// VersementId -> VER_ID
		/// </summary>
		public BRIDATOEnrBase_assuj_reg_vieill_a_tort[] SelectEnrsParVersementId(long versementId) 
        {
			// The condition is the mapped column name for idVer equal to the number, e.g.
			// versementId 15 gives "(<column>=15)". The query fills the loaded set, which is then
			// returned sorted by idId.
			SQLSelectEnregistrements("(" + BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assuj_reg_vieill_a_tort), "idVer") + "=" + versementId + ")");
			return enregistrements;
		}
		/// <summary>
		/// VersementId -> VER_ID
		/// </summary>
		public BRIDATOEnrBase_assuj_reg_vieill_a_tort[] SelectEnrsParVersementId(IEnumerable<long> idsLies) 
        {
			// A null or empty list returns an empty array without querying, so no empty "IN ()" is
			// ever built.
			if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrBase_assuj_reg_vieill_a_tort[0];
			var strIds = "";
			foreach (var id in idsLies)
				strIds += "," + id.ToString();
			// The ids are joined with a leading comma that Substring(1) removes, e.g. {4, 7} gives
			// ",4,7", then "4,7", then "IN (4,7)". Duplicate ids are kept as given.
			SQLSelectEnregistrements("(" + BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assuj_reg_vieill_a_tort), "idVer") + " IN (" + strIds.Substring(1) + "))");
			return enregistrements;
		}
		/// <summary>
		/// VersementId -> VER_ID
		/// </summary>
		public BaseAssujRegVieillATort[] SelectEntitesParVersementId(IEnumerable<long> idsLies) { return EnrsToEntites(SelectEnrsParVersementId(idsLies)); }
		/// <summary>
		/// VersementId -> VER_ID
		/// </summary>
		public BaseAssujRegVieillATort[] SelectEntitesParVersementId(long versementId) { return EnrsToEntites(SelectEnrsParVersementId(versementId)); }

		public override bool DeleteEnregistrement(BRIDATOEnrBase_assuj_reg_vieill_a_tort enregistrement)
        {
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
        {
			// A key that is not a long, such as a boxed int, first loads its record through
			// SelectUnEnregistrement before the base delete. A long goes straight to the base.
			if (!(clePrimaire is long)) { SelectUnEnregistrement(clePrimaire); }
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
        {
			// The matching rows are loaded with the same condition before the base class deletes
			// by it.
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrBase_assuj_reg_vieill_a_tort[] enregistrements)
        {
			// A null or empty array counts as success, and the base class is not called.
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}
		public bool DeleteEnregistrement(BaseAssujRegVieillATort entite)
        {
			// Binds to the long overload below, so the delete goes through the condition path
			// (select, then delete) on idId. A null entity throws a NullReferenceException here.
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(long id)
        {
			// Builds "(<idId column>=id)" and hands it to the condition override above, which
			// loads the matching rows first.
			return DeleteEnregistrements(
				"(" + BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assuj_reg_vieill_a_tort), "idId") + "=" + id + ")");
		}
		public bool DeleteParVersementId(long versementId)
        {
			return DeleteEnregistrements(
				"(" + BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assuj_reg_vieill_a_tort), "idVer") + "=" + versementId + ")");
		}
		public bool DeleteParVersementId(IEnumerable<long> idsLies)
        {
			// A null or empty list reports success without running a delete. Otherwise the ids are
			// joined into an IN list in the same way as SelectEnrsParVersementId.
			if (idsLies == null || idsLies.Count() == 0) return true;
			var strIds = "";
			foreach (var id in idsLies)
				strIds += "," + id.ToString();
			return DeleteEnregistrements("(" + BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assuj_reg_vieill_a_tort), "idVer") + " IN (" + strIds.Substring(1) + "))");
		}

		/// <summary>
		/// Retourne le libellé identifiant de l'entité
		/// </summary>
		public string GetDetailsEntite(BaseAssujRegVieillATort entite) 
        { 
			return ""; 
		}
		/// <summary>
		/// Retourne le libellé identifiant de l'enregistrement
		/// </summary>
		public string GetDetailsEnr(BRIDATOEnrBase_assuj_reg_vieill_a_tort enr) 
        { 
			return ""; 
		}
    }
}

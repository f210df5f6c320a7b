/*
 * Converts between DeclarationSalarie entities and the records of the generic BRIDATOTable base,
 * which keeps the rows from the last load or select in enregistrements. A save goes entity →
 * EntiteToEnr → base save → entity. EntiteToEnr finds the existing row by primary key or by the
 * (salarié, DSN) pair and throws on conflicts. Selects by salarié id, DSN id or both build SQL
 * conditions from column names given by ChampPourRequete and return the rows the select leaves in
 * enregistrements. Deletes first remove linked title rows through a BRIDATOTableTitre on the same
 * connection, then delete the rows themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableDeclaration_salarie : BRIDATOTable<BRIDATOEnrDeclaration_salarie>
	{
		/// <summary>
		/// Cached table for the linked title rows; only reached through BridatoTableTitre, which
		/// creates or replaces it.
		/// </summary>
		private BRIDATOTableTitre bridatoTableTitre = null;
		public BRIDATOTableDeclaration_salarie (BRIDATOBddCnx bddcnx) : base (bddcnx, false)
		{
		}
		public BRIDATOTableDeclaration_salarie (BRIDATOBddCnx bddcnx, bool barchive = false) : base (bddcnx, barchive)
		{
		}

		protected override System.Type getTypeEnregistrement()
		{
		    return typeof (BRIDATOEnrDeclaration_salarie);
		}
		/// <summary>
		/// Recreated when the connection differs, so linked-title deletes always run on this
		/// table's current connection.
		/// </summary>
		private BRIDATOTableTitre BridatoTableTitre { get { if (bridatoTableTitre == null || bridatoTableTitre.getCnx() != cnx) { bridatoTableTitre = new BRIDATOTableTitre (cnx); }; return bridatoTableTitre; } }
		
		/// <summary>
		/// Re-sorts by idId ascending and copies to a new array on every read, so callers below
		/// that return enregistrements get rows in id order.
		/// </summary>
		public BRIDATOEnrDeclaration_salarie[] enregistrements
		    {
		    get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); }
		    }
		/// <summary>
		/// Keeps the same idId ordering for the records returned by a save.
		/// </summary>
		public virtual BRIDATOEnrDeclaration_salarie[] SauvegardeEnregistrements(BRIDATOEnrDeclaration_salarie[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}
		
		/// <summary>
		/// recupAll loads every row first, so the sorted result is the whole table.
		/// </summary>
		private BRIDATOEnrDeclaration_salarie[] RecupererTous () { recupAll(); return enregistrements; }
		public DeclarationSalarie[] RecupererToutesEntites () { return EnrsToEntites(RecupererTous()); }

		
		/// <summary>
		/// Converts whatever is currently cached, without reloading.
		/// </summary>
		public DeclarationSalarie[] Entites { get { return EnrsToEntites(enregistrements); } }
		
		/// <summary>
		/// The id is copied only when non-negative. For a negative Id the record keeps the id it
		/// already has: the matched row's id (an update) or 0 (a new row). Example: entity Id -1
		/// whose pair matches row 42 gives a record with idId 42.
		/// </summary>
		private void CopieEntiteToEnr(DeclarationSalarie entite, ref BRIDATOEnrDeclaration_salarie enr)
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
			enr.sCode = entite.Code;		
			enr.iNbEnfants = entite.NbEnfants;		
			enr.sStatutEtr = entite.StatutEtr;		
			enr.sEmbauche = entite.Embauche;		
			enr.sNiveauFormation = entite.NiveauFormation;		
			enr.sNivDiplome = entite.NivDiplome;		
			enr.sLibNaissance = entite.LibNaissance;		
				// The two foreign keys are also the lookup pair used by
				// SelectUnEnregistrementParIndex.
				enr.idSal = entite.SalarieId;
				enr.idDsn = entite.DsnId;
		}
		
		/// <summary>
		/// Copies every field back, including the id, into an entity the caller supplies.
		/// </summary>
		private static void CopieEnrToEntite(BRIDATOEnrDeclaration_salarie enr, ref DeclarationSalarie entite)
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
			entite.Code = enr.sCode;					
			entite.NbEnfants = enr.iNbEnfants;					
			entite.StatutEtr = enr.sStatutEtr;					
			entite.Embauche = enr.sEmbauche;					
			entite.NiveauFormation = enr.sNiveauFormation;					
			entite.NivDiplome = enr.sNivDiplome;					
			entite.LibNaissance = enr.sLibNaissance;					
				entite.SalarieId = enr.idSal;
				entite.DsnId = enr.idDsn;
		}
		
		/// <summary>
		/// Id below 0 means "insert or update by pair": a matching (SalarieId, DsnId) row is
		/// updated, otherwise a new record is made. Id 0 means "create" and throws if the pair
		/// already exists. A positive Id must agree with any row holding the pair. Each branch
		/// queries the database through SelectUnEnregistrementParIndex without the cache.
		/// </summary>
		public BRIDATOEnrDeclaration_salarie EntiteToEnr(DeclarationSalarie entite)
		{
			if (entite == null)
			{
				return null;
			}
			BRIDATOEnrDeclaration_salarie enr;
			if (entite.Id < 0)
			{
				enr = SelectUnEnregistrementParIndex(entite);				
				if (enr == null)
				{					
					enr = new BRIDATOEnrDeclaration_salarie
					{
						idId = 0,
					};
				}
			}
			else if (entite.Id == 0)
			{
				enr = SelectUnEnregistrementParIndex(entite);				
				if (enr != null)
				{					
					throw new Exception(string.Format("DeclarationSalarie déjà existant(e) {0}" + Environment.NewLine + 
						"Impossible de créer un(e) DeclarationSalarie avec ces valeurs", GetDetailsEnr(enr)));
				}
				enr = new BRIDATOEnrDeclaration_salarie
				{
					idId = 0,
				};
			}
			else
			{
				enr = SelectUnEnregistrementParIndex(entite);				
				if (enr != null)
				{					
					// The pair belongs to another row, so writing this entity would duplicate it.
					if (enr.idId != entite.Id)
					{
						throw new Exception(string.Format("DeclarationSalarie déjà existant(e) {0}" + Environment.NewLine + 
							"Impossible de créer un(e) DeclarationSalarie avec ces valeurs", GetDetailsEnr(enr)));
					}
				}
				else
				{
					// No row has the pair, so the row is loaded by primary key. Example: Id 7
					// moved to an unused pair loads row 7 and then copies the new pair into it.
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null)
					{
						throw new Exception(string.Format("DeclarationSalarie inexistant(e) {0}" + Environment.NewLine + 
							"Impossible de créer un(e) DeclarationSalarie avec ces valeurs", GetDetailsEntite(entite)));
					}
				}
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		/// <summary>
		/// Batch form with the same three Id rules. recupAll fills the cache once, and the pair
		/// lookups then search it in memory (enCache true) instead of sending one query per entity.
		/// Null entities are skipped, so the result can be shorter than the input.
		/// </summary>
		public BRIDATOEnrDeclaration_salarie[] EntiteToEnr(IEnumerable<DeclarationSalarie> entites)
		{
			recupAll ();
		var liste = new List<BRIDATOEnrDeclaration_salarie>();
			foreach (DeclarationSalarie entite in entites)
			{
				if (entite == null)
					continue;
				BRIDATOEnrDeclaration_salarie enr;
				if (entite.Id < 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr == null)
					{						
						enr = new BRIDATOEnrDeclaration_salarie
						{
							idId = 0
						};
					}
				}
				else if (entite.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{						
						throw new Exception(string.Format("DeclarationSalarie déjà existant(e) {0}" + Environment.NewLine + 
							"Impossible de créer un(e) DeclarationSalarie avec ces valeurs", GetDetailsEnr(enr)));
					}
					enr = new BRIDATOEnrDeclaration_salarie
					{
						idId = 0
					};
				}
				else
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{						
						if (enr.idId != entite.Id)
						{
							throw new Exception(string.Format("DeclarationSalarie déjà existant(e) {0}" + Environment.NewLine + 
								"Impossible de créer un(e) DeclarationSalarie avec ces valeurs", GetDetailsEnr(enr)));
						}
					}
					else
					{
						enr = SelectUnEnregistrement(entite.Id);
						if (enr == null)
						{
							throw new Exception(string.Format("DeclarationSalarie inexistant(e) {0}" + Environment.NewLine + 
								"Impossible de créer un(e) DeclarationSalarie avec ces valeurs", GetDetailsEntite(entite)));
						}
					}
				}
				CopieEntiteToEnr(entite, ref enr);
				liste.Add(enr);
			}
			return liste.ToArray();
		}
		 
		/// <summary>
		/// A null record gives a null entity.
		/// </summary>
		public static DeclarationSalarie EnrToEntite(BRIDATOEnrDeclaration_salarie enr)
		{
		    if (enr == null) return null;
			var entite = new DeclarationSalarie();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		
    	/// <summary>
    	/// A null record gives a null entity at the same position, so the output lines up index by
    	/// index with the input.
    	/// </summary>
    	public static DeclarationSalarie[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_salarie> enrs)
    	{
        	var liste = new List<DeclarationSalarie>();
        	foreach (BRIDATOEnrDeclaration_salarie enr in enrs)
        	{
            	DeclarationSalarie entite = enr == null ? null : new DeclarationSalarie();
            	if (entite != null)
            		CopieEnrToEntite(enr, ref entite);
            	liste.Add(entite);
        	}
        	return liste.ToArray();
    	}

   		/// <summary>
   		/// Throws on null instead of returning null as EntiteToEnr would. Validation happens in
   		/// EntiteToEnr before the base save runs.
   		/// </summary>
   		public DeclarationSalarie SauvegardeEnregistrement(DeclarationSalarie entite)
    	{
    		if (entite == null)
    		{
    			throw new Exception("Impossible de sauvegarder une entité nulle.");
    		}
        	return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
    	}

    	/// <summary>
    	/// All entities are converted and checked before any is saved, so an exception in
    	/// EntiteToEnr stops the save of the whole batch.
    	/// </summary>
    	public DeclarationSalarie[] SauvegardeEnregistrements(IEnumerable<DeclarationSalarie> entites)
    	{
        	BRIDATOEnrDeclaration_salarie[] enrs = EntiteToEnr(entites);
	        return EnrsToEntites(SauvegardeEnregistrements(enrs));
    	}

	    /// <summary>
	    /// Looks up by primary key; null when no row matches.
	    /// </summary>
	    public DeclarationSalarie SelectUneEntite(object clePrimaire)
	    {
	        return EnrToEntite(SelectUnEnregistrement(clePrimaire));
	    }
		
		#region SelectPar Fkey->FSalarie
		public BRIDATOEnrDeclaration_salarie[] SelectEnrsParSalarieId(long salarieId)
		{			
			// The id is a long formatted straight into the condition, giving for example
			// (column=15).
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idSal"), salarieId), "", "");
			return enregistrements;
		}
		public BRIDATOEnrDeclaration_salarie[] SelectEnrsParSalarieId(IEnumerable<long> idsLies)
		{
		    // Returns an empty array without querying, since an IN with an empty list would not be
		    // valid SQL.
		    if (idsLies == null || idsLies.Count() == 0)
		    {
                return new BRIDATOEnrDeclaration_salarie[0];
            }
		    // Builds ",4,9" for ids {4, 9}; the Substring(1) below drops the leading comma to give
		    // "4,9".
		    string listeIds = "";
			foreach (long id in idsLies)
			{
			    listeIds += "," + id.ToString();
			}
			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idSal"), listeIds.Substring(1)), "", "");
			return enregistrements;
		}

		public DeclarationSalarie[] SelectEntitesParSalarieId(IEnumerable<long> idsLies)
		{
		    return EnrsToEntites(SelectEnrsParSalarieId(idsLies));
		}
		public DeclarationSalarie[] SelectEntitesParSalarieId(long salarieId)
		{
		    return EnrsToEntites(SelectEnrsParSalarieId(salarieId));
		}
		#endregion

		#region SelectPar Fkey->FDsn
		/// <summary>
		/// Same pattern as the salarié selects, on the idDsn column.
		/// </summary>
		public BRIDATOEnrDeclaration_salarie[] SelectEnrsParDsnId(long dsnId)
		{			
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idDsn"), dsnId), "", "");
			return enregistrements;
		}
		public BRIDATOEnrDeclaration_salarie[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
		{
		    // Empty or null id list returns an empty array without a query.
		    if (idsLies == null || idsLies.Count() == 0)
		    {
                return new BRIDATOEnrDeclaration_salarie[0];
            }
		    string listeIds = "";
			foreach (long id in idsLies)
			{
			    listeIds += "," + id.ToString();
			}
			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idDsn"), listeIds.Substring(1)), "", "");
			return enregistrements;
		}

		public DeclarationSalarie[] SelectEntitesParDsnId(IEnumerable<long> idsLies)
		{
		    return EnrsToEntites(SelectEnrsParDsnId(idsLies));
		}
		public DeclarationSalarie[] SelectEntitesParDsnId(long dsnId)
		{
		    return EnrsToEntites(SelectEnrsParDsnId(dsnId));
		}
		#endregion

        #region Récupération entité Déclaration salarié par salarié et DSN

        public BRIDATOEnrDeclaration_salarie SelectUnEnregistrement(long salarieId, long dsnId)
        {			
			// Filters on both keys. Zero matches returns null, and more than one match throws,
			// because the pair is treated as unique.
			SQLSelectEnregistrements(string.Format("({0}={1}) AND ({2}={3})", typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idSal"), salarieId, typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idDsn"), dsnId), "", "");
			if (enregistrements.Count() > 1)
			{
				throw new Exception("plusieurs DeclarationSalarie trouvé(e)s.");
			}
			return enregistrements.FirstOrDefault();
        }

        public DeclarationSalarie SelectUneEntite(long salarieId, long dsnId)
        {
            return EnrToEntite(SelectUnEnregistrement(salarieId, dsnId));
        }
		
        #endregion Récupération entité Déclaration salarié par salarié et DSN
		
		#region SelectParIndex (index) DeclarationSalarie
		/// <summary>
		/// Without enCache this queries the database through the pair select, which also replaces
		/// the cached rows. With enCache it only searches the current cache, so the caller must
		/// have loaded it first, as the batch EntiteToEnr does with recupAll.
		/// </summary>
		private BRIDATOEnrDeclaration_salarie SelectUnEnregistrementParIndex (DeclarationSalarie entite, bool enCache = false)
		{
			if (!enCache)
				return SelectUnEnregistrement(entite.SalarieId, entite.DsnId);
			return enregistrements.FirstOrDefault(enr => entite.SalarieId == enr.idSal && entite.DsnId == enr.idDsn);
		}
		#endregion SelectParIndex (index) DeclarationSalarie
		
		#region Liens entre tables
		/// <summary>
		/// Deletes the title rows that point at the given declaration ids.
		/// </summary>
		private void SupprimerEnregistrementsLies (long id)
		{
			BridatoTableTitre.DeleteParDeclarationSalarieId (id);
		}

		private void SupprimerEnregistrementsLies (IEnumerable<long> ids)
		{
			BridatoTableTitre.DeleteParDeclarationSalarieId (ids);
		}
		#endregion Liens entre tables
		
		#region suppression enregistrements (delete)
		/// <summary>
		/// Linked titles are deleted before the row itself.
		/// </summary>
		public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_salarie enregistrement)
		{
			SupprimerEnregistrementsLies (enregistrement.idId);
			return base.DeleteEnregistrement (enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A long key is used directly as the id. Any other key type loads the record first to
			// get its idId, and nothing linked is deleted if no record is found.
			if (clePrimaire is long)
			{
				SupprimerEnregistrementsLies ((long) clePrimaire);
			}
			else
			{
			    BRIDATOEnrDeclaration_salarie enr = SelectUnEnregistrement(clePrimaire);
				if (enr != null)
				{
					SupprimerEnregistrementsLies (enr.idId);
				}
			}
			return base.DeleteEnregistrement (clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// Selects the matching rows first so their ids are known for the linked delete. The
			// linked delete is skipped when the select finds no rows.
			if (SQLSelectEnregistrements(condition) > 0)
			{
				SupprimerEnregistrementsLies (enregistrements.Select (e => e.idId));
			}
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_salarie[] enregistrements)
		{
		    // Null or empty input returns true without touching the database.
		    if (enregistrements == null || enregistrements.Count() == 0)
				return true;
	        SupprimerEnregistrementsLies (enregistrements.Select (e => e.idId));
	        return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Entity Id is passed on to the id overload, which deletes through a condition on idId, so
		/// linked titles are removed as well.
		/// </summary>
		public bool DeleteEnregistrement(DeclarationSalarie entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(long id)
		{
			// Goes through DeleteEnregistrements(string), which handles the linked title rows.
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idId"), id));
		}
		#region SuppressionPar Fkey->FSalarie
		/// <summary>
		/// Deletes every declaration of a salarié; each goes through the condition delete, so its
		/// titles are removed too.
		/// </summary>
		public bool DeleteParSalarieId(long salarieId)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idSal"), salarieId));
		}

		public bool DeleteParSalarieId(IEnumerable<long> idsLies)
		{
			// Null or empty id list returns true without building an IN condition.
			if (idsLies == null || idsLies.Count() == 0)
			    return true;
		    string listeIds = "";
		    foreach (long id in idsLies)
		    {
		        listeIds += "," + id.ToString();
		    }
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof (BRIDATOEnrDeclaration_salarie).ChampPourRequete("idSal"), listeIds.Substring (1)));
		}
		#endregion

		#region SuppressionPar Fkey->FDsn
		/// <summary>
		/// Same as the salarié delete, on the idDsn column.
		/// </summary>
		public bool DeleteParDsnId(long dsnId)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDeclaration_salarie).ChampPourRequete("idDsn"), dsnId));
		}

		public bool DeleteParDsnId(IEnumerable<long> idsLies)
		{
			// Null or empty id list returns true without a query.
			if (idsLies == null || idsLies.Count() == 0)
			    return true;
		    string listeIds = "";
		    foreach (long id in idsLies)
		    {
		        listeIds += "," + id.ToString();
		    }
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof (BRIDATOEnrDeclaration_salarie).ChampPourRequete("idDsn"), listeIds.Substring (1)));
		}
		#endregion
		#endregion suppression enregistrements (delete)

		#region Détails entités pour TryCatch
		/// <summary>
		/// Returns an empty string, so the {0} slot in the EntiteToEnr error messages is filled
		/// with nothing.
		/// </summary>
		public string GetDetailsEntite (DeclarationSalarie entite)
		{
		    string strDetail = "";
			return strDetail;
		}
		/// <summary>
		/// Also returns an empty string for the record-based messages.
		/// </summary>
		public string GetDetailsEnr (BRIDATOEnrDeclaration_salarie enr)
		{
			return "";
		}

		#endregion Détails entités pour TryCatch
	}
}

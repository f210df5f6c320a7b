/*
 * Maps CotisationProportionnelle entities to and from BRIDATOEnrCotisation_proportionnelle rows
 * and wraps the BRIDATOTable base operations for them. Loads go through recupAll or
 * SQLSelectEnregistrements; the enregistrements property then returns the rows the base holds,
 * sorted by idId, and the entity methods map those rows. Saves pass entities through EntiteToEnr,
 * which picks or creates a row by the entity's Id and copies its fields. The rows then go to the
 * base save and the result is mapped back. Deletes build a SQL condition and go through
 * DeleteEnregistrements(string).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using BRIDATO;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableCotisation_proportionnelle : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCotisation_proportionnelle>
	{
		/// <summary>
		/// A call with only a connection binds to this overload rather than the one with an
		/// optional parameter, because C# prefers the candidate that needs no default value.
		/// </summary>
		public BRIDATOTableCotisation_proportionnelle(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}

		/// <summary>
		/// barchive is passed straight to the base constructor; the one-argument constructor above
		/// always passes false.
		/// </summary>
		public BRIDATOTableCotisation_proportionnelle(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrCotisation_proportionnelle);
		}

		/// <summary>
		/// Hides the base property of the same name with a copy sorted by idId; for example, ids 7,
		/// 2, 5 come back as 2, 5, 7. Code holding a BRIDATOTable reference still reads the base
		/// property.
		/// </summary>
		public BRIDATOEnrCotisation_proportionnelle[] enregistrements
		{
			get
			{
				return
					base.enregistrements.OrderBy(enr => enr.idId).ToArray();
			}
		}
		
		/// <summary>
		/// Recherche par valeurs d'index, sans index défini pour cette table
		/// </summary>
		/// <param name="c">Objet CotisationProportionnelle</param>
		/// <param name="enCache">Non utilisé</param>
		/// <returns>Renvoie toujours null</returns>
		private BRIDATOEnrCotisation_proportionnelle SelectUnEnregistrementParIndex(CotisationProportionnelle c, bool enCache)
		{

			// Every caller in EntiteToEnr gets null here and follows its "not found by index"
			// path.
			return null;
		}

		/// <summary>
		/// Sauvegarde les enregistrements
		/// </summary>
		/// <param name="enrs">Liste des enregistrements existants</param>
		/// <returns></returns>
		public virtual BRIDATOEnrCotisation_proportionnelle[] SauvegardeEnregistrements(BRIDATOEnrCotisation_proportionnelle[] enrs)
		{
			// Sorts the saved rows by idId before returning them, matching the order of
			// enregistrements.
			return
				base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

		/// <summary>
		/// Récupérer tous les enregistrements de la table cotisation_proportionnelle
		/// </summary>
		/// <returns></returns>
		private BRIDATOEnrCotisation_proportionnelle[] RecupererTous()
		{
			// recupAll fills the base's row set with the whole table, which the sorted
			// enregistrements then reads.
			recupAll();
			return enregistrements;
		}

		public CotisationProportionnelle[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		public CotisationProportionnelle[] Entites
		{
			get
			{
				// Maps whatever rows are currently loaded without querying, so a Select method or
				// RecupererToutesEntites must run first.
				return EnrsToEntites(enregistrements);
			}
		}
		
		/// <summary>
		/// Copie des propriétés d'une entité dans un enregistrement
		/// </summary>
		/// <param name="entite">Entité à copier</param>
		/// <param name="enr">Enregistrement</param>
		/// <param name="copiePropSaisie">Copie les propriétés saisie</param>
		private void CopieEntiteToEnr(CotisationProportionnelle entite, ref BRIDATOEnrCotisation_proportionnelle enr, bool copiePropSaisie)
		{
			// A negative Id leaves the record's idId untouched, so a newly created record keeps 0.
			if (entite.Id >= 0) enr.idId = entite.Id;
			enr.rAssMontantCalc = entite.AssMontantCalc;
			// With copiePropSaisie, an entered value equal to the calculated one is stored as
			// null: AssMontantCalc 100 with AssMontantSaisiEnr 100 gives null, while 120 gives
			// 120. Without the flag, the record keeps its current entered value.
			enr.rAssMontantSaisi = copiePropSaisie ? (entite.AssMontantSaisiEnr.HasValue && entite.AssMontantSaisiEnr.Value != entite.AssMontantCalc ? entite.AssMontantSaisiEnr : null) : enr.rAssMontantSaisi;
			enr.rCotMontantCalc = entite.CotMontantCalc;
			enr.rCotMontantSaisi = copiePropSaisie ? (entite.CotMontantSaisiEnr.HasValue && entite.CotMontantSaisiEnr.Value != entite.CotMontantCalc ? entite.CotMontantSaisiEnr : null) : enr.rCotMontantSaisi;
			enr.sInsee = entite.Insee;
			enr.bExclure = entite.Exclure;
			enr.rTxCotCalc = entite.TxCotCalc;
			// The rate follows the same rule: only an entered rate that differs from TxCotCalc is
			// kept.
			enr.rTxCotSaisi = copiePropSaisie ? (entite.TxCotSaisiEnr.HasValue && entite.TxCotSaisiEnr.Value != entite.TxCotCalc ? entite.TxCotSaisiEnr : null) : enr.rTxCotSaisi;
			enr.sCode = entite.Code;
			enr.idBa = entite.BaseAssujettieId;
			enr.idDcc = entite.DeclarationContratCaisseId;
			enr.sIdCrmReg = entite.IdCrmReg;
		}

		/// <summary>
		/// Copie des propriétés d'un enregistrement dans une entité
		/// </summary>
		/// <param name="enr">Enregistrement</param>
		/// <param name="entite">Entité</param>
		private static void CopieEnrToEntite(BRIDATOEnrCotisation_proportionnelle enr, ref CotisationProportionnelle entite)
		{
			// Entered values come back exactly as stored, with null meaning no entered value; no
			// filtering against the calculated values happens in this direction.
			entite.Id = enr.idId;
			entite.AssMontantCalc = enr.rAssMontantCalc;
			entite.AssMontantSaisiEnr = enr.rAssMontantSaisi;
			entite.CotMontantCalc = enr.rCotMontantCalc;
			entite.CotMontantSaisiEnr = enr.rCotMontantSaisi;
			entite.Insee = enr.sInsee;
			entite.Exclure = enr.bExclure;
			entite.TxCotCalc = enr.rTxCotCalc;
			entite.TxCotSaisiEnr = enr.rTxCotSaisi;
			entite.Code = enr.sCode;
			entite.BaseAssujettieId = enr.idBa;
			entite.DeclarationContratCaisseId = enr.idDcc;
			entite.IdCrmReg = enr.sIdCrmReg;
		}

		/// <summary>
		/// Conversion d'une entité en un enregistrement
		/// </summary>
		/// <param name="entite">Entité à convertir</param>
		/// <param name="copiePropSaisie">Copie les propriétés saisie</param>
		/// <returns>Renvoie un enregistrement</returns>
		public BRIDATOEnrCotisation_proportionnelle EntiteToEnr(CotisationProportionnelle entite, bool copiePropSaisie)
		{
			// Id decides the path. Below 0, an index match is reused or a row is created. At 0, a
			// row must be created and an index match is refused. Above 0, the existing row must be
			// found. With the index lookup returning null, negative and zero Ids both yield a new
			// record with idId 0.
			if (entite == null) return null;
			BRIDATOEnrCotisation_proportionnelle enr;
			if (entite.Id < 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);

				if (enr == null)
				{
					enr = new BRIDATOEnrCotisation_proportionnelle { idId = 0 };
				}
			}
			else if (entite.Id == 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);

				// GetDetailsEnr returns an empty string, so this message names no row.
				if (enr != null) throw new Exception(string.Format("CotisationProportionnelle déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CotisationProportionnelle avec ces valeurs", GetDetailsEnr(enr)));

				enr = new BRIDATOEnrCotisation_proportionnelle { idId = 0 };
			}
			else
			{
				enr = SelectUnEnregistrementParIndex(entite, false);

				if (enr != null)
				{
					if (enr.idId != entite.Id) throw new Exception(string.Format("CotisationProportionnelle déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CotisationProportionnelle avec ces valeurs", GetDetailsEnr(enr)));
				}
				else
				{
					// Primary-key lookup: a positive Id that matches no row raises the
					// "inexistant" exception rather than creating a row.
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null) throw new Exception(string.Format("CotisationProportionnelle inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CotisationProportionnelle avec ces valeurs", GetDetailsEntite(entite)));
				}
			}

			CopieEntiteToEnr(entite, ref enr, copiePropSaisie);

			return enr;
		}

		/// <summary>
		/// Convertie une liste d'entités en liste d'enregistements
		/// </summary>
		/// <param name="entites">Liste d'entités à convertir</param>
		/// <param name="copiePropSaisie">Copie les propriétés saisie</param>
		/// <returns>Renvoie une liste d'enregistrements</returns>
		public BRIDATOEnrCotisation_proportionnelle[] EntiteToEnr(IEnumerable<CotisationProportionnelle> entites, bool copiePropSaisie)
		{
			// Loads the whole table once before the loop, and the index lookups below pass enCache
			// true; the table is read in full even for a single entity.
			recupAll();
			List<BRIDATOEnrCotisation_proportionnelle> lenr = new List<BRIDATOEnrCotisation_proportionnelle>();
			foreach (CotisationProportionnelle dccp in entites)
			{
				// Null entities are skipped, so the returned array can be shorter than the input
				// and positions no longer line up.
				if (dccp == null) continue;

				BRIDATOEnrCotisation_proportionnelle enr;
				if (dccp.Id < 0)
				{
					enr = SelectUnEnregistrementParIndex(dccp, true);

					if (enr == null)
					{
						enr = new BRIDATOEnrCotisation_proportionnelle { idId = 0 };
					}
				}
				else if (dccp.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(dccp, true);

					if (enr != null) throw new Exception(string.Format("CotisationProportionnelle déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CotisationProportionnelle avec ces valeurs", GetDetailsEnr(enr)));

					enr = new BRIDATOEnrCotisation_proportionnelle { idId = 0 };
				}
				else
				{
					enr = SelectUnEnregistrementParIndex(dccp, true);

					if (enr != null)
					{
						if (enr.idId != dccp.Id) throw new Exception(string.Format("CotisationProportionnelle déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CotisationProportionnelle avec ces valeurs", GetDetailsEnr(enr)));
					}
					else
					{
						enr = SelectUnEnregistrement(dccp.Id);
						// The same three Id paths as the single-entity overload, applied to each
						// entity in turn; the first failing entity stops the whole conversion.
						if (enr == null) throw new Exception(string.Format("CotisationProportionnelle inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CotisationProportionnelle avec ces valeurs", GetDetailsEntite(dccp)));
					}
				}

				CopieEntiteToEnr(dccp, ref enr, copiePropSaisie);

				lenr.Add(enr);
			}

			return lenr.ToArray();
		}

		/// <summary>
		/// Convertie un enregistrement en entité
		/// </summary>
		/// <param name="enr">Enregistrement à convertir</param>
		/// <returns>Renvoie une entité</returns>
		public static CotisationProportionnelle EnrToEntite(BRIDATOEnrCotisation_proportionnelle enr)
		{
			if (enr == null) return null;
			CotisationProportionnelle dccp = new CotisationProportionnelle();
			CopieEnrToEntite(enr, ref dccp);

			return dccp;
		}

		/// <summary>
		/// Convertie une liste d'enregistrements en liste d'entités
		/// </summary>
		/// <param name="enrs">Liste d'enregistrements à convertir</param>
		/// <returns>Renvoie une liste d'entités</returns>
		public static CotisationProportionnelle[] EnrsToEntites(IEnumerable<BRIDATOEnrCotisation_proportionnelle> enrs)
		{
			List<CotisationProportionnelle> ldccp = new List<CotisationProportionnelle>();
			foreach (BRIDATOEnrCotisation_proportionnelle enr in enrs)
			{
				// Null rows stay as null entries, so output positions match input positions.
				ldccp.Add(enr == null ? null : EnrToEntite(enr));
			}
			return ldccp.ToArray();
		}

		/// <summary>
		/// Sauvegarde d'une Entité
		/// </summary>
		/// <param name="entite">Entité à sauvegarder</param>
		/// <param name="copiePropSaisie">Copie les propriétés saisie</param>
		/// <returns>Renvoie l'entité mise à jour</returns>
		public CotisationProportionnelle SauvegardeEnregistrement(CotisationProportionnelle entite, bool copiePropSaisie)
		{
			// Null is rejected here with an exception, whereas EntiteToEnr alone would return
			// null.
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			// Round trip: entity to row, base save, then a new entity built from the saved row;
			// the entity passed in is not updated.
			return EnrToEntite((SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie))));
		}

		/// <summary>
		/// Sauvegarde d'une liste d'entités
		/// </summary>
		/// <param name="entites">Liste d'entités</param>
		/// <param name="copiePropSaisie">Copie les propriétés saisie</param>
		/// <returns>Renvoie les entités mises à jour</returns>
		public CotisationProportionnelle[] SauvegardeEnregistrements(IEnumerable<CotisationProportionnelle> entites, bool copiePropSaisie)
		{
			BRIDATOEnrCotisation_proportionnelle[] enrs = EntiteToEnr(entites, copiePropSaisie);
			// Entities skipped as null by EntiteToEnr are missing from the result, which comes
			// back sorted by idId.
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		
		public CotisationProportionnelle SelectUneEntite(object clePrimaire)
		{
			// Returns null when the lookup finds nothing, because EnrToEntite maps null to null.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		
		public BRIDATOEnrCotisation_proportionnelle[] SelectEnrsParBaseAssujettieId(long baseAssujettieId)
		{
			// Builds an equality condition on the field that ChampPourRequete gives for idBa, so
			// id 42 ends in "=42)"; the rows are then read back through the sorted
			// enregistrements.
			SQLSelectEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idBa"), baseAssujettieId), "", "");
        	return enregistrements;
		}
		
		public BRIDATOEnrCotisation_proportionnelle[] SelectEnrsParBaseAssujettieId(IEnumerable<long> idsLies)
        {
			// A null or empty list returns an empty array without any query, since the IN list
			// below would otherwise be empty.
			if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrCotisation_proportionnelle[] {};
			string ids = "";
			// Each id gets a leading comma, and Substring(1) drops the first one: ids 5 and 9 give
			// ",5,9", then "5,9", so the condition ends with "IN (5,9))".
			foreach (long id in idsLies) ids += "," + id.ToString();
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idBa")} IN ({ids.Substring(1)}))", "", "");
		    return enregistrements;
        }

        public CotisationProportionnelle[] SelectEntitesParBaseAssujettieId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParBaseAssujettieId(idsLies));
		}
        public CotisationProportionnelle[] SelectEntitesParBaseAssujettieId(long baseAssujettieId)
		{
			return EnrsToEntites(SelectEnrsParBaseAssujettieId(baseAssujettieId));
		}
		
		public BRIDATOEnrCotisation_proportionnelle[] SelectEnrsParDeclarationContratCaisseId(long declarationContratCaisseId)
		{
			SQLSelectEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idDcc"), declarationContratCaisseId), "", "");
        	return enregistrements;
		}
		
		public BRIDATOEnrCotisation_proportionnelle[] SelectEnrsParDeclarationContratCaisseId(IEnumerable<long> idsLies)
        {
			// Same empty-list guard and IN-list building as the idBa version, applied to idDcc.
			if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrCotisation_proportionnelle[] {};
			string ids = "";
			foreach (long id in idsLies) ids += "," + id.ToString();
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idDcc")} IN ({ids.Substring(1)}))", "", "");
		    return enregistrements;
        }

        public CotisationProportionnelle[] SelectEntitesParDeclarationContratCaisseId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParDeclarationContratCaisseId(idsLies));
		}
        public CotisationProportionnelle[] SelectEntitesParDeclarationContratCaisseId(long declarationContratCaisseId)
		{
			return EnrsToEntites(SelectEnrsParDeclarationContratCaisseId(declarationContratCaisseId));
		}

		#region Destructeurs

		public override bool DeleteEnregistrement(BRIDATOEnrCotisation_proportionnelle enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// When the key is not a long, the row is loaded by primary key before the base delete
			// runs.
			if (!(clePrimaire is long)) SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// Loads the rows matching the condition, then deletes with the same condition.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrCotisation_proportionnelle[] enregistrements)
		{
			// Nothing to delete counts as success.
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}
        
		public bool DeleteEnregistrement(CotisationProportionnelle entite)
		{
			// entite.Id is a long, so this call binds to DeleteEnregistrement(long) rather than
			// the object overload, and deletes through a condition on idId.
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(long id)
		{
			// Goes through DeleteEnregistrements(string), which first loads the matching row.
			return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idId"), id));
		}

        public bool DeleteParBaseAssujettieId(long baseAssujettieId)
        {
        	return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idBa"), baseAssujettieId));
        }
        public bool DeleteParBaseAssujettieId(IEnumerable<long> idsLies)
        {
			// An empty list returns true without issuing a delete; otherwise the IN list is built
			// as in the select methods.
			if (idsLies == null || idsLies.Count() == 0) return true;
			string ids = "";
			foreach (long id in idsLies) ids += "," + id.ToString();
			return DeleteEnregistrements($"({typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idBa")} IN ({ids.Substring(1)}))");
        }

        public bool DeleteParDeclarationContratCaisseId(long declarationContratCaisseId)
        {
        	return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idDcc"), declarationContratCaisseId));
        }
        public bool DeleteParDeclarationContratCaisseId(IEnumerable<long> idsLies)
        {
			if (idsLies == null || idsLies.Count() == 0) return true;
			string ids = "";
			foreach (long id in idsLies) ids += "," + id.ToString();
			return DeleteEnregistrements($"({typeof(BRIDATOEnrCotisation_proportionnelle).ChampPourRequete("idDcc")} IN ({ids.Substring(1)}))");
        }
		#endregion

		public string GetDetailsEntite(CotisationProportionnelle entite)
		{
			// Always empty, so the error messages that include it carry no detail about the
			// entity.
			return "";
		}

		public string GetDetailsEnr(BRIDATOEnrCotisation_proportionnelle enr)
		{
			return "";
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Contexte pour accéder à la table BASE_ASSUJETTIE.
	/// </summary>
	public class BRIDATOTableBase_assujettie : BRIDATOTable<BRIDATOEnrBase_assujettie>
	{
		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="bddcnx">Connexion</param>
		public BRIDATOTableBase_assujettie(BRIDATOBddCnx bddcnx) : base(bddcnx, false) {}
		
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="bddcnx">Connexion</param>
		/// <param name="barchive">Si True, on travaillera sur la table d'archive (par défaut, sur la table normale)</param>
		public BRIDATOTableBase_assujettie(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {}

		/// <inheritdoc />
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrBase_assujettie);
		}
		
		/// <summary>
		/// Recherche l'enregistrement en fonction des index de la table.
		/// </summary>
		/// <param name="recherche">Enregistrement de type de celui de la table.</param>
		/// <param name="enCache">True si la recherche doit se baser sur les enregistrements actuellement dans le cache. False, si la recherche doit se baser directement sur la base de données (dans ce cas, les enregistrements sont automatiquement ajoutés au cache).</param>
		/// <returns>L'enregistrement éventuellement trouvé.</returns>
		private BRIDATOEnrBase_assujettie SelectUnEnregistrementParIndex(BaseAssujettie recherche, bool enCache)
		{
			return null;
		}
		
		
		//Tables liées
		
		/// <summary>
		/// Table liée.
		/// </summary>
		private BRIDATOTableCplt_base_assujettie tableCpltBaseAssLiee;
		
		/// <summary>
		/// Table liée.
		/// </summary>
		private BRIDATOTableCotisation_proportionnelle tableCotisationProportionnelleLiee;
		
		/// <summary>
		/// Table liée
		/// </summary>
		private BRIDATOTableCplt_base_assujettie TableCpltBaseAssLiee
		{
			get
			{
				// The linked table is rebuilt whenever this context's connection changes, so
				// cascaded deletes always run on the same connection as this table.
				if (tableCpltBaseAssLiee == null || tableCpltBaseAssLiee.getCnx() != cnx)
				{
					tableCpltBaseAssLiee = new BRIDATOTableCplt_base_assujettie(cnx);
				}
				return tableCpltBaseAssLiee; 
			}
		}
		
		/// <summary>
		/// Table liée
		/// </summary>
		private BRIDATOTableCotisation_proportionnelle TableCotisationProportionnelleLiee
		{
			get
			{
				// Same rule as the other linked table: recreate it when the connection differs, so
				// deletes share the current connection.
				if (tableCotisationProportionnelleLiee == null || tableCotisationProportionnelleLiee.getCnx() != cnx)
				{
					tableCotisationProportionnelleLiee = new BRIDATOTableCotisation_proportionnelle(cnx);
				}
				return tableCotisationProportionnelleLiee; 
			}
		}
		
		
		
		/// <inheritdoc />
		public new BRIDATOEnrBase_assujettie[] enregistrements
		{
			get
			{
					// Sorted by primary key so callers always get a stable order, whatever order
					// the base cache keeps.
					return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
			}
		}
		
		/// <inheritdoc />
		public new virtual BRIDATOEnrBase_assujettie[] SauvegardeEnregistrements(BRIDATOEnrBase_assujettie[] enrs)
		{
			// The saved records come back in the same key order as the enregistrements property.
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}
		
		/// <summary>
		/// Récupère et retourne tous les enregistrements dans un tableau
		/// </summary>
		/// <returns>Les enregistrements sous forme de tableau</returns>
		private BRIDATOEnrBase_assujettie[] RecupererTous()
		{
			// Loads the whole table into the cache first; the property then only reads what is
			// cached.
			recupAll();
			return enregistrements;
		}
	
		/// <summary>
		/// Récupère et retourne tous les entités dans un tableau
		/// </summary>
		/// <returns>Les entités sous forme de tableau</returns>
		public BaseAssujettie[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}
		
		/// <summary>
		/// Retourne un tableau contenant les entités des enregistrements actuellement dans le cache.
		/// </summary>
		public BaseAssujettie[] Entites
		{
		    get
		    {
		        // Reads only what is already cached, with no database access, so it can be empty
		        // until a select has run.
		        return EnrsToEntites(enregistrements);
		    }
		}
		
		
		
		// CONVERSIONS ENTITES / ENREGISTREMENT ET REQUETES
		
		/// <summary>
		/// Copie l'entité dans l'enregistrement.
		/// </summary>
		/// <param name="entite">Entité</param>
		/// <param name="enr">Enregistrement</param>
		/// <param name="copiePropSaisie">Indique s'il faut copier les propriétés saisies (true) ou seulement les valeurs automatiques (false).</param>
		private void CopieEntiteToEnr(BaseAssujettie entite, ref BRIDATOEnrBase_assujettie enr, bool copiePropSaisie)
		{
			// A negative Id means "match by index", so it must not be written to the key; the
			// record keeps its found key or 0.
			if (entite.Id >= 0)
			{
			    enr.idId = entite.Id;
			}
			enr.rMontantCalc = entite.MontantCalc;
			if (copiePropSaisie)
			{
			    // A typed amount equal to the computed one is stored as null, so the column only
			    // holds real overrides. Example: computed 120.5 and typed 120.5 gives null; typed
			    // 130 gives 130.
			    enr.rMontantSaisi = entite.MontantSaisiEnr == entite.MontantCalc ? null : entite.MontantSaisiEnr; //Attention : il n'y a pas deux propriété pour la saisie comme dans CotisationEntites. Si le montant saisi est égal au montant calc. alors il faut mettre à null.
			}
			enr.sCode = entite.Code;
			enr.dDateDebRatt = entite.DateDebRatt;
			enr.dDateFinRatt = entite.DateFinRatt;
			enr.idVer = entite.VersementId;
			enr.idAp = entite.AffiliationPrevId;
			enr.bExclure = entite.Exclure;
			enr.sIdCrmReg = entite.IdCrmReg;
		}
		
		/// <summary>
		/// Copie l'enregistrement dans l'entité.
		/// </summary>
		/// <param name="enr">Enregistrement</param>
		/// <param name="entite">Entité</param>
		private static void CopieEnrToEntite(BRIDATOEnrBase_assujettie enr, ref BaseAssujettie entite)
		{
			entite.Id = enr.idId;
			entite.MontantCalc = enr.rMontantCalc;
			// A null typed amount reaches the entity as null, so the entity cannot tell "no
			// override" from "override equal to the computed value".
			entite.MontantSaisiEnr = enr.rMontantSaisi;
			entite.Code = enr.sCode;
			entite.DateDebRatt = enr.dDateDebRatt;
			entite.DateFinRatt = enr.dDateFinRatt;
			entite.VersementId = enr.idVer;
			entite.AffiliationPrevId = enr.idAp;
			entite.Exclure = enr.bExclure;
			entite.IdCrmReg = enr.sIdCrmReg;
		}
		
		/// <summary>
		/// Retourne l'enregistrement associé à l'entité.
		/// <para>Le nouvel enregistrement n'est pas sauvegardé automatiquement. Il faudra penser à appeler la méthode <see cref="SauvegardeEnregistrement"/> pour l'enregistrer dans la base de données.</para>
		/// <para>Attention : la méthode fait appel si besoin aux méthodes SelectUnEnregistrement et RecupToutesC
		/// <para>Les enregistrements impactés seront automatiquement ajoutés dans le cache. Il faudra donc faire attention à ne pas supprimer du cache.</para></summary>
		/// <param name="entite">Entité</param>
		/// <param name="copiePropSaisie">Indique s'il faut copier aussi les propriétés de saisie (true), ou seulement les propriétés automatiques (false).</param>
		/// <returns>Unenregistrement</returns>
		public BRIDATOEnrBase_assujettie EntiteToEnr(BaseAssujettie entite, bool copiePropSaisie)
		{
			if (entite == null)
			{
				return null;
			}
			
			BRIDATOEnrBase_assujettie enr;
			// Id < 0: reuse the record that matches by index if there is one, otherwise create a
			// new one with key 0.
			if (entite.Id < 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
					if (enr == null)
					{
							enr = new BRIDATOEnrBase_assujettie { idId = 0 };
					}
			    	
			}
			else if (entite.Id == 0)
			{
			        enr = SelectUnEnregistrementParIndex(entite, false);
			        if (enr != null)
			        {
							throw new Exception($@"BaseAssujettie déjà existant(e) {GetDetailsEnr(enr)}" + Environment.NewLine + @"Impossible de créer un(e) BaseAssujettie avec ces valeurs");
			        }
					enr = new BRIDATOEnrBase_assujettie { idId = 0};
			}
			else
			{
				enr = SelectUnEnregistrementParIndex(entite, false);
			    if (enr != null) 
			    {
			        if (enr.idId != entite.Id)
			        {
							throw new Exception($@"BaseAssujettie déjà existant(e) {GetDetailsEnr(enr)}" + Environment.NewLine + @"Impossible de créer un(e) BaseAssujettie avec ces valeurs");
					}
			    }
			    else
			    {
			        enr = SelectUnEnregistrement(entite.Id);
			        if (enr == null)
					{
							throw new Exception($@"BaseAssujettie inexistant(e) {GetDetailsEntite(entite)}" + Environment.NewLine + @"Impossible de créer un(e) BaseAssujettie avec ces valeurs");
					}
			    }
			}
				CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
			return enr; 
		}
		
		/// <summary>
		/// Retourne les enregistrements associés à chaque entité.
		/// <para>Les nouveaux enregistrements ne sont pas sauvegardés automatiquement. Il faudra penser à les sauvegarder en appelant la méthode <see cref="SauvegardeEnregistrements"/> avec les enregistrements retournés.</para>
		/// <para>Attention : la méthode fait appel si besoin aux méthodes SelectUnEnregistrement et RecupToutesC
		/// <para>Les enregistrements impactés seront automatiquement ajoutés dans le cache. Il faudra donc faire attention à ne pas supprimer du cache.</para>
		/// </summary><param name="entites">Entités</param>
		/// <param name="copiePropSaisie">Indique s'il faut copier aussi les propriétés de saisie (true), ou seulement les propriétés automatiques (false).</param>
		/// <returns>Un tableau d'enregistrements</returns>
		public BRIDATOEnrBase_assujettie[] EntiteToEnr(IEnumerable<BaseAssujettie> entites, bool copiePropSaisie)
		{
			// Loads everything once, so the index lookups below can be run against the cache and
			// not one query per entity.
			recupAll();
			var listeEnrs = new List<BRIDATOEnrBase_assujettie>();
			foreach (var entite in entites)
			{
				// Null entities are skipped, so the result can be shorter than the input.
				if (entite != null)
				{
					BRIDATOEnrBase_assujettie enr;
					if (entite.Id < 0)
					{
						// Each branch follows the same Id < 0, == 0 and > 0 rules as the
						// single-entity overload, but with lookups against the cache.
						enr = SelectUnEnregistrementParIndex(entite, true);
								if (enr == null)
								{
										enr = new BRIDATOEnrBase_assujettie { idId = 0 };
								}
					}
					else if (entite.Id == 0)
					{
				        enr = SelectUnEnregistrementParIndex(entite, true);
				        if (enr != null)
				        {
								throw new Exception($@"BaseAssujettie déjà existant(e) {GetDetailsEnr(enr)}" + Environment.NewLine + @"Impossible de créer un(e) BaseAssujettie avec ces valeurs");
				        }
						enr = new BRIDATOEnrBase_assujettie { idId = 0};
					}
					else
					{
						enr = SelectUnEnregistrementParIndex(entite, true);
					    if (enr != null) 
					    {
					        if (enr.idId != entite.Id)
					        {
									throw new Exception($@"BaseAssujettie déjà existant(e) {GetDetailsEnr(enr)}" + Environment.NewLine + @"Impossible de créer un(e) BaseAssujettie avec ces valeurs");
							}
					    }
					    else
					    {
					        enr = SelectUnEnregistrement(entite.Id);
					        if (enr == null)
							{
									throw new Exception($@"BaseAssujettie inexistant(e) {GetDetailsEntite(entite)}" + Environment.NewLine + @"Impossible de créer un(e) BaseAssujettie avec ces valeurs");
							}
					    }
					}
						CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
					listeEnrs.Add(enr);
				}
			}
			return listeEnrs.ToArray();
		}
		
			/// <summary>
			/// Retourne l'entité provenant de l'enregistrement. Attention : l'entité créée ne lie pas ses listes avec le contexte : les copies de listes liées se font à partir du cache. Il faut les enregistrer à la main.
			/// </summary>
			/// <param name="enr">Enregistrement</param>
			/// <returns>Une entité</returns>
			public static BaseAssujettie EnrToEntite(BRIDATOEnrBase_assujettie enr)
			{
				if (enr == null)
				{
				    return null;
				}
				var entite = new BaseAssujettie();
			    CopieEnrToEntite(enr, ref entite);
				return entite;
			}
		
			/// <summary>
			/// Retourne les entités provenant des enregistrements. Attention : les entités crées ne lient pas leurs listes avec le contexte : les copies de listes liées se font à partir du cache. Il faut les enregistrer à la main. S'il existe un lien avec une entité déjà dans le tableau, ce lien sera respecté.
			/// </summary>
			/// <param name="enrs">Enregistrements</param>
			/// <returns>Un tableau d'entités</returns>
			public static BaseAssujettie[] EnrsToEntites(IEnumerable<BRIDATOEnrBase_assujettie> enrs)
			{
				var liste = new List<BaseAssujettie>();
			    foreach (var enr in enrs)
			    {
			        if (enr == null)
			        {
			            // Nulls are kept as they are, so the result keeps the same positions as
			            // the input.
			            liste.Add(null);
			        }
			        else
			        {
			            var entite = new BaseAssujettie();
			            CopieEnrToEntite(enr, ref entite);
			            liste.Add(entite);
			        }
			    }
			    return liste.ToArray();
			}
		
		/// <summary>
		/// Retourne l'entité partir de l'enregistrement. Attention : l'entité créée ne lie pas ses listes avec le contexte : les copies de listes liées se font à partir du cache. Il faut les enregistrer à la main.
		/// </summary>
		/// <param name="entite">Entité</param>
		/// <param name="copiePropSaisie">Indique s'il faut copier aussi les propriétés de saisie (true), ou seulement les propriétés automatiques (false).</param>
		/// <returns>Une entité</returns>
		public BaseAssujettie SauvegardeEnregistrement(BaseAssujettie entite, bool copiePropSaisie)
		{
			if (entite == null)
			{
			    throw new Exception("Impossible de sauvegarder une entité nulle.");
			}
			// Order matters: convert, then save, then read back, so the returned entity carries
			// the key assigned on save.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
		}
		
			/// <summary>
			/// Retourne les entités à partir des enregistrements. Attention : les entités crées ne lient pas leurs listes avec le contexte : les copies de listes liées se font à partir du cache. Il faut les enregistrer à la main. S'il existe un lien avec une entité déjà dans le tableau, ce lien sera respecté.
			/// </summary>
			/// <param name="entites">Entités</param>
			/// <param name="copiePropSaisie">Indique s'il faut copier aussi les propriétés de saisie (true), ou seulement les propriétés automatiques (false).</param>
			/// <returns>Un tableau d'entités</returns>
			public BaseAssujettie[] SauvegardeEnregistrements(IEnumerable<BaseAssujettie> entites, bool copiePropSaisie)
			{
				var enrs = EntiteToEnr(entites, copiePropSaisie);
				return EnrsToEntites(SauvegardeEnregistrements(enrs));
			}
		
		/// <summary>
		/// Retourne l'entité associée à la clé primaire (provenant éventuellement du cache).
		/// </summary>
		/// <param name="clePrimaire">Clé primaire</param>
		/// <returns>L'entité (ou null si elle n'existe pas)</returns>
		public BaseAssujettie SelectUneEntite(object clePrimaire)
		{
		    return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		
		/// <summary>
		/// Retourne les enregistrements à partir du VersementId et les met éventuellement
		/// en cache.
		/// </summary>
		/// <param name="versementId">Champs VersementId dans la base de données</param>
		/// <returns>Les enregistrements obtenus, null si aucun</returns>
		public BRIDATOEnrBase_assujettie[] SelectEnrsParVersementId(long versementId)
		{
		    var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idVer")}={versementId})";
			SQLSelectEnregistrements(condition);
		    // The select replaced the cache, so this returns exactly the rows matching this
		    // condition, sorted.
		    return enregistrements;
		}
		
		/// <summary>
		/// Retourne les enregistrements à partir d'une liste de VersementId et les met éventuellement
		/// en cache.
		/// </summary>
		/// <param name="idsLies">VersementId</param>
		/// <returns>Les enregistrements obtenus, null si aucun</returns>
		public BRIDATOEnrBase_assujettie[] SelectEnrsParVersementId(IEnumerable<long> idsLies)
		{
			// Empty or null input returns an empty array before an empty IN () clause could be
			// built.
			if (idsLies == null || idsLies.Count() == 0)
			{
			    return new BRIDATOEnrBase_assujettie[] {};
			}
			var idsLiesString = "";
			foreach (var idLie in idsLies)
			{
			    // Builds ",a,b,c"; Substring(1) below drops the leading comma. Example: ids 5 and
			    // 7 give "5,7".
			    idsLiesString += "," + idLie;
			}
			var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idVer")} IN ({idsLiesString.Substring(1)}))";
			SQLSelectEnregistrements(condition);
		    return enregistrements;
		}
		
		/// <summary>
		/// Retourne les entités à partir de plusieurs versementId et les met éventuellement
		/// en cache.
		/// </summary>
		/// <param name="idsLies">Versement Id</param>
		/// <returns>Les entités obtenus, null si aucun</returns>
		public BaseAssujettie[] SelectEntitesParVersementId(IEnumerable<long> idsLies)
		{
		    return EnrsToEntites(SelectEnrsParVersementId(idsLies));
		}
		
		/// <summary>
		/// Retourne les entités à partir du VersementId et les met éventuellement
		/// en cache.
		/// </summary>
		/// <param name="versementId">Versement Id</param>
		/// <returns>Les entités obtenus, null si aucun</returns>
		public BaseAssujettie[] SelectEntitesParVersementId(long versementId)
		{
		    return EnrsToEntites(SelectEnrsParVersementId(versementId));
		}
		/// <summary>
		/// Retourne les enregistrements à partir du AffiliationPrevId et les met éventuellement
		/// en cache.
		/// </summary>
		/// <param name="affiliationPrevId">Champs AffiliationPrevId dans la base de données</param>
		/// <returns>Les enregistrements obtenus, null si aucun</returns>
		public BRIDATOEnrBase_assujettie[] SelectEnrsParAffiliationPrevId(long affiliationPrevId)
		{
		    var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idAp")}={affiliationPrevId})";
			SQLSelectEnregistrements(condition);
		    return enregistrements;
		}
		
		/// <summary>
		/// Retourne les enregistrements à partir d'une liste de AffiliationPrevId et les met éventuellement
		/// en cache.
		/// </summary>
		/// <param name="idsLies">AffiliationPrevId</param>
		/// <returns>Les enregistrements obtenus, null si aucun</returns>
		public BRIDATOEnrBase_assujettie[] SelectEnrsParAffiliationPrevId(IEnumerable<long> idsLies)
		{
			// Same empty-input guard as the VersementId lookup, to avoid an empty IN list.
			if (idsLies == null || idsLies.Count() == 0)
			{
			    return new BRIDATOEnrBase_assujettie[] {};
			}
			var idsLiesString = "";
			foreach (var idLie in idsLies)
			{
			    idsLiesString += "," + idLie;
			}
			var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idAp")} IN ({idsLiesString.Substring(1)}))";
			SQLSelectEnregistrements(condition);
		    return enregistrements;
		}
		
		/// <summary>
		/// Retourne les entités à partir de plusieurs affiliationPrevId et les met éventuellement
		/// en cache.
		/// </summary>
		/// <param name="idsLies">Affiliation prev Id</param>
		/// <returns>Les entités obtenus, null si aucun</returns>
		public BaseAssujettie[] SelectEntitesParAffiliationPrevId(IEnumerable<long> idsLies)
		{
		    return EnrsToEntites(SelectEnrsParAffiliationPrevId(idsLies));
		}
		
		/// <summary>
		/// Retourne les entités à partir du AffiliationPrevId et les met éventuellement
		/// en cache.
		/// </summary>
		/// <param name="affiliationPrevId">Affiliation prev Id</param>
		/// <returns>Les entités obtenus, null si aucun</returns>
		public BaseAssujettie[] SelectEntitesParAffiliationPrevId(long affiliationPrevId)
		{
		    return EnrsToEntites(SelectEnrsParAffiliationPrevId(affiliationPrevId));
		}
		
		
		//METHODES DE SUPPRESSION
		
		/// <summary>
		/// Supprime éventuellement les enregistrements liés possibles
		/// </summary>
		/// <param name="id">Id</param>
		private void SupprimerEnregistrementsLies(long id)
		{
		// Complements and proportional contributions are deleted before the base record itself, so
		// no child rows point to a missing base.
		TableCpltBaseAssLiee.DeleteParBaseAssujettieId(id);
		TableCotisationProportionnelleLiee.DeleteParBaseAssujettieId(id);
		}
		
		/// <summary>
		/// Supprime éventuellement les enregistrements liés possibles
		/// </summary>
		/// <param name="ids">Ids</param>
		private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
		{
		TableCpltBaseAssLiee.DeleteParBaseAssujettieId(ids);
		TableCotisationProportionnelleLiee.DeleteParBaseAssujettieId(ids);
		}
		
		/// <inheritdoc/>
		public override bool DeleteEnregistrement(BRIDATOEnrBase_assujettie enregistrement)
		{
			// Children first, then the row itself, the same order as in the other delete
			// overloads.
			SupprimerEnregistrementsLies(enregistrement.idId);
			return base.DeleteEnregistrement(enregistrement);
		}
		
		/// <inheritdoc/>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A long key is used directly; any other key type is first looked up to get its id,
			// and when nothing is found no child rows are deleted.
			if (clePrimaire is long)
			{
			    SupprimerEnregistrementsLies((long)clePrimaire);
			}
			else
			{
			    var enr = SelectUnEnregistrement(clePrimaire);
			    if (enr != null)
			    {
			        SupprimerEnregistrementsLies(enr.idId);
			    }
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		
		/// <inheritdoc/>
		public override bool DeleteEnregistrements(string condition)
		{
			// Selects the targeted rows first to learn their ids; the children are only deleted
			// when at least one row matches.
			if (SQLSelectEnregistrements(condition) > 0)
			{
			    // Uses the whole cache after the select, so ids already cached from earlier
			    // selects are passed as well.
			    SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			}
			return base.DeleteEnregistrements(condition);
		}
		
		/// <inheritdoc/>
		public override bool DeleteEnregistrements(BRIDATOEnrBase_assujettie[] enregistrements)
		{
			// An empty or null array counts as a success with nothing to delete.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
			    return true;
			}
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			return base.DeleteEnregistrements(enregistrements);
		}
		
		/// <summary>
		/// Supprime l'enregistrement associée à l'entité. Les enregistrements sont mis en cache par la même occasion.
		/// </summary>
		/// <param name="entite">Entité</param>
		/// <returns>True si ok, sinon false</returns>
		public bool DeleteEnregistrement(BaseAssujettie entite)
		{
			// Goes through the long overload, which deletes by condition and therefore cascades to
			// the linked tables.
			return DeleteEnregistrement(entite.Id);
		}
		
		/// <summary>
		/// Supprime l'enregistrement associée à l'identifiant. Les enregistrements sont mis en cache par la même occasion.
		/// </summary>
		/// <param name="id">Identifiant</param>
		/// <returns>True si ok, sinon false</returns>
		public bool DeleteEnregistrement(long id)
		{
		    var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idId")}={id})";
		    // Deleting by condition goes through the override that cascades and puts the rows in
		    // the cache.
		    return DeleteEnregistrements(condition);
		}
		
		/// <summary>
		/// Supprime les enregistrements avec la bonne VersementId. Les enregistrements sont mis en cache par la même occasion.
		/// </summary>
		/// <param name="versementId">VersementId</param>
		/// <returns>True si ok, sinon false</returns>
		public bool DeleteParVersementId(long versementId)
		{
			var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idVer")}={versementId})";
		    return DeleteEnregistrements(condition);
		}
		
		/// <summary>
		/// Supprime les enregistrements avec la bonne clé primaire. Les enregistrements sont mis en cache par la même occasion.
		/// </summary>
		/// <param name="idsLies">VersementIds</param>
		/// <returns>True si ok, sinon false</returns>
		public bool DeleteParVersementId(IEnumerable<long> idsLies)
		{
			// An empty list counts as a success, without sending an empty IN clause.
			if (idsLies == null || idsLies.Count() == 0)
			{
			    return true;
			}
			var idsLiesString = "";
			foreach (var idLie in idsLies)
			{
			    idsLiesString += "," + idLie;
			}
			var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idVer")} IN ({idsLiesString.Substring(1)}))";
		    return DeleteEnregistrements(condition);
		}
		/// <summary>
		/// Supprime les enregistrements avec la bonne AffiliationPrevId. Les enregistrements sont mis en cache par la même occasion.
		/// </summary>
		/// <param name="affiliationPrevId">AffiliationPrevId</param>
		/// <returns>True si ok, sinon false</returns>
		public bool DeleteParAffiliationPrevId(long affiliationPrevId)
		{
			var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idAp")}={affiliationPrevId})";
		    return DeleteEnregistrements(condition);
		}
		
		/// <summary>
		/// Supprime les enregistrements avec la bonne clé primaire. Les enregistrements sont mis en cache par la même occasion.
		/// </summary>
		/// <param name="idsLies">AffiliationPrevIds</param>
		/// <returns>True si ok, sinon false</returns>
		public bool DeleteParAffiliationPrevId(IEnumerable<long> idsLies)
		{
			// Same empty-list rule as DeleteParVersementId.
			if (idsLies == null || idsLies.Count() == 0)
			{
			    return true;
			}
			var idsLiesString = "";
			foreach (var idLie in idsLies)
			{
			    idsLiesString += "," + idLie;
			}
			var condition = $@"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBase_assujettie), "idAp")} IN ({idsLiesString.Substring(1)}))";
		    return DeleteEnregistrements(condition);
		}
		
		
		//Details pour les exceptions
		
		/// <summary>
		/// Retourne les détails d'une entité pour une exception.
		/// </summary>
		/// <param name="entite">Entité</param>
		/// <returns>Détails</returns>
		public string GetDetailsEntite(BaseAssujettie entite)
		{
		    return "";
		}
		
		/// <summary>
		/// Retourne les détails d'un enregistrement pour une exception.
		/// </summary>
		/// <param name="enr">Enregistrement</param>
		/// <returns>Détails</returns>
		public string GetDetailsEnr(BRIDATOEnrBase_assujettie enr)
		{
		    return "";
		}
	}
}

using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Classe d'accès à la table 'Versement_ops' de la base de données 'Dossier'
    /// </summary>
    public class BRIDATOTableVersement_ops : BRIDATOTable<BRIDATOEnrVersement_ops>
    {
        /// <summary>
        /// Constructeur normal.
        /// </summary>
        /// <param name="bddcnx">cnx : contient les Hachages de connexion</param>
        public BRIDATOTableVersement_ops(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        /// <summary>
        /// Contructeur pour les tables normales ou les archives.
        /// </summary>
        /// <param name="bddcnx">cnx : contient les Hachages de connexion</param>
        /// <param name="barchive">si true, cette classe est un accès à une table d'archive.</param>
        public BRIDATOTableVersement_ops(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// Retourne le 'Type' de la classe des enregistrements
        /// </summary>
        /// <returns>typeof(BRIDATOEnrVersement_ops)</returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrVersement_ops);
        }

		private BRIDATOTableComposant_versement _tableComposant;
		private BRIDATOTableComposant_versement TableComposant
		{
			get
			{
				if (_tableComposant == null || _tableComposant.getCnx() != cnx)
				{
					_tableComposant = new BRIDATOTableComposant_versement(this.cnx);
				}
				return _tableComposant;
			}
		}

		/// <summary>
		/// Retourne les enregistrements actuellement sélectionnés 
		/// triés par 'idId'
		/// </summary>
		/// <returns>Un tableau d'enregistrements</returns>
		public new BRIDATOEnrVersement_ops[] enregistrements
		{
            get
            {
				return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
			}
		}

		public virtual BRIDATOEnrVersement_ops[] SauvegardeEnregistrements(BRIDATOEnrVersement_ops[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

		/// <summary>
		/// Recupère tous les enregistrements d'une table
		/// </summary>
		/// <ct>Dans la mesure du possible, une table devrait toujours avoir une forme de sélection
		/// d'enregistrements plus fine pour permettre au programme de ne pas sélectionner plusieurs
		/// milliers voir million d'enregistrements à chaque fois.</ct>
		/// <returns>tous les "Versement_ops"</returns>
		private BRIDATOEnrVersement_ops[] RecupererTous()
		{
			recupAll();
			return this.enregistrements;
		}
		/// <summary>
		/// Recupère tous les enregistrements d'une table
		/// </summary>
		/// <returns>tous les "Versement_ops"</returns>
		public SoltaZa.Entites.Dossier.VersementOps[] RecupererToutesEntites()
        {
			return EnrsToEntites(RecupererTous());
		}
		
		public SoltaZa.Entites.Dossier.VersementOps[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}


		/// <summary>
		/// Copies the entity onto the row. An Id below zero leaves the row's key as it was, so a
		/// new row keeps its 0 and a matched row keeps its own key. When copiePropSaisie is false
		/// the entered amount on the row is left untouched.
		/// </summary>
		private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.VersementOps entite, ref BRIDATOEnrVersement_ops enr, bool copiePropSaisie)
		{
			if(entite.Id >= 0)
				enr.idId = entite.Id;
							enr.rMontantCalc = entite.MontantCalc;
							if (copiePropSaisie)
				enr.rMontantSaisi = entite.MontantSaisiEnr == entite.MontantCalc? (double?)null : entite.MontantSaisiEnr;
							enr.sModePaiment = entite.ModePaiment;
							enr.dDatePaiment = entite.DatePaiment;
							enr.sSiretPayeur = entite.SiretPayeur;
							enr.bExclure = entite.Exclure;
							enr.idBqe = entite.BanqueId;
							enr.dDateDeb = entite.DateDeb;
							enr.dDateFin = entite.DateFin;
							enr.idDc = entite.DeclarationCaisseId;
							enr.sEntite = entite.Entite;
							enr.sIdCrmReg = entite.IdCrmReg;
					}

		private static void CopieEnrToEntite(BRIDATOEnrVersement_ops enr, ref SoltaZa.Entites.Dossier.VersementOps entite)
		{
			entite.Id = enr.idId;
						entite.MontantCalc = enr.rMontantCalc;
						entite.MontantSaisiEnr = enr.rMontantSaisi;
						entite.ModePaiment = enr.sModePaiment;
						entite.DatePaiment = enr.dDatePaiment;
						entite.SiretPayeur = enr.sSiretPayeur;
						entite.Exclure = enr.bExclure;
						entite.BanqueId = enr.idBqe;
						entite.DateDeb = enr.dDateDeb;
						entite.DateFin = enr.dDateFin;
						entite.DeclarationCaisseId = enr.idDc;
						entite.Entite = enr.sEntite;
						entite.IdCrmReg = enr.sIdCrmReg;
					}
		public BRIDATOEnrVersement_ops EntiteToEnr(SoltaZa.Entites.Dossier.VersementOps entite, bool copiePropSaisie)
		{
			if (entite == null)
				return null;
			/* In fact, all operations on BRIDATOEnrXXXX take place in one BRIDATOTableXXXX.
			 * as a result, it is useless to get the BRIDATOTableXXXX fromBRIDATOEnrXXXX.*/

			BRIDATOEnrVersement_ops enr;

			#region Check duplicate entity
			// The unique key is BanqueId, DateDeb, DateFin, DeclarationCaisseId, Entite and
			// IdCrmReg. With a negative Id, a row that already has the same key is reused and
			// updated, and if there is none a new row with key 0 is created.
			if (entite.Id < 0)//if no PK defined => get the entity by its index => the data isn't from our DB
			{
				enr = SelectUnEnregistrementParIndex(entite);
				if (enr == null)
					enr = new BRIDATOEnrVersement_ops { idId = 0 };
			}
			else if (entite.Id == 0)//if PK defined to 0
			{
				// An Id of 0 asks for a creation, so any existing row with the same unique key is
				// a conflict and throws instead of being overwritten.
				enr = SelectUnEnregistrementParIndex(entite);
				if (enr != null)
					throw new Exception($"VersementOps déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) VersementOps avec ces valeurs");
				enr = new BRIDATOEnrVersement_ops { idId = 0 };
			}
			else
			{//if PK defined 0 < PK
				// With a positive Id, a row found by unique key must be this same row, otherwise
				// the key already belongs to another payment. If no row matches the key, the Id
				// must still exist, so a changed unique key updates that row rather than creating
				// one.
				enr = SelectUnEnregistrementParIndex(entite);
				if (enr != null)
				{
					if(enr.idId != entite.Id)//doesn't have the same id => entite already taken
						throw new Exception($"VersementOps déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) VersementOps avec ces valeurs");
				}
				else
				{
					enr = SelectUnEnregistrement(entite.Id);
					if (enr == null)
						throw new Exception($"VersementOps inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) VersementOps avec ces valeurs");
				}
			}
			#endregion Check duplicate entity

			CopieEntiteToEnr(entite, ref enr, copiePropSaisie);

			return enr;
		}
		/// <summary>
		/// Batch version of the single EntiteToEnr. It loads the whole table into the cache once
		/// and checks each entity against that cache instead of querying the database for each one.
		/// Null entities are skipped, so the result can be shorter than the input.
		/// </summary>
		public BRIDATOEnrVersement_ops[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.VersementOps> entites, bool copiePropSaisie)
		{
			/* IL NE FAUT PAS utiliser les méthodes 'recupererTous'
			 * et 'RecupererTous' dans les "Accesseur" mais plutôt récupérer les
			 * enregistrements nécessaires directement dans la base de données. */
			recupAll();
			List<BRIDATOEnrVersement_ops> enrsRet = new List<BRIDATOEnrVersement_ops>();

			foreach (var entite in entites)
			{
				if (entite == null)
					continue;
				BRIDATOEnrVersement_ops enr;
				#region Check duplicate entity
				if (entite.Id < 0)//if no PK defined => get the entity by its index => the data isn't from our DB
				{
					// The lookup runs against the cache loaded by recupAll. Entities earlier in
					// the same batch are not added to that cache, so two new entities with the
					// same unique key both pass this check here.
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr == null)
						enr = new BRIDATOEnrVersement_ops { idId = 0 };
				}
				else if (entite.Id == 0)//if PK defined to 0
				{
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
							throw new Exception($"VersementOps déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) VersementOps avec ces valeurs");
					enr = new BRIDATOEnrVersement_ops { idId = 0 };
				}	
				else
				{//if PK defined 0 < PK
					enr = SelectUnEnregistrementParIndex(entite, true);
					if (enr != null)
					{
						if(enr.idId != entite.Id)//doesn't have the same id => entite already taken
							throw new Exception($"VersementOps déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) VersementOps avec ces valeurs");
					}
					else
					{
						// The lookup by primary key runs against the cache loaded by recupAll, so
						// the cached selection that the later cache lookups rely on is kept.
						enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
						if (enr == null)
							throw new Exception($"VersementOps inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) VersementOps avec ces valeurs");
					}
				}
				#endregion Check duplicate entity

				CopieEntiteToEnr(entite, ref enr, copiePropSaisie);

				enrsRet.Add(enr);
			}

			return enrsRet.ToArray();
		}

		public static SoltaZa.Entites.Dossier.VersementOps EnrToEntite(BRIDATOEnrVersement_ops enr)
		{
			if (enr == null)
				return null;

			SoltaZa.Entites.Dossier.VersementOps entites = new SoltaZa.Entites.Dossier.VersementOps();
			CopieEnrToEntite(enr, ref entites);
			return entites;
		}
		/// <summary>
		/// Null rows give null entities at the same position, so the output always has the same
		/// length and order as the input.
		/// </summary>
		public static SoltaZa.Entites.Dossier.VersementOps[] EnrsToEntites(IEnumerable<BRIDATOEnrVersement_ops> enrs)
		{
			List < SoltaZa.Entites.Dossier.VersementOps > entites = new List<SoltaZa.Entites.Dossier.VersementOps>();
			foreach (var enr in enrs)
			{
				SoltaZa.Entites.Dossier.VersementOps self;
				if (enr == null)
				{
					self = null;
				}
				else
				{
					self = new SoltaZa.Entites.Dossier.VersementOps();
					CopieEnrToEntite(enr, ref self);
				}
				entites.Add(self);
			}

			return entites.ToArray();
		}
		public SoltaZa.Entites.Dossier.VersementOps SauvegardeEnregistrement(SoltaZa.Entites.Dossier.VersementOps entite, bool copiePropSaisie)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			// The entity returned is rebuilt from the saved row, so it carries the key the
			// database assigned when the row is new.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
		}
		public SoltaZa.Entites.Dossier.VersementOps[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.VersementOps> entites, bool copiePropSaisie)
		{
			var enrs = EntiteToEnr(entites, copiePropSaisie);

			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		/// <summary>
		/// Sélectionne des enregistrements à partir de la clé primaire
		/// et retourne un seul "Versement_ops"
		/// </summary>
		/// <param name="clePrimaire">Identifiant du Versement_ops à chercher</param>
		/// <ct>peut retourner null</ct>
		public SoltaZa.Entites.Dossier.VersementOps SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

        /// <summary>
        /// With enCache false, a database query is run and it throws when several rows match. With
        /// enCache true, only the rows currently selected are searched, and the first match is
        /// returned.
        /// </summary>
        private BRIDATOEnrVersement_ops SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.VersementOps entite, bool enCache = false)
		{
			if (!enCache)
				return SelectUnEnregistrement(entite.BanqueId, entite.DateDeb, entite.DateFin, entite.DeclarationCaisseId, entite.Entite, entite.IdCrmReg);

            // Comparison uses the string values as stored. The row setters turn null into an empty
            // string, so a null date, Entite or IdCrmReg is compared as an empty value here.
            return enregistrements.FirstOrDefault(enr => 
					entite.BanqueId == enr.idBqe &&
					(entite.DateDeb ?? "") == enr.dDateDeb &&
					(entite.DateFin ?? "") == enr.dDateFin &&
					entite.DeclarationCaisseId == enr.idDc &&
					(entite.Entite ?? "") == (enr.sEntite ?? "") &&
					(entite.IdCrmReg ?? "") == (enr.sIdCrmReg ?? "") 
					);
		}

		private void SupprimerEnregistrementsLies(long id)
		{
			TableComposant.DeleteParVersementOpsId(id);
		}
		private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
		{
			TableComposant.DeleteParVersementOpsId(ids);
		}


		/// <summary>
		/// Linked component rows are deleted before the payment row itself.
		/// </summary>
		public override bool DeleteEnregistrement(BRIDATOEnrVersement_ops enregistrement)
		{
			SupprimerEnregistrementsLies(enregistrement.idId);
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
            #region Suppressions en cascade
            // Only a boxed long is taken as the key directly. Any other key type needs one select
            // first, to find the id whose components must be deleted.
            if (clePrimaire is long)
				SupprimerEnregistrementsLies((long)clePrimaire);
			else
            {
				var enr = SelectUnEnregistrement(clePrimaire);
				if(enr != null)
					SupprimerEnregistrementsLies(enr.idId);
			}
			#endregion
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			#region Suppressions en cascade
			// The select fills the cache with the rows about to be deleted, so that their ids are
			// known to remove their components before the condition delete runs. When nothing
			// matches, no component is touched.
			if (SQLSelectEnregistrements(condition, "", "") > 0)
				SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			#endregion
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrVersement_ops[] enregistrements)
		{
            #region Suppressions en cascade
            // An empty or null array counts as success and deletes nothing.
            if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			#endregion
			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.VersementOps entite)
		{
			return DeleteEnregistrement(entite.Id);
		}
		/// <summary>
		/// Goes through the condition-based delete, so the linked components are deleted as well.
		/// </summary>
		public bool DeleteEnregistrement(long id)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idId))}={id})");
		}

		/// <summary>
		/// Sélectionne des enregistrements EnrVersement_ops à partir du champ BanqueId
		/// et remplit le cache
		/// </summary>
		/// <param name="banqueId">long - Identifiant de la classe liée à rechercher.</param>
		public BRIDATOEnrVersement_ops[] SelectEnrsParBanqueId(long banqueId)
		{
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idBqe))}={banqueId})", "", "");
			return enregistrements;

		}
		
		/// <summary>
		/// Sélectionne des enregistrements EnrVersement_ops à partir de la classe liée : idBqe
		/// et remplit le cache
		/// </summary>
		/// <param name="idsLies">Identifiants des enregistrements à rechercher</param>
		public BRIDATOEnrVersement_ops[] SelectEnrsParBanqueId(IEnumerable<long> idsLies)
		{
			// A null or empty list returns an empty array without querying, which also avoids
			// building an empty IN () clause.
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrVersement_ops[0];

			string values = "";
			foreach (var idLie in idsLies)
            {
				// Builds ",1,2,3" and drops the leading comma with Substring(1). The ids are
				// longs, so no quoting is needed.
				values += $",{idLie.ToString()}";
			}
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idBqe))} IN ({values.Substring(1)}))", "", "");
			return enregistrements;

		}

		/// <summary>
		/// Sélectionne des enregistrements EntiteVersement_ops à partir de la classe liée : idBqe
		/// </summary>
		/// <param name="idsLies">Identifiants des enregistrements à rechercher</param>
		public SoltaZa.Entites.Dossier.VersementOps[] SelectEntitesParBanqueId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParBanqueId(idsLies));
		}
		public SoltaZa.Entites.Dossier.VersementOps[] SelectEntitesParBanqueId(long banqueId)
		{
			return EnrsToEntites(SelectEnrsParBanqueId(banqueId));
		}
		public bool DeleteParBanqueId(long banqueId)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idBqe))}={banqueId})");
		}
		public bool DeleteParBanqueId(IEnumerable<long> idsLies)
		{
			// A null or empty list returns true and deletes nothing.
			if (idsLies == null || idsLies.Count() == 0)
				return true;

			string values = "";
            foreach (var idLie in idsLies)
            {
				values += $",{idLie.ToString()}";
            }
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idBqe))} IN ({values.Substring(1)}))");
		}
		
		/// <summary>
		/// Sélectionne des enregistrements EnrVersement_ops à partir du champ DeclarationCaisseId
		/// et remplit le cache
		/// </summary>
		/// <param name="declarationCaisseId">long - Identifiant de la classe liée à rechercher.</param>
		public BRIDATOEnrVersement_ops[] SelectEnrsParDeclarationCaisseId(long declarationCaisseId)
		{
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idDc))}={declarationCaisseId})", "", "");
			return enregistrements;

		}
		
		/// <summary>
		/// Sélectionne des enregistrements EnrVersement_ops à partir de la classe liée : idDc
		/// et remplit le cache
		/// </summary>
		/// <param name="idsLies">Identifiants des enregistrements à rechercher</param>
		public BRIDATOEnrVersement_ops[] SelectEnrsParDeclarationCaisseId(IEnumerable<long> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrVersement_ops[0];

			string values = "";
			foreach (var idLie in idsLies)
            {
				values += $",{idLie.ToString()}";
			}
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idDc))} IN ({values.Substring(1)}))", "", "");
			return enregistrements;

		}

		/// <summary>
		/// Sélectionne des enregistrements EntiteVersement_ops à partir de la classe liée : idDc
		/// </summary>
		/// <param name="idsLies">Identifiants des enregistrements à rechercher</param>
		public SoltaZa.Entites.Dossier.VersementOps[] SelectEntitesParDeclarationCaisseId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParDeclarationCaisseId(idsLies));
		}
		public SoltaZa.Entites.Dossier.VersementOps[] SelectEntitesParDeclarationCaisseId(long declarationCaisseId)
		{
			return EnrsToEntites(SelectEnrsParDeclarationCaisseId(declarationCaisseId));
		}
		public bool DeleteParDeclarationCaisseId(long declarationCaisseId)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idDc))}={declarationCaisseId})");
		}
		public bool DeleteParDeclarationCaisseId(IEnumerable<long> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return true;

			string values = "";
            foreach (var idLie in idsLies)
            {
				values += $",{idLie.ToString()}";
            }
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idDc))} IN ({values.Substring(1)}))");
		}
		
		/// <summary>
		/// Sélectionne un enregistrement en fonction des valeurs des champs uniques
		/// </summary>
		/// <param name="banqueId">long :</param>
		/// <param name="dateDeb">string :</param>
		/// <param name="dateFin">string :</param>
		/// <param name="declarationCaisseId">long :</param>
		/// <param name="entite">string :</param>
		/// <param name="idCrmReg">string :</param>
		/// <ct>Solution d'optimisation : à n'utiliser que si les champs unique sont en nombre limité</ct>
		public BRIDATOEnrVersement_ops SelectUnEnregistrement(long banqueId, string dateDeb, string dateFin, long declarationCaisseId, string entite, string idCrmReg)
		{
			// String values are placed between double quotes in the condition, with any inner
			// double quote doubled by EchapperChaine. The long values are inserted as they are.
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idBqe))}={banqueId}) AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.dDateDeb))}=\"{EchapperChaine(dateDeb)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.dDateFin))}=\"{EchapperChaine(dateFin)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.idDc))}={declarationCaisseId}) AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.sEntite))}=\"{EchapperChaine(entite)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrVersement_ops), nameof(BRIDATOEnrVersement_ops.sIdCrmReg))}=\"{EchapperChaine(idCrmReg)}\")", "", "");
			// More than one match means the unique key is broken in the data, so it throws rather
			// than picking one of the rows.
			if (enregistrements.Count() > 1)
				throw new Exception("plusieurs VersementOps trouvé(e)s.");
			return enregistrements.FirstOrDefault();
		}
		/// <summary>
		/// Double les guillemets d'une valeur insérée dans une condition SQL
		/// </summary>
		private static string EchapperChaine(string valeur)
		{
			// A null value stays null.
			return valeur?.Replace("\"", "\"\"");
		}
		/// <summary>
		/// Sélectionne une entité en fonction des valeurs des champs uniques
		/// </summary>
		/// <param name="banqueId">long :</param>
		/// <param name="dateDeb">string :</param>
		/// <param name="dateFin">string :</param>
		/// <param name="declarationCaisseId">long :</param>
		/// <param name="entite">string :</param>
		/// <param name="idCrmReg">string :</param>
		/// <ct>Solution d'optimisation : à n'utiliser que si les champs unique sont en nombre limité</ct>
		public SoltaZa.Entites.Dossier.VersementOps SelectUneEntite(long banqueId, string dateDeb, string dateFin, long declarationCaisseId, string entite, string idCrmReg)
		{
			return EnrToEntite(SelectUnEnregistrement(banqueId, dateDeb, dateFin, declarationCaisseId, entite, idCrmReg));
		}
		
		
		/// <summary>
		/// get les détail d'une entité à afficher pour la gestion des erreurs
		/// </summary>
		/// <param name="entite">VersementOps :</param>
		public string GetDetailsEntite(SoltaZa.Entites.Dossier.VersementOps entite)
		{
			// Dates are expected as yyyyMMdd strings and are shown as dd/MM/yyyy. For example,
			// "20240131" becomes "31/01/2024".
			return Environment.NewLine + "- Date de début " + BRIDATODate.DateChaineVersDateTime(entite.DateDeb, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy")
							+ Environment.NewLine + "- Date de fin " + BRIDATODate.DateChaineVersDateTime(entite.DateFin, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy")
							;
		}
		/// <summary>
		/// get les détail d'un enregistrement à afficher pour la gestion des erreurs
		/// </summary>
		/// <param name="enr">BRIDATOEnrVersement_ops :</param>
		public string GetDetailsEnr(BRIDATOEnrVersement_ops enr)
		{
			return Environment.NewLine + "- Date de début " + BRIDATODate.DateChaineVersDateTime(enr.dDateDeb, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy")
							+ Environment.NewLine + "- Date de fin " + BRIDATODate.DateChaineVersDateTime(enr.dDateFin, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy")
							;
		}
	}
}

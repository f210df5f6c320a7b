/*
 * Maps DeclarationContratCaisse entities to and from BRIDATOEnrDeclaration_contrat_caisse table
 * records, and wraps select, save and delete in entity-level versions. A save goes entity →
 * EntiteToEnr, which finds the record by Id or by the key (declaration id, reference, entity,
 * population type) → base save → back to entities. The delete overrides first remove rows keyed by
 * this record's id in five linked tables, then call the base delete. Queries fill the table's
 * shared record set, which later calls read through `enregistrements` sorted by idId, so a select
 * must run before its result is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier {
	public class BRIDATOTableDeclaration_contrat_caisse : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrDeclaration_contrat_caisse> {

		#region constructeurs
		/// <summary>
		/// A call with only a connection binds to this overload, because C# prefers the candidate
		/// that needs no default argument, so both constructors give a non-archive table for that
		/// call.
		/// </summary>
		public BRIDATOTableDeclaration_contrat_caisse(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

		public BRIDATOTableDeclaration_contrat_caisse(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		#endregion constructeurs

		protected override Type getTypeEnregistrement() {
			return typeof(BRIDATOEnrDeclaration_contrat_caisse);
		}

		/// <summary>
		/// Builds an equality condition on the idCai and idDsn columns and sends it through the
		/// DeleteEnregistrements override, so linked rows are removed too.
		/// </summary>
		public bool DeleteParCaisseIdDsnId(long idCai, long idDsn) {
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "idCai")}={idCai}) AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "idDsn")}={idDsn})");
		}

		/// <summary>
		/// Results are OR-ed, so this returns true if any pair's delete returned true; an empty
		/// sequence returns false, unlike DeleteParDeclarationCaisseId, which returns true on empty
		/// input.
		/// </summary>
		public bool DeleteParCaisseIdDsnId(IEnumerable<Tuple<long, long>> idsLies) {
			bool ret = false;
			foreach( var item in idsLies) {
				ret |= DeleteParCaisseIdDsnId(item.Item1, item.Item2);
			}
			return ret;
		}

		#region tables liées
		/// <summary>
		/// Linked tables are created on first use and created again whenever the stored table's
		/// connection differs from this table's current cnx, so cascaded deletes run on the same
		/// connection as this table.
		/// </summary>
		BRIDATOTableAffiliation_prev _TableAffiliationPrevLiee;

		BRIDATOTableAffiliation_prev TableAffiliationPrevLiee {
			get {
				if(_TableAffiliationPrevLiee == null || _TableAffiliationPrevLiee.getCnx() != cnx) {
					_TableAffiliationPrevLiee = new BRIDATOTableAffiliation_prev(cnx);
				}
				return _TableAffiliationPrevLiee;
			}
		}

		BRIDATOTableBordereau_cotisation _TableBordereauCotisationLiee;

		BRIDATOTableBordereau_cotisation TableBordereauCotisationLiee {
			get {
				if(_TableBordereauCotisationLiee == null || _TableBordereauCotisationLiee.getCnx() != cnx) {
					_TableBordereauCotisationLiee = new BRIDATOTableBordereau_cotisation(cnx);
				}
				return _TableBordereauCotisationLiee;
			}
		}

		BRIDATOTableCotisation_etablissement _TableCotisationEtablissementLiee;

		BRIDATOTableCotisation_etablissement TableCotisationEtablissementLiee {
			get {
				if(_TableCotisationEtablissementLiee == null || _TableCotisationEtablissementLiee.getCnx() != cnx) {
					_TableCotisationEtablissementLiee = new BRIDATOTableCotisation_etablissement(cnx);
				}
				return _TableCotisationEtablissementLiee;
			}
		}

		BRIDATOTableCotisation_proportionnelle _TableCotisationProportionnelleLiee;

		BRIDATOTableCotisation_proportionnelle TableCotisationProportionnelleLiee {
			get {
				if(_TableCotisationProportionnelleLiee == null || _TableCotisationProportionnelleLiee.getCnx() != cnx) {
					_TableCotisationProportionnelleLiee = new BRIDATOTableCotisation_proportionnelle(cnx);
				}
				return _TableCotisationProportionnelleLiee;
			}
		}

		BRIDATOTableChangement_adhesion _TableChangementAdhesion;

		BRIDATOTableChangement_adhesion TableChangementAdhesion {
			get {
				if(_TableChangementAdhesion == null || _TableChangementAdhesion.getCnx() != cnx) {
					_TableChangementAdhesion = new BRIDATOTableChangement_adhesion(cnx);
				}
				return _TableChangementAdhesion;
			}
		}

		#endregion tables liées

		/// <summary>
		/// Hides the base property with `new`, so only code that sees this type gets the idId
		/// order; code typed as the base class reads the unsorted set.
		/// </summary>
		new public BRIDATOEnrDeclaration_contrat_caisse[] enregistrements {
			get { return base.enregistrements.OrderBy(enr=>enr.idId).ToArray(); }
		}

		/// <summary>
		/// Sorts the saved records by idId; callers should not rely on the input order being kept.
		/// </summary>
		new public virtual BRIDATOEnrDeclaration_contrat_caisse[] SauvegardeEnregistrements(BRIDATOEnrDeclaration_contrat_caisse[] enrs) {
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}

		/// <summary>
		/// Loads every row first so the sorted `enregistrements` view covers the whole table.
		/// </summary>
		private BRIDATOEnrDeclaration_contrat_caisse[] RecupererTous() {
			recupAll();
			return enregistrements;
		}

		public DeclarationContratCaisse[] RecupererToutesEntites() {
			return EnrsToEntites(RecupererTous());
		}

		public DeclarationContratCaisse[] Entites {
			get {
				return EnrsToEntites(enregistrements);
			}
		}

		/// <summary>
		/// A negative entity Id leaves enr.idId unchanged: a matched record keeps its id and a new
		/// one keeps 0. Ids of zero or more are copied over.
		/// </summary>
		void CopieEntiteToEnr(DeclarationContratCaisse entite, ref BRIDATOEnrDeclaration_contrat_caisse enr) {
			if(entite.Id >= 0) enr.idId = entite.Id;
			enr.sIdTech = entite.IdTech;
			enr.sPersonnelCouvert = entite.PersonnelCouvert;
			enr.sPeriodicitePaiement = entite.PeriodicitePaiement;
			enr.idCc = entite.ContratCaisseId;
			enr.sOldlibelle = entite.Oldlibelle;
			enr.idDc = entite.DeclarationCaisseId;
			enr.sReference = entite.Reference;
			enr.sEntite = entite.Entite;
			enr.sTypePop = entite.TypePop;
		}

		static void CopieEnrToEntite(BRIDATOEnrDeclaration_contrat_caisse enr, ref DeclarationContratCaisse entite) {
			entite.Id = enr.idId;
			entite.IdTech = enr.sIdTech;
			entite.PersonnelCouvert = enr.sPersonnelCouvert;
			entite.PeriodicitePaiement = enr.sPeriodicitePaiement;
			entite.ContratCaisseId = enr.idCc;
			entite.Oldlibelle = enr.sOldlibelle;
			entite.DeclarationCaisseId = enr.idDc;
			entite.Reference = enr.sReference;
			entite.Entite = enr.sEntite;
			entite.TypePop = enr.sTypePop;
		}

		/// <summary>
		/// The Id sign picks the mode. Negative means upsert: reuse the record with the same key or
		/// make a new one. Zero means create only, and an existing key throws. Positive means
		/// update: it throws if the key belongs to another id, or if no record has that id.
		/// </summary>
		public BRIDATOEnrDeclaration_contrat_caisse EntiteToEnr(DeclarationContratCaisse entite) {
			if(entite == null) return null;
			BRIDATOEnrDeclaration_contrat_caisse enr;
			if(entite.Id < 0) {
				enr = SelectUnEnregistrementParIndex(entite, false);
				if(enr == null) {
					enr = new BRIDATOEnrDeclaration_contrat_caisse() {
						idId = 0,
					};
				}
			} else if(entite.Id == 0) {
				enr = SelectUnEnregistrementParIndex(entite, false);
				if(enr != null) {
					throw new Exception($"DeclarationContratCaisse déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DeclarationContratCaisse avec ces valeurs");
				}
				enr = new BRIDATOEnrDeclaration_contrat_caisse() {
					idId = 0,
				};
			} else {
				// A key match with the same id is updated as is. A key match with a different id
				// would make two records share the key, so it throws.
				enr = SelectUnEnregistrementParIndex(entite, false);
				if(enr != null) {
					if(enr.idId != entite.Id) {
						throw new Exception($"DeclarationContratCaisse déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DeclarationContratCaisse avec ces valeurs");
					}
				} else {
					// No record has this key, so the entity's key fields changed; the row is found
					// by primary key so that key change is applied to it.
					enr = SelectUnEnregistrement(entite.Id);
					if(enr == null) {
						throw new Exception($"DeclarationContratCaisse inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) DeclarationContratCaisse avec ces valeurs");
					}
				}
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		/// <summary>
		/// Batch form of EntiteToEnr. It loads all rows once and then matches keys in memory
		/// (enCache true) rather than running one query per entity. Null entities are skipped, so
		/// the result can be shorter than the input.
		/// </summary>
		public BRIDATOEnrDeclaration_contrat_caisse[] EntiteToEnr(IEnumerable<DeclarationContratCaisse> entites) {
			recupAll();
			List<BRIDATOEnrDeclaration_contrat_caisse> ret = new List<BRIDATOEnrDeclaration_contrat_caisse>();
			foreach(var entite in entites) {
				if(entite == null) continue;
				BRIDATOEnrDeclaration_contrat_caisse enr;
				if(entite.Id < 0) {
					// Records created earlier in this loop are not in the cache, so two entities
					// with the same key and negative Id both become new records with idId 0.
					enr = SelectUnEnregistrementParIndex(entite, true);
					if(enr == null) {
						enr = new BRIDATOEnrDeclaration_contrat_caisse() {
							idId = 0,
						};
					}
				} else if(entite.Id == 0) {
					enr = SelectUnEnregistrementParIndex(entite, true);
					if(enr != null) {
						throw new Exception($"DeclarationContratCaisse déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DeclarationContratCaisse avec ces valeurs");
					}
					enr = new BRIDATOEnrDeclaration_contrat_caisse() {
						idId = 0,
					};
				} else {
					enr = SelectUnEnregistrementParIndex(entite, true);
					if(enr != null) {
						if(enr.idId != entite.Id) {
							throw new Exception($"DeclarationContratCaisse déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DeclarationContratCaisse avec ces valeurs");
						}
					} else {
						// The cached rows stand in for the primary-key query used by the
						// single-entity form.
						enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
						if(enr == null) {
							throw new Exception($"DeclarationContratCaisse inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) DeclarationContratCaisse avec ces valeurs");
						}
					}
				}
				CopieEntiteToEnr(entite, ref enr);
				ret.Add(enr);
			}
			return ret.ToArray();
		}

		public static DeclarationContratCaisse EnrToEntite(BRIDATOEnrDeclaration_contrat_caisse enr) {
			if(enr == null) return null;
			DeclarationContratCaisse entite = new DeclarationContratCaisse();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		/// <summary>
		/// A null record gives a null entry, so the output keeps the count and positions of the
		/// input.
		/// </summary>
		public static DeclarationContratCaisse[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_contrat_caisse> enrs) {
			List<DeclarationContratCaisse> ret = new List<DeclarationContratCaisse>();
			foreach(var enr in enrs) {
				DeclarationContratCaisse entite;
				if(enr == null) {
					entite = null;
				} else {
					entite = new DeclarationContratCaisse();
					CopieEnrToEntite(enr, ref entite);
				}
				ret.Add(entite);
			}
			return ret.ToArray();
		}

		public DeclarationContratCaisse SauvegardeEnregistrement(DeclarationContratCaisse entite) {
			// Throws here because EntiteToEnr would return null for a null entity and the save
			// would get nothing.
			if(entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public DeclarationContratCaisse[] SauvegardeEnregistrements(IEnumerable<DeclarationContratCaisse> entites) {
			var enrs = EntiteToEnr(entites);
			// Calls the array overload above, so the returned entities are in idId order, not
			// input order.
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		public DeclarationContratCaisse SelectUneEntite(object clePrimaire) {
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public BRIDATOEnrDeclaration_contrat_caisse[] SelectEnrsParDeclarationCaisseId(long declarationCaisseId) {
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "idDc")}={declarationCaisseId})");
			return enregistrements;
		}

		/// <summary>
		/// Example: ids {4, 9} build ",4,9", Substring(1) drops the leading comma, and the
		/// condition reads IN (4,9). An empty or null sequence returns early, because Substring(1)
		/// needs at least one id. The sequence is enumerated twice, once by Count() and once by the
		/// loop.
		/// </summary>
		public BRIDATOEnrDeclaration_contrat_caisse[] SelectEnrsParDeclarationCaisseId(IEnumerable<long> idsLies) {
			if(idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrDeclaration_contrat_caisse[0];
			string ids = "";
			foreach(var id in idsLies) ids += "," + id.ToString();
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "idDc")} IN ({ids.Substring(1)}))");
			return enregistrements;
		}

		public DeclarationContratCaisse[] SelectEntitesParDeclarationCaisseId(IEnumerable<long> idsLies) {
			return EnrsToEntites(SelectEnrsParDeclarationCaisseId(idsLies));
		}

		public DeclarationContratCaisse[] SelectEntitesParDeclarationCaisseId(long declarationCaisseId) {
			return EnrsToEntites(SelectEnrsParDeclarationCaisseId(declarationCaisseId));
		}

		/// <summary>
		/// Doubles each double quote so the value stays inside the quoted SQL literal; null stays
		/// null.
		/// </summary>
		static string EchapperChaine(string valeur) {
			return valeur?.Replace("\"", "\"\"");
		}

		/// <summary>
		/// A null string is interpolated as empty, so a null reference compares as sReference="".
		/// More than one match throws; no match returns null.
		/// </summary>
		public BRIDATOEnrDeclaration_contrat_caisse SelectUnEnregistrement(long declarationCaisseId, string reference, string entite, string typePop) {
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "idDc")}={declarationCaisseId}) AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "sReference")}=\"{EchapperChaine(reference)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "sEntite")}=\"{EchapperChaine(entite)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "sTypePop")}=\"{EchapperChaine(typePop)}\")");
			if(enregistrements.Count() > 1) {
				throw new Exception("plusieurs DeclarationContratCaisse trouvé(e)s.");
			}
			return enregistrements.FirstOrDefault();
		}

		public DeclarationContratCaisse SelectUneEntite(long declarationCaisseId, string reference, string entite, string typePop) {
			return EnrToEntite(SelectUnEnregistrement(declarationCaisseId, reference, entite, typePop));
		}

		BRIDATOEnrDeclaration_contrat_caisse SelectUnEnregistrementParIndex(DeclarationContratCaisse entite, bool enCache) {
			if(!enCache) return SelectUnEnregistrement(entite.DeclarationCaisseId, entite.Reference, entite.Entite, entite.TypePop);
			// The cached path replaces null with "" so it matches the same rows the SQL path does
			// for null values.
			return enregistrements.FirstOrDefault(enr => entite.DeclarationCaisseId == enr.idDc && (entite.Reference ?? "") == enr.sReference && (entite.Entite ?? "") == enr.sEntite && (entite.TypePop ?? "") == enr.sTypePop);
		}

		private void SupprimerEnregistrementsLies(long id) {
			TableAffiliationPrevLiee.DeleteParDeclarationContratCaisseId(id);
			TableBordereauCotisationLiee.DeleteParDeclarationContratCaisseId(id);
			TableCotisationEtablissementLiee.DeleteParDeclarationContratCaisseId(id);
			TableCotisationProportionnelleLiee.DeleteParDeclarationContratCaisseId(id);
			TableChangementAdhesion.DeleteParDeclarationContratCaisseId(id);
		}

		private void SupprimerEnregistrementsLies(IEnumerable<long> ids) {
			TableAffiliationPrevLiee.DeleteParDeclarationContratCaisseId(ids);
			TableBordereauCotisationLiee.DeleteParDeclarationContratCaisseId(ids);
			TableCotisationEtablissementLiee.DeleteParDeclarationContratCaisseId(ids);
			TableCotisationProportionnelleLiee.DeleteParDeclarationContratCaisseId(ids);
			TableChangementAdhesion.DeleteParDeclarationContratCaisseId(ids);
		}

		public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_contrat_caisse enregistrement) {
			SupprimerEnregistrementsLies(enregistrement.idId);
			return base.DeleteEnregistrement(enregistrement);
		}

		/// <summary>
		/// A long key is used directly as the id. Any other key, including a boxed int since it is
		/// not a long, is first looked up to get its idId, and nothing is cascaded if no record is
		/// found.
		/// </summary>
		public override bool DeleteEnregistrement(object clePrimaire) {
			if(clePrimaire is long) {
				SupprimerEnregistrementsLies((long)clePrimaire);
			} else {
				var enr = SelectUnEnregistrement(clePrimaire);
				if(enr != null) SupprimerEnregistrementsLies(enr.idId);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition) {
			// Runs the same condition as a select first to collect the ids to cascade; when
			// nothing matches, the linked tables are left untouched.
			if(SQLSelectEnregistrements(condition) > 0) SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_contrat_caisse[] enregistrements) {
			// Null or empty input returns true without calling the base delete.
			if(enregistrements == null || enregistrements.Count() == 0) return true;
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement(DeclarationContratCaisse entite) {
			// entite.Id is a long, so this binds to DeleteEnregistrement(long) below rather than
			// the object overload.
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(long id) {
			// Deletes through the condition override, so linked rows are removed before the row
			// itself.
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "idId")}={id})");
		}

		public bool DeleteParDeclarationCaisseId(long declarationCaisseId) {
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "idDc")}={declarationCaisseId})");
		}

		public bool DeleteParDeclarationCaisseId(IEnumerable<long> idsLies) {
			// Same list building as the select above; an empty or null sequence deletes nothing
			// and returns true.
			if(idsLies == null || idsLies.Count() == 0) return true;
			string ids = "";
			foreach(var id in idsLies) ids += "," + id.ToString();
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat_caisse), "idDc")} IN ({ids.Substring(1)}))");
		}

		/// <summary>
		/// The error messages in EntiteToEnr show only the population type from these details.
		/// </summary>
		public string GetDetailsEntite(DeclarationContratCaisse entite) {
			return $"{Environment.NewLine}- Type : {entite.TypePop}";
		}

		public string GetDetailsEnr(BRIDATOEnrDeclaration_contrat_caisse enr) {
			return $"{Environment.NewLine}- Type : {enr.sTypePop}";
		}
	}
}

/*
 * Converts DeclarationModifContrat entities to BRIDATOEnrDeclaration_modif_contrat records and
 * back, and selects, saves and deletes them by DSN id, work-place id or a contract/DSN pair. Each
 * filtered select builds a SQL condition from the field text that ChampPourRequete returns, runs
 * SQLSelectEnregistrements, and then reads the loaded rows through the enregistrements property,
 * which hides the base property and sorts by idId. A save runs in this order: EntiteToEnr finds or
 * creates the record and copies every field, the base class saves it, and EnrToEntite or
 * EnrsToEntites turns the result back into entities. A delete by condition first loads the
 * matching rows, then calls the base delete with the same condition. A second table, kept on the
 * same connection, turns a declaration-contract id into its contract and DSN ids.
 */
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableDeclaration_modif_contrat : BRIDATOTable<BRIDATOEnrDeclaration_modif_contrat>
	{
		/// <summary>
		/// Created lazily by TableDeclarationContratLiee and rebuilt whenever its connection no
		/// longer matches this table's connection.
		/// </summary>
		private BRIDATOTableDeclaration_contrat tableDeclarationContratLiee;
			

		#region constructeur(s)
		/// <summary>
		/// A one-argument call binds to this constructor, because C# prefers an overload that needs
		/// no default value. Both constructors reach the base with archive false unless the flag is
		/// passed explicitly.
		/// </summary>
		public BRIDATOTableDeclaration_modif_contrat(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		public BRIDATOTableDeclaration_modif_contrat(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		#endregion

			
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrDeclaration_modif_contrat);
		}

		#region indexateurs et méthodes avec indexation

		/// <summary>
		/// Loads the rows whose idDsn equals idLie into the table's buffer, then returns them
		/// sorted by idId through the hiding enregistrements property.
		/// </summary>
		public BRIDATOEnrDeclaration_modif_contrat[] SelectEnrsParDsnId(long idLie)
		{
            SQLSelectEnregistrements(
                $"({this.getTypeEnregistrement().ChampPourRequete("idDsn")}={idLie})"
                ,
                "",
                ""
                );
			return enregistrements;
		}

		/// <summary>
		/// The IN list is built with a leading comma that Substring(1) then drops. For example, ids
		/// {3, 7} give ",3,7", then "3,7", then "(idDsn-field IN (3,7))". The empty-input guard
		/// above is required, because Substring(1) on "" would throw. The sequence is enumerated
		/// twice, once by Count() and once by foreach, and duplicate ids are copied into the list
		/// unchanged.
		/// </summary>
		public BRIDATOEnrDeclaration_modif_contrat[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
		{
			//Cas particuliers : pas de rechargement de la base !!!  ("recupAll()" pas nécessaire)
			if (idsLies == null || idsLies.Count()==0) return new BRIDATOEnrDeclaration_modif_contrat[0];

			string laClausePQ = "";

			foreach(long id in idsLies)
			{
				laClausePQ = laClausePQ + "," + id.ToString();
			}

            SQLSelectEnregistrements(
                $"({this.getTypeEnregistrement().ChampPourRequete("idDsn")} IN ({laClausePQ.Substring(1)}))"
                ,
                "",
                ""
                );
			return enregistrements;
		}

		public DeclarationModifContrat[] SelectEntitesParDsnId(IEnumerable<long> idLies)
		{
			return EnrsToEntites(SelectEnrsParDsnId(idLies));
		}

		public DeclarationModifContrat[] SelectEntitesParDsnId(long idLie)
		{
			return EnrsToEntites(SelectEnrsParDsnId(idLie));
		}

		/// <summary>
		/// Goes through the overridden DeleteEnregistrements(string), which loads the matching rows
		/// before the base delete runs.
		/// </summary>
		public bool DeleteParDsnId(long idLie)
		{
			return DeleteEnregistrements($"({this.getTypeEnregistrement().ChampPourRequete("idDsn")}={idLie})");
		}
		/// <summary>
		/// Null or empty input returns true without touching the database. Otherwise the IN list is
		/// built the same way as in SelectEnrsParDsnId.
		/// </summary>
		public bool DeleteParDsnId(IEnumerable<long> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0) return true;

			string laClausePQ = "";

			foreach (long id in idsLies)
			{
				laClausePQ = laClausePQ + "," + id.ToString();
			}

			return DeleteEnregistrements($"({this.getTypeEnregistrement().ChampPourRequete("idDsn")} IN ({laClausePQ.Substring(1)}))");
		}
		private BRIDATOEnrDeclaration_modif_contrat SelectUnEnregistrementParIndex(DeclarationModifContrat c, Boolean enCache)
		{
			return null;
		}
		#endregion


		#region BridatoTables Liées
		/// <summary>
		/// The linked table is rebuilt if it was never created or if this table's cnx has changed
		/// since, so lookups always use the current connection.
		/// </summary>
		private BRIDATOTableDeclaration_contrat TableDeclarationContratLiee
		{
			get
			{
				if (tableDeclarationContratLiee==null || tableDeclarationContratLiee.getCnx() != this.cnx)
				{
					this.tableDeclarationContratLiee = new BRIDATOTableDeclaration_contrat(this.cnx);
				}
				return tableDeclarationContratLiee;
			}
		}
		/// <summary>
		/// Resolves idLie as a primary key in the declaration-contract table. It returns false if
		/// no row is found, and otherwise deletes every modification row carrying that row's idCt
		/// and idDsn pair.
		/// </summary>
		public bool DeleteParDeclarationContratId (long idLie)
		{
			BRIDATOEnrDeclaration_contrat liee = this.TableDeclarationContratLiee.SelectUnEnregistrement(idLie,null);
			if (liee == null) return false;
			return DeleteEnregistrements(
				 $"({this.getTypeEnregistrement().ChampPourRequete("idCt")}={liee.idCt}) AND ({this.getTypeEnregistrement().ChampPourRequete("idDsn")}={liee.idDsn})");
		}
		#endregion

		#region enregistrements
		/// <summary>
		/// Hides the base property with `new`, so only callers typed as this class get the sorted
		/// copy. Code that goes through the base type reads the unsorted array.
		/// </summary>
		public new BRIDATOEnrDeclaration_modif_contrat[] enregistrements
		{
			get
			{
				return base.enregistrements
					.OrderBy(enr => enr.idId)
					.ToArray();
			}
		}

		/// <summary>
		/// Sorts the saved records by idId. The entity overload
		/// SauvegardeEnregistrements(IEnumerable) resolves to this method, because its argument is
		/// a record array.
		/// </summary>
		public new virtual BRIDATOEnrDeclaration_modif_contrat[] SauvegardeEnregistrements(BRIDATOEnrDeclaration_modif_contrat[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs)
				.OrderBy(enr => enr.idId)
				.ToArray();
		}

		/// <summary>
		/// recupAll reloads every row before the sorted property is read, unlike the filtered
		/// selects, which load only matching rows.
		/// </summary>
		private BRIDATOEnrDeclaration_modif_contrat[] RecupererTous()
		{
			this.recupAll();
			return this.enregistrements;
		}
		public DeclarationModifContrat[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		public DeclarationModifContrat[] Entites
		{
			get
			{
				return EnrsToEntites(this.enregistrements);
			}
		}

		/// <summary>
		/// idId is overwritten only when the entity's Id is 0 or more. A negative Id therefore
		/// keeps whatever idId the record already had, which is 0 for a record EntiteToEnr has just
		/// created. Any field added here must also be added to CopieEnrToEntite, because the two
		/// lists mirror each other.
		/// </summary>
		private  void CopieEntiteToEnr(DeclarationModifContrat entite, ref BRIDATOEnrDeclaration_modif_contrat enr)
		{
			if (entite.Id >= 0) enr.idId = entite.Id;
			
			enr.sStatutConv = entite.StatutConv;
			enr.sStatutAgirc = entite.StatutAgirc;
			enr.sNature = entite.Nature;
			enr.sIntitule = entite.Intitule;
			enr.sUniteTpsTvl = entite.UniteTpsTvl;
			enr.rTpsTvl = entite.TpsTvl;
			enr.sModalite = entite.Modalite;
			enr.sAlsMos = entite.AlsMos;
			enr.sConvColl = entite.ConvColl;
			enr.sNumero = entite.Numero;
			enr.sMotifRecours = entite.MotifRecours;
			enr.rDedForfait = entite.DedForfait;
			enr.sStatutEtr = entite.StatutEtr;
			enr.sPcs = entite.Pcs;
			enr.sComplPcs = entite.ComplPcs;
			enr.dDateDebCt = entite.DateDebCt;
			enr.rTpsTvlRef = entite.TpsTvlRef;
			enr.sCaisseCp = entite.CaisseCp;
			enr.sAtRisque = entite.AtRisque;
			enr.sStatutApecita = entite.StatutApecita;
			enr.sPartielCotisPlein = entite.PartielCotisPlein;
			enr.sSiretEtab = entite.SiretEtab;
			enr.idLt = entite.LieuTravailId;
			enr.dDateModif = entite.DateModif;
			enr.idCt = entite.ContratId;
			enr.idDsn = entite.DsnId;
			enr.dDateProfondeurRecalcul = entite.DateProfondeurRecalcul;
			enr.sFpAncCodePcs = entite.FpAncCodePcs;
			enr.sFpAncNatPoste = entite.FpAncNatPoste;
			enr.rFpAncQuotTvlRef = entite.FpAncQuotTvlRef;
			enr.sFpAncCodeCatSvc = entite.FpAncCodeCatSvc;
			enr.sFpAncIndBrut = entite.FpAncIndBrut;
			enr.sFpAncIndMajo = entite.FpAncIndMajo;
			enr.sFpAncNbi = entite.FpAncNbi;
			enr.sFpAncIndBrutOri = entite.FpAncIndBrutOri;
			enr.sFpAncIndBrutCotEmpSup = entite.FpAncIndBrutCotEmpSup;
			enr.sFpAncEmpPub = entite.FpAncEmpPub;
			enr.sFpAncIndBrutOriAncSal = entite.FpAncIndBrutOriAncSal;
			enr.sFpAncIndBrutOriSpp = entite.FpAncIndBrutOriSpp;
			enr.sFpAncMaintTrtOriContract = entite.FpAncMaintTrtOriContract;
			enr.rAncTxSvcActif = entite.AncTxSvcActif;
			enr.sAncNivRem = entite.AncNivRem;
			enr.sAncEchelon = entite.AncEchelon;
			enr.sAncCoeffHierarch = entite.AncCoeffHierarch;
			enr.sAncGenreNavig = entite.AncGenreNavig;
			enr.sAncStatutBoeth = entite.AncStatutBoeth;
			enr.sAncCompDispoPolitPub = entite.AncCompDispoPolitPub;
			enr.sAncDispoExtIndivEtab = entite.AncDispoExtIndivEtab;
			enr.sAncCatClassFinale = entite.AncCatClassFinale;
			enr.sAncCodeRegBaseRisqueMal = entite.AncCodeRegBaseRisqueMal;
			enr.sAncCodeRegBaseRisqueVieill = entite.AncCodeRegBaseRisqueVieill;
			enr.sAncIdCttMaritime = entite.AncIdCttMaritime;
			enr.sAncCnieg = entite.AncCnieg;
			enr.sAncAmngtTpsTvlActPart = entite.AncAmngtTpsTvlActPart;
			enr.sFpAncTypeDetach = entite.FpAncTypeDetach;
			enr.sAncPosConvColl = entite.AncPosConvColl;
			enr.sAncCodeRegTrav = entite.AncCodeRegTrav;
			enr.sAncStatutEmploi = entite.AncStatutEmploi;
			enr.sAncEmploisMulti = entite.AncEmploisMulti;
			enr.sAncEmployeursMulti = entite.AncEmployeursMulti;
			enr.sAncFinessGeo = entite.AncFinessGeo;
			enr.sAncGrade = entite.AncGrade;
			enr.iFpAncIndiceCti = entite.FpAncIndiceCti;
			
			
		}

		/// <summary>
		/// Unlike CopieEntiteToEnr, this copies idId unconditionally, so a round trip keeps the
		/// stored id.
		/// </summary>
		private static void CopieEnrToEntite(BRIDATOEnrDeclaration_modif_contrat enr, ref DeclarationModifContrat entite)
		{
			entite.Id = enr.idId;
			
			entite.StatutConv = enr.sStatutConv;
			entite.StatutAgirc = enr.sStatutAgirc;
			entite.Nature = enr.sNature;
			entite.Intitule = enr.sIntitule;
			entite.UniteTpsTvl = enr.sUniteTpsTvl;
			entite.TpsTvl = enr.rTpsTvl;
			entite.Modalite = enr.sModalite;
			entite.AlsMos = enr.sAlsMos;
			entite.ConvColl = enr.sConvColl;
			entite.Numero = enr.sNumero;
			entite.MotifRecours = enr.sMotifRecours;
			entite.DedForfait = enr.rDedForfait;
			entite.StatutEtr = enr.sStatutEtr;
			entite.Pcs = enr.sPcs;
			entite.ComplPcs = enr.sComplPcs;
			entite.DateDebCt = enr.dDateDebCt;
			entite.TpsTvlRef = enr.rTpsTvlRef;
			entite.CaisseCp = enr.sCaisseCp;
			entite.AtRisque = enr.sAtRisque;
			entite.StatutApecita = enr.sStatutApecita;
			entite.PartielCotisPlein = enr.sPartielCotisPlein;
			entite.SiretEtab = enr.sSiretEtab;
			entite.LieuTravailId = enr.idLt;
			entite.DateModif = enr.dDateModif;
			entite.ContratId = enr.idCt;
			entite.DsnId = enr.idDsn;
			entite.DateProfondeurRecalcul = enr.dDateProfondeurRecalcul;
			entite.FpAncCodePcs = enr.sFpAncCodePcs;
			entite.FpAncNatPoste = enr.sFpAncNatPoste;
			entite.FpAncQuotTvlRef = enr.rFpAncQuotTvlRef;
			entite.FpAncCodeCatSvc = enr.sFpAncCodeCatSvc;
			entite.FpAncIndBrut = enr.sFpAncIndBrut;
			entite.FpAncIndMajo = enr.sFpAncIndMajo;
			entite.FpAncNbi = enr.sFpAncNbi;
			entite.FpAncIndBrutOri = enr.sFpAncIndBrutOri;
			entite.FpAncIndBrutCotEmpSup = enr.sFpAncIndBrutCotEmpSup;
			entite.FpAncEmpPub = enr.sFpAncEmpPub;
			entite.FpAncIndBrutOriAncSal = enr.sFpAncIndBrutOriAncSal;
			entite.FpAncIndBrutOriSpp = enr.sFpAncIndBrutOriSpp;
			entite.FpAncMaintTrtOriContract = enr.sFpAncMaintTrtOriContract;
			entite.AncTxSvcActif = enr.rAncTxSvcActif;
			entite.AncNivRem = enr.sAncNivRem;
			entite.AncEchelon = enr.sAncEchelon;
			entite.AncCoeffHierarch = enr.sAncCoeffHierarch;
			entite.AncGenreNavig = enr.sAncGenreNavig;
			entite.AncStatutBoeth = enr.sAncStatutBoeth;
			entite.AncCompDispoPolitPub = enr.sAncCompDispoPolitPub;
			entite.AncDispoExtIndivEtab = enr.sAncDispoExtIndivEtab;
			entite.AncCatClassFinale = enr.sAncCatClassFinale;
			entite.AncCodeRegBaseRisqueMal = enr.sAncCodeRegBaseRisqueMal;
			entite.AncCodeRegBaseRisqueVieill = enr.sAncCodeRegBaseRisqueVieill;
			entite.AncIdCttMaritime = enr.sAncIdCttMaritime;
			entite.AncCnieg = enr.sAncCnieg;
			entite.AncAmngtTpsTvlActPart = enr.sAncAmngtTpsTvlActPart;
			entite.FpAncTypeDetach = enr.sFpAncTypeDetach;
			entite.AncPosConvColl = enr.sAncPosConvColl;
			entite.AncCodeRegTrav = enr.sAncCodeRegTrav;
			entite.AncStatutEmploi = enr.sAncStatutEmploi;
			entite.AncEmploisMulti = enr.sAncEmploisMulti;
			entite.AncEmployeursMulti = enr.sAncEmployeursMulti;
			entite.AncFinessGeo = enr.sAncFinessGeo;
			entite.AncGrade = enr.sAncGrade;
			entite.FpAncIndiceCti = enr.iFpAncIndiceCti;
			
		}

		/// <summary>
		/// The branch depends on the sign of Id. A negative Id means an index lookup, with a new
		/// record (idId 0) if nothing is found. An Id of 0 means creation and throws if the index
		/// already holds a match. A positive Id must agree with any index match, otherwise it
		/// throws. If there is no index match, the record is loaded by primary key, and the method
		/// throws if none exists.
		/// </summary>
		public BRIDATOEnrDeclaration_modif_contrat EntiteToEnr(DeclarationModifContrat entite)
		{
			if (entite == null) return null;
			 
			BRIDATOEnrDeclaration_modif_contrat res;
			
			if (entite.Id < 0)
			{
				// indexé: on ne connait pas l'id, il faut passer par l'indexation
				res = SelectUnEnregistrementParIndex(entite, false);
				if (res == null) 
				{
					res = new BRIDATOEnrDeclaration_modif_contrat() {idId = 0};
				}
			}
			else if (entite.Id == 0)
			{
				res = SelectUnEnregistrementParIndex(entite, false);
				if (res!=null)
				{
					throw new Exception ($"DeclarationModifContrat déjà existant(e) {GetDetailsEnr(res)}{ Environment.NewLine}"
						+ "Impossible de créer un(e) DeclarationModifContrat avec ces valeurs");
				}
				res = new BRIDATOEnrDeclaration_modif_contrat() {idId = 0};
			}
			else 
			{
				res = SelectUnEnregistrementParIndex(entite, false);
				if (res != null)
				{
					if (res.idId != entite.Id )
					{
						throw new Exception ($"DeclarationModifContrat déjà existant(e) {GetDetailsEnr(res)}{ Environment.NewLine}"
						+ "Impossible de créer un(e) DeclarationModifContrat avec ces valeurs");
					}
				}
				else
				{
					res = SelectUnEnregistrement(entite.Id);
					if (res == null)
					{
						throw new Exception ($"DeclarationModifContrat inexistant(e) {GetDetailsEntite(entite)}{ Environment.NewLine}"
						+ "Impossible de créer un(e) DeclarationModifContrat avec ces valeurs");
					}
				}
			}
			
			CopieEntiteToEnr(entite, ref res);
				
			return res;
		}

		/// <summary>
		/// All rows are reloaded first, then each entity goes through the same three Id cases as
		/// the single-entity overload, with the index lookup flagged to use the cache. Null
		/// entities are skipped, so the result can be shorter than the input and its positions may
		/// not line up with it.
		/// </summary>
		public BRIDATOEnrDeclaration_modif_contrat[] EntiteToEnr(IEnumerable<DeclarationModifContrat> entites)
		{
			// il faut recharger les enregistrements, note: on évite cette recharge avec le tableau des entites
			recupAll();
			List<BRIDATOEnrDeclaration_modif_contrat> enrs = new List<BRIDATOEnrDeclaration_modif_contrat>();
			foreach (DeclarationModifContrat entite in entites)
			{
				if (entite!=null)
				{
					BRIDATOEnrDeclaration_modif_contrat res;
					if (entite.Id < 0)
					{
						// indexé: on ne connait pas l'id, il faut passer par l'indexation
						res = SelectUnEnregistrementParIndex(entite, true);
						if (res == null)
						{
							res = new BRIDATOEnrDeclaration_modif_contrat() { idId = 0 };
						}
					}
					else if (entite.Id == 0)
					{
						res = SelectUnEnregistrementParIndex(entite, true);
						if (res != null)
						{
							throw new Exception($"DeclarationModifContrat déjà existant(e) {GetDetailsEnr(res)}{Environment.NewLine}"
								+ "Impossible de créer un(e) DeclarationModifContrat avec ces valeurs");
						}
						res = new BRIDATOEnrDeclaration_modif_contrat() { idId = 0 };
					}
					else
					{
						res = SelectUnEnregistrementParIndex(entite, true);
						if (res != null)
						{
							if (res.idId != entite.Id)
							{
								throw new Exception($"DeclarationModifContrat déjà existant(e) {GetDetailsEnr(res)}{Environment.NewLine}"
								+ "Impossible de créer un(e) DeclarationModifContrat avec ces valeurs");
							}
						}
						else
						{
							res = SelectUnEnregistrement(entite.Id);
							if (res == null)
							{
								throw new Exception($"DeclarationModifContrat inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}"
								+ "Impossible de créer un(e) DeclarationModifContrat avec ces valeurs");
							}
						}
					}
					CopieEntiteToEnr(entite, ref res);
					enrs.Add(res);
				}
			}
			return enrs.ToArray();
		}

		public static DeclarationModifContrat EnrToEntite(BRIDATOEnrDeclaration_modif_contrat enr)
		{
			if (enr == null) return null; 
			DeclarationModifContrat entite = new DeclarationModifContrat();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		/// <summary>
		/// Unlike EntiteToEnr(IEnumerable), this keeps a null slot for each null record, so the
		/// output has the same length and order as the input.
		/// </summary>
		public static DeclarationModifContrat[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_modif_contrat> enrs)
		{
			List<DeclarationModifContrat> res = new List<DeclarationModifContrat>();
			foreach (BRIDATOEnrDeclaration_modif_contrat enr in enrs)
			{
				DeclarationModifContrat entite = enr == null ? null : new DeclarationModifContrat();
				if (enr != null) CopieEnrToEntite(enr, ref entite);
				res.Add(entite);
			}
			return res.ToArray();
		}

		/// <summary>
		/// The returned entity is rebuilt from the record that the base save returns, not from the
		/// argument passed in.
		/// </summary>
		public DeclarationModifContrat SauvegardeEnregistrement(DeclarationModifContrat entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		/// <summary>
		/// The entities are converted first; a conflicting or missing record throws there, before
		/// the batch is saved. The saved records come back sorted by idId, so the order of the
		/// returned entities can differ from the input order.
		/// </summary>
		public DeclarationModifContrat[] SauvegardeEnregistrements(IEnumerable<DeclarationModifContrat> entites)
		{
			BRIDATOEnrDeclaration_modif_contrat[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		public DeclarationModifContrat SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire, null)); 
		}

		/// <summary>
		/// Same pattern as SelectEnrsParDsnId, applied to the idLt field.
		/// </summary>
		public BRIDATOEnrDeclaration_modif_contrat[] SelectEnrsParLieuTravailId(long lieuTravailId)
		{
			SQLSelectEnregistrements(
				 $"({this.getTypeEnregistrement().ChampPourRequete("idLt")}={lieuTravailId})"
				,
				"",
				""
				);return enregistrements;
		}
		/// <summary>
		/// Null or empty input returns an empty array without reloading. Otherwise the comma list
		/// is built and trimmed as in the DSN variant.
		/// </summary>
		public BRIDATOEnrDeclaration_modif_contrat[] SelectEnrsParLieuTravailId(IEnumerable<long> idsLies)
		{
			//Cas particuliers : pas de rechargement de la base !!!  ("recupAll()" pas nécessaire)
			if (idsLies == null || idsLies.Count()==0) return new BRIDATOEnrDeclaration_modif_contrat[0];

			string laClausePQ = "";

			foreach(long id in idsLies)
			{
				laClausePQ = laClausePQ + "," + id.ToString();
			}

			SQLSelectEnregistrements(
                $"({this.getTypeEnregistrement().ChampPourRequete("idLt")} IN ({laClausePQ.Substring(1)}))"
                ,
                "",
                ""
                );
			return enregistrements;
		}

		public DeclarationModifContrat[] SelectEntitesParLieuTravailId(IEnumerable<long> idsLies)
		{
			return EnrsToEntites(SelectEnrsParLieuTravailId(idsLies));
		}

		public DeclarationModifContrat[] SelectEntitesParLieuTravailId(long lieuTravailId)
		{
			return EnrsToEntites(SelectEnrsParLieuTravailId(lieuTravailId));
		}

		/// <summary>
		/// Both conditions must hold, so the result covers only rows for this exact contract and
		/// DSN pair.
		/// </summary>
		public BRIDATOEnrDeclaration_modif_contrat[] SelectEnrsParDeclarationContratId(long contratId, long dsnId)
		{
			SQLSelectEnregistrements(
				 $"({this.getTypeEnregistrement().ChampPourRequete("idCt")}={contratId}) AND ({this.getTypeEnregistrement().ChampPourRequete("idDsn")}={dsnId})"
				,
				"",
				""
				);return enregistrements;
		}
		public DeclarationModifContrat[] SelectEntitesParDeclarationContratId(long contratId, long dsnId)
		{
			return EnrsToEntites(SelectEnrsParDeclarationContratId(contratId, dsnId));
		}

		public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_modif_contrat enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is long)) SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		/// <summary>
		/// Loads the rows matching the condition into the buffer before the base delete receives
		/// the same condition. Every condition-based delete in this class passes through here.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		/// <summary>
		/// Null or empty input returns true and never reaches the base delete.
		/// </summary>
		public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_modif_contrat[] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement(DeclarationModifContrat entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		/// <summary>
		/// Deletes by building an idId condition rather than calling the base primary-key delete,
		/// so it also goes through DeleteEnregistrements(string).
		/// </summary>
		public bool DeleteEnregistrement(long id)
		{
			return DeleteEnregistrements(
				 $"({this.getTypeEnregistrement().ChampPourRequete("idId")}={id})");
		}
 
		public bool DeleteParLieuTravailId(long lieuTravailId)
		{
			return DeleteEnregistrements($"({this.getTypeEnregistrement().ChampPourRequete("idLt")}={lieuTravailId})");
		}

		/// <summary>
		/// Null or empty input returns true. Otherwise the same leading-comma list is built and
		/// trimmed before the IN delete.
		/// </summary>
		public bool DeleteParLieuTravailId(IEnumerable<long> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0) return true;

			string laClausePQ = "";

			foreach (long id in idsLies)
			{
				laClausePQ = laClausePQ + "," + id.ToString();
			}

			return DeleteEnregistrements($"({this.getTypeEnregistrement().ChampPourRequete("idLt")} IN ({laClausePQ.Substring(1)}))");
		}

		/// <summary>
		/// Unlike the single-id overload above, this takes the contract and DSN ids directly and
		/// needs no lookup in the linked table.
		/// </summary>
		public bool DeleteParDeclarationContratId(long contratId, long dsnId)
		{
			return DeleteEnregistrements($"({this.getTypeEnregistrement().ChampPourRequete("idCt")}={contratId}) AND ({this.getTypeEnregistrement().ChampPourRequete("idDsn")}={dsnId})");
		}

		#endregion

		#region Détails (pour trace exception)
		public String GetDetailsEntite(DeclarationModifContrat entite)
		{
			String res = "";

			return res;
		}
		public String GetDetailsEnr(BRIDATOEnrDeclaration_modif_contrat enr)
		{
			String res = "";

			return res;
		}
		#endregion
	}
}

/*
 * Maps contract-declaration records of the BRIDATO table layer to DeclarationContrat entities and
 * back, and adds lookups, saves and cascading deletes on top of the generic BRIDATOTable base. Two
 * copy methods convert field by field. EntiteToEnr decides from the entity Id and its (ContratId,
 * DsnId) pair whether to reuse, create or update a record, and the save methods push that record
 * through the base class and convert the result back. The select methods run a SQL condition
 * through SQLSelectEnregistrements and read the result from enregistrements right after, which
 * returns records sorted by idId. The delete methods first remove rows referring to the
 * declaration in four linked tables, then delete the declaration rows themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


using SoltaZa.Entites;
using SoltaZa.Entites.Dossier;

using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Typed table for BRIDATOEnrDeclaration_contrat records; its public methods work with both raw
	/// records and DeclarationContrat entities.
	/// </summary>
	public class BRIDATOTableDeclaration_contrat: BRIDATOTable<BRIDATOEnrDeclaration_contrat>
	{
	#region constructeurs

		/// <summary>
		/// A call with only the connection binds to this constructor rather than the
		/// optional-parameter one, and passes false as the archive flag.
		/// </summary>
		public BRIDATOTableDeclaration_contrat(BRIDATOBddCnx bddcnx): base(bddcnx, false)
		{
		}

		/// <summary>
		/// Lets the caller choose the archive flag, which is handed to the base unchanged.
		/// </summary>
		public BRIDATOTableDeclaration_contrat(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		#endregion

		/// <summary>
		/// Reports the record type to the base class; it matches the generic argument.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrDeclaration_contrat);
		}

	#region accès aux tables liées

		/// <summary>
		/// Cached linked-table instance, created on demand by the property below.
		/// </summary>
		private BRIDATOTableAnciennete tableAncienneteLiee;
		private BRIDATOTableAnciennete TableAncienneteLiee
		{
			get
			{
				// Rebuilds the linked table when none exists yet or when it was built on another
				// connection than the current cnx, so the cascade deletes run on this table's
				// connection.
				if (tableAncienneteLiee == null || (tableAncienneteLiee.getCnx() != cnx))
				{
					tableAncienneteLiee = new BRIDATOTableAnciennete(cnx);
				}

				return tableAncienneteLiee;
			}
		}

		/// <summary>
		/// Same lazy, connection-checked caching as TableAncienneteLiee, for
		/// BRIDATOTablePenibilite.
		/// </summary>
		private BRIDATOTablePenibilite tablePenibiliteLiee;
		private BRIDATOTablePenibilite TablePenibiliteLiee
		{
			get
			{
				if (tablePenibiliteLiee == null || (tablePenibiliteLiee.getCnx() != cnx))
				{
					tablePenibiliteLiee = new BRIDATOTablePenibilite(cnx);
				}

				return tablePenibiliteLiee;
			}
		}

		/// <summary>
		/// Same lazy, connection-checked caching, for BRIDATOTableAffiliation_prev.
		/// </summary>
		private BRIDATOTableAffiliation_prev tableAffiliationPrevLiee;
		private BRIDATOTableAffiliation_prev TableAffiliationPrevLiee
		{
			get
			{
				if (tableAffiliationPrevLiee == null || (tableAffiliationPrevLiee.getCnx() != cnx))
				{
					tableAffiliationPrevLiee = new BRIDATOTableAffiliation_prev(cnx);
				}

				return tableAffiliationPrevLiee;
			}
		}

		/// <summary>
		/// Same lazy, connection-checked caching, for BRIDATOTableLigne_service.
		/// </summary>
		private BRIDATOTableLigne_service tableLigneServiceLiee;
		private BRIDATOTableLigne_service TableLigneServiceLiee
		{
			get
			{
				if (tableLigneServiceLiee == null || (tableLigneServiceLiee.getCnx() != cnx))
				{
					tableLigneServiceLiee = new BRIDATOTableLigne_service(cnx);
				}

				return tableLigneServiceLiee;
			}
		}

		#endregion

		/// <summary>
		/// Hides the base property: each read builds a new array ordered by idId, so code using
		/// this type gets id order while code holding a base-typed reference gets the base order.
		/// Example: loaded ids 7, 3, 5 come back as 3, 5, 7.
		/// </summary>
		public new BRIDATOEnrDeclaration_contrat[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }

		/// <summary>
		/// Saves through the base, then sorts the returned records by idId, so the result is in id
		/// order and not in the caller's input order.
		/// </summary>
		public virtual BRIDATOEnrDeclaration_contrat[] SauvegardeEnregistrements(BRIDATOEnrDeclaration_contrat[] enrs)
		{
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
		}
		/// <summary>
		/// Loads every row with recupAll, then returns them through the sorted enregistrements.
		/// </summary>
		private BRIDATOEnrDeclaration_contrat[] RecupererTous()
		{
			this.recupAll();
			return this.enregistrements;
		}

		/// <summary>
		/// Full-table read converted to entities, one per loaded record.
		/// </summary>
		public DeclarationContrat[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}

		/// <summary>
		/// Converts whatever records are currently loaded, without querying; the content depends on
		/// the last load or select.
		/// </summary>
		public DeclarationContrat[] Entites
		{
			get
			{
				return EnrsToEntites(this.enregistrements);
			}
		}

		/// <summary>
		/// Copies every entity property onto the record. Id is copied only when zero or positive; a
		/// negative Id leaves idId as EntiteToEnr set it, either the id of the row matched on
		/// (ContratId, DsnId) or 0 for a new record.
		/// </summary>
		private void CopieEntiteToEnr(DeclarationContrat entite, ref BRIDATOEnrDeclaration_contrat enr)
		{
			if (entite.Id >=0) enr.idId = entite.Id;

			enr.dDateDeb = entite.DateDeb;
			enr.sEmploi = entite.Emploi;
			enr.dDateFinPrev = entite.DateFinPrev;
			enr.sRegMaladie = entite.RegMaladie;
			enr.sMotifExcDsn = entite.MotifExcDsn;
			enr.sStatutEmploi = entite.StatutEmploi;
			enr.sAffAc = entite.AffAc;
			enr.sNumIntEmpl = entite.NumIntEmpl;
			enr.sTypeGestionAc = entite.TypeGestionAc;
			enr.dDateAdhAc = entite.DateAdhAc;
			enr.dDateDenAc = entite.DateDenAc;
			enr.dDateConvGestion = entite.DateConvGestion;
			enr.sNumConvGestion = entite.NumConvGestion;
			enr.sStatutConv = entite.StatutConv;
			enr.sStatutAgirc = entite.StatutAgirc;
			enr.sPcs = entite.Pcs;
			enr.sComplPcs = entite.ComplPcs;
			enr.sNature = entite.Nature;
			enr.sIntitule = entite.Intitule;
			enr.sNumero = entite.Numero;
			enr.sUniteTpsTvl = entite.UniteTpsTvl;
			enr.rTpsTvlRef = entite.TpsTvlRef;
			enr.rTpsTvl = entite.TpsTvl;
			enr.sModalite = entite.Modalite;
			enr.sAlsMos = entite.AlsMos;
			enr.sConvColl = entite.ConvColl;
			enr.sRegVieillesse = entite.RegVieillesse;
			enr.sMotifRecours = entite.MotifRecours;
			enr.sCaisseCp = entite.CaisseCp;
			enr.rDedForfait = entite.DedForfait;
			enr.sStatutEtr = entite.StatutEtr;
			enr.sRegMaladieDeleg = entite.RegMaladieDeleg;
			enr.sNumeroCertifSoc = entite.NumeroCertifSoc;
			enr.sNumeroLabel = entite.NumeroLabel;
			enr.sNumeroLicenceEntSpec = entite.NumeroLicenceEntSpec;
			enr.sNumeroObjetSpec = entite.NumeroObjetSpec;
			enr.sStatutOrgSpec = entite.StatutOrgSpec;
			enr.sEmploiMulti = entite.EmploiMulti;
			enr.sEmployeurMulti = entite.EmployeurMulti;
			enr.sCodeMetier = entite.CodeMetier;
			enr.sPositionCc = entite.PositionCc;
			enr.sStatutApecita = entite.StatutApecita;
			enr.sPartielCotisPlein = entite.PartielCotisPlein;
			enr.sPourboire = entite.Pourboire;
			enr.sAtRegime = entite.AtRegime;
			enr.sAtRisque = entite.AtRisque;
			enr.rAtTaux = entite.AtTaux;
			enr.idLtEtabUtil = entite.EtablissementUtilId;
			enr.sFpComplPcs = entite.FpComplPcs;
			enr.sFpNature = entite.FpNature;
			enr.rFpTpsTvlRef = entite.FpTpsTvlRef;
			enr.rTxTvlTpsPart = entite.TxTvlTpsPart;
			enr.sFpCategService = entite.FpCategService;
			enr.sFpIndiceBrut = entite.FpIndiceBrut;
			enr.iFpIndiceMajore = entite.FpIndiceMajore;
			enr.rFpNbi = entite.FpNbi;
			enr.sFpIndiceBrutOri = entite.FpIndiceBrutOri;
			enr.sFpIndiceBrutCotisEmploiSup = entite.FpIndiceBrutCotisEmploiSup;
			enr.sFpAncEmployeur = entite.FpAncEmployeur;
			enr.sFpIndiceBrutOriAncEmployeur = entite.FpIndiceBrutOriAncEmployeur;
			enr.sFpIndiceBrutOriSpp = entite.FpIndiceBrutOriSpp;
			enr.sFpMaintTrtOriContratTit = entite.FpMaintTrtOriContratTit;
			enr.sFpTypeDetachement = entite.FpTypeDetachement;
			enr.sGenreNavigation = entite.GenreNavigation;
			enr.rIegTxServiceActif = entite.IegTxServiceActif;
			enr.sIegNiveauRemuneration = entite.IegNiveauRemuneration;
			enr.iIegEchelon = entite.IegEchelon;
			enr.sStatutBoeth = entite.StatutBoeth;
			enr.sComplDispoPolitPub = entite.ComplDispoPolitPub;
			enr.sDispoExtIndividuEtab = entite.DispoExtIndividuEtab;
			enr.iCatClassementFinale = entite.CatClassementFinale;
			enr.sIdCttEngagementMaritime = entite.IdCttEngagementMaritime;
			enr.sCollegeCnieg = entite.CollegeCnieg;
			enr.sAmenagementTpsTvlActPart = entite.AmenagementTpsTvlActPart;
			enr.dDateFin = entite.DateFin;
			enr.sMotifRupture = entite.MotifRupture;
			enr.dDateNotifRupture = entite.DateNotifRupture;
			enr.dDateSignRupture = entite.DateSignRupture;
			enr.dDateEngLicenc = entite.DateEngLicenc;
			enr.dDateDjtp = entite.DateDjtp;
			enr.bTransaction = entite.Transaction;
			enr.rNbMoisCsp = entite.NbMoisCsp;
			enr.rNbMoisPreavis = entite.NbMoisPreavis;
			enr.rIndemnPreavis = entite.IndemnPreavis;
			enr.sStatutPart = entite.StatutPart;
			enr.idSal = entite.SalarieId;
			enr.idEta = entite.EtablissementId;
			enr.idLt = entite.LieuTravailId;
			enr.bInclure = entite.Inclure;
			enr.sMaintienAffiliation = entite.MaintienAffiliation;
			enr.sModaliteFinUsage = entite.ModaliteFinUsage;
			enr.rSoldeCongesAcqNonPris = entite.SoldeCongesAcqNonPris;
			enr.sMoisDsnDerElemsDeclFctu = entite.MoisDsnDerElemsDeclFctu;
			enr.sFinessGeo = entite.FinessGeo;
			enr.sGrade = entite.Grade;
			enr.iFpIndiceCti = entite.FpIndiceCti;
			enr.sIIegCoeffHierarchique = entite.IIegCoeffHierarchique;
			enr.sRefusPropositionCdi = entite.RefusPropositionCdi;
			enr.idCt = entite.ContratId;
			enr.idDsn = entite.DsnId;
		}
		/// <summary>
		/// Reverse copy, Id included, so an entity built from a saved record carries its database
		/// id.
		/// </summary>
		private static void CopieEnrToEntite(BRIDATOEnrDeclaration_contrat enr, ref DeclarationContrat entite)
		{
			entite.Id = enr.idId;
			entite.DateDeb = enr.dDateDeb;
			entite.Emploi = enr.sEmploi;
			entite.DateFinPrev = enr.dDateFinPrev;
			entite.RegMaladie = enr.sRegMaladie;
			entite.MotifExcDsn = enr.sMotifExcDsn;
			entite.StatutEmploi = enr.sStatutEmploi;
			entite.AffAc = enr.sAffAc;
			entite.NumIntEmpl = enr.sNumIntEmpl;
			entite.TypeGestionAc = enr.sTypeGestionAc;
			entite.DateAdhAc = enr.dDateAdhAc;
			entite.DateDenAc = enr.dDateDenAc;
			entite.DateConvGestion = enr.dDateConvGestion;
			entite.NumConvGestion = enr.sNumConvGestion;
			entite.StatutConv = enr.sStatutConv;
			entite.StatutAgirc = enr.sStatutAgirc;
			entite.Pcs = enr.sPcs;
			entite.ComplPcs = enr.sComplPcs;
			entite.Nature = enr.sNature;
			entite.Intitule = enr.sIntitule;
			entite.Numero = enr.sNumero;
			entite.UniteTpsTvl = enr.sUniteTpsTvl;
			entite.TpsTvlRef = enr.rTpsTvlRef;
			entite.TpsTvl = enr.rTpsTvl;
			entite.Modalite = enr.sModalite;
			entite.AlsMos = enr.sAlsMos;
			entite.ConvColl = enr.sConvColl;
			entite.RegVieillesse = enr.sRegVieillesse;
			entite.MotifRecours = enr.sMotifRecours;
			entite.CaisseCp = enr.sCaisseCp;
			entite.DedForfait = enr.rDedForfait;
			entite.StatutEtr = enr.sStatutEtr;
			entite.RegMaladieDeleg = enr.sRegMaladieDeleg;
			entite.NumeroCertifSoc = enr.sNumeroCertifSoc;
			entite.NumeroLabel = enr.sNumeroLabel;
			entite.NumeroLicenceEntSpec = enr.sNumeroLicenceEntSpec;
			entite.NumeroObjetSpec = enr.sNumeroObjetSpec;
			entite.StatutOrgSpec = enr.sStatutOrgSpec;
			entite.EmploiMulti = enr.sEmploiMulti;
			entite.EmployeurMulti = enr.sEmployeurMulti;
			entite.CodeMetier = enr.sCodeMetier;
			entite.PositionCc = enr.sPositionCc;
			entite.StatutApecita = enr.sStatutApecita;
			entite.PartielCotisPlein = enr.sPartielCotisPlein;
			entite.Pourboire = enr.sPourboire;
			entite.AtRegime = enr.sAtRegime;
			entite.AtRisque = enr.sAtRisque;
			entite.AtTaux = enr.rAtTaux;
			entite.EtablissementUtilId = enr.idLtEtabUtil;
			entite.FpComplPcs = enr.sFpComplPcs;
			entite.FpNature = enr.sFpNature;
			entite.FpTpsTvlRef = enr.rFpTpsTvlRef;
			entite.TxTvlTpsPart = enr.rTxTvlTpsPart;
			entite.FpCategService = enr.sFpCategService;
			entite.FpIndiceBrut = enr.sFpIndiceBrut;
			entite.FpIndiceMajore = enr.iFpIndiceMajore;
			entite.FpNbi = enr.rFpNbi;
			entite.FpIndiceBrutOri = enr.sFpIndiceBrutOri;
			entite.FpIndiceBrutCotisEmploiSup = enr.sFpIndiceBrutCotisEmploiSup;
			entite.FpAncEmployeur = enr.sFpAncEmployeur;
			entite.FpIndiceBrutOriAncEmployeur = enr.sFpIndiceBrutOriAncEmployeur;
			entite.FpIndiceBrutOriSpp = enr.sFpIndiceBrutOriSpp;
			entite.FpMaintTrtOriContratTit = enr.sFpMaintTrtOriContratTit;
			entite.FpTypeDetachement = enr.sFpTypeDetachement;
			entite.GenreNavigation = enr.sGenreNavigation;
			entite.IegTxServiceActif = enr.rIegTxServiceActif;
			entite.IegNiveauRemuneration = enr.sIegNiveauRemuneration;
			entite.IegEchelon = enr.iIegEchelon;
			entite.StatutBoeth = enr.sStatutBoeth;
			entite.ComplDispoPolitPub = enr.sComplDispoPolitPub;
			entite.DispoExtIndividuEtab = enr.sDispoExtIndividuEtab;
			entite.CatClassementFinale = enr.iCatClassementFinale;
			entite.IdCttEngagementMaritime = enr.sIdCttEngagementMaritime;
			entite.CollegeCnieg = enr.sCollegeCnieg;
			entite.AmenagementTpsTvlActPart = enr.sAmenagementTpsTvlActPart;
			entite.DateFin = enr.dDateFin;
			entite.MotifRupture = enr.sMotifRupture;
			entite.DateNotifRupture = enr.dDateNotifRupture;
			entite.DateSignRupture = enr.dDateSignRupture;
			entite.DateEngLicenc = enr.dDateEngLicenc;
			entite.DateDjtp = enr.dDateDjtp;
			entite.Transaction = enr.bTransaction;
			entite.NbMoisCsp = enr.rNbMoisCsp;
			entite.NbMoisPreavis = enr.rNbMoisPreavis;
			entite.IndemnPreavis = enr.rIndemnPreavis;
			entite.StatutPart = enr.sStatutPart;
			entite.SalarieId = enr.idSal;
			entite.EtablissementId = enr.idEta;
			entite.LieuTravailId = enr.idLt;
			entite.Inclure = enr.bInclure;
			entite.MaintienAffiliation = enr.sMaintienAffiliation;
			entite.ModaliteFinUsage = enr.sModaliteFinUsage;
			entite.SoldeCongesAcqNonPris = enr.rSoldeCongesAcqNonPris;
			entite.MoisDsnDerElemsDeclFctu = enr.sMoisDsnDerElemsDeclFctu;
			entite.FinessGeo = enr.sFinessGeo;
			entite.Grade = enr.sGrade;
			entite.FpIndiceCti = enr.iFpIndiceCti;
			entite.IIegCoeffHierarchique = enr.sIIegCoeffHierarchique;
			entite.RefusPropositionCdi = enr.sRefusPropositionCdi;
			entite.ContratId = enr.idCt;
			entite.DsnId = enr.idDsn;
		}

		/// <summary>
		/// Resolves which record an entity maps to, using its Id and its (ContratId, DsnId) pair,
		/// which the checks treat as unique. Id &lt; 0 means insert or update by pair, Id == 0
		/// means strict insert, Id &gt; 0 means update of that id.
		/// </summary>
		public BRIDATOEnrDeclaration_contrat EntiteToEnr(DeclarationContrat entite)
		{
			// Null in, null out.
			if (entite == null) return null;

			BRIDATOEnrDeclaration_contrat enr;

			if (entite.Id < 0)
			{
				// Looks the pair up in the database through SelectUnEnregistrement(contratId,
				// dsnId), the same select path that fills enregistrements, and which throws if the
				// pair matches several rows.
				enr = SelectUnEnregistrementParIndex(entite, false);

				// Example: Id -1 with pair (5, 9) and an existing row 42 for (5, 9) yields row 42,
				// whose idId survives the copy; with no such row a new record with idId 0 is used.
				if (enr == null)
					enr = new BRIDATOEnrDeclaration_contrat { idId = 0 };
			}
			else if (entite.Id == 0)
			{
				enr = SelectUnEnregistrementParIndex(entite, false);

				// A strict insert must not collide with an existing pair; the exception stops the
				// conversion before any copy.
				if (enr != null)
					throw new Exception(string.Format("DeclarationContrat déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DeclarationContrat avec ces valeurs", GetDetailsEnr(enr)));

				// idId starts at 0, the same value CopieEntiteToEnr then writes from the entity.
				enr = new BRIDATOEnrDeclaration_contrat { idId = 0 };
			}
			else
			{
				// For an update the pair may exist only on the same row. Example: Id 42 with pair
				// (5, 9) passes if (5, 9) belongs to row 42 and throws if it belongs to row 17.
				enr = SelectUnEnregistrementParIndex(entite, false);

				if (enr != null)
				{
					if (enr.idId != entite.Id)
						throw new Exception(string.Format("DeclarationContrat déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DeclarationContrat avec ces valeurs", GetDetailsEnr(enr)));
				}
				else
				{
					// No row holds the pair, so the record is looked up by primary key; an Id that
					// matches nothing throws instead of creating a row.
					enr = SelectUnEnregistrement(entite.Id);

					if (enr == null)
						throw new Exception(string.Format("DeclarationContrat inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DeclarationContrat avec ces valeurs", GetDetailsEntite(entite)));
				}
			}

			// Copying happens only after all checks pass, so a rejected entity leaves the record
			// untouched.
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		/// <summary>
		/// Batch form with the same Id rules, but it loads the whole table once with recupAll and
		/// resolves every entity against the loaded records in memory instead of querying once per
		/// entity.
		/// </summary>
		public BRIDATOEnrDeclaration_contrat[] EntiteToEnr(IEnumerable<DeclarationContrat> entites)
		{
			this.recupAll();

			List<BRIDATOEnrDeclaration_contrat> enrs = new List<BRIDATOEnrDeclaration_contrat>();

			foreach (DeclarationContrat entite in entites)
			{
				// Null entries are skipped, so the result can be shorter than the input and
				// positions need not line up.
				if (entite == null) continue;

				BRIDATOEnrDeclaration_contrat enr;

				if (entite.Id < 0)
				{
					// enCache true: the pair is searched only among the records loaded by recupAll
					// above.
					enr = SelectUnEnregistrementParIndex(entite, true);

					if (enr == null)
						enr = new BRIDATOEnrDeclaration_contrat { idId = 0 };
				}
				else if (entite.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(entite, true);

					if (enr != null)
						throw new Exception(string.Format("DeclarationContrat déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DeclarationContrat avec ces valeurs", GetDetailsEnr(enr)));

					enr = new BRIDATOEnrDeclaration_contrat { idId = 0 };
				}
				else
				{
					enr = SelectUnEnregistrementParIndex(entite, true);

					if (enr != null)
					{
						if (enr.idId != entite.Id)
							throw new Exception(string.Format("DeclarationContrat déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DeclarationContrat avec ces valeurs", GetDetailsEnr(enr)));
					}
					else
					{
						// Primary-key lookup done in memory on the same loaded records.
						enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);

						if (enr == null)
							throw new Exception(string.Format("DeclarationContrat inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DeclarationContrat avec ces valeurs", GetDetailsEntite(entite)));
					}
				}

				CopieEntiteToEnr(entite, ref enr);
				enrs.Add(enr);
			}

			return enrs.ToArray();
		}

		/// <summary>
		/// Null in, null out; otherwise a new entity filled by CopieEnrToEntite.
		/// </summary>
		public static DeclarationContrat EnrToEntite(BRIDATOEnrDeclaration_contrat enr)
		{
			if (enr == null) return null;

			DeclarationContrat entite = new DeclarationContrat();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		public static DeclarationContrat[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_contrat> enrs)
		{
			List<DeclarationContrat> entites = new List<DeclarationContrat>();

			foreach (BRIDATOEnrDeclaration_contrat enr in enrs)
			{
				// A null record yields a null entry, keeping the output the same length and order
				// as the input.
				DeclarationContrat entite = null;

				if (enr != null)
				{
					entite = new DeclarationContrat();
					CopieEnrToEntite(enr, ref entite);
				}

				entites.Add(entite);
			}

			return entites.ToArray();
		}

		/// <summary>
		/// Rejects null first, resolves the record with EntiteToEnr (which can throw on a pair
		/// conflict or unknown Id), saves it through the base and returns a new entity built from
		/// the saved record.
		/// </summary>
		public DeclarationContrat SauvegardeEnregistrement(DeclarationContrat entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public DeclarationContrat[] SauvegardeEnregistrements(IEnumerable<DeclarationContrat> entites)
		{
			// The whole batch is converted before any save, so a conflict on any entity throws
			// before anything in the batch is written.
			var enrs = EntiteToEnr(entites);

			// Goes through the record overload above, so the returned entities are ordered by
			// idId.
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		/// <summary>
		/// Primary-key lookup through the base, converted to an entity or null.
		/// </summary>
		public DeclarationContrat SelectUneEntite(Object clePrimaire)
		{
			return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
		}

		public BRIDATOEnrDeclaration_contrat[] SelectEnrsParContratId(Int64 contratId)
		{
			// Filters on the column that ChampPourRequete gives for the idCt member, then returns
			// the selected records sorted by idId.
			this.SQLSelectEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idCt"), contratId), "", "");

			return enregistrements;
		}

		public BRIDATOEnrDeclaration_contrat[] SelectEnrsParContratId(IEnumerable<Int64> idsLies)
		{
			// Null or empty input returns an empty array without querying, which also avoids
			// building an empty IN list.
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrDeclaration_contrat[0];

			// Builds a list with a leading comma that Substring(1) strips. Example: ids 4 and 7
			// give ",4,7", then "4,7", and the condition "(<idCt column> IN (4,7))".
			string ids = "";
			foreach (Int64 id in idsLies)
				ids += "," + id.ToString();

			this.SQLSelectEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idCt"), ids.Substring(1)), "", "");

			return enregistrements;
		}

		public DeclarationContrat[] SelectEntitesParContratId(IEnumerable<Int64> idsLies)
		{
			return EnrsToEntites(SelectEnrsParContratId(idsLies));
		}
		
		public DeclarationContrat[] SelectEntitesParContratId(Int64 contratId)
		{
			return EnrsToEntites(SelectEnrsParContratId(contratId));
		}

		public BRIDATOEnrDeclaration_contrat[] SelectEnrsParDsnId(Int64 dsnId)
		{
			// Same single-id filter as SelectEnrsParContratId, on the idDsn column.
			this.SQLSelectEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idDsn"), dsnId), "", "");

			return enregistrements;
		}

		public BRIDATOEnrDeclaration_contrat[] SelectEnrsParDsnId(IEnumerable<Int64> idsLies)
		{
			// Same empty-input shortcut and IN-list building as the contract overload, on the
			// idDsn column.
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrDeclaration_contrat[0];

			string ids = "";
			foreach (Int64 id in idsLies)
				ids += "," + id.ToString();

			this.SQLSelectEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idDsn"), ids.Substring(1)), "", "");

			return enregistrements;
		}

		public DeclarationContrat[] SelectEntitesParDsnId(IEnumerable<Int64> idsLies)
		{
			return EnrsToEntites(SelectEnrsParDsnId(idsLies));
		}
		
		public DeclarationContrat[] SelectEntitesParDsnId(Int64 dsnId)
		{
			return EnrsToEntites(SelectEnrsParDsnId(dsnId));
		}

		public BRIDATOEnrDeclaration_contrat SelectUnEnregistrement(Int64 contratId, Int64 dsnId)
		{
		    // Both conditions must hold, so at most the rows of one contract within one dsnId are
		    // selected.
		    this.SQLSelectEnregistrements(String.Format("({0}={1}) AND ({2}={3})",
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idCt"), contratId,
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idDsn"), dsnId), "", "");

			// More than one match is an error; no match returns null through FirstOrDefault.
			if (enregistrements.Count() > 1) throw new Exception("plusieurs DeclarationContrat trouvé(e)s.");

			return enregistrements.FirstOrDefault();
		}

		public DeclarationContrat SelectUneEntite(Int64 contratId, Int64 dsnId)
		{
			return EnrToEntite(SelectUnEnregistrement(contratId, dsnId));
		}

		private BRIDATOEnrDeclaration_contrat SelectUnEnregistrementParIndex(DeclarationContrat entite, bool enCache)
		{
			// enCache false queries the database through the pair lookup above, including its
			// more-than-one check; enCache true searches only the records already loaded, which
			// the batch EntiteToEnr fills with recupAll.
			if (!enCache)
			return SelectUnEnregistrement(entite.ContratId, entite.DsnId);

			return enregistrements.FirstOrDefault(enr => (entite.ContratId == enr.idCt)&&(entite.DsnId == enr.idDsn));
		}

		/// <summary>
		/// Deletes rows in the four linked tables that refer to this declaration id; the delete
		/// overloads call it before removing the declaration rows, so no linked rows are left
		/// pointing at a removed id.
		/// </summary>
		private void SupprimerEnregistrementsLies(Int64 id)
		{
			TableAncienneteLiee.DeleteParDeclarationContratId(id);
			TablePenibiliteLiee.DeleteParDeclarationContratId(id);
			TableAffiliationPrevLiee.DeleteParDeclarationContratId(id);
			TableLigneServiceLiee.DeleteParDeclarationContratId(id);
		}


		/// <summary>
		/// Set form of the cascade, used when a delete hits several declarations.
		/// </summary>
		private void SupprimerEnregistrementsLies(IEnumerable<Int64> ids)
		{
			TableAncienneteLiee.DeleteParDeclarationContratId(ids);
			TablePenibiliteLiee.DeleteParDeclarationContratId(ids);
			TableAffiliationPrevLiee.DeleteParDeclarationContratId(ids);
			TableLigneServiceLiee.DeleteParDeclarationContratId(ids);
		}

		public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_contrat enregistrement)
		{
			// Cascade first, then the base delete of the record itself.
			SupprimerEnregistrementsLies(enregistrement.idId);
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(Object clePrimaire)
		{
			// An Int64 key is used directly as the id for the cascade; any other key type is
			// resolved to a record first, and if none is found no linked rows are touched.
			if (clePrimaire is Int64)
				SupprimerEnregistrementsLies((Int64)clePrimaire);
			else
			{
				BRIDATOEnrDeclaration_contrat enr = this.SelectUnEnregistrement(clePrimaire);
				if (enr!=null) SupprimerEnregistrementsLies(enr.idId);
			}

			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// Runs the same condition as a select first to learn which ids it hits; when it
			// matches nothing the cascade is skipped and only the base delete runs.
			if (this.SQLSelectEnregistrements(condition, "", "") > 0)
				SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));

			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_contrat[] enregistrements)
		{
			// Null or empty input counts as success with nothing deleted.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;

			SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement(DeclarationContrat entite)
		{
			// entite must not be null; only its Id is used.
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(Int64 id)
		{
			// Turns the id into an idId condition, so the delete goes through
			// DeleteEnregistrements(string) and cascades to the linked tables.
			return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idId"), id));
		}

		public bool DeleteParContratId(Int64 contratId)
		{
			// Deletes every declaration of one contract, cascading through
			// DeleteEnregistrements(string).
			return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idCt"), contratId));
		}

		public bool DeleteParContratId(IEnumerable<Int64> idsLies)
		{
			// Same empty-input shortcut as the select overloads, returning success without
			// deleting.
			if (idsLies == null || idsLies.Count() == 0)
				return true;

			// Same comma-list building as SelectEnrsParContratId; the delete cascades through
			// DeleteEnregistrements(string).
			string ids = "";
			foreach (Int64 id in idsLies)
				ids += "," + id.ToString();

			return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idCt"), ids.Substring(1)));
		}

		public bool DeleteParDsnId(Int64 dsnId)
		{
			// Deletes every declaration with this dsnId, with the same cascade.
			return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idDsn"), dsnId));
		}

		public bool DeleteParDsnId(IEnumerable<Int64> idsLies)
		{
			// Same empty-input shortcut and IN-list building as DeleteParContratId, on the idDsn
			// column.
			if (idsLies == null || idsLies.Count() == 0)
				return true;

			string ids = "";
			foreach (Int64 id in idsLies)
				ids += "," + id.ToString();

			return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_contrat), "idDsn"), ids.Substring(1)));
		}

		public string GetDetailsEntite(DeclarationContrat entite)
		{
			string strRes = "";

			return strRes;
		}
		
		public string GetDetailsEnr(BRIDATOEnrDeclaration_contrat enr)
		{
			string strRes = "";

			return strRes;
		}
	}
}

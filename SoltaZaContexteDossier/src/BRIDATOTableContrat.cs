/*
 * Converts contract entities (Contrat) to and from rows (BRIDATOEnrContrat) on top of the generic
 * BRIDATOTable base, which holds the loaded rows and runs the SQL. Entity-facing methods convert
 * the input, call the base save or select, and convert the result back. Selects by employee id or
 * workplace id build a condition, load the matching rows into the table, and return them sorted by
 * idId. Every delete override first removes the suspension rows tied to the affected contract ids,
 * through a lazily built suspension table on this table's connection, and then calls the base
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Contract table: converts between Contrat entities and BRIDATOEnrContrat rows, runs the
	/// selects by employee and workplace, and deletes linked suspension rows along with contracts.
	/// </summary>
	public class BRIDATOTableContrat : BRIDATOTable<BRIDATOEnrContrat>
	{
    /// <summary>
    /// Cached linked table used by SupprimerEnregistrementsLies. It is rebuilt by
    /// TableSuspensionTravailLiee whenever it is missing or holds another connection.
    /// </summary>
    private BRIDATOTableSuspension_travail tableSuspensionTravailLiee ;
    private BRIDATOTablePreavis tablePreavisLiee ;
		/// <summary>
		/// A call with only a connection binds to this constructor rather than the
		/// optional-parameter one, because C# prefers the candidate with no omitted arguments. Both
		/// pass false for the archive flag in that case.
		/// </summary>
		public BRIDATOTableContrat(BRIDATOBddCnx bddcnx)
			: base(bddcnx,false)
		{
		}

		public BRIDATOTableContrat(BRIDATOBddCnx bddcnx,bool barchive = false)
			: base(bddcnx,barchive)
		{
		}

		/// <summary>
		/// Tells the base class which record type this table holds.
		/// </summary>
		protected override Type getTypeEnregistrement() {return typeof(BRIDATOEnrContrat);} 

    private BRIDATOEnrContrat SelectUnEnregistrementParIndex(Contrat c, bool enCache)
    {
      return null;
    }
    private BRIDATOTableSuspension_travail TableSuspensionTravailLiee
    {
      get
      {
        // The cached table is replaced when this table's cnx has changed, so linked deletes run on
        // the same connection as the contract delete.
        if (tableSuspensionTravailLiee == null || tableSuspensionTravailLiee.getCnx() != cnx)
        {
          tableSuspensionTravailLiee = new BRIDATOTableSuspension_travail(cnx);
        }
        return tableSuspensionTravailLiee;
      }
    }
    private BRIDATOTablePreavis TablePreavisLiee
    {
      get
      {
        if (tablePreavisLiee == null || tablePreavisLiee.getCnx() != cnx)
        {
          tablePreavisLiee = new BRIDATOTablePreavis(cnx);
        }
        return tablePreavisLiee;
      }
    }
    /// <summary>
    /// Hides the base property with a copy ordered by idId. Code that reaches the rows through a
    /// BRIDATOTable&lt;BRIDATOEnrContrat&gt; reference still gets the base, unsorted array, because
    /// new hides the member instead of overriding it.
    /// </summary>
    public new BRIDATOEnrContrat[] enregistrements
    {
      get
      {
        return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
      }
    }
    /// <summary>
    /// Saves through the base, then re-sorts the returned rows by idId. Callers therefore get id
    /// order, not the order they passed in.
    /// </summary>
    public new virtual BRIDATOEnrContrat[] SauvegardeEnregistrements(BRIDATOEnrContrat[] enrs)
    {
      return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
    }
    BRIDATOEnrContrat[] RecupererTous()
    {
      // Loads every row into the table before the sorted view is read.
      this.recupAll();
      return this.enregistrements;
    }
    public Contrat[] RecupererToutesEntites()
    {
      return EnrsToEntites(RecupererTous());
    }
    /// <summary>
    /// Converts whatever rows are currently loaded, without querying. The result therefore depends
    /// on the last select or recupAll.
    /// </summary>
    public Contrat[] Entites
    {
      get
      {
        return EnrsToEntites(enregistrements);
      }
    }
    void CopieEntiteToEnr(Contrat entite, ref BRIDATOEnrContrat enr)
    {
      // Only a non-negative entity id is copied. A negative, virtual id leaves the record's idId
      // as prepared by EntiteToEnr, which is 0 for a new record or the id of a matched one.
      if (entite.Id >= 0) 	        enr.idId = entite.Id;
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
      // The three foreign keys (employee, workplace, location) are copied here. The select and
      // delete helpers below filter on idSal and idEta.
      enr.idSal = entite.SalarieId; 
      enr.idEta = entite.EtablissementId; 
      enr.idLt = entite.LieuTravailId; 
      enr.dDateDerniereModif = entite.DateDerniereModif; 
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
      enr.sMaintienAffiliation = entite.MaintienAffiliation; 
      enr.sModaliteFinUsage = entite.ModaliteFinUsage; 
      enr.rSoldeCongesAcqNonPris = entite.SoldeCongesAcqNonPris; 
      enr.sMoisDsnDerElemsDeclFctu = entite.MoisDsnDerElemsDeclFctu; 
      enr.sFinessGeo = entite.FinessGeo; 
      enr.sGrade = entite.Grade; 
      enr.iFpIndiceCti = entite.FpIndiceCti; 
      enr.sIIegCoeffHierarchique = entite.IIegCoeffHierarchique; 
      enr.sRefusPropositionCdi = entite.RefusPropositionCdi; 
    }
    static private void CopieEnrToEntite(BRIDATOEnrContrat enr, ref Contrat entite)
    {
        // The id is copied unconditionally, so an entity read back after a save carries the row's
        // real id.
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
        entite.DateDerniereModif = enr.dDateDerniereModif; 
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
        entite.MaintienAffiliation = enr.sMaintienAffiliation; 
        entite.ModaliteFinUsage = enr.sModaliteFinUsage; 
        entite.SoldeCongesAcqNonPris = enr.rSoldeCongesAcqNonPris; 
        entite.MoisDsnDerElemsDeclFctu = enr.sMoisDsnDerElemsDeclFctu; 
        entite.FinessGeo = enr.sFinessGeo; 
        entite.Grade = enr.sGrade; 
        entite.FpIndiceCti = enr.iFpIndiceCti; 
        entite.IIegCoeffHierarchique = enr.sIIegCoeffHierarchique; 
        entite.RefusPropositionCdi = enr.sRefusPropositionCdi; 
    }
    /// <summary>
    /// Chooses the target record from the sign of entite.Id and then overwrites its fields from the
    /// entity. A null entity gives null. A negative id reuses the record matched by index, or else
    /// builds a new record with id 0. Id 0 throws if the index finds a record, and otherwise builds
    /// a new one. A positive id must match the indexed record's id, or it must exist by primary
    /// key.
    /// </summary>
    public BRIDATOEnrContrat EntiteToEnr(Contrat entite)
		{
      if (entite == null)
      {
        return null;
      }
      BRIDATOEnrContrat enr;
      // Example: Id = -5 with no indexed match gives a new record with idId 0. CopieEntiteToEnr
      // then leaves that 0 in place, so the base save treats it as a new row.
      if (entite.Id < 0) // cas des entités virtuelles
      {
        // Existe-t-il déjà un enr idem : si oui on le renvoie, sinon on prend id 0
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr == null)
        {
          enr = new BRIDATOEnrContrat(){ idId = 0 }; 
        }

      }
      else if (entite.Id == 0) // cas des entités réelles sans id de table
      {
        // Existe-t-il déjà un enr idem : si oui on envoie une exception car on ne veut pas re-créer un doublon, sinon on prend id 0
        enr = SelectUnEnregistrementParIndex(entite, false);
        // A real entity without an id must not collide with an existing row, since saving it would
        // create a duplicate.
        if (enr != null)
        {
          throw new Exception(string.Format(
           "Contrat déjà existant(e) {0}{1}" +
           "Impossible de créer un(e) Contrat avec ces valeurs", GetDetailsEnr(enr), System.Environment.NewLine));
        }
        enr = new BRIDATOEnrContrat(){ idId = 0 }; 
      }
      else // entités réelles ayant un id de table 
      {
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr != null)
        {
          // The index found a row belonging to another id. Example: entity 12 whose index values
          // match row 7 throws instead of overwriting row 7.
          if (enr.idId != entite.Id)
          {
            throw new Exception(string.Format(
            "Contrat déjà existant(e) {0}{1}" +
            "Impossible de créer un(e) Contrat avec ces valeurs", GetDetailsEnr(enr), System.Environment.NewLine));
          }
        }
        else
        {
          // No index match, so the row is fetched by primary key. A missing row means the entity
          // refers to an id not in the table, and the method throws.
          enr = SelectUnEnregistrement(entite.Id);
          if (enr == null)
          {
            throw new Exception(string.Format(
            "Contrat inexistant(e) {0}{1}" +
            "Impossible de créer un(e) Contrat avec ces valeurs", GetDetailsEntite(entite), System.Environment.NewLine));
          }
        }
      }
      CopieEntiteToEnr(entite, ref enr);
      return enr;
    }
    /// <summary>
    /// Batch form of EntiteToEnr with the same per-id rules. Null entities are skipped, so the
    /// result can be shorter than the input. The first exception stops the whole conversion, and no
    /// records are returned.
    /// </summary>
    public BRIDATOEnrContrat[] EntiteToEnr(IEnumerable<Contrat> entites)
		{
      // Loads every row first, and index lookups are then made with enCache set to true for each
      // entity in the loop.
      this.recupAll();
	  
      List<BRIDATOEnrContrat> enrs = new List<BRIDATOEnrContrat>();
      foreach (Contrat entite in entites)
      {
        if (entite != null)
        {
          BRIDATOEnrContrat enr;
          if (entite.Id < 0) // cas des entités virtuelles
          {
            // Existe-t-il déjà un enr idem : si oui on le renvoie, sinon on prend id 0
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr == null)
            {
              enr = new BRIDATOEnrContrat(){ idId = 0 }; 
            }

          }
          else if (entite.Id == 0) // cas des entités réelles sans id de table
          {
            // Existe-t-il déjà un enr idem : si oui on envoie une exception car on ne veut pas re-créer un doublon, sinon on prend id 0
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr != null)
            {
              throw new Exception(string.Format(
              "Contrat déjà existant(e) {0}{1}" +
              "Impossible de créer un(e) Contrat avec ces valeurs", GetDetailsEnr(enr), System.Environment.NewLine));
            }
            enr = new BRIDATOEnrContrat(){ idId = 0 }; 
          }
          else // entités réelles ayant un id de table 
          {
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr != null)
            {
              if (enr.idId != entite.Id)
              {
                throw new Exception(string.Format(
                "Contrat déjà existant(e) {0}{1}" +
                "Impossible de créer un(e) Contrat avec ces valeurs", GetDetailsEnr(enr), System.Environment.NewLine));
              }
            }
            else
            {
              enr = SelectUnEnregistrement(entite.Id);
              if (enr == null)
              {
                throw new Exception(string.Format(
                "Contrat inexistant(e) {0}{1}" +
                "Impossible de créer un(e) Contrat avec ces valeurs", GetDetailsEntite(entite), System.Environment.NewLine));
              }
            }
          }
          CopieEntiteToEnr(entite, ref enr);
          enrs.Add(enr);
        }
      }
      return enrs.ToArray();
    }
    /// <summary>
    /// Static, so the entity side can be built from a record without a table instance. A null
    /// record gives a null entity.
    /// </summary>
    static public Contrat EnrToEntite(BRIDATOEnrContrat enr)
		{
      if (enr == null)
      {
        return null;
      }
      Contrat entite = new Contrat();
      CopieEnrToEntite(enr, ref entite);
      return entite;
    }
    /// <summary>
    /// Keeps nulls in place, so the output has the same length and order as the input. Example:
    /// [r1, null, r3] becomes [c1, null, c3].
    /// </summary>
    static public Contrat[] EnrsToEntites(IEnumerable<BRIDATOEnrContrat> enrs)
		{
      List<Contrat> entites = new List<Contrat>();
      foreach (BRIDATOEnrContrat enr in enrs)
      {
        Contrat entite = null;
        if (enr == null)
        {
          entite = null;
        }
        else
        {
          entite = new Contrat();
          CopieEnrToEntite(enr, ref entite);
        }
          entites.Add(entite);
      }
      
      return entites.ToArray();
    }
    /// <summary>
    /// Round trip: entity to record, base save of the single record, and back to an entity. The
    /// returned entity carries the saved row's id, and the argument's id is not updated. A null
    /// argument throws before any conversion.
    /// </summary>
    public Contrat SauvegardeEnregistrement(Contrat entite)
    {
      if (entite == null)
      {
        throw new Exception("Impossible de sauvegarder une entité nulle.");
      }
      return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
    }
    /// <summary>
    /// Any null entities are dropped by EntiteToEnr, and the result comes back through the sorting
    /// SauvegardeEnregistrements, so its order is by idId. It cannot be matched to the input by
    /// position.
    /// </summary>
    public Contrat[] SauvegardeEnregistrements(IEnumerable<Contrat> entites)
    {
      BRIDATOEnrContrat[] enrs = EntiteToEnr(entites);
      return EnrsToEntites(SauvegardeEnregistrements(enrs));
    }
    public Contrat SelectUneEntite(object clePrimaire)
    {
      // A key with no row gives null, through EnrToEntite.
      return EnrToEntite(SelectUnEnregistrement(clePrimaire));
    }
    public BRIDATOEnrContrat[] SelectEnrsParSalarieId(long salarieId)
    {
      // Builds a condition such as (column=42) from the column text that ChampPourRequete returns
      // for idSal. It loads the matches and returns them through the sorted enregistrements
      // property.
      this.SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrContrat).ChampPourRequete("idSal"), salarieId), "", "");
      return enregistrements;
    }
    public BRIDATOEnrContrat[] SelectEnrsParSalarieId(IEnumerable<long> idsLies)
    {
      // An empty or null id list returns an empty array without querying. This also keeps the
      // Substring below from running on an empty string.
      if (idsLies == null || idsLies.Count() == 0)
      {
        return new BRIDATOEnrContrat[]{};
      }
      string ids = "";
      foreach (long id in idsLies)
      { ids += "," + id; }
      // The loop builds a leading comma that Substring(1) removes. Example: ids {3, 7} give
      // ",3,7", then "3,7", and the condition (column IN (3,7)).
      this.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrContrat).ChampPourRequete("idSal"), ids.Substring(1)),"", "");
      return enregistrements;
    }
    public Contrat[] SelectEntitesParSalarieId(IEnumerable<long> idsLies)
    {
      return EnrsToEntites(SelectEnrsParSalarieId(idsLies));
    }
    public Contrat[] SelectEntitesParSalarieId(long salarieId)
    {
      return EnrsToEntites(SelectEnrsParSalarieId(salarieId));
    }
    public BRIDATOEnrContrat[] SelectEnrsParEtablissementId(long etablissementId)
    {
      // Same pattern as the employee select, filtering on idEta.
      this.SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrContrat).ChampPourRequete("idEta"), etablissementId), "", "");
      return enregistrements;
    }
    public BRIDATOEnrContrat[] SelectEnrsParEtablissementId(IEnumerable<long> idsLies)
    {
      if (idsLies == null || idsLies.Count() == 0)
      {
        return new BRIDATOEnrContrat[]{};
      }
      string ids = "";
      foreach (long id in idsLies)
      { ids += "," + id; }
      // Same list building and leading-comma trim as the employee IN select.
      this.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrContrat).ChampPourRequete("idEta"), ids.Substring(1)),"", "");
      return enregistrements;
    }
    public Contrat[] SelectEntitesParEtablissementId(IEnumerable<long> idsLies)
    {
      return EnrsToEntites(SelectEnrsParEtablissementId(idsLies));
    }
    public Contrat[] SelectEntitesParEtablissementId(long etablissementId)
    {
      return EnrsToEntites(SelectEnrsParEtablissementId(etablissementId));
    }
    /// <summary>
    /// Removes the suspension rows of one contract before the contract row itself is deleted.
    /// </summary>
    void SupprimerEnregistrementsLies(long id)
    {
      TableSuspensionTravailLiee.DeleteParContratId(id);
    }
    void SupprimerEnregistrementsLies(IEnumerable<long> ids)
    {
      TableSuspensionTravailLiee.DeleteParContratId(ids);
    }     
    public override bool DeleteEnregistrement(BRIDATOEnrContrat enregistrement)
    {
      // Linked rows are deleted first, and this happens even when the base delete then returns
      // false.
      SupprimerEnregistrementsLies(enregistrement.idId);
      return base.DeleteEnregistrement(enregistrement);
    }
    public override bool DeleteEnregistrement(object clePrimaire)
    {
      // A boxed long is taken directly as the contract id. Any other key type is resolved through
      // SelectUnEnregistrement to get idId, and when no row is found no linked rows are deleted.
      if (clePrimaire is Int64)
      {
        SupprimerEnregistrementsLies((long)clePrimaire);
      }
      else
      {
        BRIDATOEnrContrat enregistrement = SelectUnEnregistrement(clePrimaire);
        if (enregistrement != null)
        {
          SupprimerEnregistrementsLies(enregistrement.idId);
        }
      }
      return base.DeleteEnregistrement(clePrimaire);
    }   
    public override bool DeleteEnregistrements(string condition)
    {
      // Runs the same condition as a select first, so the affected contract ids are known before
      // the rows disappear. With zero matches, linked rows are left untouched, and the base delete
      // still runs.
      if (this.SQLSelectEnregistrements(condition, "", "") > 0)
      {
        SupprimerEnregistrementsLies(enregistrements.Select(e=>e.idId));
      }
      return base.DeleteEnregistrements(condition);
    }
    public override bool DeleteEnregistrements(BRIDATOEnrContrat[] enregistrements)
    {
      // A null or empty array counts as success, and nothing is deleted.
      if (enregistrements == null || enregistrements.Count() == 0)
      {
        return true;
      }
      SupprimerEnregistrementsLies(enregistrements.Select(e=>e.idId));
      return base.DeleteEnregistrements(enregistrements);
    }
    public bool DeleteEnregistrement(Contrat entite)
    {
      // Binds to the Int64 overload below, so the delete goes through the condition path and its
      // linked-row cleanup. A null entity throws when Id is read.
      return DeleteEnregistrement(entite.Id);
    }

    public bool DeleteEnregistrement(Int64 id)
    {
      // Deletes by primary key written as a condition, so the selection in
      // DeleteEnregistrements(string) collects the id for the suspension cleanup.
      return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrContrat).ChampPourRequete("idId"), id));
    }

    public bool DeleteParSalarieId(Int64 salarieId)
    {
      // Deletes every contract of one employee, along with their suspensions, through the
      // condition path.
      return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrContrat).ChampPourRequete("idSal"), salarieId));
    }
    public bool DeleteParSalarieId(IEnumerable<Int64> idsLies)
    {
      // Empty or null lists return true without building a condition.
      if (idsLies == null || idsLies.Count() == 0)
      {
        return true;
      }
      string ids = "";
      foreach (long id in idsLies)
      { ids += "," + id; }
      // Same comma-joined IN list as the employee select. Example: {4, 9} gives (column IN (4,9)).
      return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrContrat).ChampPourRequete("idSal"), ids.Substring(1)));
    }

    public bool DeleteParEtablissementId(Int64 etablissementId)
    {
      // Workplace variant, filtering on idEta.
      return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrContrat).ChampPourRequete("idEta"), etablissementId));
    }
    public bool DeleteParEtablissementId(IEnumerable<Int64> idsLies)
    {
      if (idsLies == null || idsLies.Count() == 0)
      {
        return true;
      }
      string ids = "";
      foreach (long id in idsLies)
      { ids += "," + id; }
      // Workplace IN delete. Example: {2} gives (column IN (2)), and the single id needs no
      // trimming beyond its leading comma.
      return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrContrat).ChampPourRequete("idEta"), ids.Substring(1)));
    }

    /// <summary>
    /// Its result is placed into the "inexistant" exception message built in EntiteToEnr.
    /// </summary>
    public string GetDetailsEntite(Contrat entite)
    {
        return "";
    }
    /// <summary>
    /// Its result is placed into the "déjà existant" exception messages built in EntiteToEnr.
    /// </summary>
    public string GetDetailsEnr(BRIDATOEnrContrat enr)
    {
        return "";
    }
	}
}

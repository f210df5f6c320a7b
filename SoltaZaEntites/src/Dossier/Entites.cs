/*
 * Declares the property contracts for a set of declaration records, each a plain bag of get/set
 * properties with no behavior. Records point at one another only through long ...Id properties,
 * never through object references. IDsn is the root that many IDeclaration... interfaces name by
 * DsnId, and each of those also names its source record by ids such as ContratId, SalarieId or
 * ArretTravailId. Amount rows hang off a VersementId, and contribution rows hang off
 * DeclarationContratCaisseId or BaseAssujettieId. Dates are strings throughout, so comparing or
 * ordering them depends on the format that implementations write.
 */
using Bridato.UtilsDivers;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;


namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Holds a contract's fields as plain properties. IDeclarationContrat repeats almost all of
    /// them, so a name-based copy between the two carries only the members both declare.
    /// </summary>
    public interface IContrat
	{
		long Id { get; set; }
		 string DateDeb { get; set; }
		 string Emploi { get; set; }
		 string DateFinPrev { get; set; }
		 string RegMaladie { get; set; }
		 string MotifExcDsn { get; set; }
		 string StatutEmploi { get; set; }
		 string AffAc { get; set; }
		 string NumIntEmpl { get; set; }
		 string TypeGestionAc { get; set; }
		 string DateAdhAc { get; set; }
		 string DateDenAc { get; set; }
		 string DateConvGestion { get; set; }
		 string NumConvGestion { get; set; }
		 string StatutConv { get; set; }
		 string StatutAgirc { get; set; }
		 string Pcs { get; set; }
		 string ComplPcs { get; set; }
		 string Nature { get; set; }
		 string Intitule { get; set; }
		 string Numero { get; set; }
		 string UniteTpsTvl { get; set; }
		 /// <summary>
		 /// Working-time values are doubles here, while IDeclarationModifContrat has TpsTvlStr and
		 /// TpsTvlRefStr as strings. Moving values between them needs a parse or a format, and both
		 /// depend on the culture used.
		 /// </summary>
		 double TpsTvlRef { get; set; }
		 double TpsTvl { get; set; }
		 string Modalite { get; set; }
		 string AlsMos { get; set; }
		 string ConvColl { get; set; }
		 string RegVieillesse { get; set; }
		 string MotifRecours { get; set; }
		 string CaisseCp { get; set; }
		 double DedForfait { get; set; }
		 string StatutEtr { get; set; }
		 string FpComplPcs { get; set; }
		 string FpNature { get; set; }
		 double FpTpsTvlRef { get; set; }
		 double TxTvlTpsPart { get; set; }
		 string FpCategService { get; set; }
		 string FpIndiceBrut { get; set; }
		 int FpIndiceMajore { get; set; }
		 double FpNbi { get; set; }
		 string FpIndiceBrutOri { get; set; }
		 string FpIndiceBrutCotisEmploiSup { get; set; }
		 string FpAncEmployeur { get; set; }
		 string FpIndiceBrutOriAncEmployeur { get; set; }
		 string FpIndiceBrutOriSpp { get; set; }
		 string FpMaintTrtOriContratTit { get; set; }
		 string FpTypeDetachement { get; set; }
		 string GenreNavigation { get; set; }
		 double IegTxServiceActif { get; set; }
		 string IegNiveauRemuneration { get; set; }
		 int IegEchelon { get; set; }
		 string StatutBoeth { get; set; }
		 string ComplDispoPolitPub { get; set; }
		 string DispoExtIndividuEtab { get; set; }
		 int CatClassementFinale { get; set; }
		 string IdCttEngagementMaritime { get; set; }
		 string CollegeCnieg { get; set; }
		 string AmenagementTpsTvlActPart { get; set; }
		 string DateFin { get; set; }
		 string MotifRupture { get; set; }
		 string DateNotifRupture { get; set; }
		 string DateSignRupture { get; set; }
		 string DateEngLicenc { get; set; }
		 string DateDjtp { get; set; }
		 bool Transaction { get; set; }
		 double NbMoisCsp { get; set; }
		 double NbMoisPreavis { get; set; }
		 double IndemnPreavis { get; set; }
		 string StatutPart { get; set; }
		 /// <summary>
		 /// These ids are non-nullable longs, so a contract cannot leave its employee,
		 /// establishment or work place null. Any "not set" marker is a value that implementations
		 /// choose.
		 /// </summary>
		 long SalarieId { get; set; }
		 long EtablissementId { get; set; }
		 long LieuTravailId { get; set; }
		 /// <summary>
		 /// IDeclarationContrat has no member of this name, so a name-based copy into a declaration
		 /// contract drops it.
		 /// </summary>
		 string DateDerniereModif { get; set; }
		 string RegMaladieDeleg { get; set; }
		 string NumeroCertifSoc { get; set; }
		 string NumeroLabel { get; set; }
		 string NumeroLicenceEntSpec { get; set; }
		 string NumeroObjetSpec { get; set; }
		 string StatutOrgSpec { get; set; }
		 string EmploiMulti { get; set; }
		 string EmployeurMulti { get; set; }
		 string CodeMetier { get; set; }
		 string PositionCc { get; set; }
		 string StatutApecita { get; set; }
		 string PartielCotisPlein { get; set; }
		 string Pourboire { get; set; }
		 string AtRegime { get; set; }
		 string AtRisque { get; set; }
		 double AtTaux { get; set; }
		 long EtablissementUtilId { get; set; }
		 string MaintienAffiliation { get; set; }
		 string ModaliteFinUsage { get; set; }
		 /// <summary>
		 /// Kept as a string, unlike the double fields above, so any arithmetic on it has to parse
		 /// it first and cope with empty text.
		 /// </summary>
		 string SoldeCongesAcqNonPrisStr { get; set; }
		 string MoisDsnDerElemsDeclFctu { get; set; }
		 string FinessGeo { get; set; }
		 string Grade { get; set; }
		 int FpIndiceCti { get; set; }
		 string IIegCoeffHierarchique { get; set; }
		 string RefusPropositionCdi { get; set; }
	}

    /// <summary>
    /// Reference, Entite and TypePop reappear with the same types on IDeclarationContratCaisse,
    /// which points back here through ContratCaisseId.
    /// </summary>
    public interface IContratCaisse
	{
		long Id { get; set; }
		 string PeriodicitePaiment { get; set; }
		 string Libelle { get; set; }
		 long EtablissementId { get; set; }
		 long CaisseId { get; set; }
		 string Reference { get; set; }
		 string Entite { get; set; }
		 string TypePop { get; set; }
	}

    /// <summary>
    /// Tied to one declaration by DsnId. Bic and Iban are unchecked strings, so any format check
    /// has to happen where the values are set or read.
    /// </summary>
    public interface ICoordsBancairesSpec
	{
		long Id { get; set; }
		 long DsnId { get; set; }
		 string TypeUsage { get; set; }
		 string Bic { get; set; }
		 string Iban { get; set; }
	}

    public interface ICotisationAgregee
	{
		long Id { get; set; }
		 string Insee { get; set; }
		 /// <summary>
		 /// Each amount exists twice, as a double ...MontantCalc and a string ...MontantSaisi.
		 /// Nothing here keeps the two in step or says which one a consumer should prefer.
		 /// </summary>
		 double AssMontantCalc { get; set; }
		 string AssMontantSaisi { get; set; }
		 double CotMontantCalc { get; set; }
		 string CotMontantSaisi { get; set; }
		 string AssQual { get; set; }
		 string Code { get; set; }
		 double CotTaux { get; set; }
		 long BordereauCotisationId { get; set; }
		 int Ordre { get; set; }
		 double TauxDeclare { get; set; }
		 string IdCrmReg { get; set; }
	}

    /// <summary>
    /// Hangs off IDeclarationContratCaisse by DeclarationContratCaisseId. Exclure travels with each
    /// row, so every consumer that totals these rows has to test it itself.
    /// </summary>
    public interface ICotisationEtablissement
	{
		long Id { get; set; }
		 bool Exclure { get; set; }
		 double MontantCalc { get; set; }
		 string MontantSaisi { get; set; }
		 long DeclarationContratCaisseId { get; set; }
		 string Code { get; set; }
		 string DateDebRatt { get; set; }
		 string DateFinRatt { get; set; }
		 string IdCrmReg { get; set; }
	}

    /// <summary>
    /// Names two parents at once, BaseAssujettieId and DeclarationContratCaisseId. Deleting either
    /// parent leaves rows that point at a missing id unless both links are handled.
    /// </summary>
    public interface ICotisationProportionnelle
	{
		long Id { get; set; }
		 double AssMontantCalc { get; set; }
		 string AssMontantSaisi { get; set; }
		 double CotMontantCalc { get; set; }
		 string CotMontantSaisi { get; set; }
		 string Insee { get; set; }
		 bool Exclure { get; set; }
		 /// <summary>
		 /// The rate follows the same pattern as the amounts: a double TxCotCalc beside a string
		 /// TxCotSaisi.
		 /// </summary>
		 double TxCotCalc { get; set; }
		 string TxCotSaisi { get; set; }
		 string Code { get; set; }
		 long BaseAssujettieId { get; set; }
		 long DeclarationContratCaisseId { get; set; }
		 string IdCrmReg { get; set; }
	}

    /// <summary>
    /// Shares BaseAssujettieId with ICotisationProportionnelle, so both kinds of row can be
    /// gathered from one parent id.
    /// </summary>
    public interface ICpltBaseAssujettie
	{
		long Id { get; set; }
		 double MontantCalc { get; set; }
		 string MontantSaisi { get; set; }
		 bool Exclure { get; set; }
		 string TypeCba { get; set; }
		 long BaseAssujettieId { get; set; }
		 string IdCrmReg { get; set; }
	}

    /// <summary>
    /// Tied to a declaration by DsnId. NbBoeth is a double, so fractional counts are representable.
    /// </summary>
    public interface ICpltOeth
	{
		long Id { get; set; }
		 long DsnId { get; set; }
		 string AccordOeth { get; set; }
		 string TypeBoeth { get; set; }
		 double NbBoeth { get; set; }
		 int MilRattache { get; set; }
	}

    /// <summary>
    /// Carries SalarieId and ArretTravailId alongside DsnId. The same ArretTravailId can therefore
    /// appear on several rows, one for each declaration that reports it.
    /// </summary>
    public interface IDeclarationArretTravail
	{
		long Id { get; set; }
		 string MotifDeb { get; set; }
		 string DateFinPrev { get; set; }
		 bool Subrogation { get; set; }
		 string DateDebSub { get; set; }
		 string DateFinSub { get; set; }
		 string DateFin { get; set; }
		 string MotifFin { get; set; }
		 string DateAccident { get; set; }
		 string DateDjtp { get; set; }
		 long BanqueId { get; set; }
		 string SiretCent { get; set; }
		 long SalarieId { get; set; }
		 long DsnId { get; set; }
		 long ArretTravailId { get; set; }
	}

    /// <summary>
    /// Pairs a CaisseId with one declaration through DsnId. It is the parent that
    /// IDeclarationContratCaisse names by DeclarationCaisseId.
    /// </summary>
    public interface IDeclarationCaisse
	{
		long Id { get; set; }
		 string Libelle { get; set; }
		 string TypeCaisse { get; set; }
		 long CaisseId { get; set; }
		 long DsnId { get; set; }
		 string OpsId { get; set; }
		 string Delegataire { get; set; }
	}

    /// <summary>
    /// Per-declaration copy of a contract that mirrors IContrat's fields. It adds ContratId and
    /// DsnId, which tie the copy to its source contract and to one declaration, plus the Inclure
    /// flag, and it has no DateDerniereModif.
    /// </summary>
    public interface IDeclarationContrat
	{
		 long Id { get; set; }
		 string DateDeb { get; set; }
		 string Emploi { get; set; }
		 string DateFinPrev { get; set; }
		 string RegMaladie { get; set; }
		 string MotifExcDsn { get; set; }
		 string StatutEmploi { get; set; }
		 string AffAc { get; set; }
		 string NumIntEmpl { get; set; }
		 string TypeGestionAc { get; set; }
		 string DateAdhAc { get; set; }
		 string DateDenAc { get; set; }
		 string DateConvGestion { get; set; }
		 string NumConvGestion { get; set; }
		 string StatutConv { get; set; }
		 string StatutAgirc { get; set; }
		 string Pcs { get; set; }
		 string ComplPcs { get; set; }
		 string Nature { get; set; }
		 string Intitule { get; set; }
		 string Numero { get; set; }
		 string UniteTpsTvl { get; set; }
		 double TpsTvlRef { get; set; }
		 double TpsTvl { get; set; }
		 string Modalite { get; set; }
		 string AlsMos { get; set; }
		 string ConvColl { get; set; }
		 string RegVieillesse { get; set; }
		 string MotifRecours { get; set; }
		 string CaisseCp { get; set; }
		 double DedForfait { get; set; }
		 string StatutEtr { get; set; }
		 string RegMaladieDeleg { get; set; }
		 string NumeroCertifSoc { get; set; }
		 string NumeroLabel { get; set; }
		 string NumeroLicenceEntSpec { get; set; }
		 string NumeroObjetSpec { get; set; }
		 string StatutOrgSpec { get; set; }
		 string EmploiMulti { get; set; }
		 string EmployeurMulti { get; set; }
		 string CodeMetier { get; set; }
		 string PositionCc { get; set; }
		 string StatutApecita { get; set; }
		 string PartielCotisPlein { get; set; }
		 string Pourboire { get; set; }
		 string AtRegime { get; set; }
		 string AtRisque { get; set; }
		 double AtTaux { get; set; }
		 long EtablissementUtilId { get; set; }

		 string FpComplPcs { get; set; }
		 string FpNature { get; set; }
		 double FpTpsTvlRef { get; set; }
		 double TxTvlTpsPart { get; set; }
		 string FpCategService { get; set; }
		 string FpIndiceBrut { get; set; }
		 int FpIndiceMajore { get; set; }
		 double FpNbi { get; set; }
		 string FpIndiceBrutOri { get; set; }
		 string FpIndiceBrutCotisEmploiSup { get; set; }
		 string FpAncEmployeur { get; set; }
		 string FpIndiceBrutOriAncEmployeur { get; set; }
		 string FpIndiceBrutOriSpp { get; set; }
		 string FpMaintTrtOriContratTit { get; set; }
		 string FpTypeDetachement { get; set; }

		 string GenreNavigation { get; set; }
		 double IegTxServiceActif { get; set; }
		 string IegNiveauRemuneration { get; set; }
		 int IegEchelon { get; set; }

		 string StatutBoeth { get; set; }
		 string ComplDispoPolitPub { get; set; }
		 string DispoExtIndividuEtab { get; set; }
		 int CatClassementFinale { get; set; }
		 string IdCttEngagementMaritime { get; set; }
		 string CollegeCnieg { get; set; }
		 string AmenagementTpsTvlActPart { get; set; }
		 string DateFin { get; set; }
		 string MotifRupture { get; set; }
		 string DateNotifRupture { get; set; }
		 string DateSignRupture { get; set; }
		 string DateEngLicenc { get; set; }
		 string DateDjtp { get; set; }
		 bool Transaction { get; set; }
		 double NbMoisCsp { get; set; }
		 double NbMoisPreavis { get; set; }
		 double IndemnPreavis { get; set; }
		 string StatutPart { get; set; }


		 long SalarieId { get; set; }
		 long EtablissementId { get; set; }
		 long LieuTravailId { get; set; }


		bool Inclure { get; set; }
		 string MaintienAffiliation { get; set; }
		 string ModaliteFinUsage { get; set; }
		 string SoldeCongesAcqNonPrisStr { get; set; }
		 string MoisDsnDerElemsDeclFctu { get; set; }
		 string FinessGeo { get; set; }
		 string Grade { get; set; }
		 int FpIndiceCti { get; set; }
		 string IIegCoeffHierarchique { get; set; }

		 string RefusPropositionCdi { get; set; }

		 long ContratId { get; set; }
		 long DsnId { get; set; }
	}

    /// <summary>
    /// Joins a declaration-level fund row (DeclarationCaisseId) to a contract-fund definition
    /// (ContratCaisseId). ICotisationEtablissement and ICotisationProportionnelle name it through
    /// DeclarationContratCaisseId.
    /// </summary>
    public interface IDeclarationContratCaisse
	{
		long Id { get; set; }
		 string IdTech { get; set; }
		 string PersonnelCouvert { get; set; }
		 string PeriodicitePaiement { get; set; }
		 long ContratCaisseId { get; set; }
		 string Oldlibelle { get; set; }
		 long DeclarationCaisseId { get; set; }

		string Reference { get; set; }
		string Entite { get; set; }
		string TypePop { get; set; }
	}

    public interface IDeclarationDestinataire
	{
		long Id { get; set; }
		 string Code { get; set; }
		 long DsnId { get; set; }
	}

    /// <summary>
    /// ComVisible(false) keeps this interface out of COM type export even if the assembly is
    /// COM-visible. No other interface here carries the attribute.
    /// </summary>
    [ComVisible(false)]
    public interface IDeclarationModifContrat
	{
		long Id { get; set; }
		string StatutConv { get; set; }
		string StatutAgirc { get; set; }
		string Nature { get; set; }
		string Intitule { get; set; }
		string UniteTpsTvl { get; set; }
		/// <summary>
		/// All members except Id, LieuTravailId, ContratId and DsnId are strings, including the
		/// Str-suffixed numeric-looking ones. A consumer has to parse them and handle empty or null
		/// text itself.
		/// </summary>
		string TpsTvlStr { get; set; }
		string Modalite { get; set; }
		string AlsMos { get; set; }
		string ConvColl { get; set; }
		string Numero { get; set; }

		string MotifRecours { get; set; }
		string DedForfaitStr { get; set; }
		string StatutEtr { get; set; }
		string Pcs { get; set; }
		string ComplPcs { get; set; }
		string DateDebCt { get; set; }
		string TpsTvlRefStr { get; set; }
		string CaisseCp { get; set; }
		string AtRisque { get; set; }
		string StatutApecita { get; set; }
		string PartielCotisPlein { get; set; }
		string SiretEtab { get; set; }
		long LieuTravailId { get; set; }
		string DateModif { get; set; }

		long ContratId { get; set; }
		long DsnId { get; set; }

		/// <summary>
		/// DateProfondeurRecalcul also appears on IListeDeclarationModifContrat, which refers to a
		/// declaration contract instead of to ContratId and DsnId.
		/// </summary>
		string DateProfondeurRecalcul { get; set; }
		string FpAncCodePcs { get; set; }
		string FpAncNatPoste { get; set; }
		string FpAncQuotTvlRefStr { get; set; }
		string FpAncCodeCatSvc { get; set; }
		string FpAncIndBrut { get; set; }
		string FpAncIndMajo { get; set; }
		string FpAncNbi { get; set; }
		string FpAncIndBrutOri { get; set; }
		string FpAncIndBrutCotEmpSup { get; set; }
		string FpAncEmpPub { get; set; }
		string FpAncIndBrutOriAncSal { get; set; }
		string FpAncIndBrutOriSpp { get; set; }
		string FpAncMaintTrtOriContract { get; set; }
		string AncTxSvcActifStr { get; set; }
		string AncNivRem { get; set; }
		string AncEchelon { get; set; }
		string AncCoeffHierarch { get; set; }
		string AncGenreNavig { get; set; }
		string AncStatutBoeth { get; set; }
		string AncCompDispoPolitPub { get; set; }
		string AncDispoExtIndivEtab { get; set; }
		string AncCatClassFinale { get; set; }
		string AncCodeRegBaseRisqueMal { get; set; }
		string AncCodeRegBaseRisqueVieill { get; set; }
		string AncIdCttMaritime { get; set; }
		string AncCnieg { get; set; }
		string AncAmngtTpsTvlActPart { get; set; }
		string FpAncTypeDetach { get; set; }
		string AncPosConvColl { get; set; }
		string AncCodeRegTrav { get; set; }
		string AncStatutEmploi { get; set; }
		string AncEmploisMulti { get; set; }
		string AncEmployeursMulti { get; set; }
		string AncFinessGeo { get; set; }
		string AncGrade { get; set; }
		string FpAncIndiceCtiStr { get; set; }
	}

    /// <summary>
    /// Repeats Nir, NomFam, Prenom and NaissanceDate from IDeclarationSalarie and adds DateModif.
    /// It is keyed to the employee by SalarieId and to one declaration by DsnId.
    /// </summary>
    public interface IDeclarationModifSalarie
	{
		long Id { get; set; }
		string Nir { get; set; }
		string NomFam { get; set; }
		string Prenom { get; set; }
		string NaissanceDate { get; set; }
		string DateModif { get; set; }

		long SalarieId { get; set; }
		long DsnId { get; set; }
	}

    /// <summary>
    /// LibVoie, CodePostal, Localite, CpltLoc, ServiceDistrib, Pays and CodeDistrib match
    /// IEtablissementAdresse and ILieuTravail by name and type. Code written against those seven
    /// names can therefore serve all three interfaces.
    /// </summary>
    public interface IDeclarationSalarie
	{
		long Id { get; set; }
		 string NomUsage { get; set; }
		 string Civilite { get; set; }
		 string Mail { get; set; }
		 string Ntt { get; set; }
		 string NaissanceDep { get; set; }
		 string NaissancePays { get; set; }
		 string NaissanceLieu { get; set; }
		 string LibVoie { get; set; }
		 string CodePostal { get; set; }
		 string Localite { get; set; }
		 string Pays { get; set; }
		 string CodeDistrib { get; set; }
		 string Nir { get; set; }
		 string NomFam { get; set; }
		 string Prenom { get; set; }
		 string NaissanceDate { get; set; }
		 string CpltLoc { get; set; }
		 string ServiceDistrib { get; set; }
		 string CodeUe { get; set; }
		 string Code { get; set; }
		 int NbEnfants { get; set; }

		 string StatutEtr { get; set; }
		 string Embauche { get; set; }
		 string NiveauFormation { get; set; }
		 string NivDiplome { get; set; }

		 string LibNaissance { get; set; }


		 long SalarieId { get; set; }
		 long DsnId { get; set; }
	}

    /// <summary>
    /// Points at its source record by SuspensionTravailId and at the contract and declaration by
    /// ContratId and DsnId. NbJourSusFrac is a double, so partial day counts can be held.
    /// </summary>
    public interface IDeclarationSuspensionTravail
	{
		long Id { get; set; }
		 string Motif { get; set; }
		 string FpPosDetach { get; set; }
		 long SuspensionTravailId { get; set; }
		 double NbJourSusFrac { get; set; }
		 string DateDeb { get; set; }
		 string DateFin { get; set; }

		 long ContratId { get; set; }
		 long DsnId { get; set; }
	}

    /// <summary>
    /// Hangs off a declared contract through DeclarationContratId, not off IContrat, so its values
    /// belong to one declaration's copy of the contract.
    /// </summary>
    public interface IDonneesPreceDecl
	{
		long Id { get; set; }
		 string SiretDeclContratPrece { get; set; }
		 string NumContratDeclPrece { get; set; }

		 long DeclarationContratId { get; set; }
	}

    /// <summary>
    /// Declaration records, ICoordsBancairesSpec and ICpltOeth point at this root by DsnId, and it
    /// points at its establishment by EtablissementId. Etat, Phase and Fraction are raw ints with
    /// no enum, so their allowed values are defined only by the code that sets them.
    /// </summary>
    public interface IDsn
	{
		long Id { get; set; }
		 string Nature { get; set; }
		 string TypeDsn { get; set; }
		 int Fraction { get; set; }
		 string NumOrdre { get; set; }
		 string DateMois { get; set; }
		 string DateConst { get; set; }
		 string DateheureConst { get; set; }
		 string Champ { get; set; }
		 string IdMetier { get; set; }
		 int Etat { get; set; }
		 bool Erreurs { get; set; }
		 string DateGen { get; set; }

		 /// <summary>
		 /// A plain long like Id, and nothing here checks that it matches an existing row.
		 /// </summary>
		 long DsnLieeId { get; set; }
		 long EtablissementId { get; set; }
		 int Phase { get; set; }

		 bool Anticipee { get; set; }
		 string Depot { get; set; }
		 string EvtDeclencheur { get; set; }
		 string DernierSiretConnu { get; set; }
	}

	/// <summary>
	/// Follows the Calc/Saisi pairing: a double MttCalc and a string MttSaisi, plus an Exclure flag
	/// each consumer must honor, all under a VersementId.
	/// </summary>
	public interface IEltRevenuNet
	{
		long Id { get; set; }
		string DateDeb { get; set; }
		string DateFin { get; set; }
		string TypeEltRevenuNet { get; set; }
		double MttCalc { get; set; }
		string MttSaisi { get; set; }
		bool Exclure { get; set; }

		long VersementId { get; set; }
	}
	
    /// <summary>
    /// The link runs from company to establishment through EtablissementId. IEtablissement holds no
    /// company id, so finding an establishment's company means searching IEntreprise rows.
    /// </summary>
    public interface IEntreprise
	{
		long Id { get; set; }
		 string Siren { get; set; }
		 string Implantation { get; set; }

		 long EtablissementId { get; set; }
		 string CodeConv { get; set; }
	}

    /// <summary>
    /// Several rows can share one EntrepriseId and differ by the int Millesime. Nothing here stops
    /// two rows from having the same pair.
    /// </summary>
    public interface IEntrepriseMillesime
	{
		long Id { get; set; }
		 int Effectif { get; set; }
		 string DateDebCvae { get; set; }
		 string DateFinCvae { get; set; }
		 int Millesime { get; set; }
		 long EntrepriseId { get; set; }
	}

    public interface IEtablissement
	{
		long Id { get; set; }
		 string Nic { get; set; }
		 string Ape { get; set; }
		 string RemAgsExp { get; set; }
		 string Rs { get; set; }
		 string NatureJur { get; set; }
		 string CodeConv { get; set; }
		 string OpcoCode { get; set; }
		 string DemandeSortieDsn { get; set; }
		 string Code { get; set; }
	}

    /// <summary>
    /// Several rows may share an EtablissementId and differ by the string DateDeb. Picking the
    /// address in force at a date compares those strings, which orders correctly only if the format
    /// sorts lexically, as yyyy-MM-dd does.
    /// </summary>
    public interface IEtablissementAdresse
	{
		long Id { get; set; }
		 string LibVoie { get; set; }
		 string CodePostal { get; set; }
		 string Localite { get; set; }
		 string CpltLoc { get; set; }
		 string ServiceDistrib { get; set; }
		 string Pays { get; set; }
		 string CodeDistrib { get; set; }

		 string DateDeb { get; set; }
		 long EtablissementId { get; set; }
	}

    /// <summary>
    /// Stores DecalFiscal per EtablissementId and int Annee, with no range or uniqueness enforced
    /// here.
    /// </summary>
    public interface IEtablissementMillesime
	{
		long Id { get; set; }
		 int DecalFiscal { get; set; }
		 int Annee { get; set; }
		 long EtablissementId { get; set; }
	}

    /// <summary>
    /// Effectif is recorded per EtablissementId and string DateMois, so a lookup for one month has
    /// to match that text exactly.
    /// </summary>
    public interface IEtablissementPeriode
	{
		long Id { get; set; }
		 int Effectif { get; set; }
		 string DateMois { get; set; }
		 long EtablissementId { get; set; }
	}
	/// <summary>
	/// Attached to its beneficiary only through BeneficiaireHonoraireId, and Montant holds a single
	/// double with no Calc/Saisi pair.
	/// </summary>
	public interface IHonoraire
	{
		long Id { get; set; }
		 double Montant { get; set; }
		 string TypeHonoraire { get; set; }
		 string Code { get; set; }
		 long BeneficiaireHonoraireId { get; set; }
	}
	/// <summary>
	/// Target of LieuTravailId on IContrat, IDeclarationContrat, IDeclarationModifContrat and
	/// ILigneService. It has no parent id of its own.
	/// </summary>
	public interface ILieuTravail
	{
		long Id { get; set; }
		 string Ape { get; set; }
		 string LibVoie { get; set; }
		 string CodePostal { get; set; }
		 string Localite { get; set; }
		 string Pays { get; set; }
		 string CodeDistrib { get; set; }
		 string CpltLoc { get; set; }
		 string ServiceDistrib { get; set; }
		 string Nature { get; set; }
		 string Insee { get; set; }
		 string Code { get; set; }

	}
	/// <summary>
	/// Belongs to a declared contract by DeclarationContratId, and IRemuneration rows can point at
	/// it through LigneServiceId. QuotTrav is a string, whereas TpsTvlRef and TpsTvl are doubles.
	/// </summary>
	public interface ILigneService
	{
		long Id { get; set; }
		 long DeclarationContratId { get; set; }
		 string DateDebut { get; set; }
		 string DateFin { get; set; }
		 string QuotTrav { get; set; }
		 long LieuTravailId { get; set; }
		 int CatClass { get; set; }
		 string CatService { get; set; }
		 string LibEmploi { get; set; }
		 string Numero { get; set; }
		 double CpNonPris { get; set; }
		 string GenreNavigation { get; set; }
		 string DateFinPrev { get; set; }
		 double TpsTvlRef { get; set; }
		 double TpsTvl { get; set; }
		 string Modalite { get; set; }

	}
    /// <summary>
    /// The only interface here without an Id. A row is reachable only through DeclarationContratId
    /// and its string fields, so telling two rows apart depends on those values.
    /// </summary>
    public interface IListeDeclarationModifContrat
	{
		 string Rubrique { get; set; }
		 long DeclarationContratId { get; set; }
		 string DateProfondeurRecalcul { get; set; }
		 string DateValeurs { get; set; }
	}

    /// <summary>
    /// Carries two establishment ids, EtablissementPayeurId and EtablissementId, plus CaisseId and
    /// BanqueId. JourPaiement is an int with no range enforced here.
    /// </summary>
    public interface IParametrageOps
	{
		long Id { get; set; }
		 string ModePaiment { get; set; }
		 long BanqueId { get; set; }
		 int JourPaiement { get; set; }
		 long EtablissementPayeurId { get; set; }
		 long CaisseId { get; set; }
		 long EtablissementId { get; set; }
	}
	/// <summary>
	/// Rows sit under a declared contract by DeclarationContratId, with AnneeRatt as an unchecked
	/// int.
	/// </summary>
	public interface IPenibilite
	{
		long Id { get; set; }
		 string Facteur { get; set; }
		 int AnneeRatt { get; set; }
		 long DeclarationContratId { get; set; }
	}

    /// <summary>
    /// A period under a VersementId, with both bounds as strings. Nothing here checks that DateDeb
    /// comes before DateFin.
    /// </summary>
    public interface IPerAffilRetraiteATort
    {
		long Id { get; set; }
		long VersementId { get; set; }
		string DateDeb { get; set; }
		string DateFin { get; set; }
    }
   
	/// <summary>
	/// Linked to a contract and a declaration by ContratId and DsnId, with both period bounds held
	/// as strings.
	/// </summary>
	public interface IPreavis
	{
		long Id { get; set; }
		 string TypePreavis { get; set; }
		 string DateFin { get; set; }
		 string DateDeb { get; set; }
		 long ContratId { get; set; }
		 long DsnId { get; set; }
	}

    /// <summary>
    /// Uses the Calc/Saisi amount pair and Exclure under a VersementId. The dated fields are
    /// strings like the other dates in this model.
    /// </summary>
    public interface IPrime
	{
		long Id { get; set; }
		 double MontantCalc { get; set; }
		 string MontantSaisi { get; set; }
		 bool Exclure { get; set; }
		 string TypePrime { get; set; }
		 string DateDebRatt { get; set; }
		 string DateFinRatt { get; set; }
		 string DateVersOrigine { get; set; }
		 long VersementId { get; set; }
	}

    /// <summary>
    /// MttNonImposable, MttAbattementFiscal and MttSoumisPas each have an Err twin, and NetFiscal
    /// and Taux each come as Ecart and Erreur. One row therefore carries two sets of figures side
    /// by side.
    /// </summary>
    public interface IRegularisationPas
	{
		long Id { get; set; }
		 string DateMois { get; set; }
		 string TypeRegPas { get; set; }
		 double NetFiscalEcart { get; set; }
		 double NetFiscalErreur { get; set; }
		 double TauxEcart { get; set; }
		 double TauxErreur { get; set; }
		 double Mtt { get; set; }
		 double MttNonImposable { get; set; }
		 double MttAbattementFiscal { get; set; }
		 double MttSoumisPas { get; set; }

		 long VersementId { get; set; }

		 double MttNonImposableErr { get; set; }
		 double MttAbattementFiscalErr { get; set; }
		 double MttSoumisPasErr { get; set; }
	}

    /// <summary>
    /// Each amount and rate comes as a Calc double and a Saisi string, except TxExApp, which has
    /// only a double. A row names both a VersementId and a LigneServiceId.
    /// </summary>
    public interface IRemuneration
	{
		long Id { get; set; }
		 double HSuppCalc { get; set; }
		 string HSuppSaisi { get; set; }
		 double MontantCalc { get; set; }
		 string MontantSaisi { get; set; }
		 bool Exclure { get; set; }
		 double FpTxRemPosStatutCalc { get; set; }
		 string FpTxRemPosStatutSaisi { get; set; }
		 double TxCondCentNuclCalc { get; set; }
		 string TxCondCentNuclSaisi { get; set; }
		 double TxMajResidCalc { get; set; }
		 string TxMajResidSaisi { get; set; }
		 double TxRemCotCalc { get; set; }
		 string TxRemCotSaisi { get; set; }
		 double TxExApp { get; set; }
		 string TypeRem { get; set; }
		 string DateDeb { get; set; }
		 string DateFin { get; set; }

		 long VersementId { get; set; }
		 long LigneServiceId { get; set; }
	}
}

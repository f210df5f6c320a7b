/*
 * Defines LigneService, a data-contract record linked to a contract by DeclarationContratId and
 * holding dates, codes and numeric values, each tied to a rubric code. It also defines
 * LigneServiceComplete, a read-only flattened view built from one LigneService and one
 * DeclarationContrat. Its constructor copies all sixteen LigneService values, copies
 * contract-level values from the DeclarationContrat, and sets three fields to fixed codes. In the
 * combined object, every property except Id, DeclarationContratId and LieuTravailId carries a
 * rubric code.
 */
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;
using SoltaZa.Entites.Autres.Dsn;
namespace SoltaZa.Entites.Dossier {
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class LigneService: ILigneService {
		//Membres privés
		private long _Id;
		private long _DeclarationContratId;
		private string _DateDebut;
		private string _DateFin;
		private string _QuotTrav;
		private long _LieuTravailId;
		private int _CatClass;
		private string _CatService;
		private string _LibEmploi;
		private string _Numero;
		private double _CpNonPris;
		private string _GenreNavigation;
		private string _DateFinPrev;
		private double _TpsTvlRef;
		private double _TpsTvl;
		private string _Modalite;

		//Constructeur
		public LigneService () {}

		//Propriétés publiques
		[DataMember(Name="id")]
		public long Id {
			get {
				return _Id;
			}
			set {
				if (_Id == value) {
					return;
				}
				_Id = value;
			}
		}

		[DataMember(Name="declarationContratId")]
		public long DeclarationContratId {
			get {
				return _DeclarationContratId;
			}
			set {
				if (_DeclarationContratId == value) {
					return;
				}
				_DeclarationContratId = value;
			}
		}

		/// <summary>
		/// Line values span two groups: DateFin and CpNonPris sit in group 62, and the other
		/// rubric-tagged values sit in group 40.
		/// </summary>
		[RubriqueDsn("S21.G00.40.001",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="dateDebut")]
		public string DateDebut {
			get {
				return _DateDebut;
			}
			set {
				if (_DateDebut == value) {
					return;
				}
				_DateDebut = value;
			}
		}
		[RubriqueDsn("S21.G00.62.001",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="dateFin")]
		public string DateFin {
			get {
				return _DateFin;
			}
			set {
				if (_DateFin == value) {
					return;
				}
				_DateFin = value;
			}
		}

		[RubriqueDsn("S21.G00.40.011",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="quotTrav")]
		public string QuotTrav {
			get {
				return _QuotTrav;
			}
			set {
				if (_QuotTrav == value) {
					return;
				}
				_QuotTrav = value;
			}
		}

		[DataMember(Name="lieuTravailId")]
		public long LieuTravailId {
			get {
				return _LieuTravailId;
			}
			set {
				if (_LieuTravailId == value) {
					return;
				}
				_LieuTravailId = value;
			}
		}
		[RubriqueDsn("S21.G00.40.075",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="catClass")]
		public int CatClass {
			get {
				return _CatClass;
			}
			set {
				if (_CatClass == value) {
					return;
				}
				_CatClass = value;
			}
		}
		[RubriqueDsn("S21.G00.40.056",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="catService")]
		public string CatService {
			get {
				return _CatService;
			}
			set {
				if (_CatService == value) {
					return;
				}
				_CatService = value;
			}
		}
		[RubriqueDsn("S21.G00.40.006",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="libEmploi")]
		public string LibEmploi {
			get {
				return _LibEmploi;
			}
			set {
				if (_LibEmploi == value) {
					return;
				}
				_LibEmploi = value;
			}
		}
		/// <summary>
		/// One value serves two rubrics, .009 in group 40 and .010 in group 51.
		/// LigneServiceComplete repeats both codes on its own Numero.
		/// </summary>
		[RubriqueDsn("S21.G00.40.009",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S21.G00.51.010",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="numero")]
		public string Numero {
			get {
				return _Numero;
			}
			set {
				if (_Numero == value) {
					return;
				}
				_Numero = value;
			}
		}

		[RubriqueDsn("S21.G00.62.019",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="cpNonPris")]
		public double CpNonPris {
			get {
				return _CpNonPris;
			}
			set {
				if (_CpNonPris == value) {
					return;
				}
				_CpNonPris = value;
			}
		}

		[RubriqueDsn("S21.G00.40.067",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="genreNavigation")]
		public string GenreNavigation {
			get {
				return _GenreNavigation;
			}
			set {
				if (_GenreNavigation == value) {
					return;
				}
				_GenreNavigation = value;
			}
		}

		[RubriqueDsn("S21.G00.40.010",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="dateFinPrev")]
		public string DateFinPrev {
			get {
				return _DateFinPrev;
			}
			set {
				if (_DateFinPrev == value) {
					return;
				}
				_DateFinPrev = value;
			}
		}
		[RubriqueDsn("S21.G00.40.012",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="tpsTvlRef")]
		public double TpsTvlRef {
			get {
				return _TpsTvlRef;
			}
			set {
				if (_TpsTvlRef == value) {
					return;
				}
				_TpsTvlRef = value;
			}
		}
		[RubriqueDsn("S21.G00.40.013",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="tpsTvl")]
		public double TpsTvl {
			get {
				return _TpsTvl;
			}
			set {
				if (_TpsTvl == value) {
					return;
				}
				_TpsTvl = value;
			}
		}
		[RubriqueDsn("S21.G00.40.014",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="modalite")]
		public string Modalite {
			get {
				return _Modalite;
			}
			set {
				if (_Modalite == value) {
					return;
				}
				_Modalite = value;
			}
		}
		
	}
	/// <summary>
	/// Neither a data contract nor COM-visible. Every property has a private setter, so only this
	/// class's constructor assigns them and the values stay fixed after construction.
	/// </summary>
	[ComVisible(false)]
	public class LigneServiceComplete {
		
	
		public long Id { get;private set; }
		
		public long DeclarationContratId { get; private set; }
		/// <summary>
		/// The rubric attributes in this class take no RubriqueDsnOption argument, unlike those on
		/// LigneService.
		/// </summary>
		[RubriqueDsn("S21.G00.40.001")]
		public string DateDebut { get; private set; }
		[RubriqueDsn("S21.G00.62.001")]
		public string DateFin { get; private set; }
		[RubriqueDsn("S21.G00.40.011")]
		public string QuotTrav { get; private set; }
		public long LieuTravailId { get; private set; }
		[RubriqueDsn("S21.G00.40.075")]
		public int CatClass { get; private set; }
		
		[RubriqueDsn("S21.G00.40.056")]
		public string CatService { get; private set; }
		[RubriqueDsn("S21.G00.40.006")]
		public string LibEmploi { get; private set; }
		[RubriqueDsn("S21.G00.51.010")]
		[RubriqueDsn("S21.G00.40.009")]
		public string Numero { get; private set; }
		[RubriqueDsn("S21.G00.62.019")]
		public double CpNonPris { get; private set; }
		[RubriqueDsn("S21.G00.40.067")]
		public string GenreNavigation { get; private set; }
		[RubriqueDsn("S21.G00.40.010")]
		public string DateFinPrev { get; private set; }
		[RubriqueDsn("S21.G00.40.012")]
		public double TpsTvlRef { get; private set; }
		[RubriqueDsn("S21.G00.40.013")]
		public double TpsTvl { get; private set; }
		[RubriqueDsn("S21.G00.40.014")]
		public string Modalite { get; private set; }
		/// <summary>
		/// StatutConv through AtRisque come from the DeclarationContrat, not the line, and all of
		/// their codes are in group 40.
		/// </summary>
		[RubriqueDsn("S21.G00.40.002")]
		public string StatutConv { get; private set; }
		[RubriqueDsn("S21.G00.40.003")]
		public string StatutAgirc { get; private set; }
		[RubriqueDsn("S21.G00.40.004")]
		public string Pcs { get; private set; }
		[RubriqueDsn("S21.G00.40.005")]
		public string ComplPcs { get; private set; }
		[RubriqueDsn("S21.G00.40.016")]
		public string AlsMos { get; private set; }
		[RubriqueDsn("S21.G00.40.017")]
		public string ConvColl { get; private set; }
		[RubriqueDsn("S21.G00.40.018")]
		public string RegMaladie { get; private set; }
		[RubriqueDsn("S21.G00.40.020")]
		public string RegVieillesse { get; private set; }
		[RubriqueDsn("S21.G00.40.024")]
		public string StatutEtr { get; private set; }
		[RubriqueDsn("S21.G00.40.025")]
		public string MotifExcDsn { get; private set; }
		[RubriqueDsn("S21.G00.40.026")]
		public string StatutEmploi { get; private set; }
		[RubriqueDsn("S21.G00.40.036")]
		public string EmploiMulti { get; private set; }
		[RubriqueDsn("S21.G00.40.037")]
		public string EmployeurMulti { get; private set; }
		[RubriqueDsn("S21.G00.40.039")]
		public string AtRegime { get; private set; }
		[RubriqueDsn("S21.G00.40.040")]
		public string AtRisque { get; private set; }
		[RubriqueDsn("S21.G00.40.007")]
		public string NatureContrat { get; private set; }
		[RubriqueDsn("S21.G00.62.002")]
		public string MotifFin { get; private set; }
		[RubriqueDsn("S21.G00.40.008")]
		public string DispositifPublic { get; private set; }
		/// <summary>
		/// Filled from ctt.Numero, so the view holds two different numbers: Numero from the line
		/// and NumeroContrat from the contract, under different rubric codes.
		/// </summary>
		[RubriqueDsn("S21.G00.40.076")]
		public string NumeroContrat { get; private set; }
		
		/// <summary>
		/// Both arguments must be non-null, because the first member access on a null ls or ctt
		/// throws NullReferenceException. The constructor does not compare ls.DeclarationContratId
		/// with ctt, so the caller must pass the contract that the line belongs to.
		/// </summary>
		public LigneServiceComplete(DeclarationContrat ctt,LigneService ls) {
			
			// The values are copied once here, so later assignments to properties of ls do not
			// change this object.
			Id=	ls.Id;
			DeclarationContratId =	ls.DeclarationContratId;
			DateDebut =	ls.DateDebut;
			DateFin =	ls.DateFin;
			QuotTrav =	ls.QuotTrav;
			LieuTravailId =	ls.LieuTravailId;
			CatClass =	ls.CatClass;
			CatService =	ls.CatService;
			LibEmploi =	ls.LibEmploi;
			Numero =	ls.Numero;
			CpNonPris =	ls.CpNonPris;
			GenreNavigation =	ls.GenreNavigation;
			DateFinPrev =	ls.DateFinPrev;
			TpsTvlRef =	ls.TpsTvlRef;
			TpsTvl =	ls.TpsTvl;
			Modalite =	ls.Modalite;
			// These are copies of the contract's values at construction time, so reassigning a
			// property on ctt later is not reflected here.
			StatutConv =	ctt.StatutConv;
			StatutAgirc =	ctt.StatutAgirc;
			Pcs =	ctt.Pcs;
			ComplPcs =	ctt.ComplPcs;
			AlsMos =	ctt.AlsMos;
			ConvColl =	ctt.ConvColl;
			RegMaladie =	ctt.RegMaladie;
			RegVieillesse =	ctt.RegVieillesse;
			StatutEtr =	ctt.StatutEtr;
			MotifExcDsn =	ctt.MotifExcDsn;
			StatutEmploi =	ctt.StatutEmploi;
			EmploiMulti =	ctt.EmploiMulti;
			EmployeurMulti =	ctt.EmployeurMulti;
			AtRegime =	ctt.AtRegime;
			AtRisque =	ctt.AtRisque;
			// Set to constants, not read from either argument, so every LigneServiceComplete
			// reports the same NatureContrat, MotifFin and DispositifPublic whatever the contract
			// holds.
			NatureContrat = "93";
			MotifFin = "116";
			DispositifPublic = "99";
			NumeroContrat = ctt.Numero;
		}
		
	}
}

/*
 * Holds the header values of one DSN record as strings, ints, bools and long keys, none of which
 * carries a RubriqueDsn tag, unlike the declaration classes. Four read-only properties at the end
 * turn the Nature, DateMois, Champ and TypeDsn strings into typed values through extension
 * methods. They have no DataMember attribute and are marked ComVisible(false), so they stay out of
 * both the data contract and COM. They keep no cache: each read recomputes from the current
 * string, so setting the string first and then reading the typed property always reflects the
 * latest value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Bridato.UtilsDivers;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
	/// <summary>
	/// No class interface is generated for COM, so COM clients use IDsn and never see the
	/// ComVisible(false) members.
	/// </summary>
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Dsn : IDsn
	{

		private long _Id;
		
		private string _Nature;
		
		private string _TypeDsn;
		
		/// <summary>
		/// Fraction, Etat and Phase are ints that start at 0, and no range is enforced on them
		/// here.
		/// </summary>
		private int _Fraction;
		
		private string _NumOrdre;
		
		private string _DateMois;
		
		private string _DateConst;
		
		private string _DateheureConst;
		
		private string _Champ;
		
		private string _IdMetier;
		
		private int _Etat;
		
		/// <summary>
		/// Erreurs and Anticipee start as false, and their setters only skip equal values.
		/// </summary>
		private bool _Erreurs;
		
		private string _DateGen;
		
		/// <summary>
		/// DsnLieeId and EtablissementId are long keys left at 0 until set, with no check that the
		/// records exist.
		/// </summary>
		private long _DsnLieeId;
		
		private long _EtablissementId;
		
		private int _Phase;
		
		private bool _Anticipee;
		
		private string _Depot;
		
		private string _EvtDeclencheur;
		
		private string _DernierSiretConnu;
		
		[DataMember(Name = "id")]
		public long Id
		{
			get { return _Id; }

			set
			{
				if (_Id == value)
				return;
			
				_Id = value;
			}
		}
		
		[DataMember(Name = "nature")]
		public string Nature
		{
			get { return _Nature; }

			set
			{
				if (_Nature == value)
				return;
			
				_Nature = value;
			}
		}
		
		[DataMember(Name = "typeDsn")]
		public string TypeDsn
		{
			get { return _TypeDsn; }

			set
			{
				if (_TypeDsn == value)
				return;
			
				_TypeDsn = value;
			}
		}
		
		[DataMember(Name = "fraction")]
		public int Fraction
		{
			get { return _Fraction; }

			set
			{
				if (_Fraction == value)
				return;
			
				_Fraction = value;
			}
		}
		
		[DataMember(Name = "numOrdre")]
		public string NumOrdre
		{
			get { return _NumOrdre; }

			set
			{
				if (_NumOrdre == value)
				return;
			
				_NumOrdre = value;
			}
		}
		
		[DataMember(Name = "dateMois")]
		public string DateMois
		{
			get { return _DateMois; }

			set
			{
				if (_DateMois == value)
				return;
			
				_DateMois = value;
			}
		}
		
		[DataMember(Name = "dateConst")]
		public string DateConst
		{
			get { return _DateConst; }

			set
			{
				if (_DateConst == value)
				return;
			
				_DateConst = value;
			}
		}
		
		/// <summary>
		/// The wire name dateheureConst keeps its lower-case h, and serialized data must use
		/// exactly that spelling.
		/// </summary>
		[DataMember(Name = "dateheureConst")]
		public string DateheureConst
		{
			get { return _DateheureConst; }

			set
			{
				if (_DateheureConst == value)
				return;
			
				_DateheureConst = value;
			}
		}
		
		[DataMember(Name = "champ")]
		public string Champ
		{
			get { return _Champ; }

			set
			{
				if (_Champ == value)
				return;
			
				_Champ = value;
			}
		}
		
		[DataMember(Name = "idMetier")]
		public string IdMetier
		{
			get { return _IdMetier; }

			set
			{
				if (_IdMetier == value)
				return;
			
				_IdMetier = value;
			}
		}
		
		[DataMember(Name = "etat")]
		public int Etat
		{
			get { return _Etat; }

			set
			{
				if (_Etat == value)
				return;
			
				_Etat = value;
			}
		}
		
		[DataMember(Name = "erreurs")]
		public bool Erreurs
		{
			get { return _Erreurs; }

			set
			{
				if (_Erreurs == value)
				return;
			
				_Erreurs = value;
			}
		}
		
		[DataMember(Name = "dateGen")]
		public string DateGen
		{
			get { return _DateGen; }

			set
			{
				if (_DateGen == value)
				return;
			
				_DateGen = value;
			}
		}
		
		[DataMember(Name = "dsnLieeId")]
		public long DsnLieeId
		{
			get { return _DsnLieeId; }

			set
			{
				if (_DsnLieeId == value)
				return;
			
				_DsnLieeId = value;
			}
		}
		
		[DataMember(Name = "etablissementId")]
		public long EtablissementId
		{
			get { return _EtablissementId; }

			set
			{
				if (_EtablissementId == value)
				return;
			
				_EtablissementId = value;
			}
		}
		
		[DataMember(Name = "phase")]
		public int Phase
		{
			get { return _Phase; }

			set
			{
				if (_Phase == value)
				return;
			
				_Phase = value;
			}
		}
		
		[DataMember(Name = "anticipee")]
		public bool Anticipee
		{
			get { return _Anticipee; }

			set
			{
				if (_Anticipee == value)
				return;
			
				_Anticipee = value;
			}
		}
		
		[DataMember(Name = "depot")]
		public string Depot
		{
			get { return _Depot; }

			set
			{
				if (_Depot == value)
				return;
			
				_Depot = value;
			}
		}
		
		[DataMember(Name = "evtDeclencheur")]
		public string EvtDeclencheur
		{
			get { return _EvtDeclencheur; }

			set
			{
				if (_EvtDeclencheur == value)
				return;
			
				_EvtDeclencheur = value;
			}
		}
		
		[DataMember(Name = "dernierSiretConnu")]
		public string DernierSiretConnu
		{
			get { return _DernierSiretConnu; }

			set
			{
				if (_DernierSiretConnu == value)
				return;
			
				_DernierSiretConnu = value;
			}
		}

		/// <summary>
		/// The empty constructor is required for COM creation; it leaves strings null and numbers
		/// and flags at their defaults.
		/// </summary>
		public Dsn() {}

		#region Champs non persistés
		/// <summary>
		/// NatureEnum calls ToNatureDsn on Nature at each read and has no setter, so the enum can
		/// only be changed by writing the string.
		/// </summary>
		[ComVisible(false)]
		public NatureDsn NatureEnum
		{
			get
			{
				return Nature.ToNatureDsn();
			}
		}

		/// <summary>
		/// DateMois is parsed with the eight-character pattern year, month, day; the result is a
		/// nullable DateTime, so callers must handle null.
		/// </summary>
		[ComVisible(false)]
		public DateTime? DateMoisDate
		{
			get
			{
				return DateMois.Parse("yyyyMMdd");
			}
		}

		/// <summary>
		/// ChampEnum recomputes from Champ at every read through ToChampDsn, and it has no setter.
		/// </summary>
		[ComVisible(false)]
		public ChampDsn ChampEnum
		{
			get
			{
				return Champ.ToChampDsn();
			}
		}

		/// <summary>
		/// Inside this getter TypeDsn refers to the string property that shares its name with the
		/// returned enum type, so ToTypeDsn runs on the stored string.
		/// </summary>
		[ComVisible(false)]
		public TypeDsn TypeEnum
		{
			get
			{
				return TypeDsn.ToTypeDsn();
			}
		}

		#endregion
	}
}

/*
 * Holds one net-income element as a data-contract entity: two date strings, a type string, a
 * computed amount, an optional entered amount, an Exclure flag and a VersementId link. The entered
 * amount is stored as a nullable double but serialized only through the string property MttSaisi.
 * Mtt picks the entered amount over the computed one. RubriqueDsn attributes tie the dates, the
 * type and the amounts to codes in group S21.G00.58.
 */
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Bridato.UtilsDivers;

using System.Runtime.CompilerServices;
using System.Globalization;
using SoltaZa.Entites.Autres.Dsn;
namespace SoltaZa.Entites.Dossier {
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class EltRevenuNet: IEltRevenuNet {
		//Membres privés
		private long _Id;
		private string _DateDeb;
		private string _DateFin;
		private string _TypeEltRevenuNet;
		private double _MttCalc;
		private double? _MttSaisiEnr;
		private bool _Exclure;
		
		private long _VersementId;		
		
		//Constructeur
		public EltRevenuNet () {}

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

		[RubriqueDsn("S21.G00.58.001",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="dateDeb")]
		public string DateDeb {
			get {
				return _DateDeb;
			}
			set {
				if (_DateDeb == value) {
					return;
				}
				_DateDeb = value;
			}
		}

		[RubriqueDsn("S21.G00.58.002",RubriqueDsnOption.LectureEcriture)]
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

		[RubriqueDsn("S21.G00.58.003",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="typeEltRevenuNet")]
		public string TypeEltRevenuNet {
			get {
				return _TypeEltRevenuNet;
			}
			set {
				if (_TypeEltRevenuNet == value) {
					return;
				}
				_TypeEltRevenuNet = value;
			}
		}

		/// <summary>
		/// Rubric .004 appears twice in this class: here with the Ecriture option, and on Mtt with
		/// the Lecture option. So the computed value and the effective value share one code.
		/// </summary>
		[RubriqueDsn("S21.G00.58.004",RubriqueDsnOption.Ecriture)]
		[DataMember(Name="mttCalc")]
		public double MttCalc {
			get {
				return _MttCalc;
			}
			set {
				if (_MttCalc == value) {
					return;
				}
				_MttCalc = value;
			}
		}

		/// <summary>
		/// Not a data member, so it crosses serialization only as the "mttSaisi" string through
		/// MttSaisi. A null here makes Mtt fall back to MttCalc.
		/// </summary>
		public double? MttSaisiEnr {
			get {
				return _MttSaisiEnr;
			}
			set {
				if (_MttSaisiEnr == value) {
					return;
				}
				_MttSaisiEnr = value;
			}
		}
		/// <summary>
		/// String view of MttSaisiEnr. Null becomes "", and "" or null sets it back to null. It is
		/// written in the current culture, so with a comma-decimal culture 12.5 is written "12,5",
		/// and read with a comma or a dot as the decimal separator. A non-numeric string throws
		/// FormatException from double.Parse.
		/// </summary>
		[DataMember(Name="mttSaisi")]
		public string MttSaisi {
			get {
				if (!MttSaisiEnr.HasValue) {
					return "";
				}
		
				return MttSaisiEnr.Value.ToString();
			}
			set {
				// Every comma becomes a dot before parsing, so a value with both separators fails.
				// For example, "1,234.5" turns into "1.234.5" and throws FormatException.
				MttSaisiEnr = string.IsNullOrEmpty(value) ? (double?)null : double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
			}
		}
		/// <summary>
		/// Read-only, computed on each read. With MttCalc 100 and MttSaisiEnr 80 it gives 80, and
		/// with MttSaisiEnr null it gives 100. An entered 0 still wins over MttCalc, because only
		/// null triggers the fallback.
		/// </summary>
		[RubriqueDsn("S21.G00.58.004",RubriqueDsnOption.Lecture)]
		public double Mtt { get { return MttSaisiEnr == null ? MttCalc : MttSaisiEnr.Value; } }
		
		[DataMember(Name="exclure")]
		public bool Exclure {
			get {
				return _Exclure;
			}
			set {
				if (_Exclure == value) {
					return;
				}
				_Exclure = value;
			}
		}

		[DataMember(Name="versementId")]
		public long VersementId {
			get {
				return _VersementId;
			}
			set {
				if (_VersementId == value) {
					return;
				}
				_VersementId = value;
			}
		}
		
	}
}

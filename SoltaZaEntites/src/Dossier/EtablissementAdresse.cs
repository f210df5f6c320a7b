/*
 * Holds one postal address of an establishment: street, postal code, locality, complement,
 * distribution service, country, distribution code, a start-date string and the EtablissementId
 * link. Each of the seven address fields carries two LectureEcriture rubric codes, one in group
 * S21.G00.06 and one in group S21.G00.11, so one stored value answers to both rubrics. DateDebDate
 * exposes DateDeb as a nullable DateTime.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Bridato.UtilsDivers;


using SoltaZa.Entites.Autres.Dsn;
namespace SoltaZa.Entites.Dossier {
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class EtablissementAdresse: IEtablissementAdresse {
		//Membres privés
		private long _Id;
		private string _LibVoie;
		private string _CodePostal;
		private string _Localite;
		private string _CpltLoc;
		private string _ServiceDistrib;
		private string _Pays;
		private string _CodeDistrib;
		
		private string _DateDeb;
		
		private long _EtablissementId;		
		
		//Constructeur
		public EtablissementAdresse () {}
		/// <summary>
		/// Kept out of COM and not a data member. It is derived from DateDeb on each read through
		/// the Parse extension from Bridato.UtilsDivers with the pattern "yyyyMMdd", so DateDeb
		/// must hold an eight-digit year-month-day string for it to be meaningful.
		/// </summary>
		[ComVisible(false)]
		//Propriétés en lecture seule
		public DateTime? DateDebDate {
			get {
				// Nothing is cached, so each read parses DateDeb again and a change to DateDeb
				// shows up on the next read.
				return DateDeb.Parse("yyyyMMdd");
			}
		}
	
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
		/// <summary>
		/// One value, two rubrics: .004 in group 06 and .003 in group 11. The following fields keep
		/// this pairing with rising numbers (.005/.004, .006/.005, .007/.006, .008/.007). Pays
		/// pairs .010 with .015 and CodeDistrib pairs .011 with .016.
		/// </summary>
		[RubriqueDsn("S21.G00.06.004",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S21.G00.11.003",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="libVoie")]
		public string LibVoie {
			get {
				return _LibVoie;
			}
			set {
				if (_LibVoie == value) {
					return;
				}
				_LibVoie = value;
			}
		}
		[RubriqueDsn("S21.G00.06.005",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S21.G00.11.004",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="codePostal")]
		public string CodePostal {
			get {
				return _CodePostal;
			}
			set {
				if (_CodePostal == value) {
					return;
				}
				_CodePostal = value;
			}
		}
		[RubriqueDsn("S21.G00.06.006",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S21.G00.11.005",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="localite")]
		public string Localite {
			get {
				return _Localite;
			}
			set {
				if (_Localite == value) {
					return;
				}
				_Localite = value;
			}
		}
		[RubriqueDsn("S21.G00.06.007",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S21.G00.11.006",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="cpltLoc")]
		public string CpltLoc {
			get {
				return _CpltLoc;
			}
			set {
				if (_CpltLoc == value) {
					return;
				}
				_CpltLoc = value;
			}
		}
		[RubriqueDsn("S21.G00.06.008",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S21.G00.11.007",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="serviceDistrib")]
		public string ServiceDistrib {
			get {
				return _ServiceDistrib;
			}
			set {
				if (_ServiceDistrib == value) {
					return;
				}
				_ServiceDistrib = value;
			}
		}
		[RubriqueDsn("S21.G00.06.010",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S21.G00.11.015",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="pays")]
		public string Pays {
			get {
				return _Pays;
			}
			set {
				if (_Pays == value) {
					return;
				}
				_Pays = value;
			}
		}
		[RubriqueDsn("S21.G00.06.011",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S21.G00.11.016",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="codeDistrib")]
		public string CodeDistrib {
			get {
				return _CodeDistrib;
			}
			set {
				if (_CodeDistrib == value) {
					return;
				}
				_CodeDistrib = value;
			}
		}
		
		/// <summary>
		/// Has no RubriqueDsn, unlike the address fields above, so it is tied to neither rubric
		/// group. It is the only source that DateDebDate reads.
		/// </summary>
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

		/// <summary>
		/// Plain link value with no rubric code. The setter only skips the assignment when the
		/// value is unchanged.
		/// </summary>
		[DataMember(Name="etablissementId")]
		public long EtablissementId {
			get {
				return _EtablissementId;
			}
			set {
				if (_EtablissementId == value) {
					return;
				}
				_EtablissementId = value;
			}
		}
		
	}
}

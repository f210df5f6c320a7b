/*
 * Holds one fee entry: an amount, a type string, a code and a BeneficiaireHonoraireId link. An
 * extension class converts between the type string and TypeHonoraireEnum. TypeEnum reads
 * TypeHonoraire through ToTypeHonoraireEnum, so it works only for "33", "35" and "43". Montant and
 * Code each carry three rubric codes in S89, in groups 33, 35 and 43, the same numbers as the
 * accepted type strings.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;
using SoltaZa.Entites.Autres.Dsn;
namespace SoltaZa.Entites.Dossier {
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Honoraire: IHonoraire {
		//Membres privés
		private long _Id;
		private double _Montant;
		private string _TypeHonoraire;
		private string _Code;
		
		private long _BeneficiaireHonoraireId;		
		
		//Constructeur
		public Honoraire () {}
		
		[ComVisible(false)]
		public  TypeHonoraireEnum TypeEnum { 
			get {
				return TypeHonoraire.ToTypeHonoraireEnum();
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
		[RubriqueDsn("S89.G00.33.002",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S89.G00.35.002",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S89.G00.43.002",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="montant")]
		public double Montant {
			get {
				return _Montant;
			}
			set {
				if (_Montant == value) {
					return;
				}
				_Montant = value;
			}
		}

		[DataMember(Name="typeHonoraire")]
		public string TypeHonoraire {
			get {
				return _TypeHonoraire;
			}
			set {
				if (_TypeHonoraire == value) {
					return;
				}
				_TypeHonoraire = value;
			}
		}
		[RubriqueDsn("S89.G00.33.001",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S89.G00.35.001",RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn("S89.G00.43.001",RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name="code")]
		public string Code {
			get {
				return _Code;
			}
			set {
				if (_Code == value) {
					return;
				}
				_Code = value;
			}
		}

		[DataMember(Name="beneficiaireHonoraireId")]
		public long BeneficiaireHonoraireId {
			get {
				return _BeneficiaireHonoraireId;
			}
			set {
				if (_BeneficiaireHonoraireId == value) {
					return;
				}
				_BeneficiaireHonoraireId = value;
			}
		}
		
	}
		[ComVisible(false)]
			public static class TypeHonoraireEnumExtension {
				/// <summary>
				/// Formats the enum's integer value with at least two digits: 5 gives "05" and 33
				/// gives "33". The result feeds back through ToTypeHonoraireEnum only if the
				/// members' integer values are 33, 35 and 43.
				/// </summary>
				public static string EnChaine(this  TypeHonoraireEnum t) {
					return string.Format("{0:00}",(int)t);
				}
		public static TypeHonoraireEnum ToTypeHonoraireEnum(this string s) {
			switch(s) {
				case "33" : return  TypeHonoraireEnum.Avantage;
				case "35" : return  TypeHonoraireEnum.Indemnite;
				case "43" : return  TypeHonoraireEnum.Remuneration;
				// A null string also lands here, because a string switch matches no case label for
				// null.
				default : throw new Exception(string.Format("{0} n'est pas un type de Honoraire valide",s));
			}
	   }
}
}

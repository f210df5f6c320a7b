/*
 * Holds the identity, birth, address and profile values of one employee for a declaration. Most
 * properties carry one RubriqueDsn tag in the S21.G00.30 block with the LectureEcriture option.
 * Nir and Ntt carry four tags each: one in S21.G00.30 and three in the S89 blocks. Id, SalarieId
 * and DsnId have no tag and act only as keys. Each setter stores the value as given after an
 * equality check, with no trimming, parsing or validation, so format rules must be enforced by
 * whoever fills or reads the object.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Bridato.UtilsDivers;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Entites.Dossier
{
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class DeclarationSalarie : IDeclarationSalarie
	{

		private long _Id;
		
		private string _NomUsage;
		
		private string _Civilite;
		
		private string _Mail;
		
		private string _Ntt;
		
		private string _NaissanceDep;
		
		private string _NaissancePays;
		
		private string _NaissanceLieu;
		
		private string _LibVoie;
		
		private string _CodePostal;
		
		private string _Localite;
		
		private string _Pays;
		
		private string _CodeDistrib;
		
		private string _Nir;
		
		private string _NomFam;
		
		private string _Prenom;
		
		private string _NaissanceDate;
		
		private string _CpltLoc;
		
		private string _ServiceDistrib;
		
		private string _CodeUe;
		
		private string _Code;
		
		/// <summary>
		/// NbEnfants is the only int among the tagged values, and its default 0 cannot be told
		/// apart from an explicitly stored zero.
		/// </summary>
		private int _NbEnfants;
		
		private string _StatutEtr;
		
		private string _Embauche;
		
		private string _NiveauFormation;
		
		private string _NivDiplome;
		
		private string _LibNaissance;
		
		private long _SalarieId;
		
		private long _DsnId;
		
		/// <summary>
		/// The DataMember names here must match the serialized data exactly, including case, or the
		/// value is left at its default on read.
		/// </summary>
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
		
		[DataMember(Name = "nomUsage")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.003", option: RubriqueDsnOption.LectureEcriture)]
		public string NomUsage
		{
			get { return _NomUsage; }

			set
			{
				// String == compares content, so an equal string from another source, or null over
				// null, skips the write; because the setter raises nothing, skipping changes
				// nothing a caller can observe.
				if (_NomUsage == value)
				return;
			
				_NomUsage = value;
			}
		}
		
		[DataMember(Name = "civilite")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.005", option: RubriqueDsnOption.LectureEcriture)]
		public string Civilite
		{
			get { return _Civilite; }

			set
			{
				if (_Civilite == value)
				return;
			
				_Civilite = value;
			}
		}
		
		[DataMember(Name = "mail")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.018", option: RubriqueDsnOption.LectureEcriture)]
		public string Mail
		{
			get { return _Mail; }

			set
			{
				if (_Mail == value)
				return;
			
				_Mail = value;
			}
		}
		
		/// <summary>
		/// All four tags sit on this one field, so any code reading the tags finds the same value
		/// under S21.G00.30.020 and under S89 groups 87, 88 and 89.
		/// </summary>
		[DataMember(Name = "ntt")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.020", option: RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn(rubriqueDsn: "S89.G00.87.008", option: RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn(rubriqueDsn: "S89.G00.88.009", option: RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn(rubriqueDsn: "S89.G00.89.008", option: RubriqueDsnOption.LectureEcriture)]
		public string Ntt
		{
			get { return _Ntt; }

			set
			{
				if (_Ntt == value)
				return;
			
				_Ntt = value;
			}
		}
		
		[DataMember(Name = "naissanceDep")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.014", option: RubriqueDsnOption.LectureEcriture)]
		public string NaissanceDep
		{
			get { return _NaissanceDep; }

			set
			{
				if (_NaissanceDep == value)
				return;
			
				_NaissanceDep = value;
			}
		}
		
		[DataMember(Name = "naissancePays")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.015", option: RubriqueDsnOption.LectureEcriture)]
		public string NaissancePays
		{
			get { return _NaissancePays; }

			set
			{
				if (_NaissancePays == value)
				return;
			
				_NaissancePays = value;
			}
		}
		
		[DataMember(Name = "naissanceLieu")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.007", option: RubriqueDsnOption.LectureEcriture)]
		public string NaissanceLieu
		{
			get { return _NaissanceLieu; }

			set
			{
				if (_NaissanceLieu == value)
				return;
			
				_NaissanceLieu = value;
			}
		}
		
		/// <summary>
		/// LibVoie through CodeDistrib take consecutive codes 008 to 012, while CodeUe sits at 013
		/// and CpltLoc and ServiceDistrib at 016 and 017, so code order and property order differ;
		/// look properties up by code, not by position.
		/// </summary>
		[DataMember(Name = "libVoie")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.008", option: RubriqueDsnOption.LectureEcriture)]
		public string LibVoie
		{
			get { return _LibVoie; }

			set
			{
				if (_LibVoie == value)
				return;
			
				_LibVoie = value;
			}
		}
		
		[DataMember(Name = "codePostal")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.009", option: RubriqueDsnOption.LectureEcriture)]
		public string CodePostal
		{
			get { return _CodePostal; }

			set
			{
				if (_CodePostal == value)
				return;
			
				_CodePostal = value;
			}
		}
		
		[DataMember(Name = "localite")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.010", option: RubriqueDsnOption.LectureEcriture)]
		public string Localite
		{
			get { return _Localite; }

			set
			{
				if (_Localite == value)
				return;
			
				_Localite = value;
			}
		}
		
		[DataMember(Name = "pays")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.011", option: RubriqueDsnOption.LectureEcriture)]
		public string Pays
		{
			get { return _Pays; }

			set
			{
				if (_Pays == value)
				return;
			
				_Pays = value;
			}
		}
		
		[DataMember(Name = "codeDistrib")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.012", option: RubriqueDsnOption.LectureEcriture)]
		public string CodeDistrib
		{
			get { return _CodeDistrib; }

			set
			{
				if (_CodeDistrib == value)
				return;
			
				_CodeDistrib = value;
			}
		}
		
		/// <summary>
		/// Nir's tags mirror Ntt's in the same three S89 groups, each one position lower: 87.007
		/// against 87.008, 88.008 against 88.009 and 89.007 against 89.008.
		/// </summary>
		[DataMember(Name = "nir")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.001", option: RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn(rubriqueDsn: "S89.G00.87.007", option: RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn(rubriqueDsn: "S89.G00.88.008", option: RubriqueDsnOption.LectureEcriture)]
		[RubriqueDsn(rubriqueDsn: "S89.G00.89.007", option: RubriqueDsnOption.LectureEcriture)]
		public string Nir
		{
			get { return _Nir; }

			set
			{
				if (_Nir == value)
				return;
			
				_Nir = value;
			}
		}
		
		[DataMember(Name = "nomFam")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.002", option: RubriqueDsnOption.LectureEcriture)]
		public string NomFam
		{
			get { return _NomFam; }

			set
			{
				if (_NomFam == value)
				return;
			
				_NomFam = value;
			}
		}
		
		[DataMember(Name = "prenom")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.004", option: RubriqueDsnOption.LectureEcriture)]
		public string Prenom
		{
			get { return _Prenom; }

			set
			{
				if (_Prenom == value)
				return;
			
				_Prenom = value;
			}
		}
		
		/// <summary>
		/// The birth date is kept as a string tied to code 006, and nothing here checks that it
		/// parses.
		/// </summary>
		[DataMember(Name = "naissanceDate")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.006", option: RubriqueDsnOption.LectureEcriture)]
		public string NaissanceDate
		{
			get { return _NaissanceDate; }

			set
			{
				if (_NaissanceDate == value)
				return;
			
				_NaissanceDate = value;
			}
		}
		
		[DataMember(Name = "cpltLoc")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.016", option: RubriqueDsnOption.LectureEcriture)]
		public string CpltLoc
		{
			get { return _CpltLoc; }

			set
			{
				if (_CpltLoc == value)
				return;
			
				_CpltLoc = value;
			}
		}
		
		[DataMember(Name = "serviceDistrib")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.017", option: RubriqueDsnOption.LectureEcriture)]
		public string ServiceDistrib
		{
			get { return _ServiceDistrib; }

			set
			{
				if (_ServiceDistrib == value)
				return;
			
				_ServiceDistrib = value;
			}
		}
		
		[DataMember(Name = "codeUe")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.013", option: RubriqueDsnOption.LectureEcriture)]
		public string CodeUe
		{
			get { return _CodeUe; }

			set
			{
				if (_CodeUe == value)
				return;
			
				_CodeUe = value;
			}
		}
		
		/// <summary>
		/// Code and Mail share the S21.G00.30 block with the address values, at 019 and 018.
		/// </summary>
		[DataMember(Name = "code")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.019", option: RubriqueDsnOption.LectureEcriture)]
		public string Code
		{
			get { return _Code; }

			set
			{
				if (_Code == value)
				return;
			
				_Code = value;
			}
		}
		
		[DataMember(Name = "nbEnfants")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.021", option: RubriqueDsnOption.LectureEcriture)]
		public int NbEnfants
		{
			get { return _NbEnfants; }

			set
			{
				if (_NbEnfants == value)
				return;
			
				_NbEnfants = value;
			}
		}
		
		[DataMember(Name = "statutEtr")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.022", option: RubriqueDsnOption.LectureEcriture)]
		public string StatutEtr
		{
			get { return _StatutEtr; }

			set
			{
				if (_StatutEtr == value)
				return;
			
				_StatutEtr = value;
			}
		}
		
		[DataMember(Name = "embauche")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.023", option: RubriqueDsnOption.LectureEcriture)]
		public string Embauche
		{
			get { return _Embauche; }

			set
			{
				if (_Embauche == value)
				return;
			
				_Embauche = value;
			}
		}
		
		[DataMember(Name = "niveauFormation")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.024", option: RubriqueDsnOption.LectureEcriture)]
		public string NiveauFormation
		{
			get { return _NiveauFormation; }

			set
			{
				if (_NiveauFormation == value)
				return;
			
				_NiveauFormation = value;
			}
		}
		
		[DataMember(Name = "nivDiplome")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.025", option: RubriqueDsnOption.LectureEcriture)]
		public string NivDiplome
		{
			get { return _NivDiplome; }

			set
			{
				if (_NivDiplome == value)
				return;
			
				_NivDiplome = value;
			}
		}
		
		[DataMember(Name = "libNaissance")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.30.029", option: RubriqueDsnOption.LectureEcriture)]
		public string LibNaissance
		{
			get { return _LibNaissance; }

			set
			{
				if (_LibNaissance == value)
				return;
			
				_LibNaissance = value;
			}
		}
		
		/// <summary>
		/// SalarieId and DsnId are plain long keys left at 0 until set, and nothing here checks
		/// that the referenced records exist.
		/// </summary>
		[DataMember(Name = "salarieId")]
		public long SalarieId
		{
			get { return _SalarieId; }

			set
			{
				if (_SalarieId == value)
				return;
			
				_SalarieId = value;
			}
		}
		
		[DataMember(Name = "dsnId")]
		public long DsnId
		{
			get { return _DsnId; }

			set
			{
				if (_DsnId == value)
				return;
			
				_DsnId = value;
			}
		}

		/// <summary>
		/// The empty public constructor leaves every string null, NbEnfants at 0 and every key at 0
		/// until the properties are assigned.
		/// </summary>
		public DeclarationSalarie() {}
	}
}

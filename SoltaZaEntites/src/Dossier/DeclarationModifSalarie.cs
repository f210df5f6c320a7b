/*
 * Holds one set of changed identity values for an employee in a declaration. The five string
 * properties are each tagged with a DSN rubric in the S21.G00.31 block. Id, SalarieId and DsnId
 * are long keys with no tag. Every property is a backing field behind a setter that skips the
 * write only when the value is unchanged, so no parsing, validation or change notification happens
 * here. The DataMember names fix the camelCase wire names, so renaming a C# property leaves
 * serialized data readable, but changing a Name breaks it.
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
	public class DeclarationModifSalarie : IDeclarationModifSalarie
	{

		private long _Id;
		
		private string _Nir;
		
		private string _NomFam;
		
		private string _Prenom;
		
		/// <summary>
		/// Both dates stay as raw strings, and nothing here checks their format.
		/// </summary>
		private string _NaissanceDate;
		
		private string _DateModif;
		
		private long _SalarieId;
		
		private long _DsnId;
		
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
		
		[DataMember(Name = "nir")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.31.008", option: RubriqueDsnOption.LectureEcriture)]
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
		[RubriqueDsn(rubriqueDsn: "S21.G00.31.009", option: RubriqueDsnOption.LectureEcriture)]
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
		[RubriqueDsn(rubriqueDsn: "S21.G00.31.010", option: RubriqueDsnOption.LectureEcriture)]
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
		
		[DataMember(Name = "naissanceDate")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.31.011", option: RubriqueDsnOption.LectureEcriture)]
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
		
		/// <summary>
		/// DateModif is tied to code 001 of the same S21.G00.31 block as the identity values at 008
		/// to 011.
		/// </summary>
		[DataMember(Name = "dateModif")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.31.001", option: RubriqueDsnOption.LectureEcriture)]
		public string DateModif
		{
			get { return _DateModif; }

			set
			{
				if (_DateModif == value)
				return;
			
				_DateModif = value;
			}
		}
		
		/// <summary>
		/// SalarieId and DsnId start at 0 like any long field, and nothing here checks that the
		/// keyed records exist.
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
		/// A public parameterless constructor lets COM and other callers create an empty instance
		/// and then fill it property by property.
		/// </summary>
		public DeclarationModifSalarie() {}
	}
}

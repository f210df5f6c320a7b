/*
 * Holds one entry of a declaration whose five values are tagged with rubrics S21.G00.65.001 to
 * .005, alongside four untagged long keys: Id, SuspensionTravailId, ContratId and DsnId. Every
 * setter stores its value after an equality check. There is no derived state and no cross-field
 * rule, so each property can be set in any order.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Bridato.UtilsDivers;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Entites.Dossier
{
	/// <summary>
	/// No class interface is generated for COM, so COM clients use IDeclarationSuspensionTravail.
	/// </summary>
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class DeclarationSuspensionTravail : IDeclarationSuspensionTravail
	{

		private long _Id;
		
		private string _Motif;
		
		private string _FpPosDetach;
		
		private long _SuspensionTravailId;
		
		/// <summary>
		/// NbJourSusFrac is a double, so fractional counts such as 0.5 are stored as is; because ==
		/// treats NaN as unequal to itself, setting NaN always writes.
		/// </summary>
		private double _NbJourSusFrac;
		
		/// <summary>
		/// DateDeb and DateFin are independent strings, and nothing here checks that either parses
		/// or that DateFin falls after DateDeb.
		/// </summary>
		private string _DateDeb;
		
		private string _DateFin;
		
		private long _ContratId;
		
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
		
		[DataMember(Name = "motif")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.65.001", option: RubriqueDsnOption.LectureEcriture)]
		public string Motif
		{
			get { return _Motif; }

			set
			{
				if (_Motif == value)
				return;
			
				_Motif = value;
			}
		}
		
		[DataMember(Name = "fpPosDetach")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.65.004", option: RubriqueDsnOption.LectureEcriture)]
		public string FpPosDetach
		{
			get { return _FpPosDetach; }

			set
			{
				if (_FpPosDetach == value)
				return;
			
				_FpPosDetach = value;
			}
		}
		
		/// <summary>
		/// SuspensionTravailId and ContratId have no rubric tag and default to 0, like DsnId.
		/// </summary>
		[DataMember(Name = "suspensionTravailId")]
		public long SuspensionTravailId
		{
			get { return _SuspensionTravailId; }

			set
			{
				if (_SuspensionTravailId == value)
				return;
			
				_SuspensionTravailId = value;
			}
		}
		
		[DataMember(Name = "nbJourSusFrac")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.65.005", option: RubriqueDsnOption.LectureEcriture)]
		public double NbJourSusFrac
		{
			get { return _NbJourSusFrac; }

			set
			{
				if (_NbJourSusFrac == value)
				return;
			
				_NbJourSusFrac = value;
			}
		}
		
		[DataMember(Name = "dateDeb")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.65.002", option: RubriqueDsnOption.LectureEcriture)]
		public string DateDeb
		{
			get { return _DateDeb; }

			set
			{
				if (_DateDeb == value)
				return;
			
				_DateDeb = value;
			}
		}
		
		[DataMember(Name = "dateFin")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.65.003", option: RubriqueDsnOption.LectureEcriture)]
		public string DateFin
		{
			get { return _DateFin; }

			set
			{
				if (_DateFin == value)
				return;
			
				_DateFin = value;
			}
		}
		
		[DataMember(Name = "contratId")]
		public long ContratId
		{
			get { return _ContratId; }

			set
			{
				if (_ContratId == value)
				return;
			
				_ContratId = value;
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
		/// The empty constructor leaves strings null, NbJourSusFrac at 0.0 and every key at 0.
		/// </summary>
		public DeclarationSuspensionTravail() {}
	}
}

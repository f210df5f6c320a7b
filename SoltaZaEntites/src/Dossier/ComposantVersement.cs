/*
 * Holds one ComposantVersement record whose amount comes from two sources: a calculated
 * MontantCalc and an optional entered value. The entered value is stored as a nullable double but
 * serialized only as the string MontantSaisi. The read-only Montant returns the entered value when
 * there is one and MontantCalc otherwise. MontantCalc and Montant share one rubric code, the first
 * with the Ecriture option and the second with Lecture, while the remaining string properties are
 * LectureEcriture.
 */
namespace SoltaZa.Entites.Dossier
{
	using SoltaZa.Entites.Autres.Dsn;
	using System;
	using System.Data.Common;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;

	[DataContract(Name = "ComposantVersement", Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComposantVersement : IComposantVersement
	{
		private Int64 _Id;

		[DataMember(Name = "id")]
		public Int64 Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;

				_Id = value;
			}
		}

		private Double _MontantCalc;

		/// <summary>
		/// Shares rubric code S21.G00.55.001 with Montant; this property has the Ecriture option
		/// and Montant has the Lecture option.
		/// </summary>
		[RubriqueDsn("S21.G00.55.001", RubriqueDsnOption.Ecriture)]
		[DataMember(Name = "montantCalc")]
		public Double MontantCalc
		{
			get { return _MontantCalc; }
			set
			{
				if (_MontantCalc == value)
					return;

				_MontantCalc = value;
			}
		}

		/// <summary>
		/// Null means no amount was entered. The field has no DataMember, so it reaches
		/// serialization only through MontantSaisi.
		/// </summary>
		private Double? _MontantSaisiEnr;
		public Double? MontantSaisiEnr
		{
			get { return _MontantSaisiEnr; }
			set
			{
				if (_MontantSaisiEnr == value)
					return;

				_MontantSaisiEnr = value;
			}
		}

		[DataMember(Name = "montantSaisi")]
		public String MontantSaisi
		{
			// An unset manual amount serializes as an empty string, not null; ToString uses the
			// current culture, and the setter reads a comma or a dot as the decimal separator.
			get { return MontantSaisiEnr.HasValue ? MontantSaisiEnr.Value.ToString() : ""; }
			// Example: "12,5" becomes "12.5" and parses to 12.5, and null or "" clears the value.
			// Text such as "abc", or "1.234,5" (which holds two dots after the replacement), makes
			// double.Parse throw a FormatException.
			set { MontantSaisiEnr = !String.IsNullOrEmpty(value) ? double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) : (Double?)null; }
		}

		/// <summary>
		/// Example: with MontantCalc 100 and MontantSaisiEnr 80, Montant is 80, and once
		/// MontantSaisi is set to "" it falls back to 100. An entered 0 still takes precedence over
		/// MontantCalc.
		/// </summary>
		[RubriqueDsn("S21.G00.55.001", RubriqueDsnOption.Lecture)]
		public Double Montant
		{
			get { return MontantSaisiEnr.HasValue ? MontantSaisiEnr.Value : MontantCalc; }
		}

		private String _TypePop;

		[RubriqueDsn("S21.G00.55.002", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "typePop")]
		public String TypePop
		{
			get { return _TypePop; }
			set
			{
				if (_TypePop == value)
					return;

				_TypePop = value;
			}
		}

		private String _CodeAff;

		[RubriqueDsn("S21.G00.55.003", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "codeAff")]
		public String CodeAff
		{
			get { return _CodeAff; }
			set
			{
				if (_CodeAff == value)
					return;

				_CodeAff = value;
			}
		}

		private String _PerAffectation;

		[RubriqueDsn("S21.G00.55.004", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "perAffectation")]
		public String PerAffectation
		{
			get { return _PerAffectation; }
			set
			{
				if (_PerAffectation == value)
					return;

				_PerAffectation = value;
			}
		}

		/// <summary>
		/// Has no rubric code and stays 0 until set.
		/// </summary>
		private Int64 _VersementOpsId;

		[DataMember(Name = "versementOpsId")]
		public Int64 VersementOpsId
		{
			get { return _VersementOpsId; }
			set
			{
				if (_VersementOpsId == value)
					return;

				_VersementOpsId = value;
			}
		}

		private String _IdCrmReg;

		[RubriqueDsn("S21.G00.55.005", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "idCrmReg")]
		public String IdCrmReg
		{
			get { return _IdCrmReg; }
			set
			{
				if (_IdCrmReg == value)
					return;

				_IdCrmReg = value;
			}
		}
	}
}

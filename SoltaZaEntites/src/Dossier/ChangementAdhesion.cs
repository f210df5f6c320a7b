/*
 * Holds one ChangementAdhesion record as plain data, with each property backed by its own private
 * field. All five properties are serialized by data contract under camelCase names. The three
 * string properties also carry a RubriqueDsn code with the LectureEcriture option, while the two
 * Int64 ids carry none.
 */
namespace SoltaZa.Entites.Dossier
{
	using SoltaZa.Entites.Autres.Dsn;
	using System;
	using System.Data.Common;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;

	/// <summary>
	/// With ClassInterfaceType.None, COM gets no generated class interface, so COM callers reach
	/// instances through IChangementAdhesion.
	/// </summary>
	[DataContract(Name = "ChangementAdhesion", Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ChangementAdhesion : IChangementAdhesion
	{
		private Int64 _Id;

		[DataMember(Name = "id")]
		public Int64 Id
		{
			get { return _Id; }
			set
			{
				// The equality check only skips a redundant write and nothing else follows it, so
				// every setter in these classes acts as a plain assignment.
				if (_Id == value)
					return;

				_Id = value;
			}
		}

		/// <summary>
		/// Has no RubriqueDsn attribute and stays 0 until set.
		/// </summary>
		private Int64 _DeclarationContratCaisseId;

		[DataMember(Name = "declarationContratCaisseId")]
		public Int64 DeclarationContratCaisseId
		{
			get { return _DeclarationContratCaisseId; }
			set
			{
				if (_DeclarationContratCaisseId == value)
					return;

				_DeclarationContratCaisseId = value;
			}
		}

		private String _Date;

		[RubriqueDsn("S21.G00.16.001", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "date")]
		public String Date
		{
			get { return _Date; }
			set
			{
				if (_Date == value)
					return;

				_Date = value;
			}
		}

		private String _Organisme;

		[RubriqueDsn("S21.G00.16.002", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "organisme")]
		public String Organisme
		{
			get { return _Organisme; }
			set
			{
				if (_Organisme == value)
					return;

				_Organisme = value;
			}
		}

		private String _Delegataire;

		[RubriqueDsn("S21.G00.16.003", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "delegataire")]
		public String Delegataire
		{
			get { return _Delegataire; }
			set
			{
				if (_Delegataire == value)
					return;

				_Delegataire = value;
			}
		}
	}
}

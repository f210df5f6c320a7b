/*
 * Holds one ContactDsn record: four string properties tagged with LectureEcriture RubriqueDsn
 * codes and two Int64 ids without one. All six are serialized by data contract under camelCase
 * names. Each property is backed by its own field, and the setters only assign, so Nom, Tel, Mail
 * and TypeContact accept null or text in any format.
 */
namespace SoltaZa.Entites.Dossier
{
	using SoltaZa.Entites.Autres.Dsn;
	using System;
	using System.Data.Common;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;

	[DataContract(Name = "ContactDsn", Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ContactDsn : IContactDsn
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

		private String _Nom;

		/// <summary>
		/// Rubric codes for this class run S20.G00.07.001 to .004 across Nom, Tel, Mail and
		/// TypeContact, in that order.
		/// </summary>
		[RubriqueDsn("S20.G00.07.001", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "nom")]
		public String Nom
		{
			get { return _Nom; }
			set
			{
				if (_Nom == value)
					return;

				_Nom = value;
			}
		}

		private String _Tel;

		[RubriqueDsn("S20.G00.07.002", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "tel")]
		public String Tel
		{
			get { return _Tel; }
			set
			{
				if (_Tel == value)
					return;

				_Tel = value;
			}
		}

		private String _Mail;

		[RubriqueDsn("S20.G00.07.003", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "mail")]
		public String Mail
		{
			get { return _Mail; }
			set
			{
				if (_Mail == value)
					return;

				_Mail = value;
			}
		}

		private String _TypeContact;

		[RubriqueDsn("S20.G00.07.004", RubriqueDsnOption.LectureEcriture)]
		[DataMember(Name = "typeContact")]
		public String TypeContact
		{
			get { return _TypeContact; }
			set
			{
				if (_TypeContact == value)
					return;

				_TypeContact = value;
			}
		}

		/// <summary>
		/// Has no rubric code and stays 0 until set; nothing in this class ties it to another
		/// object.
		/// </summary>
		private Int64 _DsnId;

		[DataMember(Name = "dsnId")]
		public Int64 DsnId
		{
			get { return _DsnId; }
			set
			{
				if (_DsnId == value)
					return;

				_DsnId = value;
			}
		}
	}
}

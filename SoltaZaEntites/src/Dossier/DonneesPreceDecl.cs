/*
 * Holds two string values tagged with rubrics S21.G00.45.001 and .002, together with the untagged
 * keys Id and DeclarationContratId. Setters store values after an equality check, with no
 * validation of length or content.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Bridato.UtilsDivers;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Entites.Dossier
{
	/// <summary>
	/// No class interface is generated for COM, so COM clients use IDonneesPreceDecl.
	/// </summary>
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class DonneesPreceDecl : IDonneesPreceDecl
	{

		private long _Id;
		
		private string _SiretDeclContratPrece;
		
		private string _NumContratDeclPrece;
		
		private long _DeclarationContratId;
		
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
		
		[DataMember(Name = "siretDeclContratPrece")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.45.001", option: RubriqueDsnOption.LectureEcriture)]
		public string SiretDeclContratPrece
		{
			get { return _SiretDeclContratPrece; }

			set
			{
				if (_SiretDeclContratPrece == value)
				return;
			
				_SiretDeclContratPrece = value;
			}
		}
		
		[DataMember(Name = "numContratDeclPrece")]
		[RubriqueDsn(rubriqueDsn: "S21.G00.45.002", option: RubriqueDsnOption.LectureEcriture)]
		public string NumContratDeclPrece
		{
			get { return _NumContratDeclPrece; }

			set
			{
				if (_NumContratDeclPrece == value)
				return;
			
				_NumContratDeclPrece = value;
			}
		}
		
		/// <summary>
		/// DeclarationContratId defaults to 0, and nothing here checks that it refers to an
		/// existing record.
		/// </summary>
		[DataMember(Name = "declarationContratId")]
		public long DeclarationContratId
		{
			get { return _DeclarationContratId; }

			set
			{
				if (_DeclarationContratId == value)
				return;
			
				_DeclarationContratId = value;
			}
		}

		/// <summary>
		/// The empty constructor leaves both strings null until they are set.
		/// </summary>
		public DonneesPreceDecl() {}
	}
}

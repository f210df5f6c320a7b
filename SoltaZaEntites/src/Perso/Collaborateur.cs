/*
 * Holds one record with six contact strings tagged with consecutive RubriqueDsn codes
 * S10.G00.02.001 to .006, plus Id, Mdp, Code and CabinetId, which carry no code. Setters return
 * early on equality and otherwise store into a private field, DataMember names fix the serialized
 * form, and COM sees the type only through ICollaborateur.
 */
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Perso
{
    [DataContract(Namespace="SoltaZa.Entites.Perso")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Collaborateur:ICollaborateur
    {

        private long _Id;
        /// <summary>
        /// Stored and serialized as a plain string under the name mdp, like every other DataMember
        /// here; this class applies no transformation to it.
        /// </summary>
        private string _Mdp;
        private string _Civilite;
        /// <summary>
        /// Kept as a single string; the class neither splits nor validates it.
        /// </summary>
        private string _NomPrenom;
        private string _Domaine;
        private string _Mail;
        private string _Tel;
        private string _Fax;
        private string _Code;
        /// <summary>
        /// A long key that is 0 until set; its type matches Cabinet.Id, and nothing here checks
        /// that such a Cabinet exists.
        /// </summary>
        private long _CabinetId;

        [DataMember( Name= "id")]
		public long Id
		{
			get { return _Id; }
			set 
			{
				if (_Id == value) return; 
                _Id = value; 
			}
		}

        [DataMember( Name= "mdp")]
		public string Mdp
		{
			get { return _Mdp; }
			set 
			{
				if (_Mdp == value) return; 
                _Mdp = value; 
			}
		}

        [RubriqueDsn("S10.G00.02.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "civilite")]
		public string Civilite
		{
			get { return _Civilite; }
			set 
			{
				if (_Civilite == value) return; 
                _Civilite = value; 
			}
		}

        [RubriqueDsn("S10.G00.02.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "nomPrenom")]
		public string NomPrenom
		{
			get { return _NomPrenom; }
			set 
			{
				if (_NomPrenom == value) return; 
                _NomPrenom = value; 
			}
		}

        [RubriqueDsn("S10.G00.02.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "domaine")]
		public string Domaine
		{
			get { return _Domaine; }
			set 
			{
				if (_Domaine == value) return; 
                _Domaine = value; 
			}
		}

        /// <summary>
        /// Mail, Tel and Fax are stored verbatim with no format check.
        /// </summary>
        [RubriqueDsn("S10.G00.02.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "mail")]
		public string Mail
		{
			get { return _Mail; }
			set 
			{
				if (_Mail == value) return; 
                _Mail = value; 
			}
		}

        [RubriqueDsn("S10.G00.02.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "tel")]
		public string Tel
		{
			get { return _Tel; }
			set 
			{
				if (_Tel == value) return; 
                _Tel = value; 
			}
		}

        [RubriqueDsn("S10.G00.02.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "fax")]
		public string Fax
		{
			get { return _Fax; }
			set 
			{
				if (_Fax == value) return; 
                _Fax = value; 
			}
		}

        [DataMember( Name= "code")]
		public string Code
		{
			get { return _Code; }
			set 
			{
				if (_Code == value) return; 
                _Code = value; 
			}
		}

        [DataMember( Name= "cabinetId")]
		public long CabinetId
		{
			get { return _CabinetId; }
			set 
			{
				if (_CabinetId == value) return; 
                _CabinetId = value; 
			}
		}
	}
}

/*
 * Holds one record whose ten string properties from Siren to ServiceDistrib carry consecutive
 * RubriqueDsn codes S10.G00.01.001 to .010, alongside an Id, a Code and the
 * ValidationVersementAuto flag that carry no code. Each property keeps a private backing field,
 * and its setter returns early when the value is unchanged, so no other work happens on
 * assignment. DataMember names fix the serialized form, and COM clients see the type only through
 * ICabinet.
 */
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Perso
{
    [DataContract(Namespace="SoltaZa.Entites.Perso")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Cabinet:ICabinet
    {

        private long _Id;
        /// <summary>
        /// All ten coded values are strings stored exactly as given, so no length, digit or padding
        /// rule is enforced here; null and an empty string are distinct, so setting one over the
        /// other is a change.
        /// </summary>
        private string _Siren;
        private string _Nic;
        private string _Rs;
        private string _LibVoie;
        private string _CodePostal;
        private string _Localite;
        private string _Pays;
        private string _CodeDistrib;
        private string _CpltLoc;
        private string _ServiceDistrib;
        /// <summary>
        /// A plain flag that defaults to false; nothing in this class acts on it.
        /// </summary>
        private bool _ValidationVersementAuto;
        /// <summary>
        /// Has no RubriqueDsn attribute, so it travels only through serialization under the name
        /// code.
        /// </summary>
        private string _Code;

        /// <summary>
        /// A long key that defaults to 0; Collaborateur.CabinetId uses the same long type.
        /// </summary>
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

        [RubriqueDsn("S10.G00.01.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "siren")]
		public string Siren
		{
			get { return _Siren; }
			set 
			{
				// The string == in the guard compares ordinally by value, so a change in letter
				// case alone still counts as a change and is stored.
				if (_Siren == value) return; 
                _Siren = value; 
			}
		}

        [RubriqueDsn("S10.G00.01.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "nic")]
		public string Nic
		{
			get { return _Nic; }
			set 
			{
				if (_Nic == value) return; 
                _Nic = value; 
			}
		}

        [RubriqueDsn("S10.G00.01.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "rs")]
		public string Rs
		{
			get { return _Rs; }
			set 
			{
				if (_Rs == value) return; 
                _Rs = value; 
			}
		}

        [RubriqueDsn("S10.G00.01.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "libVoie")]
		public string LibVoie
		{
			get { return _LibVoie; }
			set 
			{
				if (_LibVoie == value) return; 
                _LibVoie = value; 
			}
		}
        [RubriqueDsn("S10.G00.01.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "codePostal")]
		public string CodePostal
		{
			get { return _CodePostal; }
			set 
			{
				if (_CodePostal == value) return; 
                _CodePostal = value; 
			}
		}

        [RubriqueDsn("S10.G00.01.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "localite")]
		public string Localite
		{
			get { return _Localite; }
			set 
			{
				if (_Localite == value) return; 
                _Localite = value; 
			}
		}

        [RubriqueDsn("S10.G00.01.007", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "pays")]
		public string Pays
		{
			get { return _Pays; }
			set 
			{
				if (_Pays == value) return; 
                _Pays = value; 
			}
		}

        [RubriqueDsn("S10.G00.01.008", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "codeDistrib")]
		public string CodeDistrib
		{
			get { return _CodeDistrib; }
			set 
			{
				if (_CodeDistrib == value) return; 
                _CodeDistrib = value; 
			}
		}

        [RubriqueDsn("S10.G00.01.009", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "cpltLoc")]
		public string CpltLoc
		{
			get { return _CpltLoc; }
			set 
			{
				if (_CpltLoc == value) return; 
                _CpltLoc = value; 
			}
		}

        [RubriqueDsn("S10.G00.01.010", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "serviceDistrib")]
		public string ServiceDistrib
		{
			get { return _ServiceDistrib; }
			set 
			{
				if (_ServiceDistrib == value) return; 
                _ServiceDistrib = value; 
			}
		}

        [DataMember(Name = "validationVersementAuto")]
		public bool ValidationVersementAuto
		{
			get { return _ValidationVersementAuto; }
			set 
			{
				if (_ValidationVersementAuto == value) return; 
                _ValidationVersementAuto = value; 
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
	}
}

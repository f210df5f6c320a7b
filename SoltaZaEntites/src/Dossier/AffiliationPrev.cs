/*
 * Holds two plain data types, AffiliationPrev and AffilRetraiteATort, each exposed to COM only
 * through its interface and serialized under the names in its DataMember attributes. Every setter
 * compares the new value with its backing field and returns early when they match, so setting has
 * no other effect. Most AffiliationPrev properties carry one RubriqueDsn code and two carry two
 * codes each, while the keys Id, DeclarationContratCaisseId and DeclarationContratId carry none.
 * AffilRetraiteATort stores a long AffiliationPrevId beside its own two coded values.
 */
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AffiliationPrev : IAffiliationPrev
    {

        private long _Id;
        /// <summary>
        /// Both dates are kept as raw strings; nothing here parses them, checks their format or
        /// checks that DateDeb comes before DateFin.
        /// </summary>
        private string _DateFin;
        private string _DateDeb;
        /// <summary>
        /// The five counts are ints that default to 0, and no setter rejects negative values.
        /// </summary>
        private int _NbEnfant;
        private int _NbAdAdulte;
        private int _NbAd;
        private int _NbAdAutre;
        private int _NbAdEnfant;
        private string _IdTech;
        private long _DeclarationContratCaisseId;
        private string _Option;
        private string _Population;
        private long _DeclarationContratId;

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

        [RubriqueDsn("S21.G00.70.015", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "dateFin")]
		public string DateFin
		{
			get { return _DateFin; }
			set 
			{
				if (_DateFin == value) return; 
                _DateFin = value; 
			}
		}

        [RubriqueDsn("S21.G00.70.014", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "dateDeb")]
		public string DateDeb
		{
			get { return _DateDeb; }
			set 
			{
				if (_DateDeb == value) return; 
                _DateDeb = value; 
			}
		}

        [RubriqueDsn("S21.G00.70.007", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "nbEnfant")]
		public int NbEnfant
		{
			get { return _NbEnfant; }
			set 
			{
				if (_NbEnfant == value) return; 
                _NbEnfant = value; 
			}
		}

        [RubriqueDsn("S21.G00.70.008", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "nbAdAdulte")]
		public int NbAdAdulte
		{
			get { return _NbAdAdulte; }
			set 
			{
				if (_NbAdAdulte == value) return; 
                _NbAdAdulte = value; 
			}
		}
        [RubriqueDsn("S21.G00.70.009", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "nbAd")]
		public int NbAd
		{
			get { return _NbAd; }
			set 
			{
				if (_NbAd == value) return; 
                _NbAd = value; 
			}
		}

        [RubriqueDsn("S21.G00.70.010", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "nbAdAutre")]
		public int NbAdAutre
		{
			get { return _NbAdAutre; }
			set 
			{
				if (_NbAdAutre == value) return; 
                _NbAdAutre = value; 
			}
		}

        [RubriqueDsn("S21.G00.70.011", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "nbAdEnfant")]
		public int NbAdEnfant
		{
			get { return _NbAdEnfant; }
			set 
			{
				if (_NbAdEnfant == value) return; 
                _NbAdEnfant = value; 
			}
		}

        //21.G00.70.012 = 21.G00.78.005

        [RubriqueDsn("S21.G00.70.012", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.78.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "idTech")]
		public string IdTech
		{
			// The getter returns one field shared by both RubriqueDsn codes stacked on this
			// property, S21.G00.70.012 and S21.G00.78.005, so there is a single value rather than
			// one per code.
			get { return _IdTech; }
			set 
			{
				if (_IdTech == value) return; 
                _IdTech = value; 
			}
		}

        /// <summary>
        /// Like DeclarationContratId, this long key has no RubriqueDsn code and is only serialized;
        /// it reads 0 until set.
        /// </summary>
        [DataMember(Name = "declarationContratCaisseId")]
		public long DeclarationContratCaisseId
		{
			get { return _DeclarationContratCaisseId; }
			set 
			{
				if (_DeclarationContratCaisseId == value) return; 
                _DeclarationContratCaisseId = value; 
			}
		}

        //21.G00.70.004 est réutilisé

        [RubriqueDsn("S21.G00.70.004", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.71.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "option")]
		public string Option
		{
			// Option likewise has two RubriqueDsn codes, S21.G00.70.004 and S21.G00.71.002, backed
			// by this one field; it is separate from AffilRetraiteATort.Option, which has its own
			// field and code.
			get { return _Option; }
			set 
			{
				if (_Option == value) return; 
                _Option = value; 
			}
		}

        [RubriqueDsn("S21.G00.70.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "population")]
		public string Population
		{
			get { return _Population; }
			set 
			{
				if (_Population == value) return; 
                _Population = value; 
			}
		}

        [DataMember( Name= "declarationContratId")]
		public long DeclarationContratId
		{
			get { return _DeclarationContratId; }
			set 
			{
				if (_DeclarationContratId == value) return; 
                _DeclarationContratId = value; 
			}
		}
    }

    /// <summary>
    /// Keeps a long key and two RubriqueDsn-coded strings under codes S21.G00.72.001 and
    /// S21.G00.72.002, using the same equality-guarded setters as AffiliationPrev.
    /// </summary>
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AffilRetraiteATort : IAffilRetraiteATort
    {
        private long _Id;
        private string _Option;
        /// <summary>
        /// Stored as given; nothing in this class checks that any AffiliationPrev has this Id.
        /// </summary>
        private long _AffiliationPrevId;
        private string _RefAdheEmployeur;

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

        [RubriqueDsn("S21.G00.72.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "option")]
        public string Option
        {
            get { return _Option; }
            set
            {
                if (_Option == value) return;
                _Option = value;
            }
        }

        [DataMember(Name = "affiliationPrevId")]
        public long AffiliationPrevId
        {
            get { return _AffiliationPrevId; }
            set
            {
                if (_AffiliationPrevId == value) return;
                _AffiliationPrevId = value;
            }
        }

        [RubriqueDsn("S21.G00.72.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "refAdheEmployeur")]
        public string RefAdheEmployeur
        {
            get { return _RefAdheEmployeur; }
            set
            {
                if (_RefAdheEmployeur == value) return;
                _RefAdheEmployeur = value;
            }
        }
    }
    
}

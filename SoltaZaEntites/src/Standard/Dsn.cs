/*
 * Holds two reference-table row types. DsnControle stores a rubric's limits and a compact Usage
 * string, and five COM-hidden properties each take one character of Usage and convert it through
 * ToUsageDsn, while TrouverUsage hands the row and a declaration to UtilsDsn.TrouverUsage.
 * ListeDsn stores one value with its label, datatype and phase. Only DataMember properties are
 * serialized, so the usage values are recomputed from Usage on every read rather than stored.
 */
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Standard
{
    [DataContract(Namespace="SoltaZa.Entites.Standard")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DsnControle:IDsnControle
    {
        private long _Id;
        private string _Lib;
        private int _LgMax;
        private int _LgMin;
        private string _Usage;
        private string _Nature;
        private int _PageCdc;
        private string _Datatype;
        private string _Segment;
        private int _Phase;

        /// <summary>
        /// Positions 0 to 4 of Usage feed UsageMensuelle, UsageArretTravail, UsageRepriseTravail,
        /// UsageFinContratUnique and UsageAmorçage. Substring throws ArgumentOutOfRangeException
        /// when Usage is too short: with a three-character Usage the first three work and the last
        /// two throw, and a null Usage throws on any of them.
        /// </summary>
        [ComVisible(false)]
        public UsageDsn UsageMensuelle
        {
            get { return Usage.Substring(0, 1).ToUsageDsn(); }
        }

        [ComVisible(false)]
        public UsageDsn UsageArretTravail
        {
            get { return Usage.Substring(1, 1).ToUsageDsn(); }
        }

        [ComVisible(false)]
        public UsageDsn UsageRepriseTravail
        {
            get { return Usage.Substring(2, 1).ToUsageDsn(); }
        }

        [ComVisible(false)]
        public UsageDsn UsageFinContratUnique
        {
            get { return Usage.Substring(3, 1).ToUsageDsn(); }
        }

        /// <summary>Usage de la rubrique pour la nature de la déclaration (UtilsDsn.TrouverUsage).</summary>
        [ComVisible(false)]
        public UsageDsn TrouverUsage(SoltaZa.Entites.Dossier.Dsn dsn)
        {
            // Has no logic of its own; whatever UtilsDsn.TrouverUsage returns or throws for this
            // row and dsn is passed straight back.
            return UtilsDsn.TrouverUsage(this, dsn);
        }

        /// <summary>
        /// Reads the fifth character, index 4, so Usage needs at least five characters for this
        /// property.
        /// </summary>
        [ComVisible(false)]
        public UsageDsn UsageAmorçage
        {
            get { return Usage.Substring(4, 1).ToUsageDsn(); }
        }
        /// <summary>
        /// Id Technique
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

        /// <summary>
        /// Libellé véhiculé par le cahier technique
        /// </summary>
        [DataMember( Name= "lib")]
		public string Lib
		{
			get { return _Lib; }
			set 
			{
				if (_Lib == value) return; 
                _Lib = value; 
			}
		}

        /// <summary>
        /// Longueur maximum d'une rubrique
        /// </summary>
        [DataMember( Name= "lgMax")]
		public int LgMax
		{
			get { return _LgMax; }
			set 
			{
				if (_LgMax == value) return; 
                _LgMax = value; 
			}
		}

        /// <summary>
        /// Longueur minimum d'une rubrique
        /// </summary>
        [DataMember( Name= "lgMin")]
		public int LgMin
		{
			// Stored as given; nothing here checks that LgMin does not exceed LgMax or that either
			// value is positive.
			get { return _LgMin; }
			set 
			{
				if (_LgMin == value) return; 
                _LgMin = value; 
			}
		}

        /// <summary>
        /// Liste des usages de la rubrique
        /// </summary>
        [DataMember( Name= "usage")]
		public string Usage
		{
			// A new Usage changes what all five derived usage properties return on their next
			// read, since none of them caches a result.
			get { return _Usage; }
			set 
			{
				if (_Usage == value) return; 
                _Usage = value; 
			}
		}

        /// <summary>
        /// Nature de la rubrique
        /// </summary>
        [DataMember( Name= "nature")]
		public string Nature
		{
			get { return _Nature; }
			set 
			{
				if (_Nature == value) return; 
                _Nature = value; 
			}
		}

        /// <summary>
        /// Page du cahier des charges
        /// </summary>
        [DataMember( Name= "pageCdc")]
		public int PageCdc
		{
			get { return _PageCdc; }
			set 
			{
				if (_PageCdc == value) return; 
                _PageCdc = value; 
			}
		}

        /// <summary>
        /// Datatype associé à la rubrique
        /// </summary>
        [DataMember( Name = "datatype")]
		public string Datatype
		{
			// Held as a string; ListeDsn carries a Datatype string of the same name, but nothing
			// in these classes links the two.
			get { return _Datatype; }
			set 
			{
				if (_Datatype == value) return; 
                _Datatype = value; 
			}
		}

        /// <summary>
        /// Numero du segment
        /// </summary>
        [DataMember( Name = "segment")]
		public string Segment
		{
			get { return _Segment; }
			set 
			{
				if (_Segment == value) return; 
                _Segment = value; 
			}
		}

        /// <summary>
        /// Phase d'introduction de la rubrique
        /// </summary>
        [DataMember( Name = "phase")]
		public int Phase
		{
			// An int that defaults to 0 until set; no range is enforced.
			get { return _Phase; }
			set 
			{
				if (_Phase == value) return; 
                _Phase = value; 
			}
		}
	}

    /// <summary>
    /// Table de nomenclature
    /// </summary>
    [DataContract(Namespace="SoltaZa.Entites.Standard")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ListeDsn:IListeDsn
    {

        private long _Id;
        private string _Lib;
        private string _Datatype;
        /// <summary>
        /// Valeur is a string like the other text fields here, so a numeric-looking value keeps any
        /// leading zeros.
        /// </summary>
        private string _Valeur;
        private int _Phase;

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

        [DataMember( Name= "lib")]
		public string Lib
		{
			get { return _Lib; }
			set 
			{
				if (_Lib == value) return; 
                _Lib = value; 
			}
		}

        [DataMember( Name= "datatype")]
		public string Datatype
		{
			get { return _Datatype; }
			set 
			{
				if (_Datatype == value) return; 
                _Datatype = value; 
			}
		}

        [DataMember( Name= "valeur")]
		public string Valeur
		{
			get { return _Valeur; }
			set 
			{
				if (_Valeur == value) return; 
                _Valeur = value; 
			}
		}

        [DataMember( Name= "phase")]
		public int Phase
		{
			get { return _Phase; }
			set 
			{
				if (_Phase == value) return; 
                _Phase = value; 
			}
		}
	}
}

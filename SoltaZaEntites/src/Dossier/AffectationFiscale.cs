/*
 * Holds one record as a plain data object: each property keeps a private backing field, and its
 * setter returns early when the new value equals the stored one, so a set does nothing beyond the
 * assignment. DataContract and DataMember give the serialized names, and ClassInterface(None) lets
 * COM clients reach the type only through IAffectationFiscale. Five properties also carry a
 * RubriqueDsn code with the LectureEcriture option; Id, Exclure, DsnId and Prod carry none.
 */
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AffectationFiscale : IAffectationFiscale
    {
        private long _Id;
        /// <summary>
        /// As an int, an unset or absent value reads as 0 rather than as missing; Millesime behaves
        /// the same way.
        /// </summary>
        private int _Effectif;
        private bool _Exclure;
        /// <summary>
        /// Stored as a long key exactly as given; nothing in this class checks it against any other
        /// record.
        /// </summary>
        private long _DsnId;
        private string _NicFiscal;
        private string _InseeCommune;
        private string _TypePersonnel;
        private int _Millesime;
        /// <summary>
        /// Initialised to false explicitly, which matches the bool default, so a new instance reads
        /// Prod as false until it is set.
        /// </summary>
        private bool _Prod = false;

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
        /// S21.G00.42.003
        /// </summary>
        [RubriqueDsn("S21.G00.42.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "effectif")]
		public int Effectif
		{
			get { return _Effectif; }
			set 
			{
				if (_Effectif == value) return; 
                _Effectif = value; 
			}
		}

        /// <summary>
        /// Carries no RubriqueDsn attribute, so it exists only in the serialized contract under the
        /// name exclure.
        /// </summary>
        [DataMember( Name= "exclure")]
		public bool Exclure
		{
			get { return _Exclure; }
			set 
			{
				if (_Exclure == value) return; 
                _Exclure = value; 
			}
		}

        [DataMember( Name= "dsnId")]
		public long DsnId
		{
			get { return _DsnId; }
			set 
			{
				if (_DsnId == value) return; 
                _DsnId = value; 
			}
		}

        /// <summary>
		/// 21.G00.42.001 – ID NIC des établissements rattachés au même SIREN
        /// </summary>
        [RubriqueDsn("S21.G00.42.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "nicFiscal")]
		public string NicFiscal
		{
			get { return _NicFiscal; }
			set 
			{
				if (_NicFiscal == value) return; 
                _NicFiscal = value; 
			}
		}

        /// <summary>
		/// 21.G00.42.004 – Code INSEE de la commune
        /// </summary>
        [RubriqueDsn("S21.G00.42.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "inseeCommune")]
		public string InseeCommune
		{
			get { return _InseeCommune; }
			set 
			{
				if (_InseeCommune == value) return; 
                _InseeCommune = value; 
			}
		}

        /// <summary>
		/// 21.G00.42.005 – Code type personnel
        /// </summary>
        [RubriqueDsn("S21.G00.42.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "typePersonnel")]
		public string TypePersonnel
		{
			get { return _TypePersonnel; }
			set 
			{
				if (_TypePersonnel == value) return; 
                _TypePersonnel = value; 
			}
		}

        /// <summary>
		/// 21.G00.42.006 – Millésime
        /// </summary>
        [RubriqueDsn("S21.G00.42.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember( Name= "millesime")]
		public int Millesime
		{
			get { return _Millesime; }
			set 
			{
				if (_Millesime == value) return; 
                _Millesime = value; 
			}
		}

        [DataMember( Name= "prod")]
		public bool Prod
		{
			get { return _Prod; }
			set 
			{
				if (_Prod == value) return; 
                _Prod = value; 
			}
		}
    }

}

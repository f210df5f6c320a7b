/*
 * Holds a work location's activity code and postal address as a serializable data object. Each
 * property wraps a private field with a guarded setter and is written under its DataMember name.
 * Every property except Id is tied to a rubric code in the 85 group, and Code is also tied to one
 * in the 40 group. No value is validated or normalized when it is set.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    public class LieuTravail : ILieuTravail
    {
        /// <summary>
        /// Id is the only non-string field and the only property without a RubriqueDsn code; it
        /// defaults to 0.
        /// </summary>
        private long _Id;
        private string _Ape;
        private string _LibVoie;
        private string _CodePostal;
        private string _Localite;
        private string _Pays;
        private string _CodeDistrib;
        private string _CpltLoc;
        private string _ServiceDistrib;
        private string _Nature;
        private string _Insee;
        private string _Code;

        [DataMember(Name = "id")]
        public long Id
        {
            get
            {
                return _Id;
            }

            // The guard only skips storing an equal value and raises nothing, so each setter here
            // behaves as a plain assignment.
            set
            {
                if (_Id != value)
                {
                    _Id = value;
                }
            }
        }
        /// <summary>
        /// Ape through Insee take codes 002 to 011 in declaration order, while Code holds 001 at
        /// the end of the class.
        /// </summary>
        [RubriqueDsn("S21.G00.85.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ape")]
        public string Ape
        {
            get
            {
                return _Ape;
            }

            set
            {
                if (_Ape != value)
                {
                    _Ape = value;
                }
            }
        }

        /// <summary>
        /// DataContractSerializer writes members that have no Order alphabetically by name, so this
        /// declaration order, though it follows the code numbers, does not set the serialized
        /// order.
        /// </summary>
        [RubriqueDsn("S21.G00.85.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "libVoie")]
        public string LibVoie
        {
            get
            {
                return _LibVoie;
            }

            set
            {
                if (_LibVoie != value)
                {
                    _LibVoie = value;
                }
            }
        }
        /// <summary>
        /// CodePostal is a string, so leading zeros are kept and no length is enforced.
        /// </summary>
        [RubriqueDsn("S21.G00.85.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "codePostal")]
        public string CodePostal
        {
            get
            {
                return _CodePostal;
            }

            set
            {
                if (_CodePostal != value)
                {
                    _CodePostal = value;
                }
            }
        }

        [RubriqueDsn("S21.G00.85.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "localite")]
        public string Localite
        {
            get
            {
                return _Localite;
            }

            set
            {
                if (_Localite != value)
                {
                    _Localite = value;
                }
            }
        }

        /// <summary>
        /// Pays and the distribution fields are independent strings, and the class does not require
        /// any of them to be set together.
        /// </summary>
        [RubriqueDsn("S21.G00.85.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "pays")]
        public string Pays
        {
            get
            {
                return _Pays;
            }

            set
            {
                if (_Pays != value)
                {
                    _Pays = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.85.007", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "codeDistrib")]
        public string CodeDistrib
        {
            get
            {
                return _CodeDistrib;
            }

            set
            {
                if (_CodeDistrib != value)
                {
                    _CodeDistrib = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.85.008", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "cpltLoc")]
        public string CpltLoc
        {
            get
            {
                return _CpltLoc;
            }

            set
            {
                if (_CpltLoc != value)
                {
                    _CpltLoc = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.85.009", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "serviceDistrib")]
        public string ServiceDistrib
        {
            get
            {
                return _ServiceDistrib;
            }

            set
            {
                if (_ServiceDistrib != value)
                {
                    _ServiceDistrib = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.85.010", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "nature")]
        public string Nature
        {
            get
            {
                return _Nature;
            }

            set
            {
                if (_Nature != value)
                {
                    _Nature = value;
                }
            }
        }
        /// <summary>
        /// Insee is stored apart from CodePostal and Localite, and nothing here checks that they
        /// agree.
        /// </summary>
        [RubriqueDsn("S21.G00.85.011", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "insee")]
        public string Insee
        {
            get
            {
                return _Insee;
            }

            set
            {
                if (_Insee != value)
                {
                    _Insee = value;
                }
            }
        }
        /// <summary>
        /// Code carries both 40.019 and 85.001, so one stored value is tied to both codes and the
        /// two cannot hold different values.
        /// </summary>
        [RubriqueDsn("S21.G00.40.019", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.85.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "code")]
        public string Code
        {
            get
            {
                return _Code;
            }

            set
            {
                if (_Code != value)
                {
                    _Code = value;
                }
            }
        }
    }
}

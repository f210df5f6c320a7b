/*
 * Holds one establishment's identity and classification values as a serializable data object. Each
 * property wraps a private field with a guarded setter and is written under its DataMember name,
 * and most also carry one or two RubriqueDsn codes, all with LectureEcriture. Every value other
 * than Id is a string stored exactly as given, with no check on length or format.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    public class Etablissement : IEtablissement
    {
        /// <summary>
        /// Id is the only numeric field and defaults to 0 until set; all the other fields stay null
        /// until assigned.
        /// </summary>
        private long _Id;
        private string _Nic;
        private string _Ape;
        private string _RemAgsExp;
        private string _Rs;
        private string _NatureJur;
        private string _CodeConv;
        private string _OpcoCode;
        private string _DemandeSortieDsn;
        private string _Code;

        [DataMember(Name = "id")]
        public long Id
        {
            get
            {
                return _Id;
            }

            // The guard only skips storing an equal value. Nothing is raised on change, so this
            // setter, like every other setter in the class, acts as a plain assignment.
            set
            {
                if (_Id != value)
                {
                    _Id = value;
                }
            }
        }
        /// <summary>
        /// Nic carries two codes, one in the 06 group and one in the 11 group, so a single stored
        /// value is tied to both and the two can never differ.
        /// </summary>
        [RubriqueDsn("S21.G00.06.002", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.11.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "nic")]
        public string Nic
        {
            get
            {
                return _Nic;
            }

            set
            {
                if (_Nic != value)
                {
                    _Nic = value;
                }
            }
        }
        /// <summary>
        /// Ape is tied in the same way to 06.003 and 11.002, so both codes share one value.
        /// </summary>
        [RubriqueDsn("S21.G00.06.003", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.11.002", RubriqueDsnOption.LectureEcriture)]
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
        [RubriqueDsn("S21.G00.11.009", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "remAgsExp")]
        public string RemAgsExp
        {
            get
            {
                return _RemAgsExp;
            }

            set
            {
                if (_RemAgsExp != value)
                {
                    _RemAgsExp = value;
                }
            }
        }
        /// <summary>
        /// Rs has no RubriqueDsn attribute, so it is serialized under "rs" but tied to no rubric
        /// code. The same holds for Id and Code.
        /// </summary>
        [DataMember(Name = "rs")]
        public string Rs
        {
            get
            {
                return _Rs;
            }

            set
            {
                if (_Rs != value)
                {
                    _Rs = value;
                }
            }
        }
        /// <summary>
        /// From NatureJur to DemandeSortieDsn, each property maps to exactly one code in the 11
        /// group, numbered 017, 022, 023 and 024 in declaration order.
        /// </summary>
        [RubriqueDsn("S21.G00.11.017", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "natureJur")]
        public string NatureJur
        {
            get
            {
                return _NatureJur;
            }

            set
            {
                if (_NatureJur != value)
                {
                    _NatureJur = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.11.022", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "codeConv")]
        public string CodeConv
        {
            get
            {
                return _CodeConv;
            }

            set
            {
                if (_CodeConv != value)
                {
                    _CodeConv = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.11.023", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "opcoCode")]
        public string OpcoCode
        {
            get
            {
                return _OpcoCode;
            }

            set
            {
                if (_OpcoCode != value)
                {
                    _OpcoCode = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.11.024", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "demandeSortieDsn")]
        public string DemandeSortieDsn
        {
            get
            {
                return _DemandeSortieDsn;
            }

            set
            {
                if (_DemandeSortieDsn != value)
                {
                    _DemandeSortieDsn = value;
                }
            }
        }
        /// <summary>
        /// Code is a string kept separate from the numeric Id, and nothing in this class relates
        /// the two.
        /// </summary>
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

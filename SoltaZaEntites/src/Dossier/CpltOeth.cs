/*
 * Holds one set of four rubric-tagged values, keyed by Id and DsnId, as a data contract serialized
 * under the lower camel-case DataMember names. Each tagged property pairs a RubriqueDsn rubric
 * code with the LectureEcriture option. Every setter only stores the value, returning first when
 * it is unchanged.
 */
using SoltaZa.Entites.Autres.Dsn;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;

namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CpltOeth : ICpltOeth
    {
        private Int64 _Id;
        [DataMember(Name = "id")]
        public Int64 Id
        {
            get => _Id;
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
        }
        private Int64 _DsnId;
        [DataMember(Name = "dsnId")]
        public Int64 DsnId
        {
            get => _DsnId;
            set
            {
                if (_DsnId == value)
                    return;
                _DsnId = value;
            }
        }
        /// <summary>
        /// AccordOeth and TypeBoeth stay null until set, and any string, including an empty one, is
        /// stored as given.
        /// </summary>
        private string _AccordOeth = null;
        [RubriqueDsn("S21.G00.13.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "accordOeth")]
        public string AccordOeth
        {
            get => _AccordOeth;
            set
            {
                if (_AccordOeth == value)
                    return;
                _AccordOeth = value;
            }
        }
        private string _TypeBoeth = null;
        [RubriqueDsn("S21.G00.13.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeBoeth")]
        public string TypeBoeth
        {
            get => _TypeBoeth;
            set
            {
                if (_TypeBoeth == value)
                    return;
                _TypeBoeth = value;
            }
        }
        /// <summary>
        /// NbBoeth is a double, so fractional values are kept. It is 0 until set and accepts
        /// negative values, because no setter here checks a range.
        /// </summary>
        private double _NbBoeth;
        [RubriqueDsn("S21.G00.13.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "nbBoeth")]
        public double NbBoeth
        {
            get => _NbBoeth;
            set
            {
                if (_NbBoeth == value)
                    return;
                _NbBoeth = value;
            }
        }
        /// <summary>
        /// MilRattache is an Int32 with default 0. Like the other values here it is stored without
        /// a range check, and a stored 0 cannot be told apart from a value that was never set.
        /// </summary>
        private Int32 _MilRattache;
        [RubriqueDsn("S21.G00.13.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "milRattache")]
        public Int32 MilRattache
        {
            get => _MilRattache;
            set
            {
                if (_MilRattache == value)
                    return;
                _MilRattache = value;
            }
        }
    }
}

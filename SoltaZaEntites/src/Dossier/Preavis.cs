/*
 * Holds one notice period as a serializable data object. It has a type string and start and end
 * date strings, each tied to a RubriqueDsn code with LectureEcriture, plus two numbers that point
 * to the records named by ContratId and DsnId. Each property wraps a private field with a guarded
 * setter, and none of the values is validated.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    public class Preavis : IPreavis
    {
        private long _Id;
        private string _TypePreavis;
        private string _DateFin;
        private string _DateDeb;
        private long _ContratId;
        private long _DsnId;

        [DataMember(Name = "id")]
        public long Id
        {
            get
            {
                return _Id;
            }

            set
            {
                if (_Id != value)
                {
                    _Id = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.63.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typePreavis")]
        public string TypePreavis
        {
            get
            {
                return _TypePreavis;
            }

            set
            {
                if (_TypePreavis != value)
                {
                    _TypePreavis = value;
                }
            }
        }
        /// <summary>
        /// DateFin (63.003) is declared before DateDeb (63.002). Members without an Order serialize
        /// alphabetically, so this swap changes neither the serialized order nor the codes.
        /// </summary>
        [RubriqueDsn("S21.G00.63.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFin")]
        public string DateFin
        {
            get
            {
                return _DateFin;
            }

            // The guard only skips storing an equal value and raises nothing, so each setter acts
            // as a plain assignment.
            set
            {
                if (_DateFin != value)
                {
                    _DateFin = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.63.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDeb")]
        public string DateDeb
        {
            get
            {
                return _DateDeb;
            }

            set
            {
                if (_DateDeb != value)
                {
                    _DateDeb = value;
                }
            }
        }
        /// <summary>
        /// ContratId and DsnId are plain numbers that default to 0; the class neither loads nor
        /// checks the records they point to.
        /// </summary>
        [DataMember(Name = "contratId")]
        public long ContratId
        {
            get
            {
                return _ContratId;
            }

            set
            {
                if (_ContratId != value)
                {
                    _ContratId = value;
                }
            }
        }
        [DataMember(Name = "dsnId")]
        public long DsnId
        {
            get
            {
                return _DsnId;
            }

            set
            {
                if (_DsnId != value)
                {
                    _DsnId = value;
                }
            }
        }
    }
}

/*
 * Holds one period record as a data contract that COM callers reach through ISuspensionTravail. It
 * holds two text codes, a fractional day count, start and end dates as strings, and a ContratId.
 * Setters only skip unchanged values. Nothing checks that the dates are ordered or that the day
 * count agrees with them.
 */
using SoltaZa.Entites.Autres.Dsn;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SuspensionTravail : ISuspensionTravail
    {
        long _Id;
        [DataMember(Name = "id")]
        public long Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id == value) return;
                _Id = value;
            }
        }
        string _Motif;
        [DataMember(Name = "motif")]
        public string Motif
        {
            get
            {
                return _Motif;
            }
            set
            {
                if (_Motif == value) return;
                _Motif = value;
            }
        }
        string _FpPosDetach;
        [DataMember(Name = "fpPosDetach")]
        public string FpPosDetach
        {
            get
            {
                return _FpPosDetach;
            }
            set
            {
                if (_FpPosDetach == value) return;
                _FpPosDetach = value;
            }
        }
        /// <summary>
        /// Being a double, it can hold a value like 2.5. There is no range check, so zero and
        /// negative values are accepted.
        /// </summary>
        double _NbJourSusFrac;
        [DataMember(Name = "nbJourSusFrac")]
        public double NbJourSusFrac
        {
            get
            {
                return _NbJourSusFrac;
            }
            set
            {
                if (_NbJourSusFrac == value) return;
                _NbJourSusFrac = value;
            }
        }
        /// <summary>
        /// Kept as raw strings; an unset date stays null after construction or deserialization.
        /// </summary>
        string _DateDeb;
        [DataMember(Name = "dateDeb")]
        public string DateDeb
        {
            get
            {
                return _DateDeb;
            }
            set
            {
                if (_DateDeb == value) return;
                _DateDeb = value;
            }
        }
        string _DateFin;
        [DataMember(Name = "dateFin")]
        public string DateFin
        {
            get
            {
                return _DateFin;
            }
            set
            {
                if (_DateFin == value) return;
                _DateFin = value;
            }
        }
        /// <summary>
        /// Defaults to 0 until assigned; any long is accepted.
        /// </summary>
        long _ContratId;
        [DataMember(Name = "contratId")]
        public long ContratId
        {
            get
            {
                return _ContratId;
            }
            set
            {
                if (_ContratId == value) return;
                _ContratId = value;
            }
        }
    }
}

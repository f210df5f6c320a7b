/*
 * Holds a single amount entry as a data contract that COM callers reach through IRevenuBrut. Its
 * amount follows a computed-or-override pattern: MontantCalc holds the calculated figure, and
 * MontantSaisi is the serialized text of an optional entered value. Montant returns the entered
 * value when one is present and the computed one otherwise. RubriqueDsn tags MontantCalc with
 * Ecriture and Montant with Lecture under the same code, while the type and the two dates use
 * LectureEcriture.
 */
using SoltaZa.Entites.Autres.Dsn;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;

namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RevenuBrut : IRevenuBrut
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
        double _MontantCalc;
        [RubriqueDsn("S21.G00.54.002", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "montantCalc")]
        public double MontantCalc
        {
            get
            {
                return _MontantCalc;
            }
            set
            {
                if (_MontantCalc == value) return;
                _MontantCalc = value;
            }
        }
        /// <summary>
        /// No DataMember. The override is serialized only through MontantSaisi, whose setter
        /// rebuilds it on deserialization.
        /// </summary>
        double? _MontantSaisiEnr;
        public double? MontantSaisiEnr
        {
            get
            {
                return _MontantSaisiEnr;
            }
            set
            {
                if (_MontantSaisiEnr == value) return;
                _MontantSaisiEnr = value;
            }
        }
        [DataMember(Name = "montantSaisi")]
        public string MontantSaisi
        {
            get
            {
                // An empty string stands for no override, and the setter maps it back to null.
                if (!MontantSaisiEnr.HasValue) return "";
                return MontantSaisiEnr.Value.ToString();
            }
            set
            {
                double? d;
                // Null or empty text clears the override. "2500,75" is read as 2500.75 under any
                // culture, and malformed text throws FormatException from double.Parse, leaving
                // the old override in place.
                if (!string.IsNullOrEmpty(value)) d = double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    d = null;
                MontantSaisiEnr = d;
            }
        }
        [RubriqueDsn("S21.G00.54.002", RubriqueDsnOption.Lecture)]
        public double Montant
        {
            get
            {
                // An override of 0 still takes precedence; only a null override falls back to
                // MontantCalc.
                if (!MontantSaisiEnr.HasValue) return MontantCalc;
                return MontantSaisiEnr.Value;
            }
        }
        bool _Exclure;
        [DataMember(Name = "exclure")]
        public bool Exclure
        {
            get
            {
                return _Exclure;
            }
            set
            {
                if (_Exclure == value) return;
                _Exclure = value;
            }
        }
        /// <summary>
        /// Raw string with no validation, tagged read/write under one rubric code.
        /// </summary>
        string _TypeRevenu;
        [RubriqueDsn("S21.G00.54.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeRevenu")]
        public string TypeRevenu
        {
            get
            {
                return _TypeRevenu;
            }
            set
            {
                if (_TypeRevenu == value) return;
                _TypeRevenu = value;
            }
        }
        /// <summary>
        /// The dates are unvalidated strings and default to null; nothing checks their order.
        /// </summary>
        string _DateDebRatt;
        [RubriqueDsn("S21.G00.54.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDebRatt")]
        public string DateDebRatt
        {
            get
            {
                return _DateDebRatt;
            }
            set
            {
                if (_DateDebRatt == value) return;
                _DateDebRatt = value;
            }
        }
        string _DateFinRatt;
        [RubriqueDsn("S21.G00.54.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinRatt")]
        public string DateFinRatt
        {
            get
            {
                return _DateFinRatt;
            }
            set
            {
                if (_DateFinRatt == value) return;
                _DateFinRatt = value;
            }
        }
        /// <summary>
        /// Defaults to 0 until assigned; any long is accepted.
        /// </summary>
        long _VersementId;
        [DataMember(Name = "versementId")]
        public long VersementId
        {
            get
            {
                return _VersementId;
            }
            set
            {
                if (_VersementId == value) return;
                _VersementId = value;
            }
        }
    }
}

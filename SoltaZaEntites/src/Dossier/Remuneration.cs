/*
 * Holds one remuneration line as a data contract that COM callers reach through IRemuneration.
 * Most amounts and rates come in groups of four linked members: a computed double, a nullable
 * entered override, a string form of that override that is what gets serialized, and a read-only
 * getter that returns the override when one is set and the computed value otherwise. RubriqueDsn
 * tags each computed property with Ecriture and the matching getter with Lecture under the same
 * rubric code, while single-valued fields carry LectureEcriture. Setters return early when the
 * value is unchanged and have no other side effect.
 */
using SoltaZa.Entites.Autres.Dsn;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Only members marked DataMember are serialized, under the camelCase names given, so renaming
    /// a Name stops stored data from mapping to that member. ClassInterfaceType.None stops COM from
    /// generating a class interface, so COM callers go through IRemuneration.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Remuneration : IRemuneration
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
                // The guard only skips a redundant write; every setter in this class follows the
                // same pattern and raises no change notification.
                if (_Id == value) return;
                _Id = value;
            }
        }
        /// <summary>
        /// Computed value. It keeps its value even while an override exists, so clearing the
        /// override brings it back into effect.
        /// </summary>
        double _HSuppCalc;
        [RubriqueDsn("S21.G00.51.012", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "hSuppCalc")]
        public double HSuppCalc
        {
            get
            {
                return _HSuppCalc;
            }
            set
            {
                if (_HSuppCalc == value) return;
                _HSuppCalc = value;
            }
        }
        /// <summary>
        /// Entered override, where null means none. It has no DataMember, so it reaches serialized
        /// data only through HSuppSaisi, and deserialization restores it by running that string
        /// setter.
        /// </summary>
        double? _HSuppSaisiEnr;
        public double? HSuppSaisiEnr
        {
            get
            {
                return _HSuppSaisiEnr;
            }
            set
            {
                if (_HSuppSaisiEnr == value) return;
                _HSuppSaisiEnr = value;
            }
        }
        [DataMember(Name = "hSuppSaisi")]
        public string HSuppSaisi
        {
            get
            {
                // An absent override becomes an empty string, which the setter turns back into
                // null, so "no override" survives a serialization round trip.
                if (!HSuppSaisiEnr.HasValue) return "";
                // ToString uses the current culture; the setter reads a comma or a dot as the
                // decimal separator, so "1,5" and "1.5" read the same under any culture.
                return HSuppSaisiEnr.Value.ToString();
            }
            set
            {
                double? d;
                // Null or empty text clears the override. Otherwise each comma becomes a dot and
                // the text is parsed with the invariant culture, so "8,25" gives 8.25.
                // Whitespace-only text is not empty and fails to parse. Text that holds both a
                // grouping and a decimal separator also fails, because "1,234.5" becomes
                // "1.234.5". In those cases double.Parse throws FormatException before
                // HSuppSaisiEnr is assigned, so the previous override stays.
                if (!string.IsNullOrEmpty(value)) d = double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    d = null;
                HSuppSaisiEnr = d;
            }
        }
        [RubriqueDsn("S21.G00.51.012", RubriqueDsnOption.Lecture)]
        public double HSupp
        {
            get
            {
                // Worked case: with HSuppCalc at 7.5 and no override this returns 7.5. After
                // HSuppSaisi = "8,25" it returns 8.25, and setting HSuppSaisi to "" brings back
                // 7.5. An override of 0 still wins, because only null falls back.
                if (!HSuppSaisiEnr.HasValue) return HSuppCalc;
                return HSuppSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Second group of four, under rubric S21.G00.51.013, with the same fallback and parsing
        /// rules as the HSupp members.
        /// </summary>
        double _MontantCalc;
        [RubriqueDsn("S21.G00.51.013", RubriqueDsnOption.Ecriture)]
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
        /// Not serialized directly; MontantSaisi carries it in and out as text.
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
                if (!MontantSaisiEnr.HasValue) return "";
                // Formatted with the current culture. Under a culture with a comma separator this
                // yields "1234,5", which the setter still reads back as 1234.5.
                return MontantSaisiEnr.Value.ToString();
            }
            set
            {
                double? d;
                // Same rule as HSuppSaisi: a comma is read as the decimal point, null or empty
                // clears the override, and unparsable text throws.
                if (!string.IsNullOrEmpty(value)) d = double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    d = null;
                MontantSaisiEnr = d;
            }
        }
        [RubriqueDsn("S21.G00.51.013", RubriqueDsnOption.Lecture)]
        public double Montant
        {
            get
            {
                // A new instance returns 0 here, because the computed field starts at 0 and the
                // override at null.
                if (!MontantSaisiEnr.HasValue) return MontantCalc;
                return MontantSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Flag serialized under "exclure" with no RubriqueDsn tag; no getter in this class reads
        /// it.
        /// </summary>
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
        /// Third group of four, under rubric S21.G00.51.014.
        /// </summary>
        double _FpTxRemPosStatutCalc;
        [RubriqueDsn("S21.G00.51.014", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "fpTxRemPosStatutCalc")]
        public double FpTxRemPosStatutCalc
        {
            get
            {
                return _FpTxRemPosStatutCalc;
            }
            set
            {
                if (_FpTxRemPosStatutCalc == value) return;
                _FpTxRemPosStatutCalc = value;
            }
        }
        double? _FpTxRemPosStatutSaisiEnr;
        public double? FpTxRemPosStatutSaisiEnr
        {
            get
            {
                return _FpTxRemPosStatutSaisiEnr;
            }
            set
            {
                if (_FpTxRemPosStatutSaisiEnr == value) return;
                _FpTxRemPosStatutSaisiEnr = value;
            }
        }
        [DataMember(Name = "fpTxRemPosStatutSaisi")]
        public string FpTxRemPosStatutSaisi
        {
            get
            {
                if (!FpTxRemPosStatutSaisiEnr.HasValue) return "";
                return FpTxRemPosStatutSaisiEnr.Value.ToString();
            }
            set
            {
                double? d;
                // Parsing matches the other override setters, so "12,5" and "12.5" both store
                // 12.5.
                if (!string.IsNullOrEmpty(value)) d = double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    d = null;
                FpTxRemPosStatutSaisiEnr = d;
            }
        }
        [RubriqueDsn("S21.G00.51.014", RubriqueDsnOption.Lecture)]
        public double FpTxRemPosStatut
        {
            get
            {
                // Falls back to FpTxRemPosStatutCalc only while no override is stored.
                if (!FpTxRemPosStatutSaisiEnr.HasValue) return FpTxRemPosStatutCalc;
                return FpTxRemPosStatutSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Fourth group of four, under S21.G00.51.015. The computed value and the override are
        /// independent, so writing TxCondCentNuclCalc never clears an override that is already
        /// entered.
        /// </summary>
        double _TxCondCentNuclCalc;
        [RubriqueDsn("S21.G00.51.015", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "txCondCentNuclCalc")]
        public double TxCondCentNuclCalc
        {
            get
            {
                return _TxCondCentNuclCalc;
            }
            set
            {
                if (_TxCondCentNuclCalc == value) return;
                _TxCondCentNuclCalc = value;
            }
        }
        double? _TxCondCentNuclSaisiEnr;
        public double? TxCondCentNuclSaisiEnr
        {
            get
            {
                return _TxCondCentNuclSaisiEnr;
            }
            set
            {
                if (_TxCondCentNuclSaisiEnr == value) return;
                _TxCondCentNuclSaisiEnr = value;
            }
        }
        [DataMember(Name = "txCondCentNuclSaisi")]
        public string TxCondCentNuclSaisi
        {
            get
            {
                if (!TxCondCentNuclSaisiEnr.HasValue) return "";
                return TxCondCentNuclSaisiEnr.Value.ToString();
            }
            set
            {
                double? d;
                // Empty text clears the override; any other text must parse after the comma-to-dot
                // swap, or FormatException is thrown.
                if (!string.IsNullOrEmpty(value)) d = double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    d = null;
                TxCondCentNuclSaisiEnr = d;
            }
        }
        [RubriqueDsn("S21.G00.51.015", RubriqueDsnOption.Lecture)]
        public double TxCondCentNucl
        {
            get
            {
                if (!TxCondCentNuclSaisiEnr.HasValue) return TxCondCentNuclCalc;
                return TxCondCentNuclSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Fifth group of four, under S21.G00.51.016.
        /// </summary>
        double _TxMajResidCalc;
        [RubriqueDsn("S21.G00.51.016", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "txMajResidCalc")]
        public double TxMajResidCalc
        {
            get
            {
                return _TxMajResidCalc;
            }
            set
            {
                if (_TxMajResidCalc == value) return;
                _TxMajResidCalc = value;
            }
        }
        double? _TxMajResidSaisiEnr;
        public double? TxMajResidSaisiEnr
        {
            get
            {
                return _TxMajResidSaisiEnr;
            }
            set
            {
                if (_TxMajResidSaisiEnr == value) return;
                _TxMajResidSaisiEnr = value;
            }
        }
        [DataMember(Name = "txMajResidSaisi")]
        public string TxMajResidSaisi
        {
            get
            {
                if (!TxMajResidSaisiEnr.HasValue) return "";
                return TxMajResidSaisiEnr.Value.ToString();
            }
            set
            {
                double? d;
                if (!string.IsNullOrEmpty(value)) d = double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    d = null;
                TxMajResidSaisiEnr = d;
            }
        }
        [RubriqueDsn("S21.G00.51.016", RubriqueDsnOption.Lecture)]
        public double TxMajResid
        {
            get
            {
                // Returns TxMajResidSaisiEnr when it has a value, even 0, and TxMajResidCalc
                // otherwise.
                if (!TxMajResidSaisiEnr.HasValue) return TxMajResidCalc;
                return TxMajResidSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Sixth group of four, under S21.G00.51.019.
        /// </summary>
        double _TxRemCotCalc;
        [RubriqueDsn("S21.G00.51.019", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "txRemCotCalc")]
        public double TxRemCotCalc
        {
            get
            {
                return _TxRemCotCalc;
            }
            set
            {
                if (_TxRemCotCalc == value) return;
                _TxRemCotCalc = value;
            }
        }
        double? _TxRemCotSaisiEnr;
        public double? TxRemCotSaisiEnr
        {
            get
            {
                return _TxRemCotSaisiEnr;
            }
            set
            {
                if (_TxRemCotSaisiEnr == value) return;
                _TxRemCotSaisiEnr = value;
            }
        }
        [DataMember(Name = "txRemCotSaisi")]
        public string TxRemCotSaisi
        {
            get
            {
                if (!TxRemCotSaisiEnr.HasValue) return "";
                return TxRemCotSaisiEnr.Value.ToString();
            }
            set
            {
                double? d;
                // Same parse-or-clear rule as the other override setters.
                if (!string.IsNullOrEmpty(value)) d = double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else d = null;
                TxRemCotSaisiEnr = d;
            }
        }
        [RubriqueDsn("S21.G00.51.019", RubriqueDsnOption.Lecture)]
        public double TxRemCot
        {
            get
            {
                if (!TxRemCotSaisiEnr.HasValue) return TxRemCotCalc;
                return TxRemCotSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Single value tagged LectureEcriture. It has no override, so the same property is both
        /// the written and the read value.
        /// </summary>
        double _TxExApp;
        [RubriqueDsn("S21.G00.51.020", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "txExApp")]
        public double TxExApp
        {
            get
            {
                return _TxExApp;
            }
            set
            {
                if (_TxExApp == value) return;
                _TxExApp = value;
            }
        }
        /// <summary>
        /// Kept as the raw string with no validation, and tagged LectureEcriture like TxExApp.
        /// </summary>
        string _TypeRem;
        [RubriqueDsn("S21.G00.51.011", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeRem")]
        public string TypeRem
        {
            get
            {
                return _TypeRem;
            }
            set
            {
                if (_TypeRem == value) return;
                _TypeRem = value;
            }
        }
        /// <summary>
        /// Dates are plain strings; nothing here parses or checks their layout, or checks that
        /// DateDeb precedes DateFin.
        /// </summary>
        string _DateDeb;
        [RubriqueDsn("S21.G00.51.001", RubriqueDsnOption.LectureEcriture)]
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
        [RubriqueDsn("S21.G00.51.002", RubriqueDsnOption.LectureEcriture)]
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
        /// Long references that carry only a DataMember and no RubriqueDsn tag. They default to 0
        /// until assigned, and any value is accepted.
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
        long _LigneServiceId;
        [DataMember(Name = "ligneServiceId")]
        public long LigneServiceId
        {
            get
            {
                return _LigneServiceId;
            }
            set
            {
                if (_LigneServiceId == value) return;
                _LigneServiceId = value;
            }
        }
    }
}

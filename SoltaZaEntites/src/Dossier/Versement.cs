/*
 * Holds one payment record as a serializable data object: a date kept as yyyyMMdd text with a
 * derived DateTime view, several amounts, rate data, a month, a sequence number and two further
 * long ids. Five amounts share one pattern: a calculated double (…Calc), a nullable entered
 * override (…SaisiEnr) serialized as text through …Saisi, and a read-only effective value that
 * takes the override when present. In each of these groups the Calc property and the effective one
 * carry the same RubriqueDsn code, tagged Ecriture and Lecture respectively. The properties are
 * otherwise independent, so they can be set in any order, and the effective values and DateDate
 * are recomputed on every read.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;
using SoltaZa.Entites.Autres.Dsn;
using Bridato.UtilsDivers;
#region descendant
/* liste des descendants
    - Versement
*/
#endregion
namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// ClassInterface None keeps COM clients on IVersement only, and DateDate is further hidden
    /// from COM by ComVisible(false).
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Versement : IVersement
    {
        #region variable
        private System.Int64 _Id;
        /// <summary>
        ///  identifiant technique
        /// </summary>
        [DataMember(Name = "id")]
        public System.Int64 Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
        }

        /// <summary>
        /// Kept as text. The setter checks nothing, so a value that is not in yyyyMMdd form is
        /// stored unchanged, and DateDate is where its format matters.
        /// </summary>
        private System.String _Date;
        /// <summary>
        ///  date de versement<br />
        /// format yyyyMMdd
        /// </summary>
        [RubriqueDsn("S21.G00.50.001" ,  RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "date")]
        public System.String Date
        {
            get { return _Date; }
            set
            {
                if (_Date == value)
                    return;
                _Date = value;
            }
        }
        /// <summary>
        /// Parsed from Date on every read with the yyyyMMdd pattern. It has no backing field and no
        /// setter, so changing Date is the way to change it. It is not a DataMember, so it is never
        /// serialized and after deserialization it is rebuilt from Date.
        /// </summary>
        [ComVisible(false)]
        public  Nullable<System.DateTime> DateDate
        {
            get { return  DateTimeExtension.Parse(Date, "yyyyMMdd") ; }

        }

        /// <summary>
        /// Calculated value of the NetVerse group, tagged Ecriture under the code that NetVerse
        /// carries as Lecture.
        /// </summary>
        private System.Double _NetVerseCalc;
        [RubriqueDsn("S21.G00.50.004" , RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "netVerseCalc")]
        public System.Double NetVerseCalc
        {
            get { return _NetVerseCalc; }
            set
            {
                // Doubles compare by exact value here. NaN never equals itself, so setting NaN
                // always assigns.
                if (_NetVerseCalc == value)
                    return;
                _NetVerseCalc = value;
            }
        }

        /// <summary>
        /// Null means no entered value. It is not a DataMember, so it is serialized only through
        /// NetVerseSaisi, and deserialization restores it by running that setter's parse.
        /// </summary>
        private Nullable<System.Double> _NetVerseSaisiEnr;
        public Nullable<System.Double> NetVerseSaisiEnr
        {
            get { return _NetVerseSaisiEnr; }
            set
            {
                if (_NetVerseSaisiEnr == value)
                    return;
                _NetVerseSaisiEnr = value;
            }
        }
        [DataMember(Name = "netVerseSaisi")]
        public System.String NetVerseSaisi
        {
            // Formats with the current culture, so 1234.5 comes out as "1234.5" or "1234,5"
            // depending on the machine. An empty string stands for no override.
            get
            {
                if (NetVerseSaisiEnr.HasValue)
                    return NetVerseSaisiEnr.Value.ToString();
                else
                    return "";
            }
            set
            {
                // A comma or a dot is read as the decimal separator, so text written with ToString
                // on a machine of another culture reads back; a non-numeric string throws.
                if (!string.IsNullOrEmpty(value))
                    NetVerseSaisiEnr = System.Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    NetVerseSaisiEnr = null;
            }
        }
        /// <summary>
        /// Carries Lecture where NetVerseCalc carries Ecriture for the same code. It has no setter,
        /// so a write must go to NetVerseCalc or NetVerseSaisi.
        /// </summary>
        [RubriqueDsn("S21.G00.50.004" , RubriqueDsnOption.Lecture)]
        public System.Double NetVerse
        {
            // With NetVerseCalc 2000 and NetVerseSaisi "1850,75", the parse gives 1850.75 and this
            // returns it. Clearing NetVerseSaisi with "" or null returns 2000 again. An entered 0
            // still wins over the calculated value, since only null falls back.
            get
            {
                if (NetVerseSaisiEnr.HasValue)
                    return NetVerseSaisiEnr.Value;
                else
                    return NetVerseCalc;
            }
        }

        /// <summary>
        /// Same three-part pattern as NetVerse, for code S21.G00.50.002.
        /// </summary>
        private System.Double _NetFiscalCalc;
        [RubriqueDsn("S21.G00.50.002" , RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "netFiscalCalc")]
        public System.Double NetFiscalCalc
        {
            get { return _NetFiscalCalc; }
            set
            {
                if (_NetFiscalCalc == value)
                    return;
                _NetFiscalCalc = value;
            }
        }

        /// <summary>
        /// Null means no entered fiscal net. Like the other SaisiEnr fields, it is set during
        /// deserialization through its string property.
        /// </summary>
        private Nullable<System.Double> _NetFiscalSaisiEnr;
        public Nullable<System.Double> NetFiscalSaisiEnr
        {
            get { return _NetFiscalSaisiEnr; }
            set
            {
                if (_NetFiscalSaisiEnr == value)
                    return;
                _NetFiscalSaisiEnr = value;
            }
        }
        [DataMember(Name = "netFiscalSaisi")]
        public System.String NetFiscalSaisi
        {
            get
            {
                if (NetFiscalSaisiEnr.HasValue)
                    return NetFiscalSaisiEnr.Value.ToString();
                else
                    return "";
            }
            set
            {
                // Same parse as NetVerseSaisi. "1 234,5" with an inner space throws, since only
                // commas are replaced and NumberStyles.Float allows no group separators.
                if (!string.IsNullOrEmpty(value))
                    NetFiscalSaisiEnr = System.Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    NetFiscalSaisiEnr = null;
            }
        }
        [RubriqueDsn("S21.G00.50.002" , RubriqueDsnOption.Lecture)]
        public System.Double NetFiscal
        {
            get
            {
                if (NetFiscalSaisiEnr.HasValue)
                    return NetFiscalSaisiEnr.Value;
                else
                    return NetFiscalCalc;
            }
        }

        /// <summary>
        /// NetFiscalPotentiel, TauxPas, TypeTauxPas, IdTauxPas and MttPas are plain LectureEcriture
        /// values with no calculated and entered split, so what is set is what is read.
        /// </summary>
        private System.Double _NetFiscalPotentiel;
        [RubriqueDsn("S21.G00.50.005" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "netFiscalPotentiel")]
        public System.Double NetFiscalPotentiel
        {
            get { return _NetFiscalPotentiel; }
            set
            {
                if (_NetFiscalPotentiel == value)
                    return;
                _NetFiscalPotentiel = value;
            }
        }

        /// <summary>
        /// No range check is made, so negative or very large rates are stored as given.
        /// </summary>
        private System.Double _TauxPas;
        [RubriqueDsn("S21.G00.50.006" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "tauxPas")]
        public System.Double TauxPas
        {
            get { return _TauxPas; }
            set
            {
                if (_TauxPas == value)
                    return;
                _TauxPas = value;
            }
        }

        /// <summary>
        /// The type and id of the rate are free text, and no list of allowed values is checked.
        /// </summary>
        private System.String _TypeTauxPas;
        [RubriqueDsn("S21.G00.50.007" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeTauxPas")]
        public System.String TypeTauxPas
        {
            get { return _TypeTauxPas; }
            set
            {
                if (_TypeTauxPas == value)
                    return;
                _TypeTauxPas = value;
            }
        }

        private System.String _IdTauxPas;
        [RubriqueDsn("S21.G00.50.008" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "idTauxPas")]
        public System.String IdTauxPas
        {
            get { return _IdTauxPas; }
            set
            {
                if (_IdTauxPas == value)
                    return;
                _IdTauxPas = value;
            }
        }

        /// <summary>
        /// Stored on its own: nothing here derives it from TauxPas and an amount, so keeping the
        /// two consistent falls to the code that sets them.
        /// </summary>
        private System.Double _MttPas;
        [RubriqueDsn("S21.G00.50.009" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "mttPas")]
        public System.Double MttPas
        {
            get { return _MttPas; }
            set
            {
                if (_MttPas == value)
                    return;
                _MttPas = value;
            }
        }

        /// <summary>
        /// Start of the MttNonImposable group for code S21.G00.50.011, built like NetVerse.
        /// </summary>
        private System.Double _MttNonImposableCalc;
        [RubriqueDsn("S21.G00.50.011" , RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "mttNonImposableCalc")]
        public System.Double MttNonImposableCalc
        {
            get { return _MttNonImposableCalc; }
            set
            {
                if (_MttNonImposableCalc == value)
                    return;
                _MttNonImposableCalc = value;
            }
        }

        private Nullable<System.Double> _MttNonImposableSaisiEnr;
        public Nullable<System.Double> MttNonImposableSaisiEnr
        {
            get { return _MttNonImposableSaisiEnr; }
            set
            {
                if (_MttNonImposableSaisiEnr == value)
                    return;
                _MttNonImposableSaisiEnr = value;
            }
        }
        [DataMember(Name = "mttNonImposableSaisi")]
        public System.String MttNonImposableSaisi
        {
            get
            {
                if (MttNonImposableSaisiEnr.HasValue)
                    return MttNonImposableSaisiEnr.Value.ToString();
                else
                    return "";
            }
            set
            {
                // NumberStyles.Float also accepts exponent form, so "1e3" sets the override to
                // 1000.
                if (!string.IsNullOrEmpty(value))
                    MttNonImposableSaisiEnr = System.Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    MttNonImposableSaisiEnr = null;
            }
        }
        [RubriqueDsn("S21.G00.50.011" , RubriqueDsnOption.Lecture)]
        public System.Double MttNonImposable
        {
            get
            {
                if (MttNonImposableSaisiEnr.HasValue)
                    return MttNonImposableSaisiEnr.Value;
                else
                    return MttNonImposableCalc;
            }
        }

        /// <summary>
        /// Group for code S21.G00.50.012, with the same structure as NetVerse.
        /// </summary>
        private System.Double _MttAbattementFiscalCalc;
        [RubriqueDsn("S21.G00.50.012" , RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "mttAbattementFiscalCalc")]
        public System.Double MttAbattementFiscalCalc
        {
            get { return _MttAbattementFiscalCalc; }
            set
            {
                if (_MttAbattementFiscalCalc == value)
                    return;
                _MttAbattementFiscalCalc = value;
            }
        }

        private Nullable<System.Double> _MttAbattementFiscalSaisiEnr;
        public Nullable<System.Double> MttAbattementFiscalSaisiEnr
        {
            get { return _MttAbattementFiscalSaisiEnr; }
            set
            {
                if (_MttAbattementFiscalSaisiEnr == value)
                    return;
                _MttAbattementFiscalSaisiEnr = value;
            }
        }
        [DataMember(Name = "mttAbattementFiscalSaisi")]
        public System.String MttAbattementFiscalSaisi
        {
            get
            {
                // Round trip: an override of 0.5 formatted as "0,5" under a comma culture reads
                // back as 0.5 once the comma is replaced.
                if (MttAbattementFiscalSaisiEnr.HasValue)
                    return MttAbattementFiscalSaisiEnr.Value.ToString();
                else
                    return "";
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    MttAbattementFiscalSaisiEnr = System.Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    MttAbattementFiscalSaisiEnr = null;
            }
        }
        [RubriqueDsn("S21.G00.50.012" , RubriqueDsnOption.Lecture)]
        public System.Double MttAbattementFiscal
        {
            get
            {
                if (MttAbattementFiscalSaisiEnr.HasValue)
                    return MttAbattementFiscalSaisiEnr.Value;
                else
                    return MttAbattementFiscalCalc;
            }
        }

        /// <summary>
        /// Group for code S21.G00.50.013. As in the others, an empty MttSoumisPasSaisi makes
        /// MttSoumisPas fall back to MttSoumisPasCalc.
        /// </summary>
        private System.Double _MttSoumisPasCalc;
        [RubriqueDsn("S21.G00.50.013" , RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "mttSoumisPasCalc")]
        public System.Double MttSoumisPasCalc
        {
            get { return _MttSoumisPasCalc; }
            set
            {
                if (_MttSoumisPasCalc == value)
                    return;
                _MttSoumisPasCalc = value;
            }
        }

        private Nullable<System.Double> _MttSoumisPasSaisiEnr;
        public Nullable<System.Double> MttSoumisPasSaisiEnr
        {
            get { return _MttSoumisPasSaisiEnr; }
            set
            {
                if (_MttSoumisPasSaisiEnr == value)
                    return;
                _MttSoumisPasSaisiEnr = value;
            }
        }
        [DataMember(Name = "mttSoumisPasSaisi")]
        public System.String MttSoumisPasSaisi
        {
            get
            {
                if (MttSoumisPasSaisiEnr.HasValue)
                    return MttSoumisPasSaisiEnr.Value.ToString();
                else
                    return "";
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    MttSoumisPasSaisiEnr = System.Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    MttSoumisPasSaisiEnr = null;
            }
        }
        [RubriqueDsn("S21.G00.50.013" , RubriqueDsnOption.Lecture)]
        public System.Double MttSoumisPas
        {
            get
            {
                if (MttSoumisPasSaisiEnr.HasValue)
                    return MttSoumisPasSaisiEnr.Value;
                else
                    return MttSoumisPasCalc;
            }
        }

        /// <summary>
        /// Untagged flag that is only serialized; no member of this class reads it.
        /// </summary>
        private System.Boolean _CopieVers;
        [DataMember(Name = "copieVers")]
        public System.Boolean CopieVers
        {
            get { return _CopieVers; }
            set
            {
                if (_CopieVers == value)
                    return;
                _CopieVers = value;
            }
        }

        /// <summary>
        /// Month kept as text, with no format enforced.
        /// </summary>
        private System.String _MoisRattacheFctu;
        [RubriqueDsn("S21.G00.50.020" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "moisRattacheFctu")]
        public System.String MoisRattacheFctu
        {
            get { return _MoisRattacheFctu; }
            set
            {
                if (_MoisRattacheFctu == value)
                    return;
                _MoisRattacheFctu = value;
            }
        }

        /// <summary>
        /// An Int32 that defaults to 0 and is tagged S21.G00.50.003. Nothing here checks that it is
        /// unique.
        /// </summary>
        private System.Int32 _Numero;
        [RubriqueDsn("S21.G00.50.003" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numero")]
        public System.Int32 Numero
        {
            get { return _Numero; }
            set
            {
                if (_Numero == value)
                    return;
                _Numero = value;
            }
        }

        /// <summary>
        /// ContratId and DsnId are long ids with no RubriqueDsn tag. They default to 0 and are not
        /// checked against anything in this class.
        /// </summary>
        private System.Int64 _ContratId;
        [DataMember(Name = "contratId")]
        public System.Int64 ContratId
        {
            get { return _ContratId; }
            set
            {
                if (_ContratId == value)
                    return;
                _ContratId = value;
            }
        }

        private System.Int64 _DsnId;
        [DataMember(Name = "dsnId")]
        public System.Int64 DsnId
        {
            get { return _DsnId; }
            set
            {
                if (_DsnId == value)
                    return;
                _DsnId = value;
            }
        }

        #endregion
    }
}

/*
 * Holds one individual contribution record, serialized by the data contract and mapped to
 * declaration codes by RubriqueDsn attributes. The base amount, the contribution amount and the
 * rate each follow the same pattern: a calculated value written to a code, a nullable entered
 * value, a string form used for serialization, and a read-only property that reads the same code.
 * That read-only property returns the entered value when one is present and the calculated value
 * otherwise. The link fields BaseAssujettieId and DeclarationContratCaisseId are only stored and
 * serialized.
 */
using System;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Record for one individual contribution, attached to a base by BaseAssujettieId. Base amount,
    /// contribution amount and rate each keep a calculated value and an optional entered value.
    /// </summary>
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CotisationProportionnelle : ICotisationProportionnelle
    {
        #region membres de données
        private long _Id;
        private double _AssMontantCalc;
        /// <summary>
        /// Null means no entered base amount; it is set directly or through AssMontantSaisi, which
        /// is the only route by which it is serialized.
        /// </summary>
        private double? _AssMontantSaisiEnr;
        private double _CotMontantCalc;
        private double? _CotMontantSaisiEnr;
        private string _Insee;
        private bool _Exclure;
        private double _TxCotCalc;
        /// <summary>
        /// Null means no entered rate; this field decides whether TxCot returns it or TxCotCalc.
        /// </summary>
        private double? _TxCotSaisiEnr;
        private string _Code;
        private long _BaseAssujettieId;
        private long _DeclarationContratCaisseId;
        private string _IdCrmReg;
        #endregion
        #region Accesseurs
        [DataMember(Name = "id")]
        public long Id
        {
            get {
                return _Id;
            }
            set {
                // The equality check only skips writing an identical value, so every setter in
                // this class behaves as a plain assignment.
                if (this._Id != value) this._Id = value;
            }
        }
        /// <summary>
        /// Written only; AssMontant serves reads of this code so a read value does not replace the
        /// calculation.
        /// </summary>
        [RubriqueDsn("S21.G00.81.003", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "assMontantCalc")]
        public double AssMontantCalc
        {
            get {
                return _AssMontantCalc;
            }
            set {
                if (this._AssMontantCalc != value) this._AssMontantCalc = value;
            }
        }
        /// <summary>
        /// montant tel qu'il est defini en base et non en seconde ecriture
        /// </summary>
        public double? AssMontantSaisiEnr
        {
            get {
                return _AssMontantSaisiEnr;
            }
            set {
                if (this._AssMontantSaisiEnr != value) this._AssMontantSaisiEnr = value;
            }
        }
        /// <summary>
        /// AssMontantSaisiEnr has no DataMember, so this string carries the entered base amount
        /// through serialization, and deserializing runs the setter below.
        /// </summary>
        [DataMember(Name = "assMontantSaisi")]
        public string AssMontantSaisi
        {
            // ToString uses the current culture, so 12.5 may come out as "12,5". The setter turns
            // that comma back into a dot, so the value still survives the round trip.
            get {
                // An absent entry becomes "", and the setter maps "" back to null, so no entry is
                // invented on reload.
                if (!this.AssMontantSaisiEnr.HasValue) return "";
                else return this.AssMontantSaisiEnr.Value.ToString();
            }
            set {
                // Empty or null clears the entry. Parsing takes a comma or a dot and throws
                // on text that is not a number.
                if (!String.IsNullOrEmpty(value)) this.AssMontantSaisiEnr = Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture); 
                else this.AssMontantSaisiEnr = null;
            }
        }
        /// <summary>
        /// filtrage de seconde ecriture
        /// </summary>
        [RubriqueDsn("S21.G00.81.003", RubriqueDsnOption.Lecture)]
        public double AssMontant
        {
            get { 
                // Any entered value wins, zero included: entered 0 with calculated 980 gives 0,
                // and no entry gives 980.
                if (!this.AssMontantSaisiEnr.HasValue) 
                    return this.AssMontantCalc;
                else return this.AssMontantSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Same split as the base amount: this value is only written to the code, and CotMontant
        /// answers reads of it.
        /// </summary>
        [RubriqueDsn("S21.G00.81.004", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "cotMontantCalc")]
        public double CotMontantCalc
        {
            get {
                return _CotMontantCalc;
            }
            set {
                if (this._CotMontantCalc != value) this._CotMontantCalc = value;
            }
        }
        /// <summary>
        /// montant tel qu'il est defini en base et non en seconde ecriture
        /// </summary>
        public double? CotMontantSaisiEnr
        {
            get {
                return _CotMontantSaisiEnr;
            }
            set {
                if (this._CotMontantSaisiEnr != value) this._CotMontantSaisiEnr = value;
            }
        }
        /// <summary>
        /// Serialized form of CotMontantSaisiEnr, with "" standing for no entered contribution
        /// amount.
        /// </summary>
        [DataMember(Name = "cotMontantSaisi")]
        public string CotMontantSaisi
        {
            get {
                if (!this.CotMontantSaisiEnr.HasValue) return "";
                else return this.CotMontantSaisiEnr.Value.ToString();
            }
            set {
                // "15,75" becomes "15.75" and parses to 15.75. Text holding both separators, such
                // as "1.234,5", turns into "1.234.5" and throws FormatException.
                if (!String.IsNullOrEmpty(value)) this.CotMontantSaisiEnr = Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture); 
                else this.CotMontantSaisiEnr = null;
            }
        }
        /// <summary>
        /// filtrage de seconde ecriture
        /// </summary>
        [RubriqueDsn("S21.G00.81.004", RubriqueDsnOption.Lecture)]
        public double CotMontant
        {
            get { 
                // Entered 42.10 with calculated 40 gives 42.10. Setting CotMontantSaisi to ""
                // brings the result back to 40.
                if (!this.CotMontantSaisiEnr.HasValue) 
                    return this.CotMontantCalc;
                else return this.CotMontantSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Read and written on the same code directly, with no calculated or entered variant.
        /// </summary>
        [RubriqueDsn("S21.G00.81.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "insee")]
        public string Insee
        {
            get {
                return _Insee;
            }
            set {
                if (this._Insee != value) this._Insee = value;
            }
        }
        /// <summary>
        /// Serialized flag that nothing in this class reads, so none of the resolved amounts depend
        /// on it.
        /// </summary>
        [DataMember(Name = "exclure")]
        public bool Exclure
        {
            get {
                return _Exclure;
            }
            set {
                if (this._Exclure != value) this._Exclure = value;
            }
        }
        /// <summary>
        /// Calculated rate, written only; TxCot serves reads of the code.
        /// </summary>
        [RubriqueDsn("S21.G00.81.007", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "txCotCalc")]
        public double TxCotCalc
        {
            get {
                return _TxCotCalc;
            }
            set {
                if (this._TxCotCalc != value) this._TxCotCalc = value;
            }
        }
        /// <summary>
        /// taux tel qu'il est defini en base et non en seconde ecriture
        /// </summary>
        public double? TxCotSaisiEnr
        {
            get {
                return _TxCotSaisiEnr;
            }
            set {
                if (this._TxCotSaisiEnr != value) this._TxCotSaisiEnr = value;
            }
        }
        /// <summary>
        /// Text form of the entered rate; "" means none and brings TxCot back to TxCotCalc.
        /// </summary>
        [DataMember(Name = "txCotSaisi")]
        public string TxCotSaisi
        {
            get {
                if (!this.TxCotSaisiEnr.HasValue) return "";
                else return this.TxCotSaisiEnr.Value.ToString();
            }
            set {
                // The parsed rate is stored as written, with no scaling: "5,5" gives 5.5, not
                // 0.055.
                if (!String.IsNullOrEmpty(value)) this.TxCotSaisiEnr = Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture); 
                else this.TxCotSaisiEnr = null;
            }
        }
        /// <summary>
        /// filtrage de seconde ecriture
        /// </summary>
        [RubriqueDsn("S21.G00.81.007", RubriqueDsnOption.Lecture)]
        public double TxCot
        {
            get { 
                // An entered rate of 0 still takes precedence over TxCotCalc, because only a null
                // entry falls back.
                if (!this.TxCotSaisiEnr.HasValue) 
                    return this.TxCotCalc;
                else return this.TxCotSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Plain read and write mapping of the contribution code, with no fallback logic.
        /// </summary>
        [RubriqueDsn("S21.G00.81.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "code")]
        public string Code
        {
            get {
                return _Code;
            }
            set {
                if (this._Code != value) this._Code = value;
            }
        }
        /// <summary>
        /// Identifier of the base this contribution belongs to. This class stores it without
        /// checking that such a base exists.
        /// </summary>
        [DataMember(Name = "baseAssujettieId")]
        public long BaseAssujettieId
        {
            get {
                return _BaseAssujettieId;
            }
            set {
                if (this._BaseAssujettieId != value) this._BaseAssujettieId = value;
            }
        }
        /// <summary>
        /// Carried only through serialization; no declaration code is bound to it.
        /// </summary>
        [DataMember(Name = "declarationContratCaisseId")]
        public long DeclarationContratCaisseId
        {
            get {
                return _DeclarationContratCaisseId;
            }
            set {
                if (this._DeclarationContratCaisseId != value) this._DeclarationContratCaisseId = value;
            }
        }
        /// <summary>
        /// Read and written directly on its own code, like Code and Insee.
        /// </summary>
        [RubriqueDsn("S21.G00.81.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "idCrmReg")]
        public string IdCrmReg
        {
            get {
                return _IdCrmReg;
            }
            set {
                if (this._IdCrmReg != value) this._IdCrmReg = value;
            }
        }
        #endregion
    }
}

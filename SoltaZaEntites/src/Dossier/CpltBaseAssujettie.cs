/*
 * Holds one complement line of a taxable base for data-contract serialization, with attributes
 * that tie properties to DSN rubric codes for reading, writing or both. The amount has two
 * sources, a calculated value and an optional entered value, and Montant returns the entered one
 * when it exists. The entered value is serialized only as text through MontantSaisi, which
 * converts to and from the nullable MontantSaisiEnr; MontantSaisiEnr itself carries no DataMember.
 * The link to the parent base is only the BaseAssujettieId number.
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
    /// Record for one complement to a taxable base, linked by BaseAssujettieId, with the same
    /// calculated and entered amount pair.
    /// </summary>
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CpltBaseAssujettie : ICpltBaseAssujettie
    {
        #region membres de données
        private long _Id;
        private double _MontantCalc;
        /// <summary>
        /// Null means nothing was entered; Montant then falls back to _MontantCalc.
        /// </summary>
        private double? _MontantSaisiEnr;
        private bool _Exclure;
        private string _TypeCba;
        private long _BaseAssujettieId;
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
                if (this._Id != value) this._Id = value;
            }
        }
        /// <summary>
        /// Written only; Montant serves reads of the same code.
        /// </summary>
        [RubriqueDsn("S21.G00.79.004", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "montantCalc")]
        public double MontantCalc
        {
            get {
                return _MontantCalc;
            }
            set {
                if (this._MontantCalc != value) this._MontantCalc = value;
            }
        }
        /// <summary>
        /// montant tel qu'il est defini en base et non en seconde ecriture
        /// </summary>
        public double? MontantSaisiEnr
        {
            get {
                return _MontantSaisiEnr;
            }
            set {
                if (this._MontantSaisiEnr != value) this._MontantSaisiEnr = value;
            }
        }
        /// <summary>
        /// Empty string means no entry. Parsing reads a comma or a dot as the decimal separator
        /// and throws on bad text.
        /// </summary>
        [DataMember(Name = "montantSaisi")]
        public string MontantSaisi
        {
            get {
                // The number is formatted with the current culture, so under a culture with a
                // comma separator 12.5 comes out as "12,5"; the setter reads that text back
                // because it turns commas into dots.
                if (!this.MontantSaisiEnr.HasValue) return "";
                else return this.MontantSaisiEnr.Value.ToString();
            }
            set {
                // Null and empty both clear the entry. For "12,5" the text becomes "12.5" and
                // parses to 12.5; NumberStyles.Float allows a sign, surrounding spaces and an
                // exponent, but no thousands separator.
                if (!String.IsNullOrEmpty(value)) this.MontantSaisiEnr = Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture); 
                else this.MontantSaisiEnr = null;
            }
        }
        /// <summary>
        /// filtrage de seconde ecriture
        /// </summary>
        [RubriqueDsn("S21.G00.79.004", RubriqueDsnOption.Lecture)]
        public double Montant
        {
            // An entered value wins even when it is 0: with MontantCalc 100 and MontantSaisiEnr 0
            // the result is 0, and only a null entry gives 100.
            get { 
                if (!this.MontantSaisiEnr.HasValue) 
                    return this.MontantCalc;
                else return this.MontantSaisiEnr.Value;
            }
        }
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
        [RubriqueDsn("S21.G00.79.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeCba")]
        public string TypeCba
        {
            get {
                return _TypeCba;
            }
            set {
                if (this._TypeCba != value) this._TypeCba = value;
            }
        }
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
         [RubriqueDsn("S21.G00.79.005", RubriqueDsnOption.LectureEcriture)]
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

/*
 * Holds one amount together with a code, two date strings, two parent ids, an exclusion flag and
 * an identifier string, as a data contract. The amount is kept twice: once as a computed value in
 * MontantCalc and once as an optional entered value in MontantSaisiEnr. Montant returns the
 * entered value when one is present and the computed value otherwise. MontantSaisiEnr is not a
 * data member, so the entered value is serialized only as text through MontantSaisi, and that
 * property's setter parses it back into MontantSaisiEnr. Most properties also carry RubriqueDsn
 * tags, each naming a rubric code and whether the property is read, written or both.
 */
using System;
using System.Dynamic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Only members marked DataMember are serialized, under the lower-camel names given here.
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach this
    /// class only through IBaseAssujettie.
    /// </summary>
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BaseAssujettie : IBaseAssujettie
    {
        #region membres de données
        private long _Id;
        private double _MontantCalc;
        /// <summary>
        /// Null means nothing was entered, and Montant then falls back to _MontantCalc.
        /// </summary>
        private double? _MontantSaisiEnr;
        private string _Code;
        private string _DateDebRatt;
        private string _DateFinRatt;
        private long _VersementId;
        private long _AffiliationPrevId;
        private bool _Exclure;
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
        /// This property is tagged for writing only. Montant carries the same rubric code tagged
        /// for reading, so this one code maps to two members split by direction.
        /// </summary>
        [RubriqueDsn("S21.G00.78.004", RubriqueDsnOption.Ecriture)]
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
            // This property has no DataMember, so serializers see its value only through
            // MontantSaisi.
            get {
                return _MontantSaisiEnr;
            }
            set {
                if (this._MontantSaisiEnr != value) this._MontantSaisiEnr = value;
            }
        }
        /// <summary>
        /// Text form of the entered amount for serialization. Empty string means no entry.
        /// A comma or a dot is read as the decimal separator whatever the machine's culture,
        /// and text that does not parse throws.
        /// </summary>
        [DataMember(Name = "montantSaisi")]
        public string MontantSaisi
        {
            get {
                // No entry gives an empty string. A value is formatted with plain ToString(),
                // which uses the current culture.
                if (!this.MontantSaisiEnr.HasValue) return "";
                else return this.MontantSaisiEnr.Value.ToString();
            }
            set {
                // Example: "12,5" becomes "12.5" and parses to 12.5, and a null or empty string
                // clears the entry. "1.000,5" becomes "1.000.5" and throws, because
                // NumberStyles.Float allows no group separators. Because the parse throws before
                // the assignment, a failed parse leaves the previous entry in place.
                if (!String.IsNullOrEmpty(value)) this.MontantSaisiEnr = Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture); 
                else this.MontantSaisiEnr = null;
            }
        }
        /// <summary>
        /// filtrage de seconde ecriture
        /// </summary>
        [RubriqueDsn("S21.G00.78.004", RubriqueDsnOption.Lecture)]
        public double Montant
        {
            get { 
                // Example: MontantCalc 100 with no entry gives 100. An entry of 0 gives 0, because
                // only a null entry falls back to the computed value.
                if (!this.MontantSaisiEnr.HasValue) 
                    return this.MontantCalc;
                else return this.MontantSaisiEnr.Value;
            }
        }
        [RubriqueDsn("S21.G00.78.001", RubriqueDsnOption.LectureEcriture)]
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
        /// Two rubric codes point at this same string. The setter stores any text as given, so no
        /// date format or ordering against DateFinRatt is checked here.
        /// </summary>
        [RubriqueDsn("S21.G00.78.002", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.79.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDebRatt")]
        public string DateDebRatt
        {
            get {
                return _DateDebRatt;
            }
            set {
                if (this._DateDebRatt != value) this._DateDebRatt = value;
            }
        }
        [RubriqueDsn("S21.G00.78.003", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.79.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinRatt")]
        public string DateFinRatt
        {
            get {
                return _DateFinRatt;
            }
            set {
                if (this._DateFinRatt != value) this._DateFinRatt = value;
            }
        }
        /// <summary>
        /// VersementId, AffiliationPrevId and Exclure carry no RubriqueDsn tag and are only
        /// serialized. Each stays at its default (0 or false) until it is set.
        /// </summary>
        [DataMember(Name = "versementId")]
        public long VersementId
        {
            get {
                return _VersementId;
            }
            set {
                if (this._VersementId != value) this._VersementId = value;
            }
        }
        [DataMember(Name = "affiliationPrevId")]
        public long AffiliationPrevId
        {
            get {
                return _AffiliationPrevId;
            }
            set {
                if (this._AffiliationPrevId != value) this._AffiliationPrevId = value;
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
        /// <summary>
        /// IdCrmReg is stored as given, and null or empty values pass through unchanged.
        /// </summary>
        [RubriqueDsn("S21.G00.78.007", RubriqueDsnOption.LectureEcriture)]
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

/*
 * Holds a record with two amounts, each kept as a computed value and an optional entered value,
 * plus codes, two rates, an ordering number and a parent id, as a data contract. AssMontant and
 * CotMontant resolve their pairs the same way, returning the entered value when present and the
 * computed value otherwise. The entered values are not data members; they are serialized as
 * strings through AssMontantSaisi and CotMontantSaisi, whose setters parse the text back. Each
 * resolved amount is tagged Lecture under the same rubric code that its computed value is tagged
 * Ecriture.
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
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CotisationAgregee : ICotisationAgregee
    {
        #region membres de données
        private long _Id;
        private string _Insee;
        private double _AssMontantCalc;
        /// <summary>
        /// Null means no entry, and AssMontant then returns _AssMontantCalc.
        /// </summary>
        private double? _AssMontantSaisiEnr;
        private double _CotMontantCalc;
        /// <summary>
        /// This pair is independent of the Ass pair, so one amount may be entered while the other
        /// stays computed.
        /// </summary>
        private double? _CotMontantSaisiEnr;
        private string _AssQual;
        private string _Code;
        private double _CotTaux;
        private long _BordereauCotisationId;
        private int _Ordre;
        private double _TauxDeclare;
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
        [RubriqueDsn("S21.G00.23.006", RubriqueDsnOption.LectureEcriture)]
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
        /// This property is the write-tagged counterpart of AssMontant under the same rubric code.
        /// </summary>
        [RubriqueDsn("S21.G00.23.004", RubriqueDsnOption.Ecriture)]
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
        /// Empty string stands for no entry. Parsing reads a comma or a dot as the decimal
        /// separator and throws on text that is not a number.
        /// </summary>
        [DataMember(Name = "assMontantSaisi")]
        public string AssMontantSaisi
        {
            get {
                // No entry gives an empty string. A value uses plain ToString(), which formats
                // with the current culture.
                if (!this.AssMontantSaisiEnr.HasValue) return "";
                else return this.AssMontantSaisiEnr.Value.ToString();
            }
            set {
                // Example: "0,75" becomes "0.75" and parses to 0.75, and null or "" sets the entry
                // to null. Text such as "abc" throws FormatException before the assignment, so the
                // previous entry is kept.
                if (!String.IsNullOrEmpty(value)) this.AssMontantSaisiEnr = Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture); 
                else this.AssMontantSaisiEnr = null;
            }
        }
        /// <summary>
        /// filtrage de seconde ecriture
        /// </summary>
        [RubriqueDsn("S21.G00.23.004", RubriqueDsnOption.Lecture)]
        public double AssMontant
        {
            get { 
                // Example: AssMontantCalc 2500 with an entry of 2400 gives 2400, and clearing the
                // entry brings back 2500.
                if (!this.AssMontantSaisiEnr.HasValue) 
                    return this.AssMontantCalc;
                else return this.AssMontantSaisiEnr.Value;
            }
        }
        [RubriqueDsn("S21.G00.23.005", RubriqueDsnOption.Ecriture)]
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
        /// CotMontantSaisi uses the same text form as AssMontantSaisi for the second amount. An
        /// empty string means no entry, a comma or a dot is read as the decimal separator, and text
        /// that is not a number throws.
        /// </summary>
        [DataMember(Name = "cotMontantSaisi")]
        public string CotMontantSaisi
        {
            get {
                if (!this.CotMontantSaisiEnr.HasValue) return "";
                else return this.CotMontantSaisiEnr.Value.ToString();
            }
            set {
                // Example: "-3,2e1" becomes "-3.2e1" and parses to -32, because NumberStyles.Float
                // accepts a leading sign and an exponent.
                if (!String.IsNullOrEmpty(value)) this.CotMontantSaisiEnr = Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture); 
                else this.CotMontantSaisiEnr = null;
            }
        }
        /// <summary>
        /// filtrage de seconde ecriture
        /// </summary>
        [RubriqueDsn("S21.G00.23.005", RubriqueDsnOption.Lecture)]
        public double CotMontant
        {
            get { 
                // Only a null entry falls back to CotMontantCalc, so an entered 0 is returned as
                // 0.
                if (!this.CotMontantSaisiEnr.HasValue) 
                    return this.CotMontantCalc;
                else return this.CotMontantSaisiEnr.Value;
            }
        }
        [RubriqueDsn("S21.G00.23.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "assQual")]
        public string AssQual
        {
            get {
                return _AssQual;
            }
            set {
                if (this._AssQual != value) this._AssQual = value;
            }
        }
        [RubriqueDsn("S21.G00.23.001", RubriqueDsnOption.LectureEcriture)]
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
        /// CotTaux has no RubriqueDsn tag and is only serialized, while TauxDeclare is the rate
        /// tagged under a rubric code. Nothing in this class links the two rates or computes
        /// CotMontantCalc from them.
        /// </summary>
        [DataMember(Name = "cotTaux")]
        public double CotTaux
        {
            get {
                return _CotTaux;
            }
            set {
                if (this._CotTaux != value) this._CotTaux = value;
            }
        }
        /// <summary>
        /// Holds the parent record's id, which has the same long type as BordereauCotisation.Id. It
        /// stays 0 until set.
        /// </summary>
        [DataMember(Name = "bordereauCotisationId")]
        public long BordereauCotisationId
        {
            get {
                return _BordereauCotisationId;
            }
            set {
                if (this._BordereauCotisationId != value) this._BordereauCotisationId = value;
            }
        }
        /// <summary>
        /// Ordre is a plain int with no checks. It defaults to 0, and nothing here enforces
        /// uniqueness or a range.
        /// </summary>
        [DataMember(Name = "ordre")]
        public int Ordre
        {
            get {
                return _Ordre;
            }
            set {
                if (this._Ordre != value) this._Ordre = value;
            }
        }
        [RubriqueDsn("S21.G00.23.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "tauxDeclare")]
        public double TauxDeclare
        {
            get {
                return _TauxDeclare;
            }
            set {
                if (this._TauxDeclare != value) this._TauxDeclare = value;
            }
        }
         /// <summary>
         /// Any string, including null, is stored as given and tagged for both reading and writing.
         /// </summary>
         [RubriqueDsn("S21.G00.23.007", RubriqueDsnOption.LectureEcriture)]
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

/*
 * Holds one contribution line whose amount comes from two sources: MontantCalc, and an optional
 * entered amount kept in MontantSaisiEnr. Serialization carries the entered amount only as the
 * string MontantSaisi, which parses into and formats from MontantSaisiEnr; the nullable itself is
 * not a DataMember. Montant picks the entered amount when one exists and the calculated one
 * otherwise. Montant shares its rubric code with MontantCalc, tagged Lecture on Montant and
 * Ecriture on MontantCalc.
 */
using SoltaZa.Entites.Autres.Dsn;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;
using System.Globalization;

namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CotisationEtablissement : ICotisationEtablissement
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
        private Boolean _Exclure;
        [DataMember(Name = "exclure")]
        public Boolean Exclure
        {
            get => _Exclure;
            set
            {
                if (_Exclure == value)
                    return;
                _Exclure = value;
            }
        }
        private double _MontantCalc;
        [RubriqueDsn("S21.G00.82.001", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "montantCalc")]
        public double MontantCalc
        {
            get => _MontantCalc;
            set
            {
                // Doubles compare with ==, and NaN never equals itself, so assigning NaN always
                // reaches the store.
                if (_MontantCalc == value)
                    return;
                _MontantCalc = value;
            }
        }
        /// <summary>
        /// Null means no amount was entered; zero is a real entry and still overrides MontantCalc.
        /// </summary>
        private double? _MontantSaisiEnr;
        public double? MontantSaisiEnr
        {
            get => _MontantSaisiEnr;
            set
            {
                if (_MontantSaisiEnr == value)
                    return;
                _MontantSaisiEnr = value;
            }
        }
        [DataMember(Name = "montantSaisi")]
        public string MontantSaisi
        {
            // Null maps to an empty string. ToString uses the current culture, and the setter
            // reads a comma or a dot as the decimal separator, so "12,5" written under French
            // settings reads back under a culture using a dot.
            get => MontantSaisiEnr.HasValue ? MontantSaisiEnr.Value.ToString() : "";
            // Null or empty text clears the entry. Other text has its commas turned into dots and
            // is parsed with invariant rules that allow a sign, an exponent and surrounding
            // spaces, so "12,5" gives 12.5. Text with both separators, such as "1,234.5", becomes
            // "1.234.5"; that text, and whitespace-only text, makes double.Parse throw
            // FormatException.
            set => MontantSaisiEnr = (!string.IsNullOrEmpty(value)) ? (double?)double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) : (double?)null;
        }
        [RubriqueDsn("S21.G00.82.001", RubriqueDsnOption.Lecture)]
        public double Montant => MontantSaisiEnr.HasValue ? MontantSaisiEnr.Value : MontantCalc;
        private Int64 _DeclarationContratCaisseId;
        [DataMember(Name = "declarationContratCaisseId")]
        public Int64 DeclarationContratCaisseId
        {
            get => _DeclarationContratCaisseId;
            set
            {
                if (_DeclarationContratCaisseId == value)
                    return;
                _DeclarationContratCaisseId = value;
            }
        }
        private string _Code = null;
        [RubriqueDsn("S21.G00.82.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "code")]
        public string Code
        {
            get => _Code;
            set
            {
                if (_Code == value)
                    return;
                _Code = value;
            }
        }
        /// <summary>
        /// DateDebRatt and DateFinRatt are raw strings; neither their format nor a start-before-end
        /// order is checked.
        /// </summary>
        private string _DateDebRatt = null;
        [RubriqueDsn("S21.G00.82.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDebRatt")]
        public string DateDebRatt
        {
            get => _DateDebRatt;
            set
            {
                if (_DateDebRatt == value)
                    return;
                _DateDebRatt = value;
            }
        }
        private string _DateFinRatt = null;
        [RubriqueDsn("S21.G00.82.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinRatt")]
        public string DateFinRatt
        {
            get => _DateFinRatt;
            set
            {
                if (_DateFinRatt == value)
                    return;
                _DateFinRatt = value;
            }
        }
        private string _IdCrmReg = null;
        [RubriqueDsn("S21.G00.82.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "idCrmReg")]
        public string IdCrmReg
        {
            get => _IdCrmReg;
            set
            {
                if (_IdCrmReg == value)
                    return;
                _IdCrmReg = value;
            }
        }
    }
}

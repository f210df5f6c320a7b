/*
 * Holds one bonus line whose amount comes from two sources: a computed MontantCalc and an optional
 * entered MontantSaisiEnr. The entered amount crosses serialization only as the MontantSaisi
 * string, which parses into MontantSaisiEnr. The read-only Montant returns the entered amount when
 * one is present and otherwise the computed one. Code S21.G00.52.002 is split, with MontantCalc
 * tagged Ecriture and Montant tagged Lecture, while the other tagged properties use
 * LectureEcriture.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    public class Prime : IPrime
    {
        private long _Id;
        private double _MontantCalc;
        /// <summary>
        /// Null means no amount was entered. An entered 0 is still a value and overrides
        /// MontantCalc.
        /// </summary>
        private Nullable<double> _MontantSaisiEnr;
        private bool _Exclure;
        private string _TypePrime;
        private string _DateDebRatt;
        private string _DateFinRatt;
        private string _DateVersOrigine;
        private long _VersementId;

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
        /// <summary>
        /// Tagged Ecriture only, because the Lecture side of the same code sits on Montant. This
        /// keeps the computed value apart from the effective one.
        /// </summary>
        [RubriqueDsn("S21.G00.52.002", RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "montantCalc")]
        public double MontantCalc
        {
            get
            {
                return _MontantCalc;
            }

            set
            {
                if (_MontantCalc != value)
                {
                    _MontantCalc = value;
                }
            }
        }
        /// <summary>
        /// This property has no DataMember, so the nullable double is not serialized directly and
        /// travels only through MontantSaisi.
        /// </summary>
        public Nullable<double> MontantSaisiEnr
        {
            get
            {
                return _MontantSaisiEnr;
            }

            set
            {
                if (_MontantSaisiEnr != value)
                {
                    _MontantSaisiEnr = value;
                }
            }
        }
        [DataMember(Name = "montantSaisi")]
        public string MontantSaisi
        {
            get
            {
                // ToString follows the current culture; the setter reads a comma or a dot as the
                // decimal separator, so "12,5" and "12.5" read the same under any culture.
                return this.MontantSaisiEnr.HasValue ? this.MontantSaisiEnr.Value.ToString() : "";
            }
            set
            {
                // Null or empty text clears the entered amount. Other text has its commas turned
                // into dots and is then parsed with the invariant culture: "-3,25" gives -3.25 and
                // "1e3" gives 1000. Blank text such as "  " or a grouped value such as "1.234,5",
                // which becomes "1.234.5", throws FormatException.
                this.MontantSaisiEnr = !string.IsNullOrEmpty(value) ? new Nullable<double>(double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture)) : new Nullable<double>();
            }
        }

        /// <summary>
        /// Montant is read-only and has no DataMember, so it is computed on each read and never
        /// serialized. For example, MontantCalc 100 with no entered amount gives 100; setting
        /// MontantSaisi to "80" gives 80; setting it back to "" returns 100.
        /// </summary>
        [RubriqueDsn("S21.G00.52.002", RubriqueDsnOption.Lecture)]
        public double Montant
        {
            get
            {
                return !this.MontantSaisiEnr.HasValue ? this.MontantCalc : this.MontantSaisiEnr.Value;
            }
        }
        /// <summary>
        /// Exclure is only stored and serialized here; nothing in this class reads it, and Montant
        /// ignores it.
        /// </summary>
        [DataMember(Name = "exclure")]
        public bool Exclure
        {
            get
            {
                return _Exclure;
            }

            set
            {
                if (_Exclure != value)
                {
                    _Exclure = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.52.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typePrime")]
        public string TypePrime
        {
            get
            {
                return _TypePrime;
            }

            set
            {
                if (_TypePrime != value)
                {
                    _TypePrime = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.52.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDebRatt")]
        public string DateDebRatt
        {
            get
            {
                return _DateDebRatt;
            }

            set
            {
                if (_DateDebRatt != value)
                {
                    _DateDebRatt = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.52.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinRatt")]
        public string DateFinRatt
        {
            get
            {
                return _DateFinRatt;
            }

            set
            {
                if (_DateFinRatt != value)
                {
                    _DateFinRatt = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.52.007", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateVersOrigine")]
        public string DateVersOrigine
        {
            get
            {
                return _DateVersOrigine;
            }

            set
            {
                if (_DateVersOrigine != value)
                {
                    _DateVersOrigine = value;
                }
            }
        }
        [DataMember(Name = "versementId")]
        public long VersementId
        {
            get
            {
                return _VersementId;
            }

            set
            {
                if (_VersementId != value)
                {
                    _VersementId = value;
                }
            }
        }
    }
}

/*
 * Holds one contract as a flat, serializable record: mostly strings for codes and dates, plus
 * doubles, ints, long ids and one bool, each kept in a private field behind a property. A
 * DataContract serializer reads and writes each property marked as a DataMember under its explicit
 * camelCase name. Setters store their input as given, with no format or range checks. Two values
 * are derived rather than stored as members: Periode is built on each read from DateDeb and
 * DateFin, and the leave balance is held once as a nullable double but goes into payloads as a
 * string. No call order is required, and a Periode reflects the dates as they are at the moment it
 * is read.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Globalization;

using Bridato.UtilsDivers;

namespace SoltaZa.Entites.Dossier
{

    /// <summary>
    /// Data contract for one work contract. Member names in the serialized form are the camelCase
    /// names given on each DataMember, not the C# property names, so renaming a property is safe
    /// but changing a Name breaks existing payloads. ClassInterfaceType.None means COM clients
    /// reach this class only through IContrat, so members meant for COM must also be on that
    /// interface.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Contrat : IContrat
    {
        /// <summary>
        /// Backing fields hold exactly what the properties expose. Only SoldeCongesAcqNonPris is
        /// reached through a converting wrapper, SoldeCongesAcqNonPrisStr.
        /// </summary>
        private long _Id;
        /// <summary>
        /// Dates in this record are kept as strings. DateDeb and DateFin are read as "yyyyMMdd" by
        /// Periode, so values written here must keep that layout.
        /// </summary>
        private string _DateDeb;
        /// <summary>
        /// The string fields below hold codes, labels, numbers and dates exactly as supplied;
        /// nothing in this class trims, pads or checks their length. None has an initializer, so
        /// each starts as null. This holds both for new Contrat() and for an instance a
        /// DataContract serializer builds without running a constructor, so readers of these values
        /// must handle null.
        /// </summary>
        private string _Emploi;
        /// <summary>
        /// _DateFinPrev is not read by Periode, which uses only _DateDeb and _DateFin. A value in
        /// another layout raises nothing in this class.
        /// </summary>
        private string _DateFinPrev;
        private string _RegMaladie;
        private string _MotifExcDsn;
        private string _StatutEmploi;
        private string _AffAc;
        private string _NumIntEmpl;
        private string _TypeGestionAc;
        /// <summary>
        /// _DateAdhAc, _DateDenAc and _DateConvGestion are stored text that this class never
        /// parses. Their layout is whatever callers put in, and no date check happens on set or on
        /// serialization.
        /// </summary>
        private string _DateAdhAc;
        private string _DateDenAc;
        private string _DateConvGestion;
        private string _NumConvGestion;
        private string _StatutConv;
        private string _StatutAgirc;
        private string _Pcs;
        private string _ComplPcs;
        private string _Nature;
        private string _Intitule;
        /// <summary>
        /// _Numero is kept as text, so leading zeros such as "007" survive, which they would not in
        /// an int field.
        /// </summary>
        private string _Numero;
        private string _UniteTpsTvl;
        /// <summary>
        /// Double fields start at 0.0. Because 0.0 is also a legal value, a zero here cannot be
        /// told apart from a value that was never set; only the leave balance further down uses a
        /// nullable type to tell them apart.
        /// </summary>
        private Double _TpsTvlRef;
        private Double _TpsTvl;
        private string _Modalite;
        private string _AlsMos;
        private string _ConvColl;
        private string _RegVieillesse;
        private string _MotifRecours;
        private string _CaisseCp;
        private Double _DedForfait;
        private string _StatutEtr;
        private string _FpComplPcs;
        private string _FpNature;
        private Double _FpTpsTvlRef;
        private Double _TxTvlTpsPart;
        private string _FpCategService;
        private string _FpIndiceBrut;
        /// <summary>
        /// _FpIndiceMajore is an int while the neighbouring _FpIndiceBrut fields are strings. When
        /// nothing has been set, the first reads as 0 and the others as null, and each is
        /// serialized in its own type.
        /// </summary>
        private int _FpIndiceMajore;
        private Double _FpNbi;
        private string _FpIndiceBrutOri;
        private string _FpIndiceBrutCotisEmploiSup;
        private string _FpAncEmployeur;
        private string _FpIndiceBrutOriAncEmployeur;
        private string _FpIndiceBrutOriSpp;
        private string _FpMaintTrtOriContratTit;
        private string _FpTypeDetachement;
        private string _GenreNavigation;
        private Double _IegTxServiceActif;
        private string _IegNiveauRemuneration;
        private int _IegEchelon;
        private string _StatutBoeth;
        private string _ComplDispoPolitPub;
        private string _DispoExtIndividuEtab;
        /// <summary>
        /// _CatClassementFinale defaults to 0, which is indistinguishable from an explicit 0 in a
        /// payload.
        /// </summary>
        private int _CatClassementFinale;
        private string _IdCttEngagementMaritime;
        private string _CollegeCnieg;
        private string _AmenagementTpsTvlActPart;
        /// <summary>
        /// DateFin is the end half of Periode and is parsed with the same "yyyyMMdd" pattern as
        /// DateDeb.
        /// </summary>
        private string _DateFin;
        private string _MotifRupture;
        private string _DateNotifRupture;
        private string _DateSignRupture;
        private string _DateEngLicenc;
        private string _DateDjtp;
        /// <summary>
        /// _Transaction starts as false, so a new record and one read from a payload without this
        /// member look the same.
        /// </summary>
        private bool _Transaction;
        private Double _NbMoisCsp;
        private Double _NbMoisPreavis;
        private Double _IndemnPreavis;
        private string _StatutPart;
        /// <summary>
        /// The long id fields start at 0. Nothing here checks that they point to an existing record
        /// or that they differ from one another.
        /// </summary>
        private long _SalarieId;
        private long _EtablissementId;
        private long _LieuTravailId;
        /// <summary>
        /// No setter in this class writes _DateDerniereModif. Changing any other property leaves it
        /// as it was, so the code that edits a record has to set it too.
        /// </summary>
        private string _DateDerniereModif;
        private string _RegMaladieDeleg;
        private string _NumeroCertifSoc;
        private string _NumeroLabel;
        private string _NumeroLicenceEntSpec;
        private string _NumeroObjetSpec;
        private string _StatutOrgSpec;
        private string _EmploiMulti;
        private string _EmployeurMulti;
        private string _CodeMetier;
        private string _PositionCc;
        private string _StatutApecita;
        private string _PartielCotisPlein;
        private string _Pourboire;
        private string _AtRegime;
        private string _AtRisque;
        private Double _AtTaux;
        /// <summary>
        /// _EtablissementUtilId is separate from _EtablissementId. Nothing in this class links the
        /// two or requires them to match.
        /// </summary>
        private long _EtablissementUtilId;
        private string _MaintienAffiliation;
        private string _ModaliteFinUsage;
        /// <summary>
        /// Nullable so that "no balance given" is kept apart from a balance of zero; a zero balance
        /// serializes as "0", never as "".
        /// </summary>
        private Double? _SoldeCongesAcqNonPris;
        /// <summary>
        /// From here on the fields follow the same rules as above: strings start as null and ints
        /// start as 0.
        /// </summary>
        private string _MoisDsnDerElemsDeclFctu;
        private string _FinessGeo;
        private string _Grade;
        /// <summary>
        /// _FpIndiceCti is an int with default 0, unlike the string-typed index fields earlier in
        /// the class.
        /// </summary>
        private int _FpIndiceCti;
        private string _IIegCoeffHierarchique;
        private string _RefusPropositionCdi;


        /// <summary>
        /// Excluded from COM because Periode is rebuilt on every read from DateDeb and DateFin, and
        /// it has no backing field or DataMember. Each call parses both strings again, so a caller
        /// that needs the value several times should keep the returned instance. Whatever
        /// DateTimeExtension.Parse does with a null, empty or badly formatted date decides what
        /// this property returns or throws. For example, DateDeb "20240101" and DateFin "20241231"
        /// give the period from 1 January to 31 December of that year.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public Periode Periode { get { return new Periode(DateTimeExtension.Parse(DateDeb, "yyyyMMdd"), DateTimeExtension.Parse(DateFin, "yyyyMMdd")); } }

        /// <summary>
        /// Every setter below follows one pattern: it returns early when the value is unchanged,
        /// and otherwise assigns. Any side effect added after the check runs only on a real change.
        /// For strings, == compares content ordinally and treats two nulls as equal. For doubles,
        /// NaN never equals itself, so assigning NaN always passes the check.
        /// </summary>
        [DataMember(Name = "id")]
        public long Id
        {
            // Id is a plain long with no uniqueness or sign check, so 0 or a negative number is
            // stored and serialized unchanged.
            get { return _Id; }
            set
            {
                // long comparison is exact, so the early return fires only when the identical
                // number is set again.
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        /// <summary>
        /// A new DateDeb takes effect on the next Periode read. Periode is never cached, so there
        /// is no derived value to refresh after this setter.
        /// </summary>
        [DataMember(Name = "dateDeb")]
        public string DateDeb
        {
            get { return _DateDeb; }
            set
            {
                // The check compares text, not dates. "20240101" and "2024-01-01" differ, so the
                // second replaces the first even though it no longer matches the "yyyyMMdd" layout
                // Periode reads.
                if (_DateDeb == value)
                    return;

                _DateDeb = value;
            }
        }

        /// <summary>
        /// The type is written String here and string elsewhere; both name System.String, so
        /// comparison and serialization behave the same.
        /// </summary>
        [DataMember(Name = "emploi")]
        public String Emploi
        {
            get { return _Emploi; }
            set
            {
                // An empty string and null are not equal under ==. Setting "" on a new instance
                // therefore assigns, and the payload then carries an empty value where it would
                // otherwise carry null.
                if (_Emploi == value)
                    return;

                _Emploi = value;
            }
        }

        [DataMember(Name = "dateFinPrev")]
        public string DateFinPrev
        {
            get { return _DateFinPrev; }
            set
            {
                // DateFinPrev is independent of DateFin. Setting one never changes the other, and
                // Periode ignores this one.
                if (_DateFinPrev == value)
                    return;

                _DateFinPrev = value;
            }
        }

        [DataMember(Name = "regMaladie")]
        public string RegMaladie
        {
            get { return _RegMaladie; }
            set
            {
                // String comparison is case-sensitive. Setting "ab" over "AB" assigns, because the
                // two values differ.
                if (_RegMaladie == value)
                    return;

                _RegMaladie = value;
            }
        }

        [DataMember(Name = "motifExcDsn")]
        public string MotifExcDsn
        {
            get { return _MotifExcDsn; }
            set
            {
                if (_MotifExcDsn == value)
                    return;

                _MotifExcDsn = value;
            }
        }

        [DataMember(Name = "statutEmploi")]
        public string StatutEmploi
        {
            get { return _StatutEmploi; }
            set
            {
                // Leading and trailing spaces count: " X" and "X" are different values, and either
                // one is stored and serialized as given.
                if (_StatutEmploi == value)
                    return;

                _StatutEmploi = value;
            }
        }

        [DataMember(Name = "affAc")]
        public string AffAc
        {
            get { return _AffAc; }
            set
            {
                if (_AffAc == value)
                    return;

                _AffAc = value;
            }
        }

        [DataMember(Name = "numIntEmpl")]
        public string NumIntEmpl
        {
            get { return _NumIntEmpl; }
            set
            {
                if (_NumIntEmpl == value)
                    return;

                _NumIntEmpl = value;
            }
        }

        [DataMember(Name = "typeGestionAc")]
        public string TypeGestionAc
        {
            get { return _TypeGestionAc; }
            set
            {
                if (_TypeGestionAc == value)
                    return;

                _TypeGestionAc = value;
            }
        }

        /// <summary>
        /// The value is stored as text only and never parsed, so an impossible date such as
        /// "20241399" is accepted here and returned unchanged.
        /// </summary>
        [DataMember(Name = "dateAdhAc")]
        public string DateAdhAc
        {
            get { return _DateAdhAc; }
            set
            {
                if (_DateAdhAc == value)
                    return;

                _DateAdhAc = value;
            }
        }

        [DataMember(Name = "dateDenAc")]
        public string DateDenAc
        {
            get { return _DateDenAc; }
            set
            {
                if (_DateDenAc == value)
                    return;

                _DateDenAc = value;
            }
        }

        [DataMember(Name = "dateConvGestion")]
        public string DateConvGestion
        {
            get { return _DateConvGestion; }
            set
            {
                if (_DateConvGestion == value)
                    return;

                _DateConvGestion = value;
            }
        }

        [DataMember(Name = "numConvGestion")]
        public string NumConvGestion
        {
            get { return _NumConvGestion; }
            set
            {
                if (_NumConvGestion == value)
                    return;

                _NumConvGestion = value;
            }
        }

        [DataMember(Name = "statutConv")]
        public string StatutConv
        {
            get { return _StatutConv; }
            set
            {
                if (_StatutConv == value)
                    return;

                _StatutConv = value;
            }
        }

        [DataMember(Name = "statutAgirc")]
        public string StatutAgirc
        {
            get { return _StatutAgirc; }
            set
            {
                if (_StatutAgirc == value)
                    return;

                _StatutAgirc = value;
            }
        }

        /// <summary>
        /// Pcs and ComplPcs are separate members. Setting one does not clear, check or adjust the
        /// other.
        /// </summary>
        [DataMember(Name = "pcs")]
        public string Pcs
        {
            get { return _Pcs; }
            set
            {
                if (_Pcs == value)
                    return;

                _Pcs = value;
            }
        }

        [DataMember(Name = "complPcs")]
        public string ComplPcs
        {
            get { return _ComplPcs; }
            set
            {
                if (_ComplPcs == value)
                    return;

                _ComplPcs = value;
            }
        }

        [DataMember(Name = "nature")]
        public string Nature
        {
            get { return _Nature; }
            set
            {
                if (_Nature == value)
                    return;

                _Nature = value;
            }
        }

        [DataMember(Name = "intitule")]
        public string Intitule
        {
            get { return _Intitule; }
            set
            {
                if (_Intitule == value)
                    return;

                _Intitule = value;
            }
        }

        [DataMember(Name = "numero")]
        public string Numero
        {
            get { return _Numero; }
            set
            {
                // Because Numero is text, "12" and "012" are different values for the check and
                // both are kept as given.
                if (_Numero == value)
                    return;

                _Numero = value;
            }
        }

        [DataMember(Name = "uniteTpsTvl")]
        public string UniteTpsTvl
        {
            get { return _UniteTpsTvl; }
            set
            {
                if (_UniteTpsTvl == value)
                    return;

                _UniteTpsTvl = value;
            }
        }

        /// <summary>
        /// TpsTvlRef and TpsTvl are plain doubles with no range check. A zero or negative value is
        /// stored as given.
        /// </summary>
        [DataMember(Name = "tpsTvlRef")]
        public double TpsTvlRef
        {
            get { return _TpsTvlRef; }
            set
            {
                // -0.0 == 0.0 is true, so assigning negative zero over positive zero returns early
                // and the field keeps 0.0.
                if (_TpsTvlRef == value)
                    return;

                _TpsTvlRef = value;
            }
        }

        [DataMember(Name = "tpsTvl")]
        public double TpsTvl
        {
            get { return _TpsTvl; }
            set
            {
                // Comparison is exact. 0.1 + 0.2 does not equal 0.3 in binary floating point, so a
                // recomputed value that prints the same can still replace the stored one.
                if (_TpsTvl == value)
                    return;

                _TpsTvl = value;
            }
        }

        [DataMember(Name = "modalite")]
        public string Modalite
        {
            get { return _Modalite; }
            set
            {
                if (_Modalite == value)
                    return;

                _Modalite = value;
            }
        }

        [DataMember(Name = "alsMos")]
        public string AlsMos
        {
            get { return _AlsMos; }
            set
            {
                if (_AlsMos == value)
                    return;

                _AlsMos = value;
            }
        }

        [DataMember(Name = "convColl")]
        public string ConvColl
        {
            get { return _ConvColl; }
            set
            {
                if (_ConvColl == value)
                    return;

                _ConvColl = value;
            }
        }

        [DataMember(Name = "regVieillesse")]
        public string RegVieillesse
        {
            get { return _RegVieillesse; }
            set
            {
                if (_RegVieillesse == value)
                    return;

                _RegVieillesse = value;
            }
        }

        [DataMember(Name = "motifRecours")]
        public string MotifRecours
        {
            get { return _MotifRecours; }
            set
            {
                if (_MotifRecours == value)
                    return;

                _MotifRecours = value;
            }
        }

        [DataMember(Name = "caisseCp")]
        public string CaisseCp
        {
            get { return _CaisseCp; }
            set
            {
                if (_CaisseCp == value)
                    return;

                _CaisseCp = value;
            }
        }

        /// <summary>
        /// DedForfait accepts any double, including negatives and fractions, with no rounding on
        /// set.
        /// </summary>
        [DataMember(Name = "dedForfait")]
        public double DedForfait
        {
            get { return _DedForfait; }
            set
            {
                if (_DedForfait == value)
                    return;

                _DedForfait = value;
            }
        }

        [DataMember(Name = "statutEtr")]
        public string StatutEtr
        {
            get { return _StatutEtr; }
            set
            {
                if (_StatutEtr == value)
                    return;

                _StatutEtr = value;
            }
        }

        [DataMember(Name = "fpComplPcs")]
        public string FpComplPcs
        {
            get { return _FpComplPcs; }
            set
            {
                if (_FpComplPcs == value)
                    return;

                _FpComplPcs = value;
            }
        }

        [DataMember(Name = "fpNature")]
        public string FpNature
        {
            get { return _FpNature; }
            set
            {
                if (_FpNature == value)
                    return;

                _FpNature = value;
            }
        }

        [DataMember(Name = "fpTpsTvlRef")]
        public double FpTpsTvlRef
        {
            get { return _FpTpsTvlRef; }
            set
            {
                if (_FpTpsTvlRef == value)
                    return;

                _FpTpsTvlRef = value;
            }
        }

        /// <summary>
        /// No scale is enforced on this rate. 150 and 1.5 are both kept as given, so the code that
        /// reads it and the code that writes it must agree on the scale.
        /// </summary>
        [DataMember(Name = "txTvlTpsPart")]
        public double TxTvlTpsPart
        {
            get { return _TxTvlTpsPart; }
            set
            {
                if (_TxTvlTpsPart == value)
                    return;

                _TxTvlTpsPart = value;
            }
        }

        [DataMember(Name = "fpCategService")]
        public string FpCategService
        {
            get { return _FpCategService; }
            set
            {
                if (_FpCategService == value)
                    return;

                _FpCategService = value;
            }
        }

        [DataMember(Name = "fpIndiceBrut")]
        public string FpIndiceBrut
        {
            get { return _FpIndiceBrut; }
            set
            {
                if (_FpIndiceBrut == value)
                    return;

                _FpIndiceBrut = value;
            }
        }

        /// <summary>
        /// int comparison is exact. A default instance holds 0, so setting 0 on it returns early
        /// and changes nothing.
        /// </summary>
        [DataMember(Name = "fpIndiceMajore")]
        public int FpIndiceMajore
        {
            get { return _FpIndiceMajore; }
            set
            {
                if (_FpIndiceMajore == value)
                    return;

                _FpIndiceMajore = value;
            }
        }

        /// <summary>
        /// Double and double name the same type, so FpNbi behaves like the other double properties.
        /// </summary>
        [DataMember(Name = "fpNbi")]
        public Double FpNbi
        {
            get { return _FpNbi; }
            set
            {
                if (_FpNbi == value)
                    return;

                _FpNbi = value;
            }
        }

        [DataMember(Name = "fpIndiceBrutOri")]
        public string FpIndiceBrutOri
        {
            get { return _FpIndiceBrutOri; }
            set
            {
                if (_FpIndiceBrutOri == value)
                    return;

                _FpIndiceBrutOri = value;
            }
        }

        [DataMember(Name = "fpIndiceBrutCotisEmploiSup")]
        public string FpIndiceBrutCotisEmploiSup
        {
            get { return _FpIndiceBrutCotisEmploiSup; }
            set
            {
                if (_FpIndiceBrutCotisEmploiSup == value)
                    return;

                _FpIndiceBrutCotisEmploiSup = value;
            }
        }

        [DataMember(Name = "fpAncEmployeur")]
        public string FpAncEmployeur
        {
            get { return _FpAncEmployeur; }
            set
            {
                if (_FpAncEmployeur == value)
                    return;

                _FpAncEmployeur = value;
            }
        }

        [DataMember(Name = "fpIndiceBrutOriAncEmployeur")]
        public string FpIndiceBrutOriAncEmployeur
        {
            get { return _FpIndiceBrutOriAncEmployeur; }
            set
            {
                if (_FpIndiceBrutOriAncEmployeur == value)
                    return;

                _FpIndiceBrutOriAncEmployeur = value;
            }
        }

        [DataMember(Name = "fpIndiceBrutOriSpp")]
        public string FpIndiceBrutOriSpp
        {
            get { return _FpIndiceBrutOriSpp; }
            set
            {
                if (_FpIndiceBrutOriSpp == value)
                    return;

                _FpIndiceBrutOriSpp = value;
            }
        }

        [DataMember(Name = "fpMaintTrtOriContratTit")]
        public string FpMaintTrtOriContratTit
        {
            get { return _FpMaintTrtOriContratTit; }
            set
            {
                if (_FpMaintTrtOriContratTit == value)
                    return;

                _FpMaintTrtOriContratTit = value;
            }
        }

        [DataMember(Name = "fpTypeDetachement")]
        public string FpTypeDetachement
        {
            get { return _FpTypeDetachement; }
            set
            {
                if (_FpTypeDetachement == value)
                    return;

                _FpTypeDetachement = value;
            }
        }


        /// <summary>
        /// The getter is spread over several lines but, like the one-line getters, only returns the
        /// field.
        /// </summary>
        [DataMember(Name = "genreNavigation")]
        public string GenreNavigation
        {
            get
            {
                return _GenreNavigation;
            }
            set
            {
                if (_GenreNavigation == value)
                    return;

                _GenreNavigation = value;
            }
        }

        /// <summary>
        /// IegTxServiceActif is stored unrounded. A value such as 0.3333333 keeps every digit the
        /// double can hold.
        /// </summary>
        [DataMember(Name = "iegTxServiceActif")]
        public double IegTxServiceActif
        {
            get
            {
                return _IegTxServiceActif;
            }
            set
            {
                if (_IegTxServiceActif == value)
                    return;

                _IegTxServiceActif = value;
            }
        }

        [DataMember(Name = "iegNiveauRemuneration")]
        public string IegNiveauRemuneration
        {
            get
            {
                return _IegNiveauRemuneration;
            }
            set
            {
                if (_IegNiveauRemuneration == value)
                    return;

                _IegNiveauRemuneration = value;
            }
        }

        /// <summary>
        /// IegEchelon is an int, so a payload value with a fractional part cannot be stored here.
        /// </summary>
        [DataMember(Name = "iegEchelon")]
        public int IegEchelon
        {
            get
            {
                return _IegEchelon;
            }
            set
            {
                if (_IegEchelon == value)
                    return;

                _IegEchelon = value;
            }
        }

        [DataMember(Name = "statutBoeth")]
        public string StatutBoeth
        {
            get
            {
                return _StatutBoeth;
            }
            set
            {
                if (_StatutBoeth == value)
                    return;

                _StatutBoeth = value;
            }
        }

        [DataMember(Name = "complDispoPolitPub")]
        public string ComplDispoPolitPub
        {
            get
            {
                return _ComplDispoPolitPub;
            }
            set
            {
                if (_ComplDispoPolitPub == value)
                    return;

                _ComplDispoPolitPub = value;
            }
        }

        [DataMember(Name = "dispoExtIndividuEtab")]
        public string DispoExtIndividuEtab
        {
            get
            {
                return _DispoExtIndividuEtab;
            }
            set
            {
                if (_DispoExtIndividuEtab == value)
                    return;

                _DispoExtIndividuEtab = value;
            }
        }

        /// <summary>
        /// CatClassementFinale has no range check. Any int, including negatives, is kept.
        /// </summary>
        [DataMember(Name = "catClassementFinale")]
        public int CatClassementFinale
        {
            get
            {
                return _CatClassementFinale;
            }
            set
            {
                if (_CatClassementFinale == value)
                    return;

                _CatClassementFinale = value;
            }
        }

        [DataMember(Name = "idCttEngagementMaritime")]
        public string IdCttEngagementMaritime
        {
            get
            {
                return _IdCttEngagementMaritime;
            }
            set
            {
                if (_IdCttEngagementMaritime == value)
                    return;

                _IdCttEngagementMaritime = value;
            }
        }

        [DataMember(Name = "collegeCnieg")]
        public string CollegeCnieg
        {
            get
            {
                return _CollegeCnieg;
            }
            set
            {
                if (_CollegeCnieg == value)
                    return;

                _CollegeCnieg = value;
            }
        }

        [DataMember(Name = "amenagementTpsTvlActPart")]
        public string AmenagementTpsTvlActPart
        {
            get
            {
                return _AmenagementTpsTvlActPart;
            }
            set
            {
                if (_AmenagementTpsTvlActPart == value)
                    return;

                _AmenagementTpsTvlActPart = value;
            }
        }

        /// <summary>
        /// Periode reads this value on every access. Clearing it to null or "" changes what the
        /// next Periode read gives, as decided by DateTimeExtension.Parse.
        /// </summary>
        [DataMember(Name = "dateFin")]
        public string DateFin
        {
            get
            {
                return _DateFin;
            }
            set
            {
                // The check compares text only. Setting DateFin to the same string as DateDeb is
                // accepted, and nothing here checks that DateFin comes after DateDeb.
                if (_DateFin == value)
                    return;

                _DateFin = value;
            }
        }

        [DataMember(Name = "motifRupture")]
        public string MotifRupture
        {
            get
            {
                return _MotifRupture;
            }
            set
            {
                if (_MotifRupture == value)
                    return;

                _MotifRupture = value;
            }
        }

        /// <summary>
        /// DateNotifRupture, DateSignRupture and DateEngLicenc are independent strings. Nothing in
        /// this class orders them against each other or against DateFin.
        /// </summary>
        [DataMember(Name = "dateNotifRupture")]
        public string DateNotifRupture
        {
            get
            {
                return _DateNotifRupture;
            }
            set
            {
                if (_DateNotifRupture == value)
                    return;

                _DateNotifRupture = value;
            }
        }

        [DataMember(Name = "dateSignRupture")]
        public string DateSignRupture
        {
            get
            {
                return _DateSignRupture;
            }
            set
            {
                if (_DateSignRupture == value)
                    return;

                _DateSignRupture = value;
            }
        }

        [DataMember(Name = "dateEngLicenc")]
        public string DateEngLicenc
        {
            get
            {
                return _DateEngLicenc;
            }
            set
            {
                if (_DateEngLicenc == value)
                    return;

                _DateEngLicenc = value;
            }
        }

        [DataMember(Name = "dateDjtp")]
        public string DateDjtp
        {
            get
            {
                return _DateDjtp;
            }
            set
            {
                if (_DateDjtp == value)
                    return;

                _DateDjtp = value;
            }
        }

        /// <summary>
        /// A bool member is always written to the payload. When it is missing on read, it stays at
        /// its default of false.
        /// </summary>
        [DataMember(Name = "transaction")]
        public bool Transaction
        {
            // Transaction is the only bool in the record. Setting it to its current value, false
            // on a new instance, returns early.
            get
            {
                return _Transaction;
            }
            set
            {
                if (_Transaction == value)
                    return;

                _Transaction = value;
            }
        }

        /// <summary>
        /// NbMoisCsp is a double, so fractional counts such as 1.5 are kept as given.
        /// </summary>
        [DataMember(Name = "nbMoisCsp")]
        public double NbMoisCsp
        {
            get
            {
                return _NbMoisCsp;
            }
            set
            {
                if (_NbMoisCsp == value)
                    return;

                _NbMoisCsp = value;
            }
        }

        [DataMember(Name = "nbMoisPreavis")]
        public double NbMoisPreavis
        {
            get
            {
                return _NbMoisPreavis;
            }
            set
            {
                if (_NbMoisPreavis == value)
                    return;

                _NbMoisPreavis = value;
            }
        }

        /// <summary>
        /// IndemnPreavis is a double with no currency rounding. A value like 1234.565 is stored as
        /// the nearest double and may print with more digits.
        /// </summary>
        [DataMember(Name = "indemnPreavis")]
        public double IndemnPreavis
        {
            get
            {
                return _IndemnPreavis;
            }
            set
            {
                if (_IndemnPreavis == value)
                    return;

                _IndemnPreavis = value;
            }
        }

        [DataMember(Name = "statutPart")]
        public string StatutPart
        {
            get
            {
                return _StatutPart;
            }
            set
            {
                // The braces here differ from the other setters only in style; the behaviour is
                // the same.
                if (_StatutPart == value)
                {
                    return;
                }

                _StatutPart = value;
            }
        }

        /// <summary>
        /// The ids are stored as given. Zero is the default when a payload omits the member, so
        /// zero cannot be told apart from "not set" here.
        /// </summary>
        [DataMember(Name = "salarieId")]
        public long SalarieId
        {
            get
            {
                return _SalarieId;
            }
            set
            {
                if (_SalarieId == value)
                    return;

                _SalarieId = value;
            }
        }

        /// <summary>
        /// EtablissementId is stored as given. Like SalarieId, 0 is both the default and a value a
        /// caller can set.
        /// </summary>
        [DataMember(Name = "etablissementId")]
        public long EtablissementId
        {
            get
            {
                return _EtablissementId;
            }
            set
            {
                if (_EtablissementId == value)
                    return;

                _EtablissementId = value;
            }
        }

        [DataMember(Name = "lieuTravailId")]
        public long LieuTravailId
        {
            get
            {
                return _LieuTravailId;
            }
            set
            {
                if (_LieuTravailId == value)
                    return;

                _LieuTravailId = value;
            }
        }

        /// <summary>
        /// This value is serialized like any other string. It changes only when a caller sets it,
        /// never as a side effect of another setter.
        /// </summary>
        [DataMember(Name = "dateDerniereModif")]
        public string DateDerniereModif
        {
            get
            {
                return _DateDerniereModif;
            }
            set
            {
                if (_DateDerniereModif == value)
                    return;

                _DateDerniereModif = value;
            }
        }

        [DataMember(Name = "regMaladieDeleg")]
        public string RegMaladieDeleg
        {
            get
            {
                return _RegMaladieDeleg;
            }
            set
            {
                if (_RegMaladieDeleg == value)
                    return;

                _RegMaladieDeleg = value;
            }
        }

        /// <summary>
        /// The Numero* properties below are independent strings, each compared and stored on its
        /// own.
        /// </summary>
        [DataMember(Name = "numeroCertifSoc")]
        public string NumeroCertifSoc
        {
            get
            {
                return _NumeroCertifSoc;
            }
            set
            {
                if (_NumeroCertifSoc == value)
                    return;

                _NumeroCertifSoc = value;
            }
        }

        [DataMember(Name = "numeroLabel")]
        public string NumeroLabel
        {
            get
            {
                return _NumeroLabel;
            }
            set
            {
                if (_NumeroLabel == value)
                    return;

                _NumeroLabel = value;
            }
        }

        [DataMember(Name = "numeroLicenceEntSpec")]
        public string NumeroLicenceEntSpec
        {
            get
            {
                return _NumeroLicenceEntSpec;
            }
            set
            {
                if (_NumeroLicenceEntSpec == value)
                    return;

                _NumeroLicenceEntSpec = value;
            }
        }

        [DataMember(Name = "numeroObjetSpec")]
        public string NumeroObjetSpec
        {
            get
            {
                return _NumeroObjetSpec;
            }
            set
            {
                if (_NumeroObjetSpec == value)
                    return;

                _NumeroObjetSpec = value;
            }
        }

        [DataMember(Name = "statutOrgSpec")]
        public string StatutOrgSpec
        {
            get
            {
                return _StatutOrgSpec;
            }
            set
            {
                if (_StatutOrgSpec == value)
                    return;

                _StatutOrgSpec = value;
            }
        }

        /// <summary>
        /// EmploiMulti and EmployeurMulti are separate values. This class does not keep them
        /// consistent with each other.
        /// </summary>
        [DataMember(Name = "emploiMulti")]
        public string EmploiMulti
        {
            get
            {
                return _EmploiMulti;
            }
            set
            {
                if (_EmploiMulti == value)
                    return;

                _EmploiMulti = value;
            }
        }

        [DataMember(Name = "employeurMulti")]
        public string EmployeurMulti
        {
            get
            {
                return _EmployeurMulti;
            }
            set
            {
                if (_EmployeurMulti == value)
                    return;

                _EmployeurMulti = value;
            }
        }

        [DataMember(Name = "codeMetier")]
        public string CodeMetier
        {
            get
            {
                return _CodeMetier;
            }
            set
            {
                if (_CodeMetier == value)
                    return;

                _CodeMetier = value;
            }
        }

        [DataMember(Name = "positionCc")]
        public string PositionCc
        {
            get
            {
                return _PositionCc;
            }
            set
            {
                if (_PositionCc == value)
                    return;

                _PositionCc = value;
            }
        }

        [DataMember(Name = "statutApecita")]
        public string StatutApecita
        {
            get
            {
                return _StatutApecita;
            }
            set
            {
                if (_StatutApecita == value)
                    return;

                _StatutApecita = value;
            }
        }

        [DataMember(Name = "partielCotisPlein")]
        public string PartielCotisPlein
        {
            get
            {
                return _PartielCotisPlein;
            }
            set
            {
                if (_PartielCotisPlein == value)
                    return;

                _PartielCotisPlein = value;
            }
        }

        [DataMember(Name = "pourboire")]
        public string Pourboire
        {
            get
            {
                return _Pourboire;
            }
            set
            {
                if (_Pourboire == value)
                    return;

                _Pourboire = value;
            }
        }

        [DataMember(Name = "atRegime")]
        public string AtRegime
        {
            get
            {
                return _AtRegime;
            }
            set
            {
                if (_AtRegime == value)
                    return;

                _AtRegime = value;
            }
        }

        [DataMember(Name = "atRisque")]
        public string AtRisque
        {
            get
            {
                return _AtRisque;
            }
            set
            {
                if (_AtRisque == value)
                    return;

                _AtRisque = value;
            }
        }

        /// <summary>
        /// AtTaux is stored unrounded, and its scale is not checked. A payload value is kept as the
        /// serializer reads it.
        /// </summary>
        [DataMember(Name = "atTaux")]
        public double AtTaux
        {
            get
            {
                return _AtTaux;
            }
            set
            {
                if (_AtTaux == value)
                    return;

                _AtTaux = value;
            }
        }

        /// <summary>
        /// EtablissementUtilId is a second long id that is not linked to EtablissementId. Setting
        /// one leaves the other unchanged.
        /// </summary>
        [DataMember(Name = "etablissementUtilId")]
        public long EtablissementUtilId
        {
            get { return _EtablissementUtilId; }
            set
            {
                if (_EtablissementUtilId == value)
                    return;

                _EtablissementUtilId = value;
            }
        }

        [DataMember(Name = "maintienAffiliation")]
        public string MaintienAffiliation
        {
            get { return _MaintienAffiliation; }
            set
            {
                // Same pattern as the others: null and "" count as different, and so do values
                // that differ only in case.
                if (_MaintienAffiliation == value)
                    return;
                _MaintienAffiliation = value;
            }
        }

        [DataMember(Name = "modaliteFinUsage")]
        public string ModaliteFinUsage
        {
            get { return _ModaliteFinUsage; }
            set
            {
                // ModaliteFinUsage accepts any text. No value is rejected or normalised.
                if (_ModaliteFinUsage == value)
                    return;
                _ModaliteFinUsage = value;
            }
        }

        /// <summary>
        /// This property is not a DataMember, so it is never serialized directly. The balance goes
        /// over the wire only through SoldeCongesAcqNonPrisStr, and both properties share the one
        /// backing field.
        /// </summary>
        public Double? SoldeCongesAcqNonPris
        {
            get { return _SoldeCongesAcqNonPris; }
            set
            {
                // == on Double? is lifted. null == null is true, so setting null on a new instance
                // returns early. null == 0.0 is false, so setting 0.0 assigns, and the balance
                // then serializes as "0" instead of "".
                if (_SoldeCongesAcqNonPris == value)
                    return;
                _SoldeCongesAcqNonPris = value;
            }
        }

        /// <summary>
        /// The string form is what is serialized for the leave balance. null is written as "", and
        /// "" or null read back as null, so a missing balance survives a round trip.
        /// </summary>
        [DataMember(Name = "soldeCongesAcqNonPrisStr")]
        public string SoldeCongesAcqNonPrisStr
        {
            // ToString() with no arguments uses the current culture. A balance of 2.5 can come out
            // as "2,5" on a machine with a comma decimal separator; the setter reads it back.
            get { return _SoldeCongesAcqNonPris == null ? "" : _SoldeCongesAcqNonPris.ToString(); }
            // Replace turns every comma into a dot, so input must not contain group separators.
            // "2,5" reads as 2.5, but "1,234.5" becomes "1.234.5" and throws. NumberStyles.Float
            // also allows surrounding spaces, a leading sign and an exponent, so " -1.5e1 " reads
            // as -15. A getter output such as "1E-05" for very small balances therefore reads
            // back. Serializers call this setter on read, so a malformed value makes the whole
            // deserialization fail.
            set

            {
                // A comma or a dot is read as the decimal separator whatever the current culture,
                // so the value round-trips between machines. A non-numeric or whitespace-only
                // string is not caught by IsNullOrEmpty, and Parse throws FormatException for it.
                // Unlike the other setters, this one has no equality check and always assigns.
                _SoldeCongesAcqNonPris = string.IsNullOrEmpty(value) ? (Double?)null : Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        [DataMember(Name = "moisDsnDerElemsDeclFctu")]
        public string MoisDsnDerElemsDeclFctu
        {
            get { return _MoisDsnDerElemsDeclFctu; }
            set
            {
                // This value is never parsed. Text such as "202401" or "2024-01" is stored
                // unchanged.
                if (_MoisDsnDerElemsDeclFctu == value)
                    return;
                _MoisDsnDerElemsDeclFctu = value;
            }
        }

        [DataMember(Name = "finessGeo")]
        public string FinessGeo
        {
            get { return _FinessGeo; }
            set
            {
                // FinessGeo is kept as text, so any leading zeros in a code survive a round trip.
                if (_FinessGeo == value)
                    return;
                _FinessGeo = value;
            }
        }

        [DataMember(Name = "grade")]
        public string Grade
        {
            get { return _Grade; }
            set
            {
                // Grade is compared case-sensitively and stored unchanged.
                if (_Grade == value)
                    return;
                _Grade = value;
            }
        }

        [DataMember(Name = "fpIndiceCti")]
        public int FpIndiceCti
        {
            get { return _FpIndiceCti; }
            set
            {
                // FpIndiceCti is an int, so unlike FpIndiceBrut it serializes as a number, and 0
                // when unset.
                if (_FpIndiceCti == value)
                    return;
                _FpIndiceCti = value;
            }
        }

        /// <summary>
        /// The serialized name keeps the doubled leading letter of the property,
        /// "iIegCoeffHierarchique". Payloads must use that exact spelling.
        /// </summary>
        [DataMember(Name = "iIegCoeffHierarchique")]
        public string IIegCoeffHierarchique
        {
            get { return _IIegCoeffHierarchique; }
            set
            {
                if (_IIegCoeffHierarchique == value)
                    return;
                _IIegCoeffHierarchique = value;
            }
        }

        [DataMember(Name = "refusPropositionCdi")]
        public string RefusPropositionCdi
        {
            get { return _RefusPropositionCdi; }
            set
            {
                // The same early-return rule applies to the last member: null and "" differ, so
                // each one assigns when it replaces the other.
                if (_RefusPropositionCdi == value)
                    return;
                _RefusPropositionCdi = value;
            }
        }
    }
}

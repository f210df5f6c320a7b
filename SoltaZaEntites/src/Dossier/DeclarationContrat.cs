/*
 * Holds the data of one employment contract in a declaration as flat properties, most of them
 * backed by a private field of their own. The DataMember names fix the serialized shape. The
 * RubriqueDsn attributes pair most properties with item codes, mostly in the 40 and 62 ranges, as
 * metadata that this class never reads itself. Long id properties link the row by number only to
 * an employee, establishments, a work place, a contract and a declaration. Two members derive
 * their values: Periode builds a date range from DateDeb and DateFin on each read, and
 * SoldeCongesAcqNonPrisStr converts the nullable leave balance to and from text. No call order is
 * required, so properties can be set in any sequence.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Bridato.UtilsDivers;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Holds one contract of a declaration. The DataContract namespace and each DataMember name
    /// make up the serialized form, so renaming either changes what other parties read and write.
    /// Each RubriqueDsn code ties a property to a declaration item, which is read and written. With
    /// ClassInterface None, COM clients reach this class only through IDeclarationContrat.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeclarationContrat : IDeclarationContrat
    {
        /// <summary>
        /// Every setter below compares the value with its backing field and returns early when they
        /// are equal. Nothing else happens on assignment: there is no validation, no notification
        /// and no trimming. For double fields, NaN never equals itself, so assigning NaN always
        /// writes.
        /// </summary>
        private long _Id;
        /// <summary>
        /// Dates such as this one stay in the text form they were read or assigned in. Nothing here
        /// checks the yyyyMMdd shape until Periode parses DateDeb and DateFin.
        /// </summary>
        private string _DateDeb;
        private string _Emploi;
        private string _DateFinPrev;
        private string _RegMaladie;
        private string _MotifExcDsn;
        private string _StatutEmploi;
        private string _AffAc;
        private string _NumIntEmpl;
        private string _TypeGestionAc;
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
        private string _Numero;
        private string _UniteTpsTvl;
        /// <summary>
        /// Time amounts are doubles, so a reference of 151.67 fits without being rounded to a whole
        /// number. The unit that goes with them is held separately in _UniteTpsTvl as text.
        /// </summary>
        private double _TpsTvlRef;
        private double _TpsTvl;
        private string _Modalite;
        private string _AlsMos;
        private string _ConvColl;
        private string _RegVieillesse;
        private string _MotifRecours;
        private string _CaisseCp;
        private double _DedForfait;
        private string _StatutEtr;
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
        private double _AtTaux;
        /// <summary>
        /// _EtablissementUtilId and the later _EtablissementId are separate numbers, and nothing in
        /// this class keeps them equal or related.
        /// </summary>
        private long _EtablissementUtilId;
        private string _FpComplPcs;
        private string _FpNature;
        private double _FpTpsTvlRef;
        private double _TxTvlTpsPart;
        private string _FpCategService;
        private string _FpIndiceBrut;
        /// <summary>
        /// Several indices are int while others are text. An int cannot keep leading zeros or a
        /// blank, which the text fields can.
        /// </summary>
        private int _FpIndiceMajore;
        private double _FpNbi;
        private string _FpIndiceBrutOri;
        private string _FpIndiceBrutCotisEmploiSup;
        private string _FpAncEmployeur;
        private string _FpIndiceBrutOriAncEmployeur;
        private string _FpIndiceBrutOriSpp;
        private string _FpMaintTrtOriContratTit;
        private string _FpTypeDetachement;
        private string _GenreNavigation;
        private double _IegTxServiceActif;
        private string _IegNiveauRemuneration;
        private int _IegEchelon;
        private string _StatutBoeth;
        private string _ComplDispoPolitPub;
        private string _DispoExtIndividuEtab;
        private int _CatClassementFinale;
        private string _IdCttEngagementMaritime;
        private string _CollegeCnieg;
        private string _AmenagementTpsTvlActPart;
        /// <summary>
        /// _DateFin is the second input of Periode, and a null or empty value here reaches
        /// DateTimeExtension.Parse unchanged.
        /// </summary>
        private string _DateFin;
        private string _MotifRupture;
        private string _DateNotifRupture;
        private string _DateSignRupture;
        private string _DateEngLicenc;
        private string _DateDjtp;
        /// <summary>
        /// _Transaction and _Inclure are the only bool fields, and both start false on a new
        /// instance.
        /// </summary>
        private bool _Transaction;
        /// <summary>
        /// _NbMoisCsp and _NbMoisPreavis count months as doubles, so fractions such as 1.5 are
        /// stored as given.
        /// </summary>
        private double _NbMoisCsp;
        private double _NbMoisPreavis;
        private double _IndemnPreavis;
        private string _StatutPart;
        /// <summary>
        /// _SalarieId, _EtablissementId, _LieuTravailId, _ContratId and _DsnId hold numbers only.
        /// No object is loaded from them here, and each starts at 0.
        /// </summary>
        private long _SalarieId;
        private long _EtablissementId;
        private long _LieuTravailId;
        private bool _Inclure;
        private string _MaintienAffiliation;
        private string _ModaliteFinUsage;
        /// <summary>
        /// This is the only nullable number, and the only field that two properties read and write.
        /// SoldeCongesAcqNonPris and SoldeCongesAcqNonPrisStr both use it, so a write through one
        /// shows at once through the other.
        /// </summary>
        private double? _SoldeCongesAcqNonPris;
        private string _MoisDsnDerElemsDeclFctu;
        private string _FinessGeo;
        private string _Grade;
        private int _FpIndiceCti;
        /// <summary>
        /// _IIegCoeffHierarchique is text, unlike _IegEchelon, which is int.
        /// </summary>
        private string _IIegCoeffHierarchique;
        private string _RefusPropositionCdi;
        private long _ContratId;
        private long _DsnId;

        /// <summary>
        /// This property is computed, not stored. It has no DataMember, so it is never serialized,
        /// and ComVisible(false) hides it from COM.
        /// </summary>
        [ComVisible(false)]
        public Periode Periode
        {
            // There is no setter, so the range can only change through DateDeb or DateFin. Without
            // a DataMember, a deserialized instance gets its range back only by rebuilding it from
            // those two strings.
            get
            {
                // A new Periode is built on every read, so changes to DateDeb or DateFin show up
                // at once. Both strings must be in the yyyyMMdd form, for example "20240131". What
                // happens when DateFin is empty depends on DateTimeExtension.Parse.
                return new Periode(DateTimeExtension.Parse(DateDeb, "yyyyMMdd"), DateTimeExtension.Parse(DateFin, "yyyyMMdd"));
            }
        }

        /// <summary>
        /// Идентификатор текущей записи
        /// </summary>
        [DataMember(Name = "id")]
        public long Id
        {
            // Id has no RubriqueDsn code, so it belongs to the serialized form only and is tied to
            // no declaration item.
            get { return _Id; }
            set
            {
                // The long comparison accepts any value, 0 and negatives included. Nothing here
                // reserves 0 for an unsaved record.
                if (_Id == value) return;
                _Id = value;
            }
        }

        /// <summary>
        /// One value feeds three items. Reading any of these codes sets this property, and writing
        /// emits the same start date under each code.
        /// </summary>
        [RubriqueDsn("S21.G00.40.001", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.51.009", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.52.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDeb")]
        public string DateDeb
        {
            get { return _DateDeb; }
            set
            {
                // String equality here is ordinal and by value, so "01" and "1" differ, and so do
                // null and "". Moving from null to "" therefore writes the field.
                if (_DateDeb == value) return;
                // Periode is not cached, so its next read already sees this value.
                _DateDeb = value;
            }
        }

        /// <summary>
        /// Nom du poste occupé
        /// </summary>
        [RubriqueDsn("S21.G00.40.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "emploi")]
        public string Emploi
        {
            // Free text is returned exactly as stored. No length limit or trimming applies, so a
            // trailing space is kept.
            get { return _Emploi; }
            set
            {
                if (_Emploi == value) return;
                _Emploi = value;
            }
        }

        /// <summary>
        /// DateFinPrev is a date kept as text like DateDeb, but unlike DateFin it never feeds
        /// Periode.
        /// </summary>
        [RubriqueDsn("S21.G00.40.010", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinPrev")]
        public string DateFinPrev
        {
            get { return _DateFinPrev; }
            set
            {
                if (_DateFinPrev == value) return;
                _DateFinPrev = value;
            }
        }

        /// <summary>
        /// RegMaladie (40.018) and RegMaladieDeleg (40.035) are separate fields, and setting one
        /// never changes the other.
        /// </summary>
        [RubriqueDsn("S21.G00.40.018", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "regMaladie")]
        public string RegMaladie
        {
            get { return _RegMaladie; }
            set
            {
                if (_RegMaladie == value) return;
                _RegMaladie = value;
            }
        }

        /// <summary>
        /// This text code under 40.025 is stored unchanged, whatever characters it holds.
        /// </summary>
        [RubriqueDsn("S21.G00.40.025", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "motifExcDsn")]
        public string MotifExcDsn
        {
            get { return _MotifExcDsn; }
            set
            {
                if (_MotifExcDsn == value) return;
                _MotifExcDsn = value;
            }
        }

        /// <summary>
        /// Statut emploi
        /// </summary>
        [RubriqueDsn("S21.G00.40.026", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutEmploi")]
        public string StatutEmploi
        {
            // Null until a value is read or assigned, because string fields start as null.
            get { return _StatutEmploi; }
            set
            {
                if (_StatutEmploi == value) return;
                _StatutEmploi = value;
            }
        }

        /// <summary>
        /// Affiliation Assurance Chômage du contrat
        /// </summary>
        [RubriqueDsn("S21.G00.40.027", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "affAc")]
        public string AffAc
        {
            // Held as text, so a code keeps its exact characters, leading zeros included, through
            // a round trip.
            get { return _AffAc; }
            set
            {
                if (_AffAc == value) return;
                _AffAc = value;
            }
        }

        /// <summary>
        /// Numéro interne de l'emploi
        /// </summary>
        [RubriqueDsn("S21.G00.40.028", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numIntEmpl")]
        public string NumIntEmpl
        {
            // An internal job number kept as text. It is not compared with Numero or with any
            // other identifier here.
            get { return _NumIntEmpl; }
            set
            {
                if (_NumIntEmpl == value) return;
                _NumIntEmpl = value;
            }
        }

        /// <summary>
        /// Type de gestion Assurance Chômage
        /// </summary>
        [RubriqueDsn("S21.G00.40.029", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeGestionAc")]
        public string TypeGestionAc
        {
            // Nothing links this code to AffAc or DateAdhAc, and each setter works alone.
            get { return _TypeGestionAc; }
            set
            {
                if (_TypeGestionAc == value) return;
                _TypeGestionAc = value;
            }
        }

        /// <summary>
        /// Date d'adhésion à la convention assurance chômage
        /// </summary>
        [RubriqueDsn("S21.G00.40.030", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateAdhAc")]
        public string DateAdhAc
        {
            // DateAdhAc and DateDenAc are independent texts. Nothing checks that the second comes
            // after the first, or that either one is a valid date.
            get { return _DateAdhAc; }
            set
            {
                if (_DateAdhAc == value) return;
                _DateAdhAc = value;
            }
        }

        /// <summary>
        /// Date de dénonciation de l'adhésion à la convention assurance chômage
        /// </summary>
        [RubriqueDsn("S21.G00.40.031", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDenAc")]
        public string DateDenAc
        {
            get { return _DateDenAc; }
            set
            {
                if (_DateDenAc == value) return;
                _DateDenAc = value;
            }
        }

        /// <summary>
        /// Date de la convention de gestion Assurance Chômage
        /// </summary>
        [RubriqueDsn("S21.G00.40.032", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateConvGestion")]
        public string DateConvGestion
        {
            // The convention date and number (40.032 and 40.033) are stored apart, so one can be
            // set while the other stays null.
            get { return _DateConvGestion; }
            set
            {
                if (_DateConvGestion == value) return;
                _DateConvGestion = value;
            }
        }

        /// <summary>
        /// Numéro de la convention de gestion Assurance Chômage
        /// </summary>
        [RubriqueDsn("S21.G00.40.033", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numConvGestion")]
        public string NumConvGestion
        {
            get { return _NumConvGestion; }
            set
            {
                if (_NumConvGestion == value) return;
                _NumConvGestion = value;
            }
        }

        /// <summary>
        /// Statut conventionnaire
        /// </summary>
        [RubriqueDsn("S21.G00.40.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutConv")]
        public string StatutConv
        {
            // StatutConv (40.002) is declared after items 40.029 to 40.033. Declaration order does
            // not follow the codes; the codes alone place each property on an item.
            get { return _StatutConv; }
            set
            {
                if (_StatutConv == value) return;
                _StatutConv = value;
            }
        }

        /// <summary>
        /// With DataContractSerializer and no Order set, members are written in alphabetical order
        /// of their DataMember names. statutAgirc is therefore placed by its name, not by its
        /// position in this class.
        /// </summary>
        [RubriqueDsn("S21.G00.40.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutAgirc")]
        public string StatutAgirc
        {
            get { return _StatutAgirc; }
            set
            {
                if (_StatutAgirc == value) return;
                _StatutAgirc = value;
            }
        }

        /// <summary>
        /// Pcs-Ese du poste (INSEE)
        /// </summary>
        [RubriqueDsn("S21.G00.40.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "pcs")]
        public string Pcs
        {
            get { return _Pcs; }
            set
            {
                if (_Pcs == value) return;
                _Pcs = value;
            }
        }

        /// <summary>
        /// ComplPcs (40.005), Pcs (40.004) and FpComplPcs (40.052) are three separate fields, and
        /// none of their setters updates the others.
        /// </summary>
        [RubriqueDsn("S21.G00.40.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "complPcs")]
        public string ComplPcs
        {
            get { return _ComplPcs; }
            set
            {
                if (_ComplPcs == value) return;
                _ComplPcs = value;
            }
        }

        /// <summary>
        /// Nature du contrat de travail
        /// </summary>
        [RubriqueDsn("S21.G00.40.007", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "nature")]
        public string Nature
        {
            // This text code is not derived from Intitule and not checked against MotifRecours.
            get { return _Nature; }
            set
            {
                if (_Nature == value) return;
                _Nature = value;
            }
        }

        /// <summary>
        /// Intitulé du contrat de travail ou libellé du dispositif
        /// </summary>
        [RubriqueDsn("S21.G00.40.008", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "intitule")]
        public string Intitule
        {
            // A free-text label, stored and returned unchanged.
            get { return _Intitule; }
            set
            {
                if (_Intitule == value) return;
                _Intitule = value;
            }
        }

        /// <summary>
        /// Numéro du contrat de travail
        /// </summary>
        [RubriqueDsn("S21.G00.40.009", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.51.010", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.52.006", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.86.005", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.34.002", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.54.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numero")]
        public string Numero
        {
            // Six codes share this one field. When several of them carry different values, the one
            // assigned last is kept and the earlier ones are lost. The getter returns that single
            // value for all six codes.
            get { return _Numero; }
            set
            {
                if (_Numero == value) return;
                _Numero = value;
            }
        }

        /// <summary>
        /// Unité de mesure du temps de travail
        /// </summary>
        [RubriqueDsn("S21.G00.40.011", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "uniteTpsTvl")]
        public string UniteTpsTvl
        {
            // The unit is text beside the numeric TpsTvlRef and TpsTvl. Changing it does not
            // convert those numbers.
            get { return _UniteTpsTvl; }
            set
            {
                if (_UniteTpsTvl == value) return;
                _UniteTpsTvl = value;
            }
        }

        /// <summary>
        /// A value that was never read stays 0 here, and so does every other non-nullable number. 0
        /// therefore cannot be told apart from an item that was missing.
        /// </summary>
        [RubriqueDsn("S21.G00.40.012", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "tpsTvlRef")]
        public double TpsTvlRef
        {
            get { return _TpsTvlRef; }
            set
            {
                // The comparison is exact: assigning 35 over 35.0 returns early, while 35.000001
                // counts as a change and writes.
                if (_TpsTvlRef == value) return;
                _TpsTvlRef = value;
            }
        }

        /// <summary>
        /// No rule ties TpsTvl to TpsTvlRef, so a worked time of 39 against a reference of 35 is
        /// kept as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.013", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "tpsTvl")]
        public double TpsTvl
        {
            get { return _TpsTvl; }
            set
            {
                if (_TpsTvl == value) return;
                _TpsTvl = value;
            }
        }

        /// <summary>
        /// Modalité de détermination de la durée du travail
        /// </summary>
        [RubriqueDsn("S21.G00.40.014", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "modalite")]
        public string Modalite
        {
            // A text code under 40.014, independent of the unit and time fields.
            get { return _Modalite; }
            set
            {
                if (_Modalite == value) return;
                _Modalite = value;
            }
        }

        /// <summary>
        /// A text code under 40.016, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.016", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "alsMos")]
        public string AlsMos
        {
            get { return _AlsMos; }
            set
            {
                if (_AlsMos == value) return;
                _AlsMos = value;
            }
        }

        /// <summary>
        /// Code convention collective
        /// </summary>
        [RubriqueDsn("S21.G00.40.017", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "convColl")]
        public string ConvColl
        {
            // Text keeps leading zeros, so a code such as 0044 stays 0044, where a numeric type
            // would turn it into 44.
            get { return _ConvColl; }
            set
            {
                if (_ConvColl == value) return;
                _ConvColl = value;
            }
        }

        /// <summary>
        /// Code indiquant le régime d'assurance vieillesse de la personne pour le contrat
        /// </summary>
        [RubriqueDsn("S21.G00.40.020", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "regVieillesse")]
        public string RegVieillesse
        {
            // A text code under 40.020, set independently of RegMaladie.
            get { return _RegVieillesse; }
            set
            {
                if (_RegVieillesse == value) return;
                _RegVieillesse = value;
            }
        }

        /// <summary>
        /// Motif de recours au CDD/CTT
        /// </summary>
        [RubriqueDsn("S21.G00.40.021", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "motifRecours")]
        public string MotifRecours
        {
            // A text code under 40.021, stored whatever Nature holds.
            get { return _MotifRecours; }
            set
            {
                if (_MotifRecours == value) return;
                _MotifRecours = value;
            }
        }

        /// <summary>
        /// Caisse de Congés payés (monoactive ou spectacle)
        /// </summary>
        [RubriqueDsn("S21.G00.40.022", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "caisseCp")]
        public string CaisseCp
        {
            // A text code under 40.022, stored as given.
            get { return _CaisseCp; }
            set
            {
                if (_CaisseCp == value) return;
                _CaisseCp = value;
            }
        }

        /// <summary>
        /// Déduction forfaitaire spécifique de frais
        /// </summary>
        [RubriqueDsn("S21.G00.40.023", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dedForfait")]
        public double DedForfait
        {
            get { return _DedForfait; }
            set
            {
                // DedForfait is a double, so what comes back is the number, not any text it was
                // read from. Because 10 and 10.0 compare equal, assigning one over the other
                // returns early.
                if (_DedForfait == value) return;
                _DedForfait = value;
            }
        }

        /// <summary>
        /// A text code under 40.024, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.024", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutEtr")]
        public string StatutEtr
        {
            get { return _StatutEtr; }
            set
            {
                if (_StatutEtr == value) return;
                _StatutEtr = value;
            }
        }

        /// <summary>
        /// The second sickness-regime field, under 40.035, set on its own.
        /// </summary>
        [RubriqueDsn("S21.G00.40.035", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "regMaladieDeleg")]
        public string RegMaladieDeleg
        {
            get { return _RegMaladieDeleg; }
            set
            {
                if (_RegMaladieDeleg == value) return;
                _RegMaladieDeleg = value;
            }
        }

        /// <summary>
        /// Items 40.047 to 40.051, from here to StatutOrgSpec, are plain text. Identifiers with
        /// letters or leading zeros pass through unchanged.
        /// </summary>
        [RubriqueDsn("S21.G00.40.047", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numeroCertifSoc")]
        public string NumeroCertifSoc
        {
            get { return _NumeroCertifSoc; }
            set
            {
                if (_NumeroCertifSoc == value) return;
                _NumeroCertifSoc = value;
            }
        }

        [RubriqueDsn("S21.G00.40.048", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numeroLabel")]
        public string NumeroLabel
        {
            get { return _NumeroLabel; }
            set
            {
                if (_NumeroLabel == value) return;
                _NumeroLabel = value;
            }
        }

        /// <summary>
        /// Numéro de licence de l'entrepreneur de spectacle
        /// </summary>
        [RubriqueDsn("S21.G00.40.049", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numeroLicenceEntSpec")]
        public string NumeroLicenceEntSpec
        {
            get { return _NumeroLicenceEntSpec; }
            set
            {
                if (_NumeroLicenceEntSpec == value) return;
                _NumeroLicenceEntSpec = value;
            }
        }

        /// <summary>
        /// Text under 40.050, not linked to NumeroLicenceEntSpec even though both sit in the same
        /// run of codes.
        /// </summary>
        [RubriqueDsn("S21.G00.40.050", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numeroObjetSpec")]
        public string NumeroObjetSpec
        {
            get { return _NumeroObjetSpec; }
            set
            {
                if (_NumeroObjetSpec == value) return;
                _NumeroObjetSpec = value;
            }
        }

        [RubriqueDsn("S21.G00.40.051", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutOrgSpec")]
        public string StatutOrgSpec
        {
            get { return _StatutOrgSpec; }
            set
            {
                if (_StatutOrgSpec == value) return;
                _StatutOrgSpec = value;
            }
        }

        /// <summary>
        /// EmploiMulti (40.036) and EmployeurMulti (40.037) are independent texts, so setting one
        /// leaves the other as it was.
        /// </summary>
        [RubriqueDsn("S21.G00.40.036", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "emploiMulti")]
        public string EmploiMulti
        {
            get { return _EmploiMulti; }
            set
            {
                if (_EmploiMulti == value) return;
                _EmploiMulti = value;
            }
        }

        [RubriqueDsn("S21.G00.40.037", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "employeurMulti")]
        public string EmployeurMulti
        {
            get { return _EmployeurMulti; }
            set
            {
                if (_EmployeurMulti == value) return;
                _EmployeurMulti = value;
            }
        }

        /// <summary>
        /// A text code under 40.038, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.038", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "codeMetier")]
        public string CodeMetier
        {
            get { return _CodeMetier; }
            set
            {
                if (_CodeMetier == value) return;
                _CodeMetier = value;
            }
        }

        /// <summary>
        /// Text under 40.041, neither parsed nor split.
        /// </summary>
        [RubriqueDsn("S21.G00.40.041", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "positionCc")]
        public string PositionCc
        {
            get { return _PositionCc; }
            set
            {
                if (_PositionCc == value) return;
                _PositionCc = value;
            }
        }

        /// <summary>
        /// A text code under 40.042, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.042", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutApecita")]
        public string StatutApecita
        {
            get { return _StatutApecita; }
            set
            {
                if (_StatutApecita == value) return;
                _StatutApecita = value;
            }
        }

        /// <summary>
        /// Held as a string under 40.044, so any text is accepted, not only a fixed set of values.
        /// </summary>
        [RubriqueDsn("S21.G00.40.044", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "partielCotisPlein")]
        public string PartielCotisPlein
        {
            get { return _PartielCotisPlein; }
            set
            {
                if (_PartielCotisPlein == value) return;
                _PartielCotisPlein = value;
            }
        }

        /// <summary>
        /// Text under 40.045, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.045", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "pourboire")]
        public string Pourboire
        {
            get { return _Pourboire; }
            set
            {
                if (_Pourboire == value) return;
                _Pourboire = value;
            }
        }

        /// <summary>
        /// Code du régime ou de la caisse
        /// </summary>
        [RubriqueDsn("S21.G00.40.039", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "atRegime")]
        public string AtRegime
        {
            // AtRegime, AtRisque and AtTaux (40.039, 40.040 and 40.043) are set separately.
            // Nothing checks that a rate comes with a risk code.
            get { return _AtRegime; }
            set
            {
                if (_AtRegime == value) return;
                _AtRegime = value;
            }
        }

        /// <summary>
        /// Code risque AT-MP
        /// </summary>
        [RubriqueDsn("S21.G00.40.040", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "atRisque")]
        public string AtRisque
        {
            get { return _AtRisque; }
            set
            {
                if (_AtRisque == value) return;
                _AtRisque = value;
            }
        }

        /// <summary>
        /// Taux AT
        /// </summary>
        [RubriqueDsn("S21.G00.40.043", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "atTaux")]
        public double AtTaux
        {
            get { return _AtTaux; }
            set
            {
                // The double comparison is exact. A rate computed as 0.1 + 0.2 does not equal the
                // literal 0.3, so assigning one over the other writes.
                if (_AtTaux == value) return;
                _AtTaux = value;
            }
        }

        /// <summary>
        /// Идентификатор ссылки "IDENTIFIANT_ETABLISSEMENT"
        /// </summary>
        [DataMember(Name = "etablissementUtilId")]
        public long EtablissementUtilId
        {
            // No RubriqueDsn code, so this is only part of the serialized form. The number is not
            // checked against any establishment.
            get { return _EtablissementUtilId; }
            set
            {
                if (_EtablissementUtilId == value) return;
                _EtablissementUtilId = value;
            }
        }

        /// <summary>
        /// Complément PCS-ESE fonction publique
        /// </summary>
        [RubriqueDsn("S21.G00.40.052", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpComplPcs")]
        public string FpComplPcs
        {
            // Kept apart from ComplPcs, and each setter writes only its own field.
            get { return _FpComplPcs; }
            set
            {
                if (_FpComplPcs == value) return;
                _FpComplPcs = value;
            }
        }

        /// <summary>
        /// Nature de la position statutaire
        /// </summary>
        [RubriqueDsn("S21.G00.40.053", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpNature")]
        public string FpNature
        {
            // A text code under 40.053, stored as given.
            get { return _FpNature; }
            set
            {
                if (_FpNature == value) return;
                _FpNature = value;
            }
        }

        /// <summary>
        /// Agent Public : Temps de travail normal de l'emploi - Agent public
        /// </summary>
        [RubriqueDsn("S21.G00.40.054", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpTpsTvlRef")]
        public double FpTpsTvlRef
        {
            // FpTpsTvlRef (40.054) is separate from TpsTvlRef (40.012), and the two reference
            // times are never copied into each other.
            get { return _FpTpsTvlRef; }
            set
            {
                if (_FpTpsTvlRef == value) return;
                _FpTpsTvlRef = value;
            }
        }

        /// <summary>
        /// Agent Public : Taux de temps de travail à temps partiel
        /// </summary>
        [RubriqueDsn("S21.G00.40.055", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "txTvlTpsPart")]
        public double TxTvlTpsPart
        {
            // There is no range check, so a percentage like 80 and a fraction like 0.8 are both
            // stored as given. Callers must agree on the scale.
            get { return _TxTvlTpsPart; }
            set
            {
                if (_TxTvlTpsPart == value) return;
                _TxTvlTpsPart = value;
            }
        }

        /// <summary>
        /// Catégorie de service
        /// </summary>
        [RubriqueDsn("S21.G00.40.056", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpCategService")]
        public string FpCategService
        {
            // A text code under 40.056, stored as given.
            get { return _FpCategService; }
            set
            {
                if (_FpCategService == value) return;
                _FpCategService = value;
            }
        }

        /// <summary>
        /// FpIndiceBrut is text while FpIndiceMajore is int, and neither is derived from the other.
        /// </summary>
        [RubriqueDsn("S21.G00.40.057", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpIndiceBrut")]
        public string FpIndiceBrut
        {
            get { return _FpIndiceBrut; }
            set
            {
                if (_FpIndiceBrut == value) return;
                _FpIndiceBrut = value;
            }
        }

        /// <summary>
        /// Indice majoré
        /// </summary>
        [RubriqueDsn("S21.G00.40.058", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpIndiceMajore")]
        public int FpIndiceMajore
        {
            get { return _FpIndiceMajore; }
            set
            {
                // Any int is accepted, negatives included, because there is no range check.
                if (_FpIndiceMajore == value) return;
                _FpIndiceMajore = value;
            }
        }

        /// <summary>
        /// Nouvelle bonification indiciaire
        /// </summary>
        [RubriqueDsn("S21.G00.40.059", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpNbi")]
        public double FpNbi
        {
            // A double, so a fractional value such as 15.5 is stored without rounding.
            get { return _FpNbi; }
            set
            {
                if (_FpNbi == value) return;
                _FpNbi = value;
            }
        }

        /// <summary>
        /// Text under 40.060. Like the other index texts near it, it is never converted to a
        /// number.
        /// </summary>
        [RubriqueDsn("S21.G00.40.060", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpIndiceBrutOri")]
        public string FpIndiceBrutOri
        {
            get { return _FpIndiceBrutOri; }
            set
            {
                if (_FpIndiceBrutOri == value) return;
                _FpIndiceBrutOri = value;
            }
        }

        /// <summary>
        /// Indice Brut cotisations emploi superieur à l'indice d'origine
        /// </summary>
        [RubriqueDsn("S21.G00.40.061", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpIndiceBrutCotisEmploiSup")]
        public string FpIndiceBrutCotisEmploiSup
        {
            // Text under 40.061, independent of FpIndiceBrutOri.
            get { return _FpIndiceBrutCotisEmploiSup; }
            set
            {
                if (_FpIndiceBrutCotisEmploiSup == value) return;
                _FpIndiceBrutCotisEmploiSup = value;
            }
        }

        /// <summary>
        /// Ancien employeur
        /// </summary>
        [RubriqueDsn("S21.G00.40.062", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncEmployeur")]
        public string FpAncEmployeur
        {
            // Text under 40.062, stored as given.
            get { return _FpAncEmployeur; }
            set
            {
                if (_FpAncEmployeur == value) return;
                _FpAncEmployeur = value;
            }
        }

        /// <summary>
        /// Indice brut chez l'ancien employeur
        /// </summary>
        [RubriqueDsn("S21.G00.40.063", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpIndiceBrutOriAncEmployeur")]
        public string FpIndiceBrutOriAncEmployeur
        {
            // Text under 40.063, which can be set even while FpAncEmployeur is null.
            get { return _FpIndiceBrutOriAncEmployeur; }
            set
            {
                if (_FpIndiceBrutOriAncEmployeur == value) return;
                _FpIndiceBrutOriAncEmployeur = value;
            }
        }

        /// <summary>
        /// Text under 40.064, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.064", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpIndiceBrutOriSpp")]
        public string FpIndiceBrutOriSpp
        {
            get { return _FpIndiceBrutOriSpp; }
            set
            {
                if (_FpIndiceBrutOriSpp == value) return;
                _FpIndiceBrutOriSpp = value;
            }
        }

        /// <summary>
        /// Maintien du traitement d'origine pour le contrat du titulaire
        /// </summary>
        [RubriqueDsn("S21.G00.40.065", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpMaintTrtOriContratTit")]
        public string FpMaintTrtOriContratTit
        {
            // Text under 40.065, stored as given.
            get { return _FpMaintTrtOriContratTit; }
            set
            {
                if (_FpMaintTrtOriContratTit == value) return;
                _FpMaintTrtOriContratTit = value;
            }
        }

        /// <summary>
        /// Type de détachement
        /// </summary>
        [RubriqueDsn("S21.G00.40.066", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpTypeDetachement")]
        public string FpTypeDetachement
        {
            // A text code under 40.066, stored as given.
            get { return _FpTypeDetachement; }
            set
            {
                if (_FpTypeDetachement == value) return;
                _FpTypeDetachement = value;
            }
        }

        /// <summary>
        /// Genre de navigation
        /// </summary>
        [RubriqueDsn("S21.G00.40.067", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "genreNavigation")]
        public string GenreNavigation
        {
            // A text code under 40.067, stored as given.
            get { return _GenreNavigation; }
            set
            {
                if (_GenreNavigation == value) return;
                _GenreNavigation = value;
            }
        }

        /// <summary>
        /// A double rate under 40.068. As with TxTvlTpsPart, no bound is enforced.
        /// </summary>
        [RubriqueDsn("S21.G00.40.068", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "iegTxServiceActif")]
        public double IegTxServiceActif
        {
            get { return _IegTxServiceActif; }
            set
            {
                if (_IegTxServiceActif == value) return;
                _IegTxServiceActif = value;
            }
        }

        /// <summary>
        /// Text under 40.069, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.069", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "iegNiveauRemuneration")]
        public string IegNiveauRemuneration
        {
            get { return _IegNiveauRemuneration; }
            set
            {
                if (_IegNiveauRemuneration == value) return;
                _IegNiveauRemuneration = value;
            }
        }

        /// <summary>
        /// IegEchelon is int while IIegCoeffHierarchique (40.071) is text, and each keeps its own
        /// type.
        /// </summary>
        [RubriqueDsn("S21.G00.40.070", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "iegEchelon")]
        public int IegEchelon
        {
            get { return _IegEchelon; }
            set
            {
                if (_IegEchelon == value) return;
                _IegEchelon = value;
            }
        }

        /// <summary>
        /// A text code under 40.072, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.072", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutBoeth")]
        public string StatutBoeth
        {
            get { return _StatutBoeth; }
            set
            {
                if (_StatutBoeth == value) return;
                _StatutBoeth = value;
            }
        }

        /// <summary>
        /// Complément à la disponibilité - politique publique
        /// </summary>
        [RubriqueDsn("S21.G00.40.073", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "complDispoPolitPub")]
        public string ComplDispoPolitPub
        {
            // Text under 40.073, independent of DispoExtIndividuEtab.
            get { return _ComplDispoPolitPub; }
            set
            {
                if (_ComplDispoPolitPub == value) return;
                _ComplDispoPolitPub = value;
            }
        }

        /// <summary>
        /// Text under 40.074, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.40.074", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dispoExtIndividuEtab")]
        public string DispoExtIndividuEtab
        {
            get { return _DispoExtIndividuEtab; }
            set
            {
                if (_DispoExtIndividuEtab == value) return;
                _DispoExtIndividuEtab = value;
            }
        }

        /// <summary>
        /// Catégorie professionnelle de classement finale
        /// </summary>
        [RubriqueDsn("S21.G00.40.075", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "catClassementFinale")]
        public int CatClassementFinale
        {
            // An int under 40.075, so only the numeric value is kept, not any written form.
            get { return _CatClassementFinale; }
            set
            {
                if (_CatClassementFinale == value) return;
                _CatClassementFinale = value;
            }
        }

        /// <summary>
        /// Identifiant unique du contrat d'engagement maritime
        /// </summary>
        [RubriqueDsn("S21.G00.40.076", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "idCttEngagementMaritime")]
        public string IdCttEngagementMaritime
        {
            // A text identifier under 40.076, kept as given.
            get { return _IdCttEngagementMaritime; }
            set
            {
                if (_IdCttEngagementMaritime == value) return;
                _IdCttEngagementMaritime = value;
            }
        }

        /// <summary>
        /// Collège CNIEG
        /// </summary>
        [RubriqueDsn("S21.G00.40.077", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "collegeCnieg")]
        public string CollegeCnieg
        {
            // A text code under 40.077, stored as given.
            get { return _CollegeCnieg; }
            set
            {
                if (_CollegeCnieg == value) return;
                _CollegeCnieg = value;
            }
        }

        /// <summary>
        /// Text under 40.078. Setting it does not change TpsTvl or TpsTvlRef.
        /// </summary>
        [RubriqueDsn("S21.G00.40.078", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "amenagementTpsTvlActPart")]
        public string AmenagementTpsTvlActPart
        {
            get { return _AmenagementTpsTvlActPart; }
            set
            {
                if (_AmenagementTpsTvlActPart == value) return;
                _AmenagementTpsTvlActPart = value;
            }
        }

        /// <summary>
        /// End-of-contract items use codes in the 62 range, while contract items use the 40 range.
        /// This date also supplies the end of Periode.
        /// </summary>
        [RubriqueDsn("S21.G00.62.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFin")]
        public string DateFin
        {
            get { return _DateFin; }
            set
            {
                // When this changes, only the end of Periode moves; DateDeb is untouched.
                if (_DateFin == value) return;
                _DateFin = value;
            }
        }

        /// <summary>
        /// Motif de rupture du contrat de travail ou du mandat social
        /// </summary>
        [RubriqueDsn("S21.G00.62.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "motifRupture")]
        public string MotifRupture
        {
            // A text code under 62.002. Nothing requires DateFin to be set first.
            get { return _MotifRupture; }
            set
            {
                if (_MotifRupture == value) return;
                _MotifRupture = value;
            }
        }

        /// <summary>
        /// Date de notification de la rupture du contrat de travail ou du mandat social
        /// </summary>
        [RubriqueDsn("S21.G00.62.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateNotifRupture")]
        public string DateNotifRupture
        {
            // DateNotifRupture, DateSignRupture, DateEngLicenc and DateDjtp are independent texts.
            // Nothing orders them against DateFin or against each other.
            get { return _DateNotifRupture; }
            set
            {
                if (_DateNotifRupture == value) return;
                _DateNotifRupture = value;
            }
        }

        /// <summary>
        /// Date de signature de la rupture conventionnelle du contrat de travail ou du mandat social
        /// </summary>
        [RubriqueDsn("S21.G00.62.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateSignRupture")]
        public string DateSignRupture
        {
            get { return _DateSignRupture; }
            set
            {
                if (_DateSignRupture == value) return;
                _DateSignRupture = value;
            }
        }

        [RubriqueDsn("S21.G00.62.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateEngLicenc")]
        public string DateEngLicenc
        {
            get { return _DateEngLicenc; }
            set
            {
                if (_DateEngLicenc == value) return;
                _DateEngLicenc = value;
            }
        }

        [RubriqueDsn("S21.G00.62.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDjtp")]
        public string DateDjtp
        {
            get { return _DateDjtp; }
            set
            {
                if (_DateDjtp == value) return;
                _DateDjtp = value;
            }
        }

        /// <summary>
        /// A bool cannot hold "absent", so an item that was never read comes out as false.
        /// </summary>
        [RubriqueDsn("S21.G00.62.008", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "transaction")]
        public bool Transaction
        {
            get { return _Transaction; }
            set
            {
                // A bool comparison, so assigning false to a new instance returns at once because
                // the field already holds false.
                if (_Transaction == value) return;
                _Transaction = value;
            }
        }

        /// <summary>
        /// Months as a double under 62.011, not rounded.
        /// </summary>
        [RubriqueDsn("S21.G00.62.011", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "nbMoisCsp")]
        public double NbMoisCsp
        {
            get { return _NbMoisCsp; }
            set
            {
                if (_NbMoisCsp == value) return;
                _NbMoisCsp = value;
            }
        }

        /// <summary>
        /// Nombre de mois de préavis
        /// </summary>
        [RubriqueDsn("S21.G00.62.018", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "nbMoisPreavis")]
        public double NbMoisPreavis
        {
            // Code 62.018 is declared before 62.013, so the codes, not the order here, place each
            // item.
            get { return _NbMoisPreavis; }
            set
            {
                if (_NbMoisPreavis == value) return;
                _NbMoisPreavis = value;
            }
        }

        /// <summary>
        /// Montant de l'indemnité de préavis
        /// </summary>
        [RubriqueDsn("S21.G00.62.013", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "indemnPreavis")]
        public double IndemnPreavis
        {
            // The amount is a double, so binary rounding applies: 1234.56 is kept as the nearest
            // double, not as the exact decimal.
            get { return _IndemnPreavis; }
            set
            {
                if (_IndemnPreavis == value) return;
                _IndemnPreavis = value;
            }
        }

        /// <summary>
        /// Text under 62.014, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.62.014", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutPart")]
        public string StatutPart
        {
            get { return _StatutPart; }
            set
            {
                if (_StatutPart == value) return;
                _StatutPart = value;
            }
        }

        /// <summary>
        /// Идентификатор ссылки "IDENTIFIANT_SALARIE"
        /// </summary>
        [DataMember(Name = "salarieId")]
        public long SalarieId
        {
            // Links to an employee by number only, and reads 0 until set.
            get { return _SalarieId; }
            set
            {
                if (_SalarieId == value) return;
                _SalarieId = value;
            }
        }

        /// <summary>
        /// Идентификатор ссылки "IDENTIFIANT_ETABLISSEMENT"
        /// </summary>
        [DataMember(Name = "etablissementId")]
        public long EtablissementId
        {
            // Separate from EtablissementUtilId, so assigning one leaves the other alone.
            get { return _EtablissementId; }
            set
            {
                if (_EtablissementId == value) return;
                _EtablissementId = value;
            }
        }

        /// <summary>
        /// Идентификатор ссылки "IDENTIFIANT_LIEU_TRAVAIL"
        /// </summary>
        [DataMember(Name = "lieuTravailId")]
        public long LieuTravailId
        {
            // Links to a work place by number only.
            get { return _LieuTravailId; }
            set
            {
                if (_LieuTravailId == value) return;
                _LieuTravailId = value;
            }
        }

        /// <summary>
        /// Inclure Oui/Non
        /// </summary>
        [DataMember(Name = "inclure")]
        public bool Inclure
        {
            // Without a RubriqueDsn code, Inclure travels only in the serialized form. A new
            // instance starts at false.
            get { return _Inclure; }
            set
            {
                if (_Inclure == value) return;
                _Inclure = value;
            }
        }

        /// <summary>
        /// Text under 62.016, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.62.016", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "maintienAffiliation")]
        public string MaintienAffiliation
        {
            get { return _MaintienAffiliation; }
            set
            {
                if (_MaintienAffiliation == value) return;
                _MaintienAffiliation = value;
            }
        }

        /// <summary>
        /// Text under 62.017, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.62.017", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "modaliteFinUsage")]
        public string ModaliteFinUsage
        {
            get { return _ModaliteFinUsage; }
            set
            {
                if (_ModaliteFinUsage == value) return;
                _ModaliteFinUsage = value;
            }
        }

        /// <summary>
        /// Solde de congés acquis non pris - Jours ouvrés
        /// </summary>
        [RubriqueDsn("S21.G00.62.019", RubriqueDsnOption.LectureEcriture)]
        public double? SoldeCongesAcqNonPris
        {
            // A nullable double keeps "no balance" apart from a balance of 0. The comparison in
            // the setter is lifted, so null equals null, and null never equals 0.
            get { return _SoldeCongesAcqNonPris; }
            set
            {
                // Example: with the field null, assigning 0 compares null == 0, which is false, so
                // the field becomes 0. Assigning 0 again returns at once, and assigning null then
                // writes null back.
                if (_SoldeCongesAcqNonPris == value) return;
                _SoldeCongesAcqNonPris = value;
            }
        }

        /// <summary>
        /// This text property is the serialized form of SoldeCongesAcqNonPris, which itself carries
        /// no DataMember.
        /// </summary>
        [DataMember(Name = "soldeCongesAcqNonPrisStr")]
        public string SoldeCongesAcqNonPrisStr
        {
            // Null is written as "", not as null. ToString uses the current culture, so 2.5
            // becomes "2,5" under a French culture.
            get { return _SoldeCongesAcqNonPris.HasValue ? _SoldeCongesAcqNonPris.ToString() : ""; }
            // Null or "" clears the balance. Any other text is read with a comma or a dot as the
            // decimal separator, whatever the current culture, and non-numeric text throws
            // FormatException. This setter writes the field directly and skips the equality check
            // the other setters make.
            set { _SoldeCongesAcqNonPris = !string.IsNullOrEmpty(value) ? double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) : (double?)null; }
        }

        /// <summary>
        /// Text under 62.020. The properties right after it return to 40 codes, so declaration
        /// order does not group items by code.
        /// </summary>
        [RubriqueDsn("S21.G00.62.020", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "moisDsnDerElemsDeclFctu")]
        public string MoisDsnDerElemsDeclFctu
        {
            get { return _MoisDsnDerElemsDeclFctu; }
            set
            {
                if (_MoisDsnDerElemsDeclFctu == value) return;
                _MoisDsnDerElemsDeclFctu = value;
            }
        }

        /// <summary>
        /// Text under 40.081, declared before 40.079 and 40.080.
        /// </summary>
        [RubriqueDsn("S21.G00.40.081", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "finessGeo")]
        public string FinessGeo
        {
            get { return _FinessGeo; }
            set
            {
                if (_FinessGeo == value) return;
                _FinessGeo = value;
            }
        }

        /// <summary>
        /// Grade
        /// </summary>
        [RubriqueDsn("S21.G00.40.079", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "grade")]
        public string Grade
        {
            // Text under 40.079, stored as given.
            get { return _Grade; }
            set
            {
                if (_Grade == value) return;
                _Grade = value;
            }
        }

        /// <summary>
        /// An int under 40.080, separate from FpIndiceMajore and FpIndiceBrut.
        /// </summary>
        [RubriqueDsn("S21.G00.40.080", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpIndiceCti")]
        public int FpIndiceCti
        {
            get { return _FpIndiceCti; }
            set
            {
                if (_FpIndiceCti == value) return;
                _FpIndiceCti = value;
            }
        }

        /// <summary>
        /// Coefficient hiérarchique
        /// </summary>
        [RubriqueDsn("S21.G00.40.071", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "iIegCoeffHierarchique")]
        public string IIegCoeffHierarchique
        {
            // Declared after 40.080 although its code is 40.071. It is held as text, so a
            // coefficient keeps its exact written form.
            get { return _IIegCoeffHierarchique; }
            set
            {
                if (_IIegCoeffHierarchique == value) return;
                _IIegCoeffHierarchique = value;
            }
        }

        /// <summary>
        /// Text under 62.021, stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.62.021", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "refusPropositionCdi")]
        public string RefusPropositionCdi
        {
            get { return _RefusPropositionCdi; }
            set
            {
                if (_RefusPropositionCdi == value) return;
                _RefusPropositionCdi = value;
            }
        }

        /// <summary>
        /// Идентификатор ссылки "IDENTIFIANT_CONTRAT"
        /// </summary>
        [DataMember(Name = "contratId")]
        public long ContratId
        {
            // Links to a contract by number. Nothing here checks it against Numero, which holds
            // the contract number as text.
            get { return _ContratId; }
            set
            {
                if (_ContratId == value) return;
                _ContratId = value;
            }
        }

        /// <summary>
        /// Идентификатор ссылки "IDENTIFIANT_DSN"
        /// </summary>
        [DataMember(Name = "dsnId")]
        public long DsnId
        {
            // Links to a declaration by number. Like the other ids, it has no RubriqueDsn code.
            get { return _DsnId; }
            set
            {
                if (_DsnId == value) return;
                _DsnId = value;
            }
        }
    }
}

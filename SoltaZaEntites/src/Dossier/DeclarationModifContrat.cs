/*
 * Holds the values of one contract-change block of the declaration as a flat set of properties,
 * each backed by its own private field. Declared properties carry a RubriqueDsn code that matches
 * them to a declaration field. Most also carry a DataMember name for serialisation. The five
 * double? values and the one int? reach the serialiser only through string twins, which format
 * with the current culture and parse on the way back in. Setters only store values, so properties
 * can be set in any order and no field depends on another. Nothing is shared between instances.
 */
using SoltaZa.Entites.Autres.Dsn;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// A plain data record for one contract-change block of the monthly declaration. It holds
    /// values and carries no validation. Each declared field is tied to its declaration code
    /// through RubriqueDsn. The order of the properties does not follow the codes (SiretEtab is
    /// .012 but sits after .027, and AncFinessGeo .065 sits before .063), so always look fields up
    /// by code, never by position. The DataMember names form the serialised contract; renaming one
    /// breaks data written under the old name.
    /// </summary>
    [ComVisible(false)]
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeclarationModifContrat : IDeclarationModifContrat
    {
        #region Fields

        /// <summary>
        /// Id, LieuTravailId, ContratId and DsnId carry no RubriqueDsn, so they are serialised but
        /// never written as declaration fields. Unset, they stay 0.
        /// </summary>
        private long _Id;
        /// <summary>
        /// String fields start as null. Null and "" are different values to the setters' string
        /// comparison, so storing "" over null counts as a change and the two stay distinct.
        /// </summary>
        private string _StatutConv;
        private string _StatutAgirc;
        private string _Nature;
        private string _Intitule;
        private string _UniteTpsTvl;
        /// <summary>
        /// The five double? fields and the int? at the end are serialised only through their "Str"
        /// twin properties. Their own typed properties carry no DataMember.
        /// </summary>
        private double? _TpsTvl;
        private string _Modalite;
        private string _AlsMos;
        private string _ConvColl;
        private string _Numero;
        private string _MotifRecours;
        /// <summary>
        /// Like _TpsTvl, this field has no serialised member of its own. DedForfaitStr reads and
        /// writes it directly, so that path never goes through the DedForfait setter.
        /// </summary>
        private double? _DedForfait;
        private string _StatutEtr;
        private string _Pcs;
        private string _ComplPcs;
        /// <summary>
        /// _DateDebCt is one of three date-named fields held as text. Two texts that name the same
        /// day but are written differently count as different values for the setters.
        /// </summary>
        private string _DateDebCt;
        /// <summary>
        /// _TpsTvlRef sits beside _TpsTvl, but nothing in the class derives one from the other.
        /// Each is set on its own.
        /// </summary>
        private double? _TpsTvlRef;
        private string _CaisseCp;
        private string _AtRisque;
        private string _StatutApecita;
        private string _PartielCotisPlein;
        private string _SiretEtab;
        /// <summary>
        /// The three long id fields hold plain numbers. The class never resolves or checks them, so
        /// any long, including 0 or a negative, is stored as given.
        /// </summary>
        private long _LieuTravailId;
        /// <summary>
        /// Dates are kept as raw strings. Nothing here parses or checks their format, so whatever
        /// text is set is what gets declared.
        /// </summary>
        private string _DateModif;
        private long _ContratId;
        private long _DsnId;
        private string _DateProfondeurRecalcul;
        private string _FpAncCodePcs;
        private string _FpAncNatPoste;
        /// <summary>
        /// Both the FpAncQuotTvlRef setter and its Str twin write this field directly, so whichever
        /// path writes last decides the value.
        /// </summary>
        private double? _FpAncQuotTvlRef;
        private string _FpAncCodeCatSvc;
        private string _FpAncIndBrut;
        private string _FpAncIndMajo;
        private string _FpAncNbi;
        private string _FpAncIndBrutOri;
        private string _FpAncIndBrutCotEmpSup;
        private string _FpAncEmpPub;
        private string _FpAncIndBrutOriAncSal;
        private string _FpAncIndBrutOriSpp;
        private string _FpAncMaintTrtOriContract;
        /// <summary>
        /// This double? has no range check. Negative, zero and very large values are all stored
        /// unchanged.
        /// </summary>
        private double? _AncTxSvcActif;
        private string _AncNivRem;
        private string _AncEchelon;
        private string _AncCoeffHierarch;
        private string _AncGenreNavig;
        private string _AncStatutBoeth;
        private string _AncCompDispoPolitPub;
        private string _AncDispoExtIndivEtab;
        private string _AncCatClassFinale;
        private string _AncCodeRegBaseRisqueMal;
        private string _AncCodeRegBaseRisqueVieill;
        private string _AncIdCttMaritime;
        private string _AncCnieg;
        private string _AncAmngtTpsTvlActPart;
        private string _FpAncTypeDetach;
        private string _AncPosConvColl;
        private string _AncCodeRegTrav;
        private string _AncStatutEmploi;
        private string _AncEmploisMulti;
        private string _AncEmployeursMulti;
        private string _AncFinessGeo;
        private string _AncGrade;
        /// <summary>
        /// This is the one numeric field whose Str twin parses with int.Parse and the current
        /// culture. The double fields use the comma-to-dot invariant parse instead.
        /// </summary>
        private int? _FpAncIndiceCti;


        #endregion Fields

        #region Properties

        #region Id

        /// <summary>
        /// Every setter follows the same pattern: an equal value returns early. No setter has side
        /// effects, so assigning the same value twice behaves the same as assigning it once.
        /// </summary>
        [DataMember(Name = "id")]
        public long Id
        {
            // Reads the field directly. A new instance returns 0, because no constructor or
            // initializer sets Id.
            get { return _Id; }
            set
            {
                // For a long the guard is plain numeric equality: setting 7 when Id is 7 returns
                // here, and setting 8 stores it.
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        #endregion Id

        #region StatutConv

        /// <summary>
        /// All RubriqueDsn attributes in this class pass the same option, LectureEcriture. No
        /// DataMember sets an Order, so the data contract serializer writes members alphabetically
        /// by Name. "alsMos" therefore comes before "statutConv", and neither the class order nor
        /// the code order is kept in the output.
        /// </summary>
        [RubriqueDsn("S21.G00.41.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutConv")]
        public string StatutConv
        {
            get { return _StatutConv; }
            set
            {
                // String equality compares content ordinally and is case-sensitive. "A" over "a"
                // is stored, and so is "" over null, since neither pair is equal.
                if (_StatutConv == value)
                    return;

                _StatutConv = value;
            }
        }

        #endregion StatutConv

        #region StatutAgirc

        [RubriqueDsn("S21.G00.41.003", RubriqueDsnOption.LectureEcriture)]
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

        #endregion StatutAgirc

        #region Nature

        [RubriqueDsn("S21.G00.41.004", RubriqueDsnOption.LectureEcriture)]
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

        #endregion Nature

        #region Intitule

        [RubriqueDsn("S21.G00.41.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "intitule")]
        public string Intitule
        {
            // Intitule keeps any length and any characters. Nothing here trims, pads or truncates
            // the text.
            get { return _Intitule; }
            set
            {
                if (_Intitule == value)
                    return;

                _Intitule = value;
            }
        }

        #endregion Intitule

        #region UniteTpsTvl

        [RubriqueDsn("S21.G00.41.006", RubriqueDsnOption.LectureEcriture)]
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

        #endregion UniteTpsTvl

        #region TpsTvl

        /// <summary>
        /// Declared as a number, but not a DataMember. Its serialised form is TpsTvlStr below, so
        /// round-trips depend on that text form.
        /// </summary>
        [RubriqueDsn("S21.G00.41.007", RubriqueDsnOption.LectureEcriture)]
        public double? TpsTvl
        {
            get { return _TpsTvl; }
            set
            {
                // Lifted nullable equality applies. Null equals null, so clearing an already null
                // TpsTvl returns early. Null never equals a number, so 0 over null is stored. NaN
                // never equals itself, so NaN over NaN passes the guard and stores NaN again.
                if (_TpsTvl == value)
                    return;

                _TpsTvl = value;
            }
        }

        /// <summary>
        /// This is the only serialised form of TpsTvl. Null is written as "", and both "" and null
        /// read back as null. ToString uses the current thread culture: 151.67 is written as
        /// "151,67" under a comma-decimal culture. The setter reads a comma or a dot as the decimal
        /// separator, so that text reads back as 151.67 under any culture. Text that is not a
        /// number throws FormatException, and the setter skips the equality guard.
        /// </summary>
        [DataMember(Name = "tpsTvlStr")]
        public string TpsTvlStr
        {
            // A null value gives "", never null, so the serialised member is always present as a
            // string.
            get { return _TpsTvl.HasValue ? _TpsTvl.ToString() : ""; }
            // A comma or a dot is the decimal separator here, whatever the thread's culture.
            set { _TpsTvl = !string.IsNullOrEmpty(value) ? double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) : (double?)null; }
        }

        #endregion TpsTvl

        #region Modalite

        [RubriqueDsn("S21.G00.41.008", RubriqueDsnOption.LectureEcriture)]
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

        #endregion Modalite

        #region AlsMos

        [RubriqueDsn("S21.G00.41.010", RubriqueDsnOption.LectureEcriture)]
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

        #endregion AlsMos

        #region ConvColl

        [RubriqueDsn("S21.G00.41.011", RubriqueDsnOption.LectureEcriture)]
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

        #endregion ConvColl

        #region Numero

        /// <summary>
        /// Numero is held as text, so leading zeros survive. "007" and "7" are different values and
        /// both are stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.41.014", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numero")]
        public string Numero
        {
            get { return _Numero; }
            set
            {
                if (_Numero == value)
                    return;

                _Numero = value;
            }
        }

        #endregion Numero

        #region MotifRecours

        [RubriqueDsn("S21.G00.41.016", RubriqueDsnOption.LectureEcriture)]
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

        #endregion MotifRecours

        #region DedForfait

        /// <summary>
        /// This field is serialised only through DedForfaitStr below. The same null/"" and culture
        /// rules as TpsTvlStr apply.
        /// </summary>
        [RubriqueDsn("S21.G00.41.017", RubriqueDsnOption.LectureEcriture)]
        public double? DedForfait
        {
            get { return _DedForfait; }
            set
            {
                // The same lifted comparison as TpsTvl applies: 1.5 over 1.5 returns early, and
                // 1.5 over null is stored.
                if (_DedForfait == value)
                    return;

                _DedForfait = value;
            }
        }

        /// <summary>
        /// Write uses the current culture: 1.5 becomes "1,5" under a comma-decimal culture, which
        /// reads back as 1.5 under any culture.
        /// An empty string clears the value to null, and a non-numeric string throws
        /// FormatException.
        /// </summary>
        [DataMember(Name = "dedForfaitStr")]
        public string DedForfaitStr
        {
            // Whole values are written without a decimal part, so 35 gives "35". Only values with
            // a fraction show the culture's decimal separator.
            get { return _DedForfait.HasValue ? _DedForfait.ToString() : ""; }
            // A trace shows the rules. " 1,5 " becomes " 1.5 ", and NumberStyles.Float allows the
            // surrounding spaces, giving 1.5. "1.5e3" gives 1500. "   " is not empty, so it
            // reaches double.Parse and throws FormatException. "1,234.5" becomes "1.234.5" and
            // also throws.
            set { _DedForfait = !string.IsNullOrEmpty(value) ? double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) : (double?)null; }
        }

        #endregion DedForfait

        #region StatutEtr

        [RubriqueDsn("S21.G00.41.018", RubriqueDsnOption.LectureEcriture)]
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

        #endregion StatutEtr

        #region Pcs

        [RubriqueDsn("S21.G00.41.019", RubriqueDsnOption.LectureEcriture)]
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

        #endregion Pcs

        #region ComplPcs

        /// <summary>
        /// Pcs and ComplPcs are separate strings. Setting one never reads or changes the other.
        /// </summary>
        [RubriqueDsn("S21.G00.41.020", RubriqueDsnOption.LectureEcriture)]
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

        #endregion ComplPcs

        #region DateDebCt

        /// <summary>
        /// Like the other date-named fields, DateDebCt is compared as text. Any string, including
        /// one that is not a date, is stored.
        /// </summary>
        [RubriqueDsn("S21.G00.41.021", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDebCt")]
        public string DateDebCt
        {
            get { return _DateDebCt; }
            set
            {
                if (_DateDebCt == value)
                    return;

                _DateDebCt = value;
            }
        }

        #endregion DateDebCt

        #region TpsTvlRef

        /// <summary>
        /// This field is serialised only through TpsTvlRefStr below.
        /// </summary>
        [RubriqueDsn("S21.G00.41.022", RubriqueDsnOption.LectureEcriture)]
        public double? TpsTvlRef
        {
            get { return _TpsTvlRef; }
            set
            {
                if (_TpsTvlRef == value)
                    return;

                _TpsTvlRef = value;
            }
        }

        /// <summary>
        /// The same text round-trip as TpsTvlStr. The text depends on culture, "" or null means no
        /// value, and an unparsable string throws instead of leaving the old value.
        /// </summary>
        [DataMember(Name = "tpsTvlRefStr")]
        public string TpsTvlRefStr
        {
            // A fresh instance writes "" here, since the field starts null. Deserialising that ""
            // gives null back, so an unset value survives the round-trip as unset.
            get { return _TpsTvlRef.HasValue ? _TpsTvlRef.ToString() : ""; }
            // NumberStyles.Float accepts a leading sign, an exponent and surrounding whitespace,
            // but no thousands grouping. "-0,5" gives -0.5, "1e2" gives 100, and "1 000" throws
            // FormatException because the inner space is not allowed.
            set { _TpsTvlRef = !string.IsNullOrEmpty(value) ? double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) : (double?)null; }
        }
        #endregion TpsTvlRef

        #region CaisseCp

        [RubriqueDsn("S21.G00.41.023", RubriqueDsnOption.LectureEcriture)]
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

        #endregion CaisseCp

        #region AtRisque

        [RubriqueDsn("S21.G00.41.024", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "atRisque")]
        public string AtRisque
        {
            get { return _AtRisque; }
            set
            {
                if (_AtRisque == value)
                    return;

                _AtRisque = value;
            }
        }

        #endregion AtRisque

        #region StatutApecita

        [RubriqueDsn("S21.G00.41.025", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "statutApecita")]
        public string StatutApecita
        {
            get { return _StatutApecita; }
            set
            {
                if (_StatutApecita == value)
                    return;

                _StatutApecita = value;
            }
        }

        #endregion StatutApecita

        #region PartielCotisPlein

        [RubriqueDsn("S21.G00.41.027", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "partielCotisPlein")]
        public string PartielCotisPlein
        {
            get { return _PartielCotisPlein; }
            set
            {
                if (_PartielCotisPlein == value)
                    return;

                _PartielCotisPlein = value;
            }
        }

        #endregion PartielCotisPlein

        #region SiretEtab

        /// <summary>
        /// Code .012 is declared here, out of numeric order. The code, not the position, is what
        /// ties this property to its field.
        /// </summary>
        [RubriqueDsn("S21.G00.41.012", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "siretEtab")]
        public string SiretEtab
        {
            // SiretEtab stores whatever text it is given. Its length and characters are not
            // checked, so "" and null are both accepted and stay distinct.
            get { return _SiretEtab; }
            set
            {
                if (_SiretEtab == value)
                    return;

                _SiretEtab = value;
            }
        }

        #endregion SiretEtab

        #region LieuTravailId

        /// <summary>
        /// This is an internal link that is not declared. It has no RubriqueDsn, so it is
        /// serialised only.
        /// </summary>
        [DataMember(Name = "lieuTravailId")]
        public long LieuTravailId
        {
            // A fresh instance holds 0 here, so assigning 0 returns at the guard and leaves the
            // instance as it was.
            get { return _LieuTravailId; }
            set
            {
                if (_LieuTravailId == value)
                    return;

                _LieuTravailId = value;
            }
        }

        #endregion LieuTravailId

        #region DateModif

        /// <summary>
        /// This field carries code .001, the first of the block, even though it appears late in the
        /// class.
        /// </summary>
        [RubriqueDsn("S21.G00.41.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateModif")]
        public string DateModif
        {
            // No check ties DateModif to DateDebCt or DateProfondeurRecalcul. Any combination of
            // the three texts can be stored together.
            get { return _DateModif; }
            set
            {
                if (_DateModif == value)
                    return;

                _DateModif = value;
            }
        }

        #endregion DateModif

        #region ContratId

        /// <summary>
        /// This field is an internal key only. It has no RubriqueDsn.
        /// </summary>
        [DataMember(Name = "contratId")]
        public long ContratId
        {
            // ContratId and DsnId are set independently. Nothing in the class checks that the two
            // numbers go together.
            get { return _ContratId; }
            set
            {
                if (_ContratId == value)
                    return;

                _ContratId = value;
            }
        }

        #endregion ContratId

        #region DsnId

        /// <summary>
        /// This field is an internal key only. It has no RubriqueDsn.
        /// </summary>
        [DataMember(Name = "dsnId")]
        public long DsnId
        {
            // Being a long, DsnId cannot be null. Until something sets it, the value read back is
            // 0.
            get { return _DsnId; }
            set
            {
                if (_DsnId == value)
                    return;

                _DsnId = value;
            }
        }

        #endregion DsnId

        #region DateProfondeurRecalcul

        [RubriqueDsn("S21.G00.41.028", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateProfondeurRecalcul")]
        public string DateProfondeurRecalcul
        {
            get { return _DateProfondeurRecalcul; }
            set
            {
                if (_DateProfondeurRecalcul == value)
                    return;

                _DateProfondeurRecalcul = value;
            }
        }

        #endregion DateProfondeurRecalcul

        #region FpAncCodePcs

        /// <summary>
        /// The Fp-prefixed and Anc-prefixed properties are mixed through the codes that follow. The
        /// prefix does not group the codes, so read each code from its attribute.
        /// </summary>
        [RubriqueDsn("S21.G00.41.029", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncCodePcs")]
        public string FpAncCodePcs
        {
            get { return _FpAncCodePcs; }
            set
            {
                if (_FpAncCodePcs == value)
                    return;

                _FpAncCodePcs = value;
            }
        }

        #endregion FpAncCodePcs

        #region FpAncNatPoste

        [RubriqueDsn("S21.G00.41.030", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncNatPoste")]
        public string FpAncNatPoste
        {
            get { return _FpAncNatPoste; }
            set
            {
                if (_FpAncNatPoste == value)
                    return;

                _FpAncNatPoste = value;
            }
        }

        #endregion FpAncNatPoste

        #region FpAncQuotTvlRef

        /// <summary>
        /// This field is serialised only through FpAncQuotTvlRefStr below.
        /// </summary>
        [RubriqueDsn("S21.G00.41.031", RubriqueDsnOption.LectureEcriture)]
        public double? FpAncQuotTvlRef
        {
            get { return _FpAncQuotTvlRef; }
            set
            {
                if (_FpAncQuotTvlRef == value)
                    return;

                _FpAncQuotTvlRef = value;
            }
        }

        /// <summary>
        /// The same rules as TpsTvlStr apply. Under a comma-decimal culture, 0.8 is written as
        /// "0,8", and a reader of any culture gets 0.8 back. An empty string gives null.
        /// </summary>
        [DataMember(Name = "fpAncQuotTvlRefStr")]
        public string FpAncQuotTvlRefStr
        {
            // Under an invariant or dot-decimal culture, 0.8 is written as "0.8". The setter then
            // reads it back unchanged, since a dot needs no replacement.
            get { return _FpAncQuotTvlRef.HasValue ? _FpAncQuotTvlRef.ToString() : ""; }
            // Because this setter writes _FpAncQuotTvlRef directly, the FpAncQuotTvlRef guard
            // never runs on this path. The typed property still reads the parsed value afterwards.
            set { _FpAncQuotTvlRef = !string.IsNullOrEmpty(value) ? double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) : (double?)null; }
        }

        #endregion FpAncQuotTvlRef

        #region FpAncCodeCatSvc

        /// <summary>
        /// Code .033 follows .031 here. No property in the class carries .032, nor .009, .013, .015
        /// or .026.
        /// </summary>
        [RubriqueDsn("S21.G00.41.033", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncCodeCatSvc")]
        public string FpAncCodeCatSvc
        {
            get { return _FpAncCodeCatSvc; }
            set
            {
                if (_FpAncCodeCatSvc == value)
                    return;

                _FpAncCodeCatSvc = value;
            }
        }

        #endregion FpAncCodeCatSvc

        #region FpAncIndBrut

        /// <summary>
        /// FpAncIndBrut and the other FpAncInd members are strings, not numbers. Unlike
        /// FpAncIndiceCti they have no Str twin and are never parsed, so "0450" keeps its leading
        /// zero.
        /// </summary>
        [RubriqueDsn("S21.G00.41.034", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncIndBrut")]
        public string FpAncIndBrut
        {
            get { return _FpAncIndBrut; }
            set
            {
                if (_FpAncIndBrut == value)
                    return;

                _FpAncIndBrut = value;
            }
        }

        #endregion FpAncIndBrut

        #region FpAncIndMajo

        [RubriqueDsn("S21.G00.41.035", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncIndMajo")]
        public string FpAncIndMajo
        {
            get { return _FpAncIndMajo; }
            set
            {
                if (_FpAncIndMajo == value)
                    return;

                _FpAncIndMajo = value;
            }
        }

        #endregion FpAncIndMajo

        #region FpAncNbi

        [RubriqueDsn("S21.G00.41.036", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncNbi")]
        public string FpAncNbi
        {
            get { return _FpAncNbi; }
            set
            {
                if (_FpAncNbi == value)
                    return;

                _FpAncNbi = value;
            }
        }

        #endregion FpAncNbi

        #region FpAncIndBrutOri

        [RubriqueDsn("S21.G00.41.037", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncIndBrutOri")]
        public string FpAncIndBrutOri
        {
            get { return _FpAncIndBrutOri; }
            set
            {
                if (_FpAncIndBrutOri == value)
                    return;

                _FpAncIndBrutOri = value;
            }
        }

        #endregion FpAncIndBrutOri

        #region FpAncIndBrutCotEmpSup

        [RubriqueDsn("S21.G00.41.038", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncIndBrutCotEmpSup")]
        public string FpAncIndBrutCotEmpSup
        {
            get { return _FpAncIndBrutCotEmpSup; }
            set
            {
                if (_FpAncIndBrutCotEmpSup == value)
                    return;

                _FpAncIndBrutCotEmpSup = value;
            }
        }

        #endregion FpAncIndBrutCotEmpSup

        #region FpAncEmpPub

        [RubriqueDsn("S21.G00.41.039", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncEmpPub")]
        public string FpAncEmpPub
        {
            get { return _FpAncEmpPub; }
            set
            {
                if (_FpAncEmpPub == value)
                    return;

                _FpAncEmpPub = value;
            }
        }

        #endregion FpAncEmpPub

        #region FpAncIndBrutOriAncSal

        [RubriqueDsn("S21.G00.41.040", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncIndBrutOriAncSal")]
        public string FpAncIndBrutOriAncSal
        {
            get { return _FpAncIndBrutOriAncSal; }
            set
            {
                if (_FpAncIndBrutOriAncSal == value)
                    return;

                _FpAncIndBrutOriAncSal = value;
            }
        }

        #endregion FpAncIndBrutOriAncSal

        #region FpAncIndBrutOriSpp

        [RubriqueDsn("S21.G00.41.041", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncIndBrutOriSpp")]
        public string FpAncIndBrutOriSpp
        {
            get { return _FpAncIndBrutOriSpp; }
            set
            {
                if (_FpAncIndBrutOriSpp == value)
                    return;

                _FpAncIndBrutOriSpp = value;
            }
        }

        #endregion FpAncIndBrutOriSpp

        #region FpAncMaintTrtOriContract

        [RubriqueDsn("S21.G00.41.042", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncMaintTrtOriContract")]
        public string FpAncMaintTrtOriContract
        {
            get { return _FpAncMaintTrtOriContract; }
            set
            {
                if (_FpAncMaintTrtOriContract == value)
                    return;

                _FpAncMaintTrtOriContract = value;
            }
        }

        #endregion FpAncMaintTrtOriContract

        #region AncTxSvcActif

        /// <summary>
        /// This field is serialised only through AncTxSvcActifStr below.
        /// </summary>
        [RubriqueDsn("S21.G00.41.043", RubriqueDsnOption.LectureEcriture)]
        public double? AncTxSvcActif
        {
            get { return _AncTxSvcActif; }
            set
            {
                if (_AncTxSvcActif == value)
                    return;

                _AncTxSvcActif = value;
            }
        }

        /// <summary>
        /// The same round-trip as the other "Str" members applies. "" or null
        /// clears the value, and invalid text throws FormatException.
        /// </summary>
        [DataMember(Name = "ancTxSvcActifStr")]
        public string AncTxSvcActifStr
        {
            get { return _AncTxSvcActif.HasValue ? _AncTxSvcActif.ToString() : ""; }
            // Only the comma is swapped for a dot. Any other separator, such as an apostrophe or a
            // space inside the number, is left in place and makes the parse throw FormatException.
            set { _AncTxSvcActif = !string.IsNullOrEmpty(value) ? double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) : (double?)null; }
        }

        #endregion AncTxSvcActif

        #region AncNivRem

        [RubriqueDsn("S21.G00.41.044", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancNivRem")]
        public string AncNivRem
        {
            get { return _AncNivRem; }
            set
            {
                if (_AncNivRem == value)
                    return;

                _AncNivRem = value;
            }
        }

        #endregion AncNivRem

        #region AncEchelon

        [RubriqueDsn("S21.G00.41.045", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancEchelon")]
        public string AncEchelon
        {
            get { return _AncEchelon; }
            set
            {
                if (_AncEchelon == value)
                    return;

                _AncEchelon = value;
            }
        }

        #endregion AncEchelon

        #region AncCoeffHierarch

        /// <summary>
        /// AncCoeffHierarch is held as text, so "250" is not checked as a number. Any string is
        /// stored as given.
        /// </summary>
        [RubriqueDsn("S21.G00.41.046", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancCoeffHierarch")]
        public string AncCoeffHierarch
        {
            get { return _AncCoeffHierarch; }
            set
            {
                if (_AncCoeffHierarch == value)
                    return;

                _AncCoeffHierarch = value;
            }
        }

        #endregion AncCoeffHierarch

        #region AncGenreNavig

        [RubriqueDsn("S21.G00.41.047", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancGenreNavig")]
        public string AncGenreNavig
        {
            get { return _AncGenreNavig; }
            set
            {
                if (_AncGenreNavig == value)
                    return;

                _AncGenreNavig = value;
            }
        }

        #endregion AncGenreNavig

        #region AncStatutBoeth

        [RubriqueDsn("S21.G00.41.048", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancStatutBoeth")]
        public string AncStatutBoeth
        {
            get { return _AncStatutBoeth; }
            set
            {
                if (_AncStatutBoeth == value)
                    return;

                _AncStatutBoeth = value;
            }
        }

        #endregion AncStatutBoeth

        #region AncCompDispoPolitPub

        [RubriqueDsn("S21.G00.41.049", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancCompDispoPolitPub")]
        public string AncCompDispoPolitPub
        {
            get { return _AncCompDispoPolitPub; }
            set
            {
                if (_AncCompDispoPolitPub == value)
                    return;

                _AncCompDispoPolitPub = value;
            }
        }

        #endregion AncCompDispoPolitPub

        #region AncDispoExtIndivEtab

        [RubriqueDsn("S21.G00.41.050", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancDispoExtIndivEtab")]
        public string AncDispoExtIndivEtab
        {
            get { return _AncDispoExtIndivEtab; }
            set
            {
                if (_AncDispoExtIndivEtab == value)
                    return;

                _AncDispoExtIndivEtab = value;
            }
        }

        #endregion AncDispoExtIndivEtab

        #region AncCatClassFinale

        [RubriqueDsn("S21.G00.41.051", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancCatClassFinale")]
        public string AncCatClassFinale
        {
            get { return _AncCatClassFinale; }
            set
            {
                if (_AncCatClassFinale == value)
                    return;

                _AncCatClassFinale = value;
            }
        }

        #endregion AncCatClassFinale

        #region AncCodeRegBaseRisqueMal

        /// <summary>
        /// The fields for .052 and .053 are independent strings. Setting one leaves the other
        /// untouched, and nothing keeps the two in step.
        /// </summary>
        [RubriqueDsn("S21.G00.41.052", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancCodeRegBaseRisqueMal")]
        public string AncCodeRegBaseRisqueMal
        {
            get { return _AncCodeRegBaseRisqueMal; }
            set
            {
                if (_AncCodeRegBaseRisqueMal == value)
                    return;

                _AncCodeRegBaseRisqueMal = value;
            }
        }

        #endregion AncCodeRegBaseRisqueMal

        #region AncCodeRegBaseRisqueVieill

        [RubriqueDsn("S21.G00.41.053", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancCodeRegBaseRisqueVieill")]
        public string AncCodeRegBaseRisqueVieill
        {
            get { return _AncCodeRegBaseRisqueVieill; }
            set
            {
                if (_AncCodeRegBaseRisqueVieill == value)
                    return;

                _AncCodeRegBaseRisqueVieill = value;
            }
        }

        #endregion AncCodeRegBaseRisqueVieill

        #region AncIdCttMaritime

        [RubriqueDsn("S21.G00.41.054", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancIdCttMaritime")]
        public string AncIdCttMaritime
        {
            get { return _AncIdCttMaritime; }
            set
            {
                if (_AncIdCttMaritime == value)
                    return;

                _AncIdCttMaritime = value;
            }
        }

        #endregion AncIdCttMaritime

        #region AncCnieg

        [RubriqueDsn("S21.G00.41.055", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancCnieg")]
        public string AncCnieg
        {
            get { return _AncCnieg; }
            set
            {
                if (_AncCnieg == value)
                    return;

                _AncCnieg = value;
            }
        }

        #endregion AncCnieg

        #region AncAmngtTpsTvlActPart

        [RubriqueDsn("S21.G00.41.056", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancAmngtTpsTvlActPart")]
        public string AncAmngtTpsTvlActPart
        {
            get { return _AncAmngtTpsTvlActPart; }
            set
            {
                if (_AncAmngtTpsTvlActPart == value)
                    return;

                _AncAmngtTpsTvlActPart = value;
            }
        }

        #endregion AncAmngtTpsTvlActPart

        #region FpAncTypeDetach

        /// <summary>
        /// This Fp-prefixed property carries .057 between Anc-prefixed ones at .056 and .058. Only
        /// the attribute gives the code.
        /// </summary>
        [RubriqueDsn("S21.G00.41.057", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fpAncTypeDetach")]
        public string FpAncTypeDetach
        {
            get { return _FpAncTypeDetach; }
            set
            {
                if (_FpAncTypeDetach == value)
                    return;

                _FpAncTypeDetach = value;
            }
        }

        #endregion FpAncTypeDetach

        #region AncPosConvColl

        [RubriqueDsn("S21.G00.41.058", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancPosConvColl")]
        public string AncPosConvColl
        {
            get { return _AncPosConvColl; }
            set
            {
                if (_AncPosConvColl == value)
                    return;

                _AncPosConvColl = value;
            }
        }

        #endregion AncPosConvColl

        #region AncCodeRegTrav

        [RubriqueDsn("S21.G00.41.059", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancCodeRegTrav")]
        public string AncCodeRegTrav
        {
            get { return _AncCodeRegTrav; }
            set
            {
                if (_AncCodeRegTrav == value)
                    return;

                _AncCodeRegTrav = value;
            }
        }

        #endregion AncCodeRegTrav

        #region AncStatutEmploi

        [RubriqueDsn("S21.G00.41.060", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancStatutEmploi")]
        public string AncStatutEmploi
        {
            get { return _AncStatutEmploi; }
            set
            {
                if (_AncStatutEmploi == value)
                    return;

                _AncStatutEmploi = value;
            }
        }

        #endregion AncStatutEmploi

        #region AncEmploisMulti

        [RubriqueDsn("S21.G00.41.061", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancEmploisMulti")]
        public string AncEmploisMulti
        {
            get { return _AncEmploisMulti; }
            set
            {
                if (_AncEmploisMulti == value)
                    return;

                _AncEmploisMulti = value;
            }
        }

        #endregion AncEmploisMulti

        #region AncEmployeursMulti

        [RubriqueDsn("S21.G00.41.062", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancEmployeursMulti")]
        public string AncEmployeursMulti
        {
            get { return _AncEmployeursMulti; }
            set
            {
                if (_AncEmployeursMulti == value)
                    return;

                _AncEmployeursMulti = value;
            }
        }

        #endregion AncEmployeursMulti

        #region AncFinessGeo

        /// <summary>
        /// Code .065 sits before .063 and .064 in the class. Do not infer codes from order.
        /// </summary>
        [RubriqueDsn("S21.G00.41.065", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancFinessGeo")]
        public string AncFinessGeo
        {
            get { return _AncFinessGeo; }
            set
            {
                if (_AncFinessGeo == value)
                    return;

                _AncFinessGeo = value;
            }
        }

        #endregion AncFinessGeo

        #region AncGrade

        /// <summary>
        /// AncGrade holds .063 and FpAncIndiceCti below holds .064. The last three codes of the
        /// block therefore appear in the order .065, .063, .064.
        /// </summary>
        [RubriqueDsn("S21.G00.41.063", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ancGrade")]
        public string AncGrade
        {
            get { return _AncGrade; }
            set
            {
                if (_AncGrade == value)
                    return;

                _AncGrade = value;
            }
        }

        #endregion AncGrade

        #region FpAncIndiceCti

        /// <summary>
        /// This is the only int? field. It is serialised through FpAncIndiceCtiStr below.
        /// </summary>
        [RubriqueDsn("S21.G00.41.064", RubriqueDsnOption.LectureEcriture)]
        public int? FpAncIndiceCti
        {
            get { return _FpAncIndiceCti; }
            set
            {
                // Lifted int? equality applies: 12 over 12 returns, 12 over null is stored, and
                // null over null returns.
                if (_FpAncIndiceCti == value)
                    return;

                _FpAncIndiceCti = value;
            }
        }

        /// <summary>
        /// Integers have no decimal separator, but int.Parse still uses the current culture for the
        /// sign. "" or null gives null. Text that is not an integer throws FormatException, and a
        /// value beyond the int range, such as "3000000000", throws OverflowException.
        /// </summary>
        [DataMember(Name = "fpAncIndiceCtiStr")]
        public string FpAncIndiceCtiStr
        {
            // Non-negative values print as plain digits with no grouping. 1234 gives "1234", which
            // int.Parse reads back under any culture.
            get { return _FpAncIndiceCti.HasValue ? _FpAncIndiceCti.ToString() : ""; }
            // Unlike the double twins, no comma or dot is replaced here. "12.0" and "1,2" throw
            // FormatException, while " 12 " and "+12" parse to 12, because surrounding whitespace
            // and a leading sign are allowed. This setter also bypasses the FpAncIndiceCti guard.
            set { _FpAncIndiceCti = !string.IsNullOrEmpty(value) ? int.Parse(value) : (int?)null; }
        }

        #endregion FpAncIndiceCti

        #endregion Properties
    }
}

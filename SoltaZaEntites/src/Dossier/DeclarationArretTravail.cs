/*
 * Holds one declared work stoppage as a data contract. Its stoppage values are tagged with
 * RubriqueDsn rubric codes and the LectureEcriture option. The untagged Int64 ids BanqueId,
 * SalarieId, DsnId and ArretTravailId serialize but carry no rubric code. Every setter only stores
 * the value, returning first when it equals the current one, so the object keeps no rules between
 * fields. Dates are plain strings, and no format or order between them is checked here.
 */
using SoltaZa.Entites.Autres.Dsn;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// ClassInterface None means COM callers see only the members of IDeclarationArretTravail, not
    /// a generated class interface.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeclarationArretTravail : IDeclarationArretTravail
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
        /// <summary>
        /// MotifDeb and MotifFin are free strings; the setters check no list of allowed codes.
        /// </summary>
        private string _MotifDeb = null;
        [RubriqueDsn("S21.G00.60.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "motifDeb")]
        public string MotifDeb
        {
            get => _MotifDeb;
            set
            {
                if (_MotifDeb == value)
                    return;
                _MotifDeb = value;
            }
        }
        private string _DateFinPrev = null;
        [RubriqueDsn("S21.G00.60.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinPrev")]
        public string DateFinPrev
        {
            get => _DateFinPrev;
            set
            {
                if (_DateFinPrev == value)
                    return;
                _DateFinPrev = value;
            }
        }
        /// <summary>
        /// Subrogation is a plain Boolean that defaults to false. Setting it neither clears nor
        /// requires DateDebSub and DateFinSub, which keep whatever was last set.
        /// </summary>
        private Boolean _Subrogation;
        [RubriqueDsn("S21.G00.60.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "subrogation")]
        public Boolean Subrogation
        {
            get => _Subrogation;
            set
            {
                if (_Subrogation == value)
                    return;
                _Subrogation = value;
            }
        }
        /// <summary>
        /// DateDebSub and DateFinSub are stored independently, so an end before the start, or an
        /// end with no start, is kept as given.
        /// </summary>
        private string _DateDebSub = null;
        [RubriqueDsn("S21.G00.60.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDebSub")]
        public string DateDebSub
        {
            get => _DateDebSub;
            set
            {
                if (_DateDebSub == value)
                    return;
                _DateDebSub = value;
            }
        }
        private string _DateFinSub = null;
        [RubriqueDsn("S21.G00.60.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinSub")]
        public string DateFinSub
        {
            get => _DateFinSub;
            set
            {
                if (_DateFinSub == value)
                    return;
                _DateFinSub = value;
            }
        }
        /// <summary>
        /// DateFin and MotifFin sit beside DateFinPrev with no link between them: setting DateFin
        /// leaves DateFinPrev untouched.
        /// </summary>
        private string _DateFin = null;
        [RubriqueDsn("S21.G00.60.010", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFin")]
        public string DateFin
        {
            get => _DateFin;
            set
            {
                if (_DateFin == value)
                    return;
                _DateFin = value;
            }
        }
        private string _MotifFin = null;
        [RubriqueDsn("S21.G00.60.011", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "motifFin")]
        public string MotifFin
        {
            get => _MotifFin;
            set
            {
                if (_MotifFin == value)
                    return;
                _MotifFin = value;
            }
        }
        private string _DateAccident = null;
        [RubriqueDsn("S21.G00.60.012", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateAccident")]
        public string DateAccident
        {
            get => _DateAccident;
            set
            {
                if (_DateAccident == value)
                    return;
                _DateAccident = value;
            }
        }
        /// <summary>
        /// DateDjtp carries code S21.G00.60.002, which falls between the codes of MotifDeb and
        /// DateFinPrev, yet it is declared later. Member order in this class therefore does not
        /// follow rubric-code order.
        /// </summary>
        private string _DateDjtp = null;
        [RubriqueDsn("S21.G00.60.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDjtp")]
        public string DateDjtp
        {
            get => _DateDjtp;
            set
            {
                if (_DateDjtp == value)
                    return;
                _DateDjtp = value;
            }
        }
        /// <summary>
        /// BanqueId, like SalarieId, DsnId and ArretTravailId below, is an untagged Int64 that
        /// serializes under its DataMember name and stays 0 until set.
        /// </summary>
        private Int64 _BanqueId;
        [DataMember(Name = "banqueId")]
        public Int64 BanqueId
        {
            get => _BanqueId;
            set
            {
                if (_BanqueId == value)
                    return;
                _BanqueId = value;
            }
        }
        /// <summary>
        /// SiretCent is stored as any string; no length or digit check runs here.
        /// </summary>
        private string _SiretCent = null;
        [RubriqueDsn("S21.G00.60.600", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "siretCent")]
        public string SiretCent
        {
            get => _SiretCent;
            set
            {
                if (_SiretCent == value)
                    return;
                _SiretCent = value;
            }
        }
        private Int64 _SalarieId;
        [DataMember(Name = "salarieId")]
        public Int64 SalarieId
        {
            get => _SalarieId;
            set
            {
                if (_SalarieId == value)
                    return;
                _SalarieId = value;
            }
        }
        private Int64 _DsnId;
        [DataMember(Name = "dsnId")]
        public Int64 DsnId
        {
            get => _DsnId;
            set
            {
                if (_DsnId == value)
                    return;
                _DsnId = value;
            }
        }
        /// <summary>
        /// ArretTravailId and Id are independent fields, both 0 until set, so a record can hold one
        /// without the other.
        /// </summary>
        private Int64 _ArretTravailId;
        [DataMember(Name = "arretTravailId")]
        public Int64 ArretTravailId
        {
            get => _ArretTravailId;
            set
            {
                if (_ArretTravailId == value)
                    return;
                _ArretTravailId = value;
            }
        }
    }
}

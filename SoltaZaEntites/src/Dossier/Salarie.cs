/*
 * Holds a flat record of text fields plus one long identifier and one int count, as a data
 * contract that COM callers reach through ISalarie. Each property pairs a backing field with a
 * pass-through getter and a setter that skips an unchanged value. There is no validation, trimming
 * or parsing, so the stored values are exactly what callers or the deserializer assign. Unlike the
 * neighbouring entities it carries no RubriqueDsn tags, so its members take part only in
 * serialization by name.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Every property here carries a DataMember name. Changing a Name means previously serialized
    /// data no longer fills that member.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Salarie : ISalarie
    {
        /// <summary>
        /// Defaults to 0 until assigned; nothing here enforces uniqueness.
        /// </summary>
        long _Id;
        [DataMember(Name = "id")]
        public long Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id == value) return;
                _Id = value;
            }
        }
        /// <summary>
        /// String fields default to null, not to an empty string. Expect null for any field that
        /// was never set or was absent from serialized input.
        /// </summary>
        string _NomUsage;
        [DataMember(Name = "nomUsage")]
        public string NomUsage
        {
            get
            {
                return _NomUsage;
            }
            set
            {
                // String == compares ordinally, so a value differing only in case or spacing is
                // stored as a new value.
                if (_NomUsage == value) return;
                _NomUsage = value;
            }
        }
        string _Civilite;
        [DataMember(Name = "civilite")]
        public string Civilite
        {
            get
            {
                return _Civilite;
            }
            set
            {
                if (_Civilite == value) return;
                _Civilite = value;
            }
        }
        /// <summary>
        /// Stored as given, with no format check.
        /// </summary>
        string _Mail;
        [DataMember(Name = "mail")]
        public string Mail
        {
            get
            {
                return _Mail;
            }
            set
            {
                if (_Mail == value) return;
                _Mail = value;
            }
        }
        string _Ntt;
        [DataMember(Name = "ntt")]
        public string Ntt
        {
            get
            {
                return _Ntt;
            }
            set
            {
                if (_Ntt == value) return;
                _Ntt = value;
            }
        }
        string _NaissanceDep;
        [DataMember(Name = "naissanceDep")]
        public string NaissanceDep
        {
            get
            {
                return _NaissanceDep;
            }
            set
            {
                if (_NaissanceDep == value) return;
                _NaissanceDep = value;
            }
        }
        string _NaissancePays;
        [DataMember(Name = "naissancePays")]
        public string NaissancePays
        {
            get
            {
                return _NaissancePays;
            }
            set
            {
                if (_NaissancePays == value) return;
                _NaissancePays = value;
            }
        }
        string _NaissanceLieu;
        [DataMember(Name = "naissanceLieu")]
        public string NaissanceLieu
        {
            get
            {
                return _NaissanceLieu;
            }
            set
            {
                if (_NaissanceLieu == value) return;
                _NaissanceLieu = value;
            }
        }
        /// <summary>
        /// The address parts are separate fields; nothing here combines or cross-checks them.
        /// </summary>
        string _LibVoie;
        [DataMember(Name = "libVoie")]
        public string LibVoie
        {
            get
            {
                return _LibVoie;
            }
            set
            {
                if (_LibVoie == value) return;
                _LibVoie = value;
            }
        }
        /// <summary>
        /// Being a string, a value such as "01000" keeps its leading zero.
        /// </summary>
        string _CodePostal;
        [DataMember(Name = "codePostal")]
        public string CodePostal
        {
            get
            {
                return _CodePostal;
            }
            set
            {
                if (_CodePostal == value) return;
                _CodePostal = value;
            }
        }
        string _Localite;
        [DataMember(Name = "localite")]
        public string Localite
        {
            get
            {
                return _Localite;
            }
            set
            {
                if (_Localite == value) return;
                _Localite = value;
            }
        }
        string _Pays;
        [DataMember(Name = "pays")]
        public string Pays
        {
            get
            {
                return _Pays;
            }
            set
            {
                if (_Pays == value) return;
                _Pays = value;
            }
        }
        string _CodeDistrib;
        [DataMember(Name = "codeDistrib")]
        public string CodeDistrib
        {
            get
            {
                return _CodeDistrib;
            }
            set
            {
                if (_CodeDistrib == value) return;
                _CodeDistrib = value;
            }
        }
        /// <summary>
        /// Stored verbatim; no length or format is verified.
        /// </summary>
        string _Nir;
        [DataMember(Name = "nir")]
        public string Nir
        {
            get
            {
                return _Nir;
            }
            set
            {
                if (_Nir == value) return;
                _Nir = value;
            }
        }
        string _NomFam;
        [DataMember(Name = "nomFam")]
        public string NomFam
        {
            get
            {
                return _NomFam;
            }
            set
            {
                if (_NomFam == value) return;
                _NomFam = value;
            }
        }
        string _Prenom;
        [DataMember(Name = "prenom")]
        public string Prenom
        {
            get
            {
                return _Prenom;
            }
            set
            {
                if (_Prenom == value) return;
                _Prenom = value;
            }
        }
        /// <summary>
        /// Dates such as this one and DateDerniereModif are strings, so comparing or sorting them
        /// depends on whatever format callers use, and nothing here enforces one.
        /// </summary>
        string _NaissanceDate;
        [DataMember(Name = "naissanceDate")]
        public string NaissanceDate
        {
            get
            {
                return _NaissanceDate;
            }
            set
            {
                if (_NaissanceDate == value) return;
                _NaissanceDate = value;
            }
        }
        string _CpltLoc;
        [DataMember(Name = "cpltLoc")]
        public string CpltLoc
        {
            get
            {
                return _CpltLoc;
            }
            set
            {
                if (_CpltLoc == value) return;
                _CpltLoc = value;
            }
        }
        string _ServiceDistrib;
        [DataMember(Name = "serviceDistrib")]
        public string ServiceDistrib
        {
            get
            {
                return _ServiceDistrib;
            }
            set
            {
                if (_ServiceDistrib == value) return;
                _ServiceDistrib = value;
            }
        }
        string _CodeUe;
        [DataMember(Name = "codeUe")]
        public string CodeUe
        {
            get
            {
                return _CodeUe;
            }
            set
            {
                if (_CodeUe == value) return;
                _CodeUe = value;
            }
        }
        /// <summary>
        /// No setter in this class updates this field when other properties change, so callers must
        /// maintain it themselves.
        /// </summary>
        string _DateDerniereModif;
        [DataMember(Name = "dateDerniereModif")]
        public string DateDerniereModif
        {
            get
            {
                return _DateDerniereModif;
            }
            set
            {
                if (_DateDerniereModif == value) return;
                _DateDerniereModif = value;
            }
        }
        /// <summary>
        /// The only int property. The setter has no range check, so negative values are accepted.
        /// </summary>
        int _NbEnfants;
        [DataMember(Name = "nbEnfants")]
        public int NbEnfants
        {
            get
            {
                return _NbEnfants;
            }
            set
            {
                if (_NbEnfants == value) return;
                _NbEnfants = value;
            }
        }
        string _StatutEtr;
        [DataMember(Name = "statutEtr")]
        public string StatutEtr
        {
            get
            {
                return _StatutEtr;
            }
            set
            {
                if (_StatutEtr == value) return;
                _StatutEtr = value;
            }
        }
        /// <summary>
        /// Held as a string like the date fields; nothing interprets it.
        /// </summary>
        string _Embauche;
        [DataMember(Name = "embauche")]
        public string Embauche
        {
            get
            {
                return _Embauche;
            }
            set
            {
                if (_Embauche == value) return;
                _Embauche = value;
            }
        }
        string _NiveauFormation;
        [DataMember(Name = "niveauFormation")]
        public string NiveauFormation
        {
            get
            {
                return _NiveauFormation;
            }
            set
            {
                if (_NiveauFormation == value) return;
                _NiveauFormation = value;
            }
        }
        string _NivDiplome;
        [DataMember(Name = "nivDiplome")]
        public string NivDiplome
        {
            get
            {
                return _NivDiplome;
            }
            set
            {
                if (_NivDiplome == value) return;
                _NivDiplome = value;
            }
        }
        string _LibNaissance;
        [DataMember(Name = "libNaissance")]
        public string LibNaissance
        {
            get
            {
                return _LibNaissance;
            }
            set
            {
                if (_LibNaissance == value) return;
                _LibNaissance = value;
            }
        }
        /// <summary>
        /// Independent of Id; nothing in this class ties the two together.
        /// </summary>
        string _Code;
        [DataMember(Name = "code")]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                if (_Code == value) return;
                _Code = value;
            }
        }
    }
}

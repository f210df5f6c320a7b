/*
 * Holds a validation record as a serializable data object: who validated, the post, when, and
 * whether it was automatic, plus the text and amount values of declaration and payment fields.
 * Each property is a backing field with a setter that skips equal values, and no property reads or
 * changes another, so fields can be set in any order. Most properties carry a RubriqueDsn tag with
 * a code and the LectureEcriture option, while the four describing the validation itself carry
 * none. Only DataMember names appear in serialized form, so renaming a property leaves that form
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;
#region descendant
/* liste des descendants
    - ValidationVersementOps
*/
#endregion
namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Serialized under the given contract namespace. ClassInterface None means COM clients reach
    /// the object only through IValidationVersementOps, not through a generated class interface.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ValidationVersementOps : IValidationVersementOps
    {
        #region variable
        private System.Int64 _Id;
        /// <summary>
        ///  identifiant technique
        /// </summary>
        [DataMember(Name = "id")]
        public System.Int64 Id
        {
            get { return _Id; }
            set
            {
                // Returns early on an unchanged value. No event or other side effect follows, so
                // the outcome matches a plain assignment, and every setter in the class uses this
                // pattern.
                if (_Id == value)
                    return;
                _Id = value;
            }
        }

        /// <summary>
        /// Free text with no format or length check. Null is stored as null, and because the
        /// equality test tells null from "", setting "" over null assigns.
        /// </summary>
        private System.String _Collaborateur;
        /// <summary>
        ///  le collaborateur
        /// </summary>
        [DataMember(Name = "collaborateur")]
        public System.String Collaborateur
        {
            get { return _Collaborateur; }
            set
            {
                if (_Collaborateur == value)
                    return;
                _Collaborateur = value;
            }
        }

        /// <summary>
        /// Untagged like Collaborateur: it is serialized but has no RubriqueDsn code.
        /// </summary>
        private System.String _Poste;
        /// <summary>
        ///  poste de collaborateur valideur
        /// </summary>
        [DataMember(Name = "poste")]
        public System.String Poste
        {
            get { return _Poste; }
            set
            {
                if (_Poste == value)
                    return;
                _Poste = value;
            }
        }

        /// <summary>
        /// Stored as text, not as a DateTime, and never parsed here, so whatever format the caller
        /// supplies is kept as is.
        /// </summary>
        private System.String _DateheureValidation;
        /// <summary>
        ///  date heure de validation
        /// </summary>
        [DataMember(Name = "dateheureValidation")]
        public System.String DateheureValidation
        {
            get { return _DateheureValidation; }
            set
            {
                if (_DateheureValidation == value)
                    return;
                _DateheureValidation = value;
            }
        }

        /// <summary>
        /// Defaults to false, so a record built without setting it reads as not automatic.
        /// </summary>
        private System.Boolean _Automatique;
        /// <summary>
        ///  validation automatique
        /// </summary>
        [DataMember(Name = "automatique")]
        public System.Boolean Automatique
        {
            get { return _Automatique; }
            set
            {
                if (_Automatique == value)
                    return;
                _Automatique = value;
            }
        }

        /// <summary>
        /// First tagged property. Its code starts with S10, while the following codes start with
        /// S20 or S21. All use LectureEcriture, so none has the calculated and entered split used
        /// in Versement.
        /// </summary>
        private System.String _VersionLogiciel;
        /// <summary>
        ///  numéro de version du logiciel utilisé
        /// </summary>
        [RubriqueDsn("S10.G00.00.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "versionLogiciel")]
        public System.String VersionLogiciel
        {
            get { return _VersionLogiciel; }
            set
            {
                if (_VersionLogiciel == value)
                    return;
                _VersionLogiciel = value;
            }
        }

        /// <summary>
        /// TypeDecl, Fraction, NumeroOrdre, MoisPrincipal, Champ and Metier share the S20.G00.05
        /// prefix. Their codes skip 006 and 007, so no property of this class maps those.
        /// </summary>
        private System.String _TypeDecl;
        [RubriqueDsn("S20.G00.05.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeDecl")]
        public System.String TypeDecl
        {
            get { return _TypeDecl; }
            set
            {
                if (_TypeDecl == value)
                    return;
                _TypeDecl = value;
            }
        }

        private System.String _Fraction;
        [RubriqueDsn("S20.G00.05.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fraction")]
        public System.String Fraction
        {
            get { return _Fraction; }
            set
            {
                if (_Fraction == value)
                    return;
                _Fraction = value;
            }
        }

        /// <summary>
        /// Held as a string, so leading zeros are kept and comparisons are textual: "02" and "2"
        /// count as different values in the setter's test.
        /// </summary>
        private System.String _NumeroOrdre;
        [RubriqueDsn("S20.G00.05.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "numeroOrdre")]
        public System.String NumeroOrdre
        {
            get { return _NumeroOrdre; }
            set
            {
                if (_NumeroOrdre == value)
                    return;
                _NumeroOrdre = value;
            }
        }

        /// <summary>
        /// Month kept as text with no shape enforced, so any string is accepted.
        /// </summary>
        private System.String _MoisPrincipal;
        [RubriqueDsn("S20.G00.05.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "moisPrincipal")]
        public System.String MoisPrincipal
        {
            get { return _MoisPrincipal; }
            set
            {
                if (_MoisPrincipal == value)
                    return;
                _MoisPrincipal = value;
            }
        }

        private System.String _Champ;
        [RubriqueDsn("S20.G00.05.008", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "champ")]
        public System.String Champ
        {
            get { return _Champ; }
            set
            {
                if (_Champ == value)
                    return;
                _Champ = value;
            }
        }

        private System.String _Metier;
        [RubriqueDsn("S20.G00.05.009", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "metier")]
        public System.String Metier
        {
            get { return _Metier; }
            set
            {
                if (_Metier == value)
                    return;
                _Metier = value;
            }
        }

        /// <summary>
        /// Ops, Entite, Bic, Iban and Montant take codes 001 to 005 under S21.G00.20. Bic and Iban
        /// are raw text with no structure check.
        /// </summary>
        private System.String _Ops;
        [RubriqueDsn("S21.G00.20.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "ops")]
        public System.String Ops
        {
            get { return _Ops; }
            set
            {
                if (_Ops == value)
                    return;
                _Ops = value;
            }
        }

        private System.String _Entite;
        [RubriqueDsn("S21.G00.20.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "entite")]
        public System.String Entite
        {
            get { return _Entite; }
            set
            {
                if (_Entite == value)
                    return;
                _Entite = value;
            }
        }

        private System.String _Bic;
        [RubriqueDsn("S21.G00.20.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "bic")]
        public System.String Bic
        {
            get { return _Bic; }
            set
            {
                if (_Bic == value)
                    return;
                _Bic = value;
            }
        }

        private System.String _Iban;
        [RubriqueDsn("S21.G00.20.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "iban")]
        public System.String Iban
        {
            get { return _Iban; }
            set
            {
                if (_Iban == value)
                    return;
                _Iban = value;
            }
        }

        /// <summary>
        /// The only numeric field besides Id. As a double it cannot hold amounts such as 0.1
        /// exactly, and the setter compares exact binary values.
        /// </summary>
        private System.Double _Montant;
        [RubriqueDsn("S21.G00.20.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "montant")]
        public System.Double Montant
        {
            get { return _Montant; }
            set
            {
                if (_Montant == value)
                    return;
                _Montant = value;
            }
        }

        private System.String _Delegataire;
        [RubriqueDsn("S21.G00.20.008", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "delegataire")]
        public System.String Delegataire
        {
            get { return _Delegataire; }
            set
            {
                if (_Delegataire == value)
                    return;
                _Delegataire = value;
            }
        }

        private System.String _ModePaiement;
        [RubriqueDsn("S21.G00.20.010", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "modePaiement")]
        public System.String ModePaiement
        {
            get { return _ModePaiement; }
            set
            {
                if (_ModePaiement == value)
                    return;
                _ModePaiement = value;
            }
        }

        /// <summary>
        /// Like the other text dates here it is never parsed, unlike Versement.Date, which has a
        /// DateTime view in DateDate.
        /// </summary>
        private System.String _DatePaiement;
        [RubriqueDsn("S21.G00.20.011", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "datePaiement")]
        public System.String DatePaiement
        {
            get { return _DatePaiement; }
            set
            {
                if (_DatePaiement == value)
                    return;
                _DatePaiement = value;
            }
        }

        /// <summary>
        /// EtaSiren and EtaNic use codes from two different groups, S21.G00.06 and S21.G00.11,
        /// though both sit in this one object.
        /// </summary>
        private System.String _EtaSiren;
        [RubriqueDsn("S21.G00.06.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "etaSiren")]
        public System.String EtaSiren
        {
            get { return _EtaSiren; }
            set
            {
                if (_EtaSiren == value)
                    return;
                _EtaSiren = value;
            }
        }

        private System.String _EtaNic;
        [RubriqueDsn("S21.G00.11.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "etaNic")]
        public System.String EtaNic
        {
            get { return _EtaNic; }
            set
            {
                if (_EtaNic == value)
                    return;
                _EtaNic = value;
            }
        }

        #endregion
    }
}

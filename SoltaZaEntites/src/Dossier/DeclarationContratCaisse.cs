/*
 * Holds one declaration of a caisse contract as a data-contract object, serialized under the
 * lowercase names given in each DataMember. Some properties carry RubriqueDsn attributes that tie
 * them to DSN rubric codes with read and write access. Every setter compares the new value with
 * the stored field and returns early when they are equal, so assignment has no further effect.
 * Strings compare by content, so assigning null to a null field also returns early. No validation
 * is done, and the parameterless constructor leaves the long fields at 0 and the strings null.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>Déclaration d'un contrat de caisse</summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeclarationContratCaisse : IDeclarationContratCaisse
    {
        /// <summary>
        /// Stays 0 until assigned and is serialized as "id".
        /// </summary>
        long _Id;
        /// <summary>Identifiant technique de l'enregistrement</summary>
        [DataMember(Name = "id")]
        public long Id { get { return this._Id; } set { if (this._Id == value) return; this._Id = value; } }

        /// <summary>
        /// One value is bound to two rubric codes, S21.G00.15.005 and S21.G00.70.013, so both codes
        /// refer to this same string.
        /// </summary>
        string _IdTech;
        /// <summary>Identifant Tech</summary>
        [RubriqueDsn("S21.G00.15.005", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.70.013", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "idTech")]
        public string IdTech { get { return this._IdTech; } set { if (this._IdTech == value) return; this._IdTech = value; } }

        /// <summary>
        /// Bound to the single rubric code S21.G00.15.004.
        /// </summary>
        string _PersonnelCouvert;
        /// <summary>Personnel couvert par le contrat</summary>
        [RubriqueDsn("S21.G00.15.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "personnelCouvert")]
        public string PersonnelCouvert { get { return this._PersonnelCouvert; } set { if (this._PersonnelCouvert == value) return; this._PersonnelCouvert = value; } }

        /// <summary>
        /// Has no RubriqueDsn attribute, unlike IdTech or Reference, so it is tied to no rubric
        /// code.
        /// </summary>
        string _PeriodicitePaiement;
        /// <summary>Periodicite de paiement</summary>
        [DataMember(Name = "periodicitePaiement")]
        public string PeriodicitePaiement { get { return this._PeriodicitePaiement; } set { if (this._PeriodicitePaiement == value) return; this._PeriodicitePaiement = value; } }

        /// <summary>
        /// A plain long link to the caisse contract; 0 is left by the constructor when nothing is
        /// assigned.
        /// </summary>
        long _ContratCaisseId;
        /// <summary>Identifiant du contrat de la caisse</summary>
        [DataMember(Name = "contratCaisseId")]
        public long ContratCaisseId { get { return this._ContratCaisseId; } set { if (this._ContratCaisseId == value) return; this._ContratCaisseId = value; } }

        /// <summary>
        /// Serialized as "oldlibelle" and tied to no rubric code.
        /// </summary>
        string _Oldlibelle;
        /// <summary>Libelle</summary>
        [DataMember(Name = "oldlibelle")]
        public string Oldlibelle { get { return this._Oldlibelle; } set { if (this._Oldlibelle == value) return; this._Oldlibelle = value; } }

        /// <summary>
        /// Like ContratCaisseId, a long that stays 0 until assigned.
        /// </summary>
        long _DeclarationCaisseId;
        /// <summary>Identifiant de la declaration de la caisse</summary>
        [DataMember(Name = "declarationCaisseId")]
        public long DeclarationCaisseId { get { return this._DeclarationCaisseId; } set { if (this._DeclarationCaisseId == value) return; this._DeclarationCaisseId = value; } }

        /// <summary>
        /// Bound to three rubric codes in blocks 15, 70 and 71, so all three share this single
        /// string.
        /// </summary>
        string _Reference;
        /// <summary>Libelle de la reference du contrat</summary>
        [RubriqueDsn("S21.G00.15.001", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.70.001", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.71.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "reference")]
        public string Reference { get { return this._Reference; } set { if (this._Reference == value) return; this._Reference = value; } }

        /// <summary>
        /// Bound to the single rubric code S21.G00.22.002.
        /// </summary>
        string _Entite;
        /// <summary>Entité responsable</summary>
        [RubriqueDsn("S21.G00.22.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "entite")]
        public string Entite { get { return this._Entite; } set { if (this._Entite == value) return; this._Entite = value; } }

        /// <summary>
        /// Tied to no rubric code and serialized as "typePop".
        /// </summary>
        string _TypePop;
        /// <summary>Type de POP</summary>
        [DataMember(Name = "typePop")]
        public string TypePop { get { return this._TypePop; } set { if (this._TypePop == value) return; this._TypePop = value; } }

        /// <summary>Nouvelle instance de <see cref="DeclarationContratCaisse"/></summary>
        public DeclarationContratCaisse() { }
    }
}

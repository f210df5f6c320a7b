/*
 * Holds one hardship entry of a contract declaration: a factor code and an attachment year, both
 * tagged with DSN rubrics for reading and writing, plus its own id and the owning contract's id,
 * which are only serialized. Each setter returns early when the value is unchanged.
 */
namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Implémentation
    /// </summary>
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using SoltaZa.Entites.Autres.Dsn;

    /// <summary>
    /// ClassInterfaceType.None exposes the class to COM only through IPenibilite, and the
    /// DataMember names fix the serialized field names.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Penibilite : IPenibilite
    {
        private long _Id;
        private string _Facteur;
        /// <summary>
        /// An int, so it reads 0 until set.
        /// </summary>
        private int _AnneeRatt;
        /// <summary>
        /// Links the entry to its contract declaration by id; it carries no DSN rubric.
        /// </summary>
        private long _DeclarationContratId;

         

        /// <summary>
        /// sigle de l&#39;entité
        /// </summary>
        [DataMember(Name = "id")]
        public long Id { get => _Id; set {if(_Id == value) return; _Id = value; } }




         

        /// <summary>
        /// Code facteur de pénibilité
        /// </summary>
        [RubriqueDsn("S21.G00.34.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "facteur")]
        public string Facteur { get => _Facteur; set {if(_Facteur == value) return; _Facteur = value; } }




         

        /// <summary>
        /// Année de rattahemnt
        /// </summary>
        [RubriqueDsn("S21.G00.34.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "anneeRatt")]
        public int AnneeRatt { get => _AnneeRatt; set {if(_AnneeRatt == value) return; _AnneeRatt = value; } }




         

        /// <summary>
        /// identifiant de la notion contrat déclaration.
        /// </summary>
        [DataMember(Name = "declarationContratId")]
        public long DeclarationContratId { get => _DeclarationContratId; set {if(_DeclarationContratId == value) return; _DeclarationContratId = value; } }

         
    }
}

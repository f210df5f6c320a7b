using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    /// <summary>Organisme destinataire d'une déclaration</summary>
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeclarationDestinataire : IDeclarationDestinataire
    {
        /// <summary>
        /// Setters here skip assignment when the value is unchanged; a long defaults to zero when
        /// never set.
        /// </summary>
        long _Id;
        /// <summary>Identifiant technique de l'enregistrement</summary>
        [DataMember( Name="id")]
        public long Id { get { return this._Id; } set { if( this._Id == value ) return; this._Id = value; } }

        /// <summary>
        /// Bound to S20.G00.08.001 for both reading and writing the declaration.
        /// </summary>
        string _Code;
        /// <summary>Numéro de nommage d'un organisme destinataire auprès de la caisse concernée</summary>
        [RubriqueDsn("S20.G00.08.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name="code")]
        public string Code { get { return this._Code; } set { if( this._Code == value ) return; this._Code = value; } }

        /// <summary>
        /// Has no declaration field tag, so only the data contract carries it.
        /// </summary>
        long _DsnId;
        /// <summary>Identifiant de la DSN</summary>
        [DataMember(Name="dsnId")]
        public long DsnId { get { return this._DsnId; } set { if( this._DsnId == value ) return; this._DsnId = value; } }

        /// <summary>Nouvelle instance de <see cref="DeclarationDestinataire"/></summary>
        public DeclarationDestinataire() { }
    }
}

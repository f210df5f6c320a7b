/*
 * Holds a record with an id, three tagged strings (Siren, Implantation and CodeConv) and a link to
 * another record through EtablissementId, as a data contract. Each setter only stores its value,
 * so none of the strings is checked for length, format or null.
 */
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace="SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Entreprise : IEntreprise
    {
        #region membres de données
        private long _Id;
        private string _Siren;
        private string _Implantation;
        private long _EtablissementId;
        private string _CodeConv;
        #endregion
        #region Accesseurs
        [DataMember(Name = "id")]
        public long Id
        {
            get {
                return _Id;
            }
            set {
                if (this._Id != value) this._Id = value;
            }
        }
        /// <summary>
        /// The three strings carry RubriqueDsn tags marked LectureEcriture under separate codes,
        /// while Id and EtablissementId are serialized but carry no tag.
        /// </summary>
        [RubriqueDsn("S21.G00.06.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "siren")]
        public string Siren
        {
            get {
                return _Siren;
            }
            set {
                if (this._Siren != value) this._Siren = value;
            }
        }
        [RubriqueDsn("S21.G00.06.012", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "implantation")]
        public string Implantation
        {
            get {
                return _Implantation;
            }
            set {
                if (this._Implantation != value) this._Implantation = value;
            }
        }
        /// <summary>
        /// This long stays 0 until set, and nothing here checks that it refers to an existing
        /// record.
        /// </summary>
        [DataMember(Name = "etablissementId")]
        public long EtablissementId
        {
            get {
                return _EtablissementId;
            }
            set {
                if (this._EtablissementId != value) this._EtablissementId = value;
            }
        }
        [RubriqueDsn("S21.G00.06.015", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "codeConv")]
        public string CodeConv
        {
            get {
                return _CodeConv;
            }
            set {
                if (this._CodeConv != value) this._CodeConv = value;
            }
        }
        #endregion
    }
}

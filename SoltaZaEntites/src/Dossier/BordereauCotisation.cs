/*
 * Holds a record with an id, a parent link through DeclarationContratCaisseId, two date strings
 * and an IdCrmReg string, as a data contract. Each property is a plain get and set over its field.
 * The three strings carry RubriqueDsn tags marked LectureEcriture, while the two ids are only
 * serialized.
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
    public class BordereauCotisation : IBordereauCotisation
    {
        #region membres de données
        private long _Id;
        private long _DeclarationContratCaisseId;
        private string _DateDebRatt;
        private string _DateFinRatt;
        private string _IdCrmReg;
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
        /// Holds the parent record's id. Left unset, it stays 0, the default for long.
        /// </summary>
        [DataMember(Name = "declarationContratCaisseId")]
        public long DeclarationContratCaisseId
        {
            get {
                return _DeclarationContratCaisseId;
            }
            set {
                if (this._DeclarationContratCaisseId != value) this._DeclarationContratCaisseId = value;
            }
        }
        /// <summary>
        /// DateDebRatt and DateFinRatt are plain strings, so no date parsing and no check that the
        /// start falls before the end happen here.
        /// </summary>
        [RubriqueDsn("S21.G00.22.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDebRatt")]
        public string DateDebRatt
        {
            get {
                return _DateDebRatt;
            }
            set {
                if (this._DateDebRatt != value) this._DateDebRatt = value;
            }
        }
        [RubriqueDsn("S21.G00.22.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinRatt")]
        public string DateFinRatt
        {
            get {
                return _DateFinRatt;
            }
            set {
                if (this._DateFinRatt != value) this._DateFinRatt = value;
            }
        }
        /// <summary>
        /// Any string, including null, is stored as given and serialized under "idCrmReg".
        /// </summary>
        [RubriqueDsn("S21.G00.22.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "idCrmReg")]
        public string IdCrmReg
        {
            get {
                return _IdCrmReg;
            }
            set {
                if (this._IdCrmReg != value) this._IdCrmReg = value;
            }
        }
        #endregion
    }
}

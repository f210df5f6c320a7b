/*
 * Holds one caisse declaration as a data contract. Libelle, TypeCaisse, CaisseId and DsnId
 * serialize under their DataMember names without rubric codes, while OpsId and Delegataire each
 * carry several RubriqueDsn tags. Each of those two properties therefore stores one value that
 * stands for every rubric code listed above it.
 */
using SoltaZa.Entites.Autres.Dsn;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;

namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeclarationCaisse : IDeclarationCaisse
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
        private string _Libelle = null;
        [DataMember(Name = "libelle")]
        public string Libelle
        {
            get => _Libelle;
            set
            {
                if (_Libelle == value)
                    return;
                _Libelle = value;
            }
        }
        /// <summary>
        /// TypeCaisse is a free string: no allowed values are checked, so an empty or null value is
        /// kept.
        /// </summary>
        private string _TypeCaisse = null;
        [DataMember(Name = "typeCaisse")]
        public string TypeCaisse
        {
            get => _TypeCaisse;
            set
            {
                if (_TypeCaisse == value)
                    return;
                _TypeCaisse = value;
            }
        }
        private Int64 _CaisseId;
        [DataMember(Name = "caisseId")]
        public Int64 CaisseId
        {
            get => _CaisseId;
            set
            {
                if (_CaisseId == value)
                    return;
                _CaisseId = value;
            }
        }
        /// <summary>
        /// DsnId is an untagged Int64 that stays 0 until set; nothing here checks it against any
        /// other record.
        /// </summary>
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
        /// Five RubriqueDsn tags sit on OpsId, each pairing a different rubric code with
        /// LectureEcriture. Repeating the attribute compiles only because the RubriqueDsn attribute
        /// allows multiple uses. Setting OpsId changes the value behind all five codes at once.
        /// </summary>
        private string _OpsId = null;
        [RubriqueDsn("S21.G00.15.002", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.20.001", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.22.001", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.70.002", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.81.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "opsId")]
        public string OpsId
        {
            get => _OpsId;
            set
            {
                if (_OpsId == value)
                    return;
                _OpsId = value;
            }
        }
        /// <summary>
        /// Delegataire carries three rubric codes in the same groups as three of OpsId's codes, but
        /// none in the S21.G00.22 or S21.G00.81 groups. It stays null until set, and any string is
        /// stored as given.
        /// </summary>
        private string _Delegataire = null;
        [RubriqueDsn("S21.G00.15.003", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.20.008", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S21.G00.70.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "delegataire")]
        public string Delegataire
        {
            get => _Delegataire;
            set
            {
                if (_Delegataire == value)
                    return;
                _Delegataire = value;
            }
        }
    }
}

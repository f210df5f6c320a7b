/*
 * Holds one set of bank details, keyed by Id and DsnId, as a data contract whose three string
 * properties also carry a RubriqueDsn tag with a rubric code and the LectureEcriture option.
 * Serialization covers the five DataMember properties under their lower camel-case names, and the
 * class itself never reads its RubriqueDsn tags.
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
    public class CoordsBancairesSpec : ICoordsBancairesSpec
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
        /// DsnId is the only link to a parent record here: a plain Int64 that stays 0 until set.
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
        private string _TypeUsage = null;
        [RubriqueDsn("S21.G00.12.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeUsage")]
        public string TypeUsage
        {
            get => _TypeUsage;
            set
            {
                if (_TypeUsage == value)
                    return;
                _TypeUsage = value;
            }
        }
        private string _Bic = null;
        [RubriqueDsn("S21.G00.12.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "bic")]
        public string Bic
        {
            get => _Bic;
            set
            {
                if (_Bic == value)
                    return;
                _Bic = value;
            }
        }
        /// <summary>
        /// Bic and Iban are stored as given: no format, length or checksum test runs in these
        /// setters, so an empty or malformed string is kept unchanged.
        /// </summary>
        private string _Iban = null;
        [RubriqueDsn("S21.G00.12.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "iban")]
        public string Iban
        {
            get => _Iban;
            set
            {
                if (_Iban == value)
                    return;
                _Iban = value;
            }
        }
    }
}

/*
 * Holds one record of eight values, each a private field behind a property, with no logic beyond
 * storing what is set. The class is a data contract, so serializers that honour
 * DataContractAttribute write and read only the members tagged DataMember, under the lower
 * camel-case names given rather than the property names. Unlike the other records here, none of
 * its properties carries a RubriqueDsn tag.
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
    /// ClassInterface None stops COM from generating a class interface, so COM clients reach an
    /// instance only through IContratCaisse.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ContratCaisse : IContratCaisse
    {
        private Int64 _Id;
        [DataMember(Name = "id")]
        public Int64 Id
        {
            get => _Id;
            // Every setter in this class has this shape: it stores the new value but returns first
            // when it equals the stored one. Strings compare by value, so an equal but distinct
            // string instance is not stored.
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
        }
        private string _PeriodicitePaiment = null;
        [DataMember(Name = "periodicitePaiment")]
        public string PeriodicitePaiment
        {
            get => _PeriodicitePaiment;
            set
            {
                if (_PeriodicitePaiment == value)
                    return;
                _PeriodicitePaiment = value;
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
        /// EtablissementId and CaisseId are bare Int64 values that stay 0 until set; nothing here
        /// links them to other objects.
        /// </summary>
        private Int64 _EtablissementId;
        [DataMember(Name = "etablissementId")]
        public Int64 EtablissementId
        {
            get => _EtablissementId;
            set
            {
                if (_EtablissementId == value)
                    return;
                _EtablissementId = value;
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
        private string _Reference = null;
        [DataMember(Name = "reference")]
        public string Reference
        {
            get => _Reference;
            set
            {
                if (_Reference == value)
                    return;
                _Reference = value;
            }
        }
        private string _Entite = null;
        [DataMember(Name = "entite")]
        public string Entite
        {
            get => _Entite;
            set
            {
                if (_Entite == value)
                    return;
                _Entite = value;
            }
        }
        private string _TypePop = null;
        [DataMember(Name = "typePop")]
        public string TypePop
        {
            get => _TypePop;
            set
            {
                if (_TypePop == value)
                    return;
                _TypePop = value;
            }
        }
    }
}

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Implémentation
    /// </summary>
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// Payment settings for the declaration; each member is serialized under the camelCase name
    /// given in its DataMember attribute.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ParametrageOps : IParametrageOps
    {
        /// <summary>
        /// Ids default to 0 when not supplied by the sender, so 0 cannot be told apart from an
        /// absent value on this contract.
        /// </summary>
        private long _Id;
        private string _ModePaiment;
        private long _BanqueId;
        /// <summary>
        /// JourPaiement is stored as given; no range check on the day of the month is made here.
        /// </summary>
        private int _JourPaiement;
        private long _EtablissementPayeurId;
        private long _CaisseId;
        private long _EtablissementId;

         

        /// <summary>
        /// sigle de l&#39;entité
        /// </summary>
        [DataMember(Name = "id")]
        public long Id { get => _Id; set {if(_Id == value) return; _Id = value; } }




         

        /// <summary>
        /// Mode de paiement recu par l&#39;organisme CDV en mode normal
        /// </summary>
        [DataMember(Name = "modePaiment")]
        public string ModePaiment { get => _ModePaiment; set {if(_ModePaiment == value) return; _ModePaiment = value; } }




         

        /// <summary>
        /// Déclarer en mode degradé et declarer la banque
        /// </summary>
        [DataMember(Name = "banqueId")]
        public long BanqueId { get => _BanqueId; set {if(_BanqueId == value) return; _BanqueId = value; } }




         

        /// <summary>
        /// Jour de paiement des cotisation
        /// </summary>
        [DataMember(Name = "jourPaiement")]
        public int JourPaiement { get => _JourPaiement; set {if(_JourPaiement == value) return; _JourPaiement = value; } }




         

        /// <summary>
        /// Etablissement Payeur
        /// </summary>
        [DataMember(Name = "etablissementPayeurId")]
        public long EtablissementPayeurId { get => _EtablissementPayeurId; set {if(_EtablissementPayeurId == value) return; _EtablissementPayeurId = value; } }




         

        /// <summary>
        /// Caisse
        /// </summary>
        [DataMember(Name = "caisseId")]
        public long CaisseId { get => _CaisseId; set {if(_CaisseId == value) return; _CaisseId = value; } }




         

        /// <summary>
        /// Etablissement debit du compte client
        /// </summary>
        [DataMember(Name = "etablissementId")]
        public long EtablissementId { get => _EtablissementId; set {if(_EtablissementId == value) return; _EtablissementId = value; } }

         
    }
}

namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Implémentation
    /// </summary>
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using SoltaZa.Entites.Autres.Dsn;

    /// <summary>
    /// Period of wrongful pension affiliation linked to a payment through VersementId.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PerAffilRetraiteATort : IPerAffilRetraiteATort
    {
        private long _Id;
        private long _VersementId;
        /// <summary>
        /// Both dates are kept as strings and are neither parsed nor checked for order; the start
        /// date must be compared with the end date by the caller if needed.
        /// </summary>
        private string _DateDeb;
        private string _DateFin;

         

        /// <summary>
        /// sigle de l&#39;entité
        /// </summary>
        [DataMember(Name = "id")]
        public long Id { get => _Id; set {if(_Id == value) return; _Id = value; } }




         

        /// <summary>
        /// identifiant de la notion versement.
        /// </summary>
        [DataMember(Name = "versementId")]
        public long VersementId { get => _VersementId; set {if(_VersementId == value) return; _VersementId = value; } }




         

        /// <summary>
        /// Date début de la période d&#39;affiliation à tort
        /// </summary>
        [RubriqueDsn("S21.G00.83.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDeb")]
        public string DateDeb { get => _DateDeb; set {if(_DateDeb == value) return; _DateDeb = value; } }




         

        /// <summary>
        /// Date fin de la période d&#39;affiliation à tort
        /// </summary>
        [RubriqueDsn("S21.G00.83.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFin")]
        public string DateFin { get => _DateFin; set {if(_DateFin == value) return; _DateFin = value; } }

         
    }
}

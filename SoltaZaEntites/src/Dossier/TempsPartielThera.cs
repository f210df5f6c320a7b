namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Implémentation
    /// </summary>
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Globalization;
    using SoltaZa.Entites.Autres.Dsn;

    /// <summary>
    /// Therapeutic part-time period of a work-stoppage declaration, with a computed amount that a
    /// typed amount may override.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TempsPartielThera : ITempsPartielThera
    {
        private long _Id;
        private double _MontantCalc;
        /// <summary>
        /// A null MontantSaisiEnr means nothing was typed; it is what makes Montant fall back to
        /// MontantCalc.
        /// </summary>
        private double? _MontantSaisiEnr;
        private bool _Exclure;
        private string _DateDeb;
        private string _DateFin;
        private long _DeclarationArretTravailId;

         

        /// <summary>
        /// sigle de l&#39;entité
        /// </summary>
        [DataMember(Name = "id")]
        public long Id { get => _Id; set {if(_Id == value) return; _Id = value; } }




         

        /// <summary>
        /// Montant calculé
        /// </summary>
        [RubriqueDsn("S21.G00.66.003",RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "montantCalc")]
        public double MontantCalc { get => _MontantCalc; set {if(_MontantCalc == value) return; _MontantCalc = value; } }




         

        /// <summary>
        /// Montant saisi
        /// 
        /// </summary>
        public double? MontantSaisiEnr { get => _MontantSaisiEnr; set { if (_MontantSaisiEnr == value) return; _MontantSaisiEnr = value; } }

        /// <summary>
        /// The typed amount travels as a string so that "absent" can be sent as an empty string
        /// instead of a nullable number.
        /// </summary>
        [DataMember(Name = "montantSaisi")]
        public string MontantSaisi
        {
            // ToString below uses the current culture; the setter reads a comma or a dot as the
            // decimal separator, so "1,5" and "1.5" read the same.
            get => MontantSaisiEnr == null ? "" : MontantSaisiEnr.Value.ToString();
            set
            {
                double? v = null;
                // Empty or null text clears the typed amount; any other text that does not parse
                // throws FormatException and leaves the old value.
                if (!string.IsNullOrEmpty(value))
                    v = double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                MontantSaisiEnr = v;
            }
        }

        /// <summary>
        /// Montant saisi si il existe , sinon montant calculé
        /// </summary>
        [RubriqueDsn("S21.G00.66.003", RubriqueDsnOption.Lecture)]
        public double Montant => MontantSaisiEnr == null ? MontantCalc : MontantSaisiEnr.Value;
        
         

        /// <summary>
        /// Arrêt de travail exclu du calcul du temps partiel thérapeutique
        /// </summary>
        [DataMember(Name = "exclure")]
        public bool Exclure { get => _Exclure; set {if(_Exclure == value) return; _Exclure = value; } }




         

        /// <summary>
        /// Date de début de l&#39;arrêt de travail (uniquement si ce n&#39;est pas un renouvellement)
        /// </summary>
        [RubriqueDsn("S21.G00.66.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDeb")]
        public string DateDeb { get => _DateDeb; set {if(_DateDeb == value) return; _DateDeb = value; } }




         

        /// <summary>
        /// Date prévisionnelle de fin de l&#39;arrêt de travail (uniquement si ce n&#39;est pas un renouvellement)
        /// </summary>
        [RubriqueDsn("S21.G00.66.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFin")]
        public string DateFin { get => _DateFin; set {if(_DateFin == value) return; _DateFin = value; } }




         

        /// <summary>
        /// identifiant de la notion DeclarationArretTravail.
        /// </summary>
        [DataMember(Name = "declarationArretTravailId")]
        public long DeclarationArretTravailId { get => _DeclarationArretTravailId; set {if(_DeclarationArretTravailId == value) return; _DeclarationArretTravailId = value; } }

         
    }
}

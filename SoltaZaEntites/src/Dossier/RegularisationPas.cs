namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Implémentation
    /// </summary>
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using SoltaZa.Entites.Autres.Dsn;

    /// <summary>
    /// Withholding-tax correction of a payment, mapped to the S21.G00.56 block; each amount field
    /// matches one code, read and written.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RegularisationPas : IRegularisationPas
    {
        private long _Id;
        private string _DateMois;
        private string _TypeRegPas;
        /// <summary>
        /// Amounts and rates are double, so equality checks in the setters are exact binary
        /// comparisons and sums may carry rounding residue.
        /// </summary>
        private double _NetFiscalEcart;
        private double _NetFiscalErreur;
        /// <summary>
        /// Rates are stored as percentages, for example 12.5 for 12.5 %, not as the fraction 0.125.
        /// </summary>
        private double _TauxEcart;
        private double _TauxErreur;
        /// <summary>
        /// Mtt, MttNonImposable, MttAbattementFiscal and MttSoumisPas are codes .007 to .010; the
        /// Err variants below jump to .013 to .015, and codes .011 and .012 have no field here.
        /// </summary>
        private double _Mtt;
        private double _MttNonImposable;
        private double _MttAbattementFiscal;
        private double _MttSoumisPas;
        /// <summary>
        /// VersementId carries no declaration code; it only ties the correction to its payment.
        /// </summary>
        private long _VersementId;
        private double _MttNonImposableErr;
        private double _MttAbattementFiscalErr;
        private double _MttSoumisPasErr;

         

        /// <summary>
        /// sigle de l&#39;entité
        /// </summary>
        [DataMember(Name = "id")]
        public long Id { get => _Id; set {if(_Id == value) return; _Id = value; } }




         

        /// <summary>
        /// Date mois de l&#39;année courante
        /// </summary>
        [RubriqueDsn("S21.G00.56.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateMois")]
        public string DateMois { get => _DateMois; set {if(_DateMois == value) return; _DateMois = value; } }




         

        /// <summary>
        /// Type de regularisation de PAS Ecart ou Erreur
        /// </summary>
        [RubriqueDsn("S21.G00.56.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeRegPas")]
        public string TypeRegPas { get => _TypeRegPas; set {if(_TypeRegPas == value) return; _TypeRegPas = value; } }




         

        /// <summary>
        /// Net fiscal Ecart
        /// </summary>
        [RubriqueDsn("S21.G00.56.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "netFiscalEcart")]
        public double NetFiscalEcart { get => _NetFiscalEcart; set {if(_NetFiscalEcart == value) return; _NetFiscalEcart = value; } }




         

        /// <summary>
        /// Net Fiscal Erreur
        /// </summary>
        [RubriqueDsn("S21.G00.56.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "netFiscalErreur")]
        public double NetFiscalErreur { get => _NetFiscalErreur; set {if(_NetFiscalErreur == value) return; _NetFiscalErreur = value; } }




         

        /// <summary>
        /// Taux exprimé en % pour regularisation de l&#39;écart de PAS
        /// </summary>
        [RubriqueDsn("S21.G00.56.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "tauxEcart")]
        public double TauxEcart { get => _TauxEcart; set {if(_TauxEcart == value) return; _TauxEcart = value; } }




         

        /// <summary>
        /// Taux exprimé en % pour regularisation de l&#39;erreur de PAS
        /// </summary>
        [RubriqueDsn("S21.G00.56.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "tauxErreur")]
        public double TauxErreur { get => _TauxErreur; set {if(_TauxErreur == value) return; _TauxErreur = value; } }




         

        /// <summary>
        /// Somme avant impot et  au titre d&#39;un versement ou rappel
        /// </summary>
        [RubriqueDsn("S21.G00.56.007", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "mtt")]
        public double Mtt { get => _Mtt; set {if(_Mtt == value) return; _Mtt = value; } }




         

        /// <summary>
        /// Somme exonérée d&#39;impot au titre d&#39;un versement ou rappel
        /// </summary>
        [RubriqueDsn("S21.G00.56.008", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "mttNonImposable")]
        public double MttNonImposable { get => _MttNonImposable; set {if(_MttNonImposable == value) return; _MttNonImposable = value; } }




         

        /// <summary>
        /// Somme abbattue avant impot au titre d&#39;un versement ou rappel
        /// </summary>
        [RubriqueDsn("S21.G00.56.009", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "mttAbattementFiscal")]
        public double MttAbattementFiscal { get => _MttAbattementFiscal; set {if(_MttAbattementFiscal == value) return; _MttAbattementFiscal = value; } }




         

        /// <summary>
        /// Somme imposable et avant impot au titre d&#39;un versement ou rappel
        /// </summary>
        [RubriqueDsn("S21.G00.56.010", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "mttSoumisPas")]
        public double MttSoumisPas { get => _MttSoumisPas; set {if(_MttSoumisPas == value) return; _MttSoumisPas = value; } }




         

        /// <summary>
        /// identifiant de la notion versement.
        /// </summary>
        [DataMember(Name = "versementId")]
        public long VersementId { get => _VersementId; set {if(_VersementId == value) return; _VersementId = value; } }




         

        /// <summary>
        /// Somme exonérée d&#39;impot en erreur au titre d&#39;un versement ou rappel
        /// </summary>
        [RubriqueDsn("S21.G00.56.013", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "mttNonImposableErr")]
        public double MttNonImposableErr { get => _MttNonImposableErr; set {if(_MttNonImposableErr == value) return; _MttNonImposableErr = value; } }




         

        /// <summary>
        /// Somme abbattue avant impot en erreur au titre d&#39;un versement ou rappel
        /// </summary>
        [RubriqueDsn("S21.G00.56.014", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "mttAbattementFiscalErr")]
        public double MttAbattementFiscalErr { get => _MttAbattementFiscalErr; set {if(_MttAbattementFiscalErr == value) return; _MttAbattementFiscalErr = value; } }




         

        /// <summary>
        /// Somme imposable et avant impot en erreur au titre d&#39;un versement ou rappel
        /// </summary>
        [RubriqueDsn("S21.G00.56.015", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "mttSoumisPasErr")]
        public double MttSoumisPasErr { get => _MttSoumisPasErr; set {if(_MttSoumisPasErr == value) return; _MttSoumisPasErr = value; } }

         
    }
}

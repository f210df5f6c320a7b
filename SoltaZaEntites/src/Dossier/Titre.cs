namespace SoltaZa.Entites.Dossier
{
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using SoltaZa.Entites.Autres.Dsn;

    /// <summary>
    /// sous objet d'une déclaration d'embauche/modification qui matérialise les attributions de titres aux salariés. Objet assez complexe, car il fonctionne par sous bloc rattaché à une déclaration « embauche ou modification ». Il y a 3 variantes qui correspondent aux attributions d’action, stock options et BSCPE.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Titre : ITitre
    {
        /// <summary>
        /// A share grant comes in three variants with codes in S89.G00.87, .88 and .89; each
        /// property lists the codes of the variants that carry it.
        /// </summary>
        private long _Id;
        private string _CodeCtx;
        private int _Nombre;
        private double _MontantUnitaire;
        private double _FractionGain;
        private string _DateAttribution;
        private string _DateAcquisition;
        private double _PrixSouscription;
        /// <summary>
        /// DureeExercice is only declared for the .89 variant and PrixSouscription only for .88 and
        /// .89.
        /// </summary>
        private int _DureeExercice;

        /// <summary>
        /// TypeTitre selects the variant; it is not itself tagged with a code and is read through
        /// TypeEnum.
        /// </summary>
        private string _TypeTitre;
        /// <summary>
        /// Many fields are shared between variants at different positions: FractionGain is .004 in
        /// 87 and 89 but .005 in 88.
        /// </summary>
        private long _DeclarationSalarieId;


        /// <summary>
        /// Permet d'avoir le type du titre sous forme d'enum
        /// </summary>
        [ComVisible(false)]
        public TypeTitreEnum TypeEnum => TypeTitreEnumExtension.ToTypeTitreEnum(TypeTitre);

        /// <summary>
        /// sigle de l&#39;entité
        /// </summary>
        [DataMember(Name = "id")]
        public long Id { get => _Id; set {if(_Id == value) return; _Id = value; } }




         

        /// <summary>
        /// code du contrat du titre
        /// </summary>
        [RubriqueDsn("S89.G00.87.001", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.88.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "codeCtx")]
        public string CodeCtx { get => _CodeCtx; set {if(_CodeCtx == value) return; _CodeCtx = value; } }




         

        /// <summary>
        /// Nombre de titres attribués
        /// </summary>
        [RubriqueDsn("S89.G00.87.002", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.88.002", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.89.001", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "nombre")]
        public int Nombre { get => _Nombre; set {if(_Nombre == value) return; _Nombre = value; } }




         

        /// <summary>
        /// Montant unitaire
        /// </summary>
        [RubriqueDsn("S89.G00.87.003", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.88.003", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.89.003", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "montantUnitaire")]
        public double MontantUnitaire { get => _MontantUnitaire; set {if(_MontantUnitaire == value) return; _MontantUnitaire = value; } }




         

        /// <summary>
        /// Fraction du gain d&#39;acquisition imposable
        /// </summary>
        [RubriqueDsn("S89.G00.87.004", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.88.005", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.89.004", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "fractionGain")]
        public double FractionGain { get => _FractionGain; set {if(_FractionGain == value) return; _FractionGain = value; } }




         

        /// <summary>
        /// Date Attribution
        /// </summary>
        [RubriqueDsn("S89.G00.87.005", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.88.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateAttribution")]
        public string DateAttribution { get => _DateAttribution; set {if(_DateAttribution == value) return; _DateAttribution = value; } }




         

        /// <summary>
        /// date d&#39;Acquisition
        /// </summary>
        [RubriqueDsn("S89.G00.87.006", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.88.007", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.89.005", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateAcquisition")]
        public string DateAcquisition { get => _DateAcquisition; set {if(_DateAcquisition == value) return; _DateAcquisition = value; } }




         

        /// <summary>
        /// montant du prix de souscription
        /// </summary>
        [RubriqueDsn("S89.G00.88.004", RubriqueDsnOption.LectureEcriture)]
        [RubriqueDsn("S89.G00.89.002", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "prixSouscription")]
        public double PrixSouscription { get => _PrixSouscription; set {if(_PrixSouscription == value) return; _PrixSouscription = value; } }




         

        /// <summary>
        /// Durée de l&#39;exercice en année
        /// </summary>
        [RubriqueDsn("S89.G00.89.006", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dureeExercice")]
        public int DureeExercice { get => _DureeExercice; set {if(_DureeExercice == value) return; _DureeExercice = value; } }




         

        /// <summary>
        /// Code de type de titres
        /// </summary>
        [DataMember(Name = "typeTitre")]
        public string TypeTitre { get => _TypeTitre; set {if(_TypeTitre == value) return; _TypeTitre = value; } }




         

        /// <summary>
        /// identifiant de la notion ContratAffecte.
        /// </summary>
        [DataMember(Name = "declarationSalarieId")]
        public long DeclarationSalarieId { get => _DeclarationSalarieId; set {if(_DeclarationSalarieId == value) return; _DeclarationSalarieId = value; } }

         
    }
}

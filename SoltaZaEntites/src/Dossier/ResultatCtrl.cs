namespace SoltaZa.Entites.Dossier
{
    /// <summary>
    /// Implémentation
    /// </summary>
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// One control result raised on a declaration, kept with its DSN id, target, segment and
    /// message.
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ResultatCtrl : IResultatCtrl
    {
        private long _Id;
        /// <summary>
        /// CibleId is a long, so it can hold only the numeric id; the text form with an element
        /// suffix described in its summary cannot fit in it.
        /// </summary>
        private long _CibleId;
        private string _Segment;
        private string _Msg;
        /// <summary>
        /// TypeMsg takes 1 for blocking, 2 for warning and 3 for information; other values are
        /// accepted without check.
        /// </summary>
        private int _TypeMsg;
        private long _DsnId;
        private string _SegmentCdc;

         

        /// <summary>
        /// sigle de l&#39;entité
        /// </summary>
        [DataMember(Name = "id")]
        public long Id { get => _Id; set {if(_Id == value) return; _Id = value; } }




         

        /// <summary>
        /// Identifiant et variable tocker de résultat de contrôle correspond a l&#39;id du DSN déclaration, salarié, contrat, versement. Dans le cas d’un contrat, le format sera : «ContratId_ElementId» (où «ElementId» peut prendre les valeurs : S21.G00.40.003 ou S21.G00.40.007 ou S21.G00.40.020)
        /// </summary>
        [DataMember(Name = "cibleId")]
        public long CibleId { get => _CibleId; set {if(_CibleId == value) return; _CibleId = value; } }




         

        /// <summary>
        /// segment maximal où est localisé la sévérite d’erreur 
        /// </summary>
        [DataMember(Name = "segment")]
        public string Segment { get => _Segment; set {if(_Segment == value) return; _Segment = value; } }




         

        /// <summary>
        /// message d'erreur détaillé correspond a la récupération du nom de la règle DSN. 
        /// Exemple: L’effectif du contrat (S21.G00.40.003) doit être un nombre entier comprises entre 0 et n
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg { get => _Msg; set {if(_Msg == value) return; _Msg = value; } }




         

        /// <summary>
        /// gravité d’erreur « 1 »: bloquant, « 2 »: signalant et « 3 »: informatif
        /// </summary>
        [DataMember(Name = "typeMsg")]
        public int TypeMsg { get => _TypeMsg; set {if(_TypeMsg == value) return; _TypeMsg = value; } }




         

        /// <summary>
        /// Identifiant de la DSN déclaration.
        /// </summary>
        [DataMember(Name = "dsnId")]
        public long DsnId { get => _DsnId; set {if(_DsnId == value) return; _DsnId = value; } }




         

        /// <summary>
        /// Nom du segement en se basant sur les CDC (norme DSN)
        /// </summary>
        [DataMember(Name = "segmentCdc")]
        public string SegmentCdc { get => _SegmentCdc; set {if(_SegmentCdc == value) return; _SegmentCdc = value; } }

         
    }
}

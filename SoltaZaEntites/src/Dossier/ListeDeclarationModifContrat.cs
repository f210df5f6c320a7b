namespace SoltaZa.Entites.Dossier
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Text;

    /// <summary>
    /// Liste des déclarations modifiées pour un contrat (recalculées) et les dates valeur
    /// </summary>
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ListeDeclarationModifContrat : IListeDeclarationModifContrat
    {
        /// <summary>
        /// The four fields below are what the DataContract serializer fills through the annotated
        /// properties; _dateValeurs only travels in its flattened string form.
        /// </summary>
        private string _rubrique;
        private long _declarationContratId;
        private string _dateProfondeurRecalcul;
        private List<Tuple<string, string>> _dateValeurs;

        /// <summary>
        /// The separators are shared by the getter and the setter of DateValeurs, so changing one
        /// changes both the written and the parsed format.
        /// </summary>
        private const char SeparateurDateValeurs = '=';
        private const char SeparateurCsv = ';';

        /// <summary>
        /// Rubrique source de la périodicité des branches modifiées par le recalcul
        /// Exemple S21.G01.00.013 pour les cotisations
        /// </summary>
        [DataMember(Name = "rubrique")]
        public string Rubrique
        {
            get => _rubrique;
            set
            {
                // Every setter returns early when the value is unchanged; nothing else runs on
                // assignment, so the check has no visible effect beyond skipping the store.
                if (_rubrique == value)
                    return;
                _rubrique = value;
            }
        }

        /// <summary>
        /// Identifiant de contrat
        /// </summary>
        [DataMember(Name = "declarationContratId")]
        public long DeclarationContratId
        {
            get => _declarationContratId;
            set
            {
                if (_declarationContratId == value)
                    return;
                _declarationContratId = value;
            }
        }

        /// <summary>
        /// Date de profondeur de mois de recalcul : toutes les modifications des mois précédents seront là
        /// </summary>
        [DataMember(Name = "dateProfondeurRecalcul")]
        public string DateProfondeurRecalcul
        {
            get => _dateProfondeurRecalcul;
            set
            {
                if (_dateProfondeurRecalcul == value)
                    return;
                _dateProfondeurRecalcul = value;
            }
        }

        /// <summary>
        /// Dates valeur par périodicité par rapport à la rubrique Rubrique (conversion en csv simplifiée pour le transport WCF http)
        /// Format DateMois=DateMoisRef;DateMois=DateMoisRef
        /// Format périodicité mensuelle : 2020-05-01=2020-05-01
        /// Format périodicité annuelle : 2020-01-01=N
        /// Format périodicité trimestrielle : 2020-0301=N
        /// Format périodicité année et mois échus : 2020-05-01=P1M
        /// </summary>
        [DataMember(Name = "dateValeurs")]
        public string DateValeurs
        {
            get
            {
                // A null or empty list serializes as an empty string, never as null, so a receiver
                // always sees "" when there are no dates.
                if (_dateValeurs == null || _dateValeurs.Count == 0)
                    return string.Empty;
                var sb = new StringBuilder();
                foreach (var t in _dateValeurs)
                    sb.Append($"{t.Item1}{SeparateurDateValeurs}{t.Item2}{SeparateurCsv}");
                return sb.ToString().TrimEnd(SeparateurCsv);
            }
            set
            {
                // Assigning always replaces the list, so values added earlier through
                // DateValeursDictionary are lost; an empty or null string leaves an empty list.
                _dateValeurs = new List<Tuple<string, string>>();
                if (string.IsNullOrEmpty(value))
                    return;
                // Each ';' part must contain '='; a part without it throws
                // IndexOutOfRangeException on p[1], and text after a second '=' is dropped.
                foreach (var s in value.Split(SeparateurCsv))
                {
                    var p = s.Split(SeparateurDateValeurs);
                    _dateValeurs.Add(new Tuple<string, string>(p[0], p[1]));
                }
            }
        }

        /// <summary>
        /// Dates valeur par périodicité par rapport à la rubrique Rubrique
        /// Dictionnaire des dates valeur des périodicités
        /// </summary>
        public List<Tuple<string, string>> DateValeursDictionary
        {
            // Gives the live list, not a copy: entries added here show up in the next read of
            // DateValeurs.
            get
            {
                // un peu de programmation défensive, au cas où il y aurait de la sérialisation
                if (_dateValeurs == null)
                    _dateValeurs = new List<Tuple<string, string>>();
                return _dateValeurs;
            }
        }
    }
}

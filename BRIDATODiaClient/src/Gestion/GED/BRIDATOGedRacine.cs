namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Racine du plan de classement d'un dossier (identifiant 0 : ses documents sont ceux classés
    /// à la racine), avec à part les documents perdus (classés dans des rubriques hors du plan du
    /// genre du dossier, filsInvisible), les boîtes d'emails et le panier iDepot du dossier.
    /// </summary>
    public class BRIDATOGedRacine : BRIDATOEnrArboged
    {
        /// <summary>Les rubriques hors du plan qui classent les documents perdus.</summary>
        public BRIDATOEnrArboged[] filsInvisible;

        /// <summary>Les documents perdus, quand les documents ont été demandés.</summary>
        public BRIDATOEnrDoc_arbo_adr[] documentsPerdus;

        public int iNbDocumentsPerdus;

        /// <summary>Une entrée par boîte qui a des emails du dossier.</summary>
        public BRIDATOGedRacineEmail[] dossiersEmails;

        /// <summary>Le panier iDepot du dossier, null s'il est vide.</summary>
        public BRIDATOGedRacineIDepot dossieridepot;

        public BRIDATOGedRacine() : base() { }
    }

    /// <summary>
    /// Racine d'une arborescence iGed (Gestion de GED) : ses fils sont des plans iGed ; arboiged est
    /// le plan qu'elle représente elle-même (la vue).
    /// </summary>
    public class ACDiGedRacine : BRIDATOGedRacine
    {
        public BRIDATOArboiGed arboiged;

        public ACDiGedRacine() : base() { }
    }

    /// <summary>
    /// Un plan iGed (table ARBOIGED) d'une vue : il regroupe les documents classés dans les
    /// rubriques idsArboged des plans de classement.
    /// </summary>
    public class BRIDATOArboiGed : BRIDATOEnrArboged
    {
        public long idVue;

        public long[] idsArboged = new long[0];

        public BRIDATOArboiGed() : base() { }

        public override bool isArboGedIdInclue(long idarboged)
        {
            return System.Array.IndexOf(idsArboged, idarboged) >= 0;
        }
    }

    /// <summary>
    /// Une boîte d'emails classés dans la GED d'un dossier (table EMAIL_ADR), avec leur nombre.
    /// </summary>
    public class BRIDATOGedRacineEmail
    {
        /// <summary>Les boîtes, dans l'ordre de EML_I_BOITE.</summary>
        public enum BRIDATOGedRacineEmailBoite
        {
            Recus = 0,
            Envoyes = 1
        }

        public BRIDATOGedRacineEmailBoite boiteEmail;

        public string sLibelle = "";

        public int iNbMails;

        public BRIDATOGedRacineEmail() { }
    }

    /// <summary>
    /// Le panier iDepot d'un dossier (documents déposés, pas encore classés), avec leur nombre.
    /// </summary>
    public class BRIDATOGedRacineIDepot
    {
        public string sLibelle = "";

        public int iNbDoc;

        public BRIDATOGedRacineIDepot() { }
    }
}

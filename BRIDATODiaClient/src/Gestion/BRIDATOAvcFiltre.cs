namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre des valeurs de production (BRIDATOMetierAvcproduction.recupValeursPeriode).
    /// </summary>
    public class BRIDATOAvcFiltre
    {
        /// <summary>Premier et dernier mois (AAAAMM) de la période.</summary>
        public string sDebut { get; set; }
        public string sFin { get; set; }

        /// <summary>Dossiers (ADRESSE.ADR_ID) ; null ou vide : tous ceux qui ont des valeurs.</summary>
        public long[] tabadrid { get; set; }

        /// <summary>BRIDATOEnrAvcproduction.TYPE_PAIE ou TYPE_COMPTA ; 0 : les deux.</summary>
        public int iType { get; set; }

        /// <summary>Codes de production retenus ; null ou vide : tous.</summary>
        public string[] tabcodes { get; set; }
    }
}

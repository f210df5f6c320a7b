/*
 * Contract for one securities grant made to a declared employee.
 */
namespace SoltaZa.Entites.Dossier
{
    public interface ITitre
    {
        long Id { get; set; }
        string CodeCtx { get; set; }
		int Nombre { get; set; }
		double MontantUnitaire { get; set; }
		double FractionGain { get; set; }
		string DateAttribution { get; set; }
		string DateAcquisition { get; set; }
		double PrixSouscription { get; set; }
		int DureeExercice { get; set; }
		/// <summary>
		/// TypeTitre is typed as a string, not as TypeTitreEnum, so any conversion to the enum
		/// happens elsewhere.
		/// </summary>
		string TypeTitre { get; set; }
		long DeclarationSalarieId { get; set; }


	}
}

/*
 * Contract for a payment on a contract within a Dsn. Most amounts come in pairs: a computed double
 * (Calc) and an entered string (Saisi) under the same base name.
 */
namespace SoltaZa.Entites.Dossier
{
    public interface IVersement
    {
        long Id { get; set; }
        string Date { get; set; }
		double NetVerseCalc { get; set; }
		string NetVerseSaisi { get; set; }
		double NetFiscalCalc { get; set; }
		string NetFiscalSaisi { get; set; }
		double NetFiscalPotentiel { get; set; }
		/// <summary>
		/// The rate is a double, while its type and id are strings.
		/// </summary>
		double TauxPas { get; set; }
		string TypeTauxPas { get; set; }
		string IdTauxPas { get; set; }
		double MttPas { get; set; }
		double MttNonImposableCalc { get; set; }
		string MttNonImposableSaisi { get; set; }
		double MttAbattementFiscalCalc { get; set; }
		string MttAbattementFiscalSaisi { get; set; }
		double MttSoumisPasCalc { get; set; }
		string MttSoumisPasSaisi { get; set; }
		bool CopieVers { get; set; }
		string MoisRattacheFctu { get; set; }
		/// <summary>
		/// Numero is an int, separate from the long Id.
		/// </summary>
		int Numero { get; set; }
		long ContratId { get; set; }
		long DsnId { get; set; }
	}
}

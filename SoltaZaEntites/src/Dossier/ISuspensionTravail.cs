/*
 * Contract for a work suspension tied to a contract by ContratId, with string dates and a
 * fractional day count.
 */
namespace SoltaZa.Entites.Dossier
{
    public interface ISuspensionTravail
    {
        long Id { get; set; }
        string Motif { get; set; }
		string FpPosDetach { get; set; }
		double NbJourSusFrac { get; set; }
		string DateDeb { get; set; }
		string DateFin { get; set; }
		long ContratId { get; set; }
    }
}

/*
 * Contract for a dated therapeutic part-time period, linked to a work stoppage declaration by id.
 */
namespace SoltaZa.Entites.Dossier
{
    public interface ITempsPartielThera
    {
        long Id { get; set; }
        double MontantCalc { get; set; }
		string MontantSaisi { get; set; }
		bool Exclure { get; set; }
		string DateDeb { get; set; }
		string DateFin { get; set; }
		long DeclarationArretTravailId { get; set; }
    }
}

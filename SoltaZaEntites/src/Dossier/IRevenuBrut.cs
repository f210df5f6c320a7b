/*
 * Contract for one gross-income line, linked by VersementId, whose attachment dates are held as
 * unparsed strings.
 */
namespace SoltaZa.Entites.Dossier
{
    public interface IRevenuBrut
    {
        long Id { get; set; }
        double MontantCalc { get; set; }
		/// <summary>
		/// The amount exists twice: a computed double and an entered string.
		/// </summary>
		string MontantSaisi { get; set; }
		bool Exclure { get; set; }
		string TypeRevenu { get; set; }
		string DateDebRatt { get; set; }
		string DateFinRatt { get; set; }
		long VersementId { get; set; }
    }
}

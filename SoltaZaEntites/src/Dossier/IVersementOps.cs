/*
 * Contract for a payment entry linked to a bank and a fund declaration by id.
 */
namespace SoltaZa.Entites.Dossier
{
	public interface IVersementOps
	{
		long Id { get; set; }
		double MontantCalc { get; set; }
		string MontantSaisi { get; set; }
		/// <summary>
		/// Spelled ModePaiment and DatePaiment here, unlike ModePaiement and DatePaiement in
		/// IValidationVersementOps, so mapping code must use each spelling as it stands.
		/// </summary>
		string ModePaiment { get; set; }
		string DatePaiment { get; set; }
		string SiretPayeur { get; set; }
		bool Exclure { get; set; }
		long BanqueId { get; set; }
		string DateDeb { get; set; }
		string DateFin { get; set; }
		long DeclarationCaisseId { get; set; }
		string Entite { get; set; }
		string IdCrmReg { get; set; }
	}
}

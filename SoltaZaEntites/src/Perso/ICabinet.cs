/*
 * Contract for a firm's registration identifiers, name and postal address, plus a
 * payment-validation flag.
 */
namespace SoltaZa.Entites.Perso
{
	public interface ICabinet
	{
		long Id { get; set; }
		string Siren { get; set; }
		string Nic { get; set; }
		string Rs { get; set; }
		string LibVoie { get; set; }
		string CodePostal { get; set; }
		string Localite { get; set; }
		string Pays { get; set; }
		string CodeDistrib { get; set; }
		string CpltLoc { get; set; }
		string ServiceDistrib { get; set; }
		/// <summary>
		/// A bool, so when unset it is false.
		/// </summary>
		bool ValidationVersementAuto { get; set; }
		string Code { get; set; }
	}
}

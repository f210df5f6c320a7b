/*
 * Contract for a firm member's login and contact details, linked to a firm by CabinetId.
 */
namespace SoltaZa.Entites.Perso
{
    public interface ICollaborateur
    {
        long Id { get; set; }
        string Mdp { get; set; }
		string Civilite { get; set; }
		string NomPrenom { get; set; }
		string Domaine { get; set; }
		string Mail { get; set; }
		string Tel { get; set; }
		string Fax { get; set; }
		string Code { get; set; }
		long CabinetId { get; set; }

	}
}

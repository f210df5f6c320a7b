/*
 * Contract for an employee's identity, birth, postal address and training data. Almost everything
 * is a string, including NaissanceDate and DateDerniereModif. Any date parsing or format check
 * therefore happens in the code that reads these values, not here.
 */
namespace SoltaZa.Entites.Dossier
{
    public interface ISalarie
    {
        long Id { get; set; }
        string NomUsage { get; set; }
		string Civilite { get; set; }
		string Mail { get; set; }
		string Ntt { get; set; }
		string NaissanceDep { get; set; }
		string NaissancePays { get; set; }
		string NaissanceLieu { get; set; }
		string LibVoie { get; set; }
		string CodePostal { get; set; }
		string Localite { get; set; }
		string Pays { get; set; }
		string CodeDistrib { get; set; }
		string Nir { get; set; }
		string NomFam { get; set; }
		string Prenom { get; set; }
		string NaissanceDate { get; set; }
		string CpltLoc { get; set; }
		string ServiceDistrib { get; set; }
		string CodeUe { get; set; }
		string DateDerniereModif { get; set; }
		/// <summary>
		/// NbEnfants is the only numeric property besides Id. An unset implementation leaves it at
		/// 0.
		/// </summary>
		int NbEnfants { get; set; }
		string StatutEtr { get; set; }
		string Embauche { get; set; }
		string NiveauFormation { get; set; }
		string NivDiplome { get; set; }
		string LibNaissance { get; set; }
		/// <summary>
		/// Code is a string, separate from the numeric Id key.
		/// </summary>
		string Code { get; set; }
	}
}

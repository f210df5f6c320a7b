/*
 * Contract for a payment validation record: who validated it and where, whether validation was
 * automatic, and the declaration and payee details.
 */
namespace SoltaZa.Entites.Dossier
{
    public interface IValidationVersementOps
    {
        long Id { get; set; }
        string Collaborateur { get; set; }
		string Poste { get; set; }
		/// <summary>
		/// Date and time are held together in a single string.
		/// </summary>
		string DateheureValidation { get; set; }
		bool Automatique { get; set; }
		string VersionLogiciel { get; set; }
		string TypeDecl { get; set; }
		string Fraction { get; set; }
		string NumeroOrdre { get; set; }
		string MoisPrincipal { get; set; }
		string Champ { get; set; }
		string Metier { get; set; }
		string Ops { get; set; }
		string Entite { get; set; }
		string Bic { get; set; }
		string Iban { get; set; }
		/// <summary>
		/// Montant is the only double here, and every other value except Id and Automatique is a
		/// string.
		/// </summary>
		double Montant { get; set; }
		string Delegataire { get; set; }
		string ModePaiement { get; set; }
		string DatePaiement { get; set; }
		string EtaSiren { get; set; }
		string EtaNic { get; set; }

	}
}

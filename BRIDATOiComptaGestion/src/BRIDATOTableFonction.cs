using BRIDATO.SQL;

namespace BRIDATO.iCompta.Gestion
{
	/// <summary>
	/// Classe qui sert à la gestion de la table FONCTION
	/// </summary>
	internal class BRIDATOTableFonction : BRIDATOTable<BRIDATOEnrFonction>
	{
		#region Constructeurs
		/// <summary>
		/// The false passed to the base is the same flag given by the WUSER_DROIT table class.
		/// </summary>
		public BRIDATOTableFonction(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { } 
		#endregion
		#region Méthodes
		#region Redéfinitions
		/// <summary>
		/// Cette méthode renvoie le type de l'enregistrement de la table
		/// </summary>
		protected override System.Type getTypeEnregistrement()
		{
			// Must name the same record type as the generic argument, or rows load into the wrong
			// class.
			return typeof(BRIDATOEnrFonction);
		} 
		#endregion
		#endregion
	}
}

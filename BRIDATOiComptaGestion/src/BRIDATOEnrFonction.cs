using BRIDATO.SQL;

namespace BRIDATO.iCompta.Gestion
{
	/// <summary>
	/// Classe d'un enregistrement de la table FONCTION
	/// </summary>
	[BRIDATOAttributTableBdd("FONCTION", false)]
	public class BRIDATOEnrFonction : BRIDATOEnr
	{
		#region Constructeurs
		/// <summary>
		/// Constructeur standard
		/// </summary>
		public BRIDATOEnrFonction()
		{
		}
		#endregion

		#region Rubrique FONC_CODE
		/// <summary>
		/// FONC_CODE is the key here, so ToString returns this field.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("FONC_CODE", true, null, true)]
		private string private_sCode;
		public string sCode
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return private_sCode; }
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning an equal value leaves the modification history untouched, so an
				// unchanged field is never marked as modified.
				if ((value != private_sCode))
				{
					private_sCode = value;
					// The name recorded is the field name, not the property name; rename both
					// together.
					AjouteHistoriqueModification("private_sCode");
				}
			}
		}
		#endregion
		#region Rubrique FONC_LIB
		[BRIDATOAttributRubriqueBdd("FONC_LIB", false, null, true)]
		private string private_sLib;
		public string sLib
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return private_sLib; }
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				if ((value != private_sLib))
				{
					private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
		}
		#endregion
		#region Methodes
		#region Redefinitions
		/// <summary>
		/// Rendre le type de la table associée
		/// </summary>
		public override System.Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableFonction);
		}
		/// <summary>
		/// retourner la clé sous forme de chaîne
		/// </summary>
		public override string ToString()
		{
			// Throws when the code has never been set, because the field is then null.
			return private_sCode.ToString();
		}
		#endregion
		#endregion
	}
}

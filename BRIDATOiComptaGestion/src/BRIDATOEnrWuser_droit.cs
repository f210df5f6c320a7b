/*
 * Maps one row of WUSER_DROIT, which links a user id (WUSER_ID) to a code and a type number, with
 * WUSERDRT_ID as the key that ToString returns. Each setter stores the value only when it changes,
 * then records the private field's name through AjouteHistoriqueModification. getTypeBRIDATOTable
 * ties the record to BRIDATOTableWuser_droit.
 */
using BRIDATO.SQL;
using BRIDATO.iCompta.Gestion.Securite;

namespace BRIDATO.iCompta.Gestion
{
	/// <summary>
	/// Classe d'un enregistrement de la table WUSER_DROIT
	/// </summary>
	[BRIDATOAttributTableBdd("WUSER_DROIT", false)]
	public class BRIDATOEnrWuser_droit : BRIDATOEnr
	{
		#region Constructeurs
		/// <summary>
		/// Constructeur standard
		/// </summary>
		public BRIDATOEnrWuser_droit()
		{
		}
		#endregion

		#region Rubrique WUSERDRT_ID
		/// <summary>
		/// The second attribute argument is true only on this column, as on FONC_CODE in the
		/// FONCTION record, the column that ToString there returns as the key.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("WUSERDRT_ID", true, null, true)]
		private long private_idId;
		public long idId
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return private_idId; }
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// An equal value returns early, so setting the same id again adds no history
				// entry.
				if ((value != private_idId))
				{
					private_idId = value;
					// History gets the private field name as a string, so renaming the field means
					// changing this literal too.
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		#endregion

		#region Rubrique WUSER_ID
		[BRIDATOAttributRubriqueBdd("WUSER_ID", false, null, true)]
		private long private_idWuser;
		public long idWuser
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return private_idWuser; }
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				if ((value != private_idWuser))
				{
					private_idWuser = value;
					AjouteHistoriqueModification("private_idWuser");
				}
			}
		}
		#endregion

		#region Rubrique WUSERDRT_CODE
		[BRIDATOAttributRubriqueBdd("WUSERDRT_CODE", false, null, true)]
		private string private_sCode;
		public string sCode
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return private_sCode; }
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				if ((value != private_sCode))
				{
					private_sCode = value;
					AjouteHistoriqueModification("private_sCode");
				}
			}
		}
		#endregion
		#region Rubrique WUSERDRT_I_TYPE
		/// <summary>
		/// Holds a CodeSecuriteTable value as an int, since the table class filters on
		/// (int)codeSecuriteTable; Fonctions is stored as 1.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("WUSERDRT_I_TYPE", false, null, true)]
		private int private_iType;
		public int iType
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return private_iType; }
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				if ((value != private_iType))
				{
					private_iType = value;
					AjouteHistoriqueModification("private_iType");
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
			return typeof(BRIDATOTableWuser_droit);
		}
		/// <summary>
		/// retourner la clé sous forme de chaîne
		/// </summary>
		public override string ToString()
		{
			return private_idId.ToString();
		}
		#endregion
		#endregion
	}
}

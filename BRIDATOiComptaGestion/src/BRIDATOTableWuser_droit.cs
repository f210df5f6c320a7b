/*
 * Reads and deletes WUSER_DROIT rows by building SQL filter strings from user ids, type numbers
 * and codes. The select methods fill the inherited enregistrements and return them or values taken
 * from them. recupUserIdAvecLimitation runs no query and reads whatever an earlier select loaded.
 */
using System.Linq;
using BRIDATO.SQL;
using System.Data;
using BRIDATO.iCompta.Gestion.Securite;

namespace BRIDATO.iCompta.Gestion
{
	/// <summary>
	/// Classe qui sert à la gestion de la table WUSER_DROIT
	/// </summary>
	internal class BRIDATOTableWuser_droit : BRIDATOTable<BRIDATOEnrWuser_droit>
	{
		#region Constructeurs

		public BRIDATOTableWuser_droit(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		#endregion

		#region Méthodes

		#region Redéfinitions

		/// <summary>
		/// Cette méthode renvoie le type de l'enregistrement de la table
		/// </summary>
		protected override System.Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrWuser_droit);
		}


		#endregion

		public bool isUserAvecLimitation(long idUser)
		{
			// Counts the matching rows, so a single right row is enough to mark the user as
			// limited.
			return SQLCompte("WUSER_ID=" + idUser) > 0;
		}


		public long[] recupUserIdAvecLimitation()
		{
			// Duplicates are dropped: loaded rows for users 5, 5 and 7 give [5, 7].
			return (premierEnregistrementExist() ? enregistrements.Select(T => T.idWuser).Distinct().ToArray() : new long[0]);
		}


		public string[] getCodesAutorises(long userISuiteID, CodeSecuriteTable codeSecuriteTable)
		{
			// The enum is cast to its number, so Fonctions filters on WUSERDRT_I_TYPE=1.
			SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + (int) codeSecuriteTable + " AND WUSER_ID=" + userISuiteID);
			return (premierEnregistrementExist() ? enregistrements.Select(T => T.sCode).ToArray() : new string[0]);
		}
		public BRIDATOEnrWuser_droit[] getWuser_droits(CodeSecuriteTable codeSecuriteTable, string sCode, long userISuiteID)
		{
			// Only the code text goes through outilSQL.Quote; the numeric values are appended as
			// they are.
			SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + (int)codeSecuriteTable + " AND WUSERDRT_CODE=" + outilSQL.Quote(sCode) + " AND WUSER_ID=" + userISuiteID);
			return enregistrements;
		}

		public BRIDATOEnrWuser_droit[] getWuser_droits(long webUserId)
		{
			SQLSelectEnregistrements("WUSER_DROIT.WUSER_ID=" + webUserId);
			return enregistrements;
		}

		public bool SupprimerWuser_droits(long webUserId)
		{
			return DeleteEnregistrements("WUSER_DROIT.WUSER_ID=" + webUserId);
		}
		#endregion
	}
}

/*
 * Maps one row of the PREAVIS table to an in-memory record holding an id, a contract id, a DSN id,
 * a two-character type, and start and end dates stored as text. Every setter ignores a value equal
 * to the current one and otherwise passes the private field's name to AjouteHistoriqueModification
 * on the base record, so only real changes are logged. The string setters first turn null into an
 * empty string. The date setters also reject non-empty text that BRIDATODate.DateValide does not
 * accept in AAAAMMJJ form, before anything is stored.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("PREAVIS", false, false)]
	public class BRIDATOEnrPreavis : BRIDATOEnr
	{
		[BRIDATOAttributRubriqueBdd("PRE_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, (int)BRINORELType.Long)]
		private long private_idId = 0L;
		[BRIDATOAttributRubriqueBdd("CT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, (int)BRINORELType.Long)]
		private long private_idCt = 0L;
		[BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 43)]
		private long private_idDsn = 0L;
		/// <summary>
		/// The trailing 2 is the column length, which the sType setter enforces by truncating
		/// longer values.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PRE_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, (int)BRINORELType.Text, 2)]
		private string private_sType = "";
		[BRIDATOAttributRubriqueBdd("PRE_DATE_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, (int)BRINORELType.Text, 8)]
		private string private_dDateDeb = "";
		[BRIDATOAttributRubriqueBdd("PRE_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, (int)BRINORELType.Text, 8)]
		private string private_dDateFin = "";

		public BRIDATOEnrPreavis():base()
		{
		}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTablePreavis);
		}

		
		// Surcharge le .toString() afin d'afficher l'Id dans les ListBox, ComboBox
		public override string ToString()
		{
			return private_idId.ToString();
		}

		public long idId
		{
			get
			{
				return private_idId;
			}
			set
			{
				if (value != private_idId)
				{
					private_idId = value;
					base.AjouteHistoriqueModification("private_idId");
				}
			}
		}
		public string sType
		{
			get
			{
				return private_sType;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";

				if (value != private_sType)
				{
					// Truncation runs only after the change check. For example, "ABC" is stored as
					// "AB".
					if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0, 2);

					private_sType = value;
					base.AjouteHistoriqueModification("private_sType");
				}
			}
		}
		public string dDateDeb
		{
			get
			{
				return private_dDateDeb;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";

				if (value != private_dDateDeb)
				{
					// The exception is thrown before assignment, so the stored date and the
					// modification history stay unchanged.
					if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					
					private_dDateDeb = value;
					base.AjouteHistoriqueModification("private_dDateDeb");
				}
			}
		}
		public string dDateFin
		{
			get
			{
				return private_dDateFin;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";

				if (value != private_dDateFin)
				{
					// This check is the same as the one for dDateDeb. Start and end are validated
					// separately, and nothing here compares one with the other.
					if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					
					private_dDateFin = value;
					base.AjouteHistoriqueModification("private_dDateFin");
				}
			}
		}
		public long idCt
		{
			get
			{
				return private_idCt;
			}
			set
			{
				if (value != private_idCt)
				{
					private_idCt = value;
					base.AjouteHistoriqueModification("private_idCt");
				}
			}
		}
		public long idDsn
		{
			get
			{
				return private_idDsn;
			}
			set
			{
				if (value != private_idDsn)
				{
					private_idDsn = value;
					base.AjouteHistoriqueModification("private_idDsn");
				}
			}
		}
	}
}

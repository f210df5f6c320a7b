/*
 * Maps one row of the DECLARATION_ARRET_TRAVAIL table to a record whose attributed private fields
 * name their columns and whose public properties guard every write. Each setter skips a value
 * equal to the stored one. Otherwise it stores the value and passes the private field's name to
 * AjouteHistoriqueModification, so only real changes are reported. Text setters first turn null
 * into an empty string. The two motif setters and sSiretCent cut text that is too long. The date
 * setters keep dates as strings and reject any non-empty text that fails the SQL date check.
 * getTypeBRIDATOTable links the record to its table type.
 */
using System;
using System.Runtime.CompilerServices;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("DECLARATION_ARRET_TRAVAIL", false, false)]
	public class BRIDATOEnrDeclaration_arret_travail : BRIDATOEnr
	{
		[BRIDATOAttributRubriqueBdd("DAT_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 0)]
		private long private_idId;
		[BRIDATOAttributRubriqueBdd("DAT_MOTIF_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 2)]
		private string private_sMotifDeb = "";
		[BRIDATOAttributRubriqueBdd("DAT_DATE_DJTP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 8)]
		private string private_dDateDjtp = "";
		[BRIDATOAttributRubriqueBdd("DAT_DATE_FIN_PREV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 8)]
		private string private_dDateFinPrev = "";
		[BRIDATOAttributRubriqueBdd("DAT_B_SUBROGATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 0)]
		private bool private_bSubrogation;
		[BRIDATOAttributRubriqueBdd("DAT_DATE_DEB_SUB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 8)]
		private string private_dDateDebSub = "";
		[BRIDATOAttributRubriqueBdd("DAT_DATE_FIN_SUB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 8)]
		private string private_dDateFinSub = "";
		[BRIDATOAttributRubriqueBdd("DAT_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 8)]
		private string private_dDateFin = "";
		[BRIDATOAttributRubriqueBdd("DAT_MOTIF_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 2)]
		private string private_sMotifFin = "";
		[BRIDATOAttributRubriqueBdd("DAT_DATE_ACCIDENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 8)]
		private string private_dDateAccident = "";
		[BRIDATOAttributRubriqueBdd("SAL_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 0)]
		private long private_idSal;
		[BRIDATOAttributRubriqueBdd("BQE_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 0)]
		private long private_idBqe;
		[BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 0)]
		private long private_idDsn;
		[BRIDATOAttributRubriqueBdd("AT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 7, 0)]
		private long private_idAt;
		[BRIDATOAttributRubriqueBdd("DAT_SIRET_CENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 14)]
		private string private_sSiretCent = "";

		/// <summary>
		/// Fields start at 0, false or "", so a new record reports nothing until a setter receives
		/// a different value.
		/// </summary>
		public BRIDATOEnrDeclaration_arret_travail() { }

		/// <summary>
		/// Links this record type to BRIDATOTableDeclaration_arret_travail, the table class that
		/// handles its rows.
		/// </summary>
		public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDeclaration_arret_travail); }

		/// <summary>
		/// Shows only the id, so a record with idId 42 prints as "42".
		/// </summary>
		public override string ToString() { return $"{idId}"; }

		public long idId
		{
			get { return private_idId; }
			set
			{
				// Assigning the value already held returns at once, so setting the same id twice
				// reports a single change.
				if (value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification(nameof(private_idId));
				}
			}
		}
		public string sMotifDeb
		{
			get { return private_sMotifDeb; }
			set
			{
				// Null and "" both become "", so setting null on an empty motif is a no-op and
				// reports nothing.
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMotifDeb)
				{
					// Text longer than two characters keeps only its first two, so "ABC" is stored
					// as "AB".
					if (!string.IsNullOrEmpty(value) && (value.Length > 2))
						value = value.Substring(0, 2);
					private_sMotifDeb = value;
					AjouteHistoriqueModification(nameof(private_sMotifDeb));
				}
			}
		}
		public string dDateDjtp
		{
			get { return private_dDateDjtp; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateDjtp)
				{
					// A non-empty value must pass BRIDATODate.DateValide in Format.DateSQL. On
					// failure the exception is thrown before the field or the history changes, so
					// the old date stays. An empty value clears the date without any check.
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DateSQL))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateDjtp = value;
					AjouteHistoriqueModification(nameof(private_dDateDjtp));
				}
			}
		}
		public string dDateFinPrev
		{
			get { return private_dDateFinPrev; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateFinPrev)
				{
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DateSQL))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateFinPrev = value;
					AjouteHistoriqueModification(nameof(private_dDateFinPrev));
				}
			}
		}
		/// <summary>
		/// Only a switch between true and false is reported.
		/// </summary>
		public bool bSubrogation
		{
			get { return private_bSubrogation; }
			set
			{
				if (value != private_bSubrogation)
				{
					private_bSubrogation = value;
					AjouteHistoriqueModification(nameof(private_bSubrogation));
				}
			}
		}
		public string dDateDebSub
		{
			get { return private_dDateDebSub; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateDebSub)
				{
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DateSQL))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateDebSub = value;
					AjouteHistoriqueModification(nameof(private_dDateDebSub));
				}
			}
		}
		public string dDateFinSub
		{
			get { return private_dDateFinSub; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateFinSub)
				{
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DateSQL))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateFinSub = value;
					AjouteHistoriqueModification(nameof(private_dDateFinSub));
				}
			}
		}
		public string dDateFin
		{
			get { return private_dDateFin; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateFin)
				{
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DateSQL))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateFin = value;
					AjouteHistoriqueModification(nameof(private_dDateFin));
				}
			}
		}
		public string sMotifFin
		{
			get { return private_sMotifFin; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMotifFin)
				{
					// Cuts text the same way as sMotifDeb, to at most two characters.
					if (!string.IsNullOrEmpty(value) && (value.Length > 2))
						value = value.Substring(0, 2);
					private_sMotifFin = value;
					AjouteHistoriqueModification(nameof(private_sMotifFin));
				}
			}
		}
		public string dDateAccident
		{
			get { return private_dDateAccident; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateAccident)
				{
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DateSQL))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateAccident = value;
					AjouteHistoriqueModification(nameof(private_dDateAccident));
				}
			}
		}
		/// <summary>
		/// The linked ids have no range check, so 0 or a negative value is stored like any other.
		/// </summary>
		public long idSal
		{
			get { return private_idSal; }
			set
			{
				if (value != private_idSal)
				{
					private_idSal = value;
					AjouteHistoriqueModification(nameof(private_idSal));
				}
			}
		}
		public long idBqe
		{
			get { return private_idBqe; }
			set
			{
				if (value != private_idBqe)
				{
					private_idBqe = value;
					AjouteHistoriqueModification(nameof(private_idBqe));
				}
			}
		}
		public long idDsn
		{
			get { return private_idDsn; }
			set
			{
				if (value != private_idDsn)
				{
					private_idDsn = value;
					AjouteHistoriqueModification(nameof(private_idDsn));
				}
			}
		}
		public long idAt
		{
			get { return private_idAt; }
			set
			{
				if (value != private_idAt)
				{
					private_idAt = value;
					AjouteHistoriqueModification(nameof(private_idAt));
				}
			}
		}
		public string sSiretCent
		{
			get { return private_sSiretCent; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sSiretCent)
				{
					// Keeps at most 14 characters, so a 16-character value loses its last two.
					if (!string.IsNullOrEmpty(value) && (value.Length > 14))
						value = value.Substring(0, 14);
					private_sSiretCent = value;
					AjouteHistoriqueModification(nameof(private_sSiretCent));
				}
			}
		}
	}
}

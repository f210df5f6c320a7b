/*
 * Holds one row of the VERSEMENT_OPS table. Each private field is tied to a column by its
 * attribute, and each public property wraps one field. A setter acts only when the new value
 * differs from the stored one, then records the change by passing the field's own name to
 * AjouteHistoriqueModification. String setters turn null into an empty string, check date fields
 * against the AAAAMMJJ format and cut text fields to a fixed length. The record names
 * BRIDATOTableVersement_ops as its table class, which does the reading, saving and deleting.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Classe représentative de la table 'Versement_ops' de la base de données
    /// </summary>
	[BRIDATOAttributTableBdd("VERSEMENT_OPS", false, false)]
    public class BRIDATOEnrVersement_ops : BRIDATOEnr
    {
		/// <summary>
		/// Every field starts at its type's default (0, false or null) or at an empty string, so
		/// setting one of those values again on a new record logs no change.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("VO_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
		private long private_idId;
		[BRIDATOAttributRubriqueBdd("VO_R_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
		private double private_rMontantCalc;
		[BRIDATOAttributRubriqueBdd("BQE_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
		private long private_idBqe;
		[BRIDATOAttributRubriqueBdd("BC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 3, 0)]
		private long private_idOldbc;
		/// <summary>
		/// This is the only nullable column. The table stores null here when the entered amount
		/// equals the calculated one, and copies this value back to the entity unchanged.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("VO_R_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 4, 0)]
		private double? private_rMontantSaisi;
		[BRIDATOAttributRubriqueBdd("DCC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 10, 0)]
		private long private_idOlddcc;
		[BRIDATOAttributRubriqueBdd("DC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 16, 0)]
		private long private_idDc;
		[BRIDATOAttributRubriqueBdd("VO_B_EXCLURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 16, 0)]
		private bool private_bExclure;
		[BRIDATOAttributRubriqueBdd("VO_DATE_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 4, 8)]
		private string private_dDateDeb = "";
		[BRIDATOAttributRubriqueBdd("VO_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 4, 8)]
		private string private_dDateFin = "";
		[BRIDATOAttributRubriqueBdd("VO_CODE_DELEGATAIRE_GESTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 10, 6)]
		private string private_sOlddelegataire = "";
		[BRIDATOAttributRubriqueBdd("VO_DATE_PAIMENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 10, 8)]
		private string private_dDatePaiment = "";
		[BRIDATOAttributRubriqueBdd("VO_SIRET_PAYEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 10, 14)]
		private string private_sSiretPayeur = "";
		[BRIDATOAttributRubriqueBdd("VO_MODE_PAIMENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 10, 2)]
		private string private_sModePaiment = "";
		[BRIDATOAttributRubriqueBdd("VO_ENTITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 16, 14)]
		private string private_sEntite = "";
		[BRIDATOAttributRubriqueBdd("VO_ID_CRM_REG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 37, 18)]
		private string private_sIdCrmReg = "";

		public BRIDATOEnrVersement_ops()
		{
		}

		/// <summary>
		/// Code d'accès à la classe 'BRIDATOTable' liée
		/// </summary>
		/// <returns>Type => 'BRIDATOTableVersement_ops'</returns>
		public override Type getTypeBRIDATOTable()
		{
			// Lets the base record find the table class that serves this row type.
			return typeof(BRIDATOTableVersement_ops);
		}

		/// <summary>
		/// Code d'affichage simple de la classe
		/// </summary>
		public override string ToString()
		{
			// Shows only the key, so two records with the same idId print alike even if their
			// other columns differ.
			return private_idId.ToString();
		}

		public long idId
		{
			get { return private_idId; }
			set
			{
				if (value != private_idId)
				{
					private_idId = value;
					// The history entry is keyed by this string, so it has to stay equal to the
					// field name if the field is renamed. The same holds for every setter below.
					AjouteHistoriqueModification("private_idId");
				}
			}
		}

		public double rMontantCalc
		{
			get { return private_rMontantCalc; }
			set
			{
				if (value != private_rMontantCalc)
				{
					private_rMontantCalc = value;
					AjouteHistoriqueModification("private_rMontantCalc");
				}
			}
		}

		/// <summary>
		/// idBqe, dDateDeb, dDateFin, idDc, sEntite and sIdCrmReg together are the values the table
		/// class matches to find an existing row before it saves an entity.
		/// </summary>
		public long idBqe
		{
			get { return private_idBqe; }
			set
			{
				if (value != private_idBqe)
				{
					private_idBqe = value;
					AjouteHistoriqueModification("private_idBqe");
				}
			}
		}

		/// <summary>
		/// The table's conversion methods never read or write this property, idOlddcc or
		/// sOlddelegataire, so these three values do not pass between the record and the
		/// VersementOps entity.
		/// </summary>
		public long idOldbc
		{
			get { return private_idOldbc; }
			set
			{
				if (value != private_idOldbc)
				{
					private_idOldbc = value;
					AjouteHistoriqueModification("private_idOldbc");
				}
			}
		}

		public double? rMontantSaisi
		{
			get { return private_rMontantSaisi; }
			set
			{
				// Null and any number compare as different, so a switch between null and a value,
				// 0 included, is logged, while null to null is not.
				if (value != private_rMontantSaisi)
				{
					private_rMontantSaisi = value;
					AjouteHistoriqueModification("private_rMontantSaisi");
				}
			}
		}

		public string dDateDeb
		{
			get { return private_dDateDeb; }
			set
			{
				// Null is turned into "" before the comparison, so setting null on an empty date
				// is not a change and logs nothing.
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateDeb)
				{
					// An empty date skips the check. A non-empty value that is not a valid
					// AAAAMMJJ date throws before the field is written, so the old value and the
					// history stay as they were.
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateDeb = value;
					AjouteHistoriqueModification("private_dDateDeb");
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
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateFin = value;
					AjouteHistoriqueModification("private_dDateFin");
				}
			}
		}

		public string sOlddelegataire
		{
			get { return private_sOlddelegataire; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sOlddelegataire)
				{
					// The cut is made after the change test and keeps the first 6 characters, so
					// "ABCDEFGH" is stored as "ABCDEF". The limit matches the last number in the
					// column's attribute.
					if (!string.IsNullOrEmpty(value) && value.Length > 6)
						value = value.Substring(0, 6);
					private_sOlddelegataire = value;
					AjouteHistoriqueModification("private_sOlddelegataire");
				}
			}
		}

		public string dDatePaiment
		{
			get { return private_dDatePaiment; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDatePaiment)
				{
					if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDatePaiment = value;
					AjouteHistoriqueModification("private_dDatePaiment");
				}
			}
		}

		public string sSiretPayeur
		{
			get { return private_sSiretPayeur; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sSiretPayeur)
				{
					// Cut to 14 characters, in the same way as the other text fields.
					if (!string.IsNullOrEmpty(value) && value.Length > 14)
						value = value.Substring(0, 14);
					private_sSiretPayeur = value;
					AjouteHistoriqueModification("private_sSiretPayeur");
				}
			}
		}

		public string sModePaiment
		{
			get { return private_sModePaiment; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sModePaiment)
				{
					// Cut to 2 characters, so "ABC" is stored as "AB".
					if (!string.IsNullOrEmpty(value) && value.Length > 2)
						value = value.Substring(0, 2);
					private_sModePaiment = value;
					AjouteHistoriqueModification("private_sModePaiment");
				}
			}
		}

		public long idOlddcc
		{
			get { return private_idOlddcc; }
			set
			{
				if (value != private_idOlddcc)
				{
					private_idOlddcc = value;
					AjouteHistoriqueModification("private_idOlddcc");
				}
			}
		}

		public long idDc
		{
			get { return private_idDc; }
			set
			{
				if (value != private_idDc)
				{
					private_idDc = value;
					AjouteHistoriqueModification("private_idDc");
				}
			}
		}

		public string sEntite
		{
			get { return private_sEntite; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEntite)
				{
					// Cut to 14 characters. In the table's lookups, an empty sEntite is matched
					// against a null entity value.
					if (!string.IsNullOrEmpty(value) && value.Length > 14)
						value = value.Substring(0, 14);
					private_sEntite = value;
					AjouteHistoriqueModification("private_sEntite");
				}
			}
		}

		public bool bExclure
		{
			get { return private_bExclure; }
			set
			{
				if (value != private_bExclure)
				{
					private_bExclure = value;
					AjouteHistoriqueModification("private_bExclure");
				}
			}
		}

		public string sIdCrmReg
		{
			get { return private_sIdCrmReg; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sIdCrmReg)
				{
					// Cut to 18 characters, matching the last number in the attribute of
					// VO_ID_CRM_REG.
					if (!string.IsNullOrEmpty(value) && value.Length > 18)
						value = value.Substring(0, 18);
					private_sIdCrmReg = value;
					AjouteHistoriqueModification("private_sIdCrmReg");
				}
			}
		}
	}
}

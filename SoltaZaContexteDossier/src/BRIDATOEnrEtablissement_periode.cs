/*
 * Represents one row of the ETABLISSEMENT_PERIODE table as a record the BRIDATO layer can load and
 * save. Each private field carries a column attribute, and each public property reads and writes
 * one of those fields. A setter does nothing when the value is unchanged. Otherwise it stores the
 * value and logs the field name through AjouteHistoriqueModification. The two date setters also
 * reject non-empty strings that are not valid dates in the slash-less day-month-year format.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("ETABLISSEMENT_PERIODE", false, false)]
	public class BRIDATOEnrEtablissement_periode : BRIDATOEnr
	{
		#region Constructeurs/Destructeur

		public BRIDATOEnrEtablissement_periode()
		{
		}
		#endregion
		//  Variables privées

		[BRIDATOAttributRubriqueBdd("EP_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
		private long private_idId;
		[BRIDATOAttributRubriqueBdd("EP_I_EFFECTIF", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
		private int private_iEffectif;
		[BRIDATOAttributRubriqueBdd("ETA_ID", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
		private long private_idEta;
		/// <summary>
		/// Both date columns are held as strings and never as null; "" stands for no date.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EP_DATE_MOIS", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 8)]
		private string private_dDateMois = "";
		[BRIDATOAttributRubriqueBdd("EP_DATE_CLOTURE_COMPTABLE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 13, 8)]
		private string private_dDateClotureComptable = "";
		

		/// <summary>
		/// Tells the base class which table class loads and saves these records.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableEtablissement_periode);
		}

		/// <summary>
		/// Only the id is shown, so a record with id 42 prints as "42".
		/// </summary>
		public override string ToString() { return private_idId.ToString(); }

		//  Propriétés publiques
		// ----------------------
		public long idId
		{
			get
			{
				return private_idId;
			}
			set
			{
				// Assigning the value already held logs nothing, so only real changes reach the
				// modification history.
				if (value != this.private_idId)
				{
					this.private_idId = value;
					// The name logged is the private field's name, not the property's.
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		public string dDateMois
		{
			get
			{
				return private_dDateMois;
			}
			set
			{
				// Null and empty are both turned into "", so setting null on an empty date records
				// no change.
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != this.private_dDateMois)
				{
					// Validation runs only on a changed, non-empty value. A bad date throws before
					// the field or history is touched, so the record keeps its old date.
					if (!string.IsNullOrEmpty(value) &&
						!BRIDATODate.DateValide(value, BRIDATODate.Format.JJMMAAAAsansSlash))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					this.private_dDateMois = value;
					AjouteHistoriqueModification("private_dDateMois");
				}
			}
		}
		public int iEffectif
		{
			get
			{
				return private_iEffectif;
			}
			set
			{
				if (value != this.private_iEffectif)
				{
					this.private_iEffectif = value;
					AjouteHistoriqueModification("private_iEffectif");
				}
			}
		}
		public long idEta
		{
			get
			{
				return private_idEta;
			}
			set
			{
				if (value != this.private_idEta)
				{
					this.private_idEta = value;
					AjouteHistoriqueModification("private_idEta");
				}
			}
		}
		public string dDateClotureComptable
		{
			get
			{
				return private_dDateClotureComptable;
			}
			set
			{
				// Same null, change and validation rules as dDateMois.
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != this.private_dDateClotureComptable)
				{
					if (!string.IsNullOrEmpty(value) &&
						!BRIDATODate.DateValide(value, BRIDATODate.Format.JJMMAAAAsansSlash))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide (PAS UTILISE) ");
					this.private_dDateClotureComptable = value;
					AjouteHistoriqueModification("private_dDateClotureComptable");
				}
			}
		}

	}
}

/*
 * Holds one row of BASE_ASSUJ_REG_VIEILL_A_TORT as a BRIDATOEnr. Each private field is bound to a
 * column by its attribute, and each public property guards writes to that field. Setters turn null
 * into an empty string, shorten or date-check text, and call AjouteHistoriqueModification only
 * when the new value differs from the stored one, so assigning an unchanged value records nothing.
 * getTypeBRIDATOTable ties the record to its table class, which copies entity values in through
 * these setters.
 */
using System;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATO.SQL.BRIDATOAttributTableBdd("BASE_ASSUJ_REG_VIEILL_A_TORT", false, false)]
	public class BRIDATOEnrBase_assuj_reg_vieill_a_tort : BRIDATO.SQL.BRIDATOEnr
	{
		// Colonnes principales de la table
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAVT_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.EST_PRIMARY_KEY, true, false, 33, 0)] 
		private long private_idId;

		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.EST_PRIMARY_KEY, true, false, 33, 0)] 
		private long private_idVer;

		/// <summary>
		/// rMontant's setter compares doubles with exact !=, so for example a stored 0.1+0.2
		/// replaced by 0.3 counts as a change and is logged.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAVT_R_MONTANT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.EST_PRIMARY_KEY, true, false, 33, 0)] 
		private double private_rMontant;

		/// <summary>
		/// String fields start as "" rather than null, and the setters keep it that way, so the
		/// getters never return null.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAVT_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.EST_PRIMARY_KEY, true, false, 33, 2)] 
		private string private_sCode = "";

		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAVT_DATE_DEB_RATT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.EST_PRIMARY_KEY, true, false, 33, 8)] 
		private string private_dDateDebRatt = "";

		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAVT_DATE_FIN_RATT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.EST_PRIMARY_KEY, true, false, 33, 8)] 
		private string private_dDateFinRatt = "";

		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAVT_NUMERO_CONTRAT_RATT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.EST_PRIMARY_KEY, true, false, 33, 20)] 
		private string private_sNumeroContratRatt = "";
		// Méthodes génériques
        
        public BRIDATOEnrBase_assuj_reg_vieill_a_tort() {}

        /// <summary>
        ///  Retourne le type de l'BRIDATOTable correspondant à l'enregistrement BRIDATOEnr
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // Links this record type to the table class that loads, saves and deletes it.
            return typeof(BRIDATOTableBase_assuj_reg_vieill_a_tort);
        }
        /// <summary>
        /// Retourne l'identification de l'enregistrement sous forme de chaîne de caractères
        /// </summary>
        public override string ToString()
        {
            // Only BAVT_ID is printed, e.g. "17", so two records with the same id but other column
            // values print the same text.
            return private_idId.ToString();
        }

		// Propriétés de l'entité


		/*
		 * 	BAVT_ID NUMBER(7,0) NOT NULL, 
		 */
		public long idId
		{ 
			get { return private_idId; }
			// The history entry is given the backing field's name as a literal string, not the
			// property name.
			set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
		}

		/*
		 * 	VER_ID NUMBER(7,0) NOT NULL, 
		 */
		public long idVer
		{ 
			get { return private_idVer; }
			set { if (value != private_idVer) { private_idVer = value; AjouteHistoriqueModification("private_idVer"); } }
		}

		/*
		 * 	BAVT_CODE VARCHAR2(2) NOT NULL, 
		 */
		public string sCode
		{ 
			get { return private_sCode; }
			set 
			{
				// Null and "" both become "", so assigning null to a field that already holds ""
				// records no change.
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sCode)
				{
					// The check above compares the input before it is shortened, so "ABCD" is
					// stored as "AB", and assigning "ABC" while the field holds "AB" still logs a
					// modification.
					if (!string.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
					private_sCode = value;
					AjouteHistoriqueModification("private_sCode");
				}
			}
		}

		/*
		 * 	BAVT_DATE_DEB_RATT VARCHAR2(8) NOT NULL, 
		 */
		public string dDateDebRatt
		{ 
			get { return private_dDateDebRatt; }
			set 
			{
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_dDateDebRatt)
				{
					// A non-empty value must pass DateValide in shortDate format; otherwise the
					// exception is thrown before the field or the history is touched, so the
					// previous date stays. An empty value skips the check and clears the date.
					if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.shortDate)) throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateDebRatt = value;
					AjouteHistoriqueModification("private_dDateDebRatt");
				}
			}
		}

		/*
		 * 	BAVT_DATE_FIN_RATT VARCHAR2(8), 
		 */
		public string dDateFinRatt
		{ 
			get { return private_dDateFinRatt; }
			set 
			{
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_dDateFinRatt)
				{
					// Same rule as the start date: a non-empty value is validated or rejected with
					// the old value kept, and an empty value clears it.
					if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.shortDate)) throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateFinRatt = value;
					AjouteHistoriqueModification("private_dDateFinRatt");
				}
			}
		}

		/*
		 * 	BAVT_R_MONTANT NUMBER(31,0) NOT NULL, 
		 */
		public double rMontant
		{ 
			get { return private_rMontant; }
			set { if (value != private_rMontant) { private_rMontant = value; AjouteHistoriqueModification("private_rMontant"); } }
		}

		/*
		 * 	BAVT_NUMERO_CONTRAT_RATT VARCHAR2(20) NOT NULL
		 */
		public string sNumeroContratRatt
		{ 
			get { return private_sNumeroContratRatt; }
			set 
			{
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sNumeroContratRatt)
				{
					// At most 20 characters are kept, so a 25-character contract number loses its
					// last 5.
					if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
					private_sNumeroContratRatt = value;
					AjouteHistoriqueModification("private_sNumeroContratRatt");
				}
			}
		}
	}
}

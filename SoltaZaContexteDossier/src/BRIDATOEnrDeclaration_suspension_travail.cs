/*
 * Holds one row of the DECLARATION_SUSPENSION_TRAVAIL table as an in-memory record: each private
 * field is bound to a column by its attribute, and each public property wraps one field. Every
 * setter ignores a write equal to the current value and otherwise stores it and passes the field's
 * name to AjouteHistoriqueModification, so only real changes are reported. String setters turn
 * null into "", the two code setters keep at most three characters, and the date setters reject
 * non-empty text that BRIDATODate does not accept as Format.Date8.
 */
namespace SoltaZa.Contexte.Dossier
{
    using BRIDATO.Util;
    using BRIDATO.SQL;
    using System;

    [BRIDATOAttributTableBdd("DECLARATION_SUSPENSION_TRAVAIL", false, false)]
    public class BRIDATOEnrDeclaration_suspension_travail : BRIDATOEnr
    {
        
		/// <summary>
		/// Setters report changes under these private field names (nameof(private_…)), not under
		/// the property names, so renaming a field changes what gets reported.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DST_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 7, 0)]
   		private Int64 private_idId;
		
		[BRIDATOAttributRubriqueBdd("DST_MOTIF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 7, 3)]
   		private string private_sMotif = "";
		
		[BRIDATOAttributRubriqueBdd("DST_DATE_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE,
                       true, false, 7, 8)]
        private string private_dDateDeb = "";

        
		[BRIDATOAttributRubriqueBdd("DST_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE,
                       true, false, 7, 8)]
        private string private_dDateFin = "";

        
		[BRIDATOAttributRubriqueBdd("CT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 7, 0)]
   		private Int64 private_idCt;
		
		[BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 7, 0)]
   		private Int64 private_idDsn;
		
		[BRIDATOAttributRubriqueBdd("ST_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 7, 0)]
   		private Int64 private_idSt;
		
		[BRIDATOAttributRubriqueBdd("DST_FP_POS_DETACH", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, (int)SQlDBType.VARCHAR, 3)]
   		private string private_sFpPosDetach = "";
		
		[BRIDATOAttributRubriqueBdd("DST_R_NB_JOUR_SUS_FRAC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, (int)SQlDBType.DECIMAL, 0)]
   		private double private_rNbJoususFrac;
		

        /// <summary>
        /// Leaves the ids and the fraction at 0 and the strings at "", so a new record has no id
        /// until one is set; the table creates new records this way with idId = 0.
        /// </summary>
        public BRIDATOEnrDeclaration_suspension_travail()
        {}

        /// <summary>
        /// Pairs the record type with its table class, the reverse of the table's
        /// getTypeEnregistrement.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDeclaration_suspension_travail);
        }

        /// <summary>
        /// Shows only the id, e.g. a record with idId 42 prints "42".
        /// </summary>
        override public string ToString()
        {
            return private_idId.ToString();
        }
        
        
        public Int64 idId
        {
			get
			{
				return private_idId;
			}

			set
			{
				// Equal writes return early, so setting the same id again adds no history entry.
				if(value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification(nameof(private_idId));
				}
			}
        }
		
        
        public string sMotif
        {
			get
			{
				return private_sMotif;
			}

			set
			{
				// null and "" are treated alike: assigning null to an already empty code changes
				// nothing and reports nothing.
				if(String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if(value != private_sMotif)
				{
					if (!String.IsNullOrEmpty(value) )
					{
                        // Example: "ABCDE" is stored as "ABC"; the comparison with the current
                        // value runs before this cut.
                        if (value.Length > 3) value = value.Substring(0, 3);
					}
					private_sMotif = value;
					AjouteHistoriqueModification(nameof(private_sMotif));
				}
			}
        }
		
        
        public string dDateDeb
        {
			get { return private_dDateDeb; }

			set
			{
				// An empty date is allowed and clears the field.
				if(String.IsNullOrEmpty(value)) { value = ""; }
				if(value != private_dDateDeb)
				{
					// A non-empty value that fails the Format.Date8 check throws before anything
					// is stored, so the old date is kept.
					if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.Date8))
					{
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}

					private_dDateDeb = value;
					AjouteHistoriqueModification(nameof(private_dDateDeb));
				}
			}
        }

        
        public string dDateFin
        {
			get { return private_dDateFin; }

			set
			{
				if(String.IsNullOrEmpty(value)) { value = ""; }
				// Same rules as dDateDeb: empty clears the field, invalid text throws and leaves
				// the old value.
				if(value != private_dDateFin)
				{
					if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.Date8))
					{
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}

					private_dDateFin = value;
					AjouteHistoriqueModification(nameof(private_dDateFin));
				}
			}
        }
		
        
        public Int64 idCt
        {
			get
			{
				return private_idCt;
			}

			set
			{
				if(value != private_idCt)
				{
					private_idCt = value;
					AjouteHistoriqueModification(nameof(private_idCt));
				}
			}
        }
		
        
        public Int64 idDsn
        {
			get
			{
				return private_idDsn;
			}

			set
			{
				if(value != private_idDsn)
				{
					private_idDsn = value;
					AjouteHistoriqueModification(nameof(private_idDsn));
				}
			}
        }
		
        
        public Int64 idSt
        {
			get
			{
				return private_idSt;
			}

			set
			{
				if(value != private_idSt)
				{
					private_idSt = value;
					AjouteHistoriqueModification(nameof(private_idSt));
				}
			}
        }
		
        
        public string sFpPosDetach
        {
			get
			{
				return private_sFpPosDetach;
			}

			set
			{
				if(String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if(value != private_sFpPosDetach)
				{
					if (!String.IsNullOrEmpty(value) )
					{
                        // Same three-character cut as sMotif, e.g. "12345" becomes "123".
                        if (value.Length > 3) value = value.Substring(0, 3);
					}
					private_sFpPosDetach = value;
					AjouteHistoriqueModification(nameof(private_sFpPosDetach));
				}
			}
        }
		
        
        public double rNbJoususFrac
        {
			get
			{
				return private_rNbJoususFrac;
			}

			set
			{
				// Plain double equality: only an exactly equal value counts as no change.
				if(value != private_rNbJoususFrac)
				{
					private_rNbJoususFrac = value;
					AjouteHistoriqueModification(nameof(private_rNbJoususFrac));
				}
			}
        }
			   }
}

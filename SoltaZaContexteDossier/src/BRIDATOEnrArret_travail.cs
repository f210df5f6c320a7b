/*
 * Maps one ARRET_TRAVAIL row onto typed fields, with its dates held as strings, and
 * getTypeBRIDATOTable names BRIDATOTableArret_travail as its table. Every setter returns early
 * when the value is unchanged; otherwise it stores the value and passes the private field name to
 * AjouteHistoriqueModification. The string setters first turn null into an empty string. The motif
 * fields are cut to two characters and the SIRET field to fourteen. Each non-empty date must pass
 * BRIDATODate.DateValide in the DDSMMSYYYY format, or the setter throws
 * BRIDATOEnrExceptionDateInvalide before storing anything.
 */
using System;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("ARRET_TRAVAIL", false, false)]
	public class BRIDATOEnrArret_travail : BRIDATOEnr	{public BRIDATOEnrArret_travail()	: base() {}

		public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableArret_travail);}
		
		/// <summary>
		/// Renders the record as its id alone, so an id of 7 gives "7".
		/// </summary>
		public override String ToString()
		{
			return private_idId.ToString();
		}
		/// <summary>
		/// Each attribute binds a private field to a column by name. The setters report these
		/// private field names as modified, not the public property names.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("AT_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 1, 0)]
		private long private_idId;
		[BRIDATOAttributRubriqueBdd("AT_MOTIF_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 2)]
		private string private_sMotifDeb = "";
		[BRIDATOAttributRubriqueBdd("AT_DATE_DJTP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 8)]
		private string private_dDateDjtp = "";
		[BRIDATOAttributRubriqueBdd("AT_DATE_FIN_PREV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 8)]
		private string private_dDateFinPrev = "";
		[BRIDATOAttributRubriqueBdd("AT_B_SUBROGATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 1, 0)]
		private bool private_bSubrogation= false;
		[BRIDATOAttributRubriqueBdd("AT_DATE_DEB_SUB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 8)]
		private string private_dDateDebSub = "";
		[BRIDATOAttributRubriqueBdd("AT_DATE_FIN_SUB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 8)]
		private string private_dDateFinSub = "";
		[BRIDATOAttributRubriqueBdd("AT_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 8)]
		private string private_dDateFin = "";
		[BRIDATOAttributRubriqueBdd("AT_MOTIF_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 2)]
		private string private_sMotifFin = "";
		[BRIDATOAttributRubriqueBdd("AT_DATE_ACCIDENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 8)]
		private string private_dDateAccident = "";
		[BRIDATOAttributRubriqueBdd("SAL_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 1, 0)]
		private long private_idSal= 0;
		[BRIDATOAttributRubriqueBdd("BQE_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 4, 0)]
		private long private_idBqe= 0;
		[BRIDATOAttributRubriqueBdd("AT_SIRET_CENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 10, 14)]
		private string private_sSiretCent = "";



		public long idId
		{
			get
			{
				return private_idId;
			}
			set
			{
				// Assigning the value already held is a no-op and leaves no modification entry.
				if(value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification("private_idId");
					
				}
				
			}
			
		}
	
		public string sMotifDeb
		{
			get
			{
				return private_sMotifDeb;
			}
			set
			{
				// Null becomes "" before the comparison, so setting null over an empty motif
				// records nothing.
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_sMotifDeb)
				{

					// Pour les champs de type VARCHAR
					// On tronque la valeur pour être compatible avec la définition de la table
					if (!string.IsNullOrEmpty(value))
						if (value.Length > 2) value = value.Substring(0, 2);

					// The comparison ran before the cut, so assigning "XYZ" over a stored "XY"
					// still logs a change and stores "XY". The limit of 2 matches the last
					// argument of the AT_MOTIF_DEB attribute.
					private_sMotifDeb = value;
					AjouteHistoriqueModification("private_sMotifDeb");
					
				}
				
			}
			
		}
	
		public string dDateDjtp
		{
			get
			{
				return private_dDateDjtp;
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_dDateDjtp)
				{
					// An empty string clears the date without any check. Any other text that fails
					// DateValide in the DDSMMSYYYY format throws here, so the stored date and the
					// change history stay as they were.
					if (!string.IsNullOrEmpty(value))
					if (!BRIDATODate.DateValide(value, BRIDATODate.Format.DDSMMSYYYY)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateDjtp = value;
					AjouteHistoriqueModification("private_dDateDjtp");
					
				}
				
			}
			
		}
	
		public string dDateFinPrev
		{
			get
			{
				return private_dDateFinPrev;
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_dDateFinPrev)
				{
					// Same rule as dDateDjtp: "" clears the date, anything else must validate in
					// DDSMMSYYYY or the setter throws before storing.
					if (!string.IsNullOrEmpty(value))
					if (!BRIDATODate.DateValide(value, BRIDATODate.Format.DDSMMSYYYY)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateFinPrev = value;
					AjouteHistoriqueModification("private_dDateFinPrev");
					
				}
				
			}
			
		}
	
		public bool bSubrogation
		{
			get
			{
				return private_bSubrogation;
			}
			set
			{
				// Plain flag with no normalization; only a real change from one state to the other
				// is logged.
				if(value != private_bSubrogation)
				{
					private_bSubrogation = value;
					AjouteHistoriqueModification("private_bSubrogation");
					
				}
				
			}
			
		}
	
		public string dDateDebSub
		{
			get
			{
				return private_dDateDebSub;
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_dDateDebSub)
				{
					// Start date of the subrogation period, checked exactly like the other dates:
					// empty passes, invalid text throws before assignment.
					if (!string.IsNullOrEmpty(value))
					if (!BRIDATODate.DateValide(value, BRIDATODate.Format.DDSMMSYYYY)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateDebSub = value;
					AjouteHistoriqueModification("private_dDateDebSub");
					
				}
				
			}
			
		}
	
		public string dDateFinSub
		{
			get
			{
				return private_dDateFinSub;
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_dDateFinSub)
				{
					// End date of the subrogation period; the same empty-or-valid rule applies.
					if (!string.IsNullOrEmpty(value))
					if (!BRIDATODate.DateValide(value, BRIDATODate.Format.DDSMMSYYYY)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateFinSub = value;
					AjouteHistoriqueModification("private_dDateFinSub");
					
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
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_dDateFin)
				{
					// The same validation as the other dates. A caller setting several dates in a
					// row can throw partway, after the earlier ones are already stored.
					if (!string.IsNullOrEmpty(value))
					if (!BRIDATODate.DateValide(value, BRIDATODate.Format.DDSMMSYYYY)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateFin = value;
					AjouteHistoriqueModification("private_dDateFin");
					
				}
				
			}
			
		}
	
		public string sMotifFin
		{
			get
			{
				return private_sMotifFin;
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_sMotifFin)
				{

					// Pour les champs de type VARCHAR
					// On tronque la valeur pour être compatible avec la définition de la table
					if (!string.IsNullOrEmpty(value))
						if (value.Length > 2) value = value.Substring(0, 2);

					// Cut to the first two characters like sMotifDeb; the comparison still uses
					// the uncut text.
					private_sMotifFin = value;
					AjouteHistoriqueModification("private_sMotifFin");
					
				}
				
			}
			
		}
	
		public string dDateAccident
		{
			get
			{
				return private_dDateAccident;
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_dDateAccident)
				{
					// Accident date: an empty value clears it, and a value that fails the
					// DDSMMSYYYY check throws.
					if (!string.IsNullOrEmpty(value))
					if (!BRIDATODate.DateValide(value, BRIDATODate.Format.DDSMMSYYYY)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateAccident = value;
					AjouteHistoriqueModification("private_dDateAccident");
					
				}
				
			}
			
		}
	
		public long idSal
		{
			get
			{
				return private_idSal;
			}
			set
			{
				// Ids are stored as given, with no range check; 0 is the field's initial value.
				if(value != private_idSal)
				{
					private_idSal = value;
					AjouteHistoriqueModification("private_idSal");
					
				}
				
			}
			
		}
	
		public long idBqe
		{
			get
			{
				return private_idBqe;
			}
			set
			{
				// Same change-only logging as idSal.
				if(value != private_idBqe)
				{
					private_idBqe = value;
					AjouteHistoriqueModification("private_idBqe");
					
				}
				
			}
			
		}
	
		public string sSiretCent
		{
			get
			{
				return private_sSiretCent;
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_sSiretCent)
				{

					// Pour les champs de type VARCHAR
					// On tronque la valeur pour être compatible avec la définition de la table
					if (!string.IsNullOrEmpty(value))
						if (value.Length > 14) value = value.Substring(0, 14);

					// SIRET text longer than fourteen characters keeps its first fourteen. The
					// limit is the same as the 14 that ends the AT_SIRET_CENT attribute.
					private_sSiretCent = value;
					AjouteHistoriqueModification("private_sSiretCent");
					
				}
				
			}
			
		}
	
	}


}

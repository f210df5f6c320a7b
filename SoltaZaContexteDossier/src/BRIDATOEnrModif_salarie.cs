/*
 * Maps one MODIF_SALARIE row onto an object. Each private field's attribute names its column, and
 * the oSalarie attribute joins SAL_ID to the SALARIE table so the linked row is held as a
 * BRIDATOEnrSalarie. Every public property guards writes the same way: null becomes "", non-empty
 * text is cut to the column length, and the two date fields must pass the yyyyMMdd check or throw.
 * Only a changed value is stored and reported to AjouteHistoriqueModification. getTypeBRIDATOTable
 * names BRIDATOTableModif_salarie, whose getTypeEnregistrement names this class in return.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Names MODIF_SALARIE as the table the field attributes below refer to.
	/// </summary>
	[BRIDATOAttributTableBdd("MODIF_SALARIE", false, false)]
	public class BRIDATOEnrModif_salarie : BRIDATOEnr
	{
		/// <summary>
		/// Auto-incremented key; it holds 0 on a new record until assigned through idId.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MS_ID",
		   true,       // autoincrement
		   BRIDATOAttributRubriqueBdd.BRINORELConst.aucun, 
		   true, //bUpdateAutorise 
		   false // chiffré
		   , 1			// nPrecision
		   , 0			// nLongueur
		 )]
		private long private_idId;
		/// <summary>
		/// Link to the parent SALARIE row. The name "salaries" in this attribute is the same key
		/// that BRIDATOTableModif_salarie passes to getArrayTableLie.
		/// </summary>
		[BRIDATOAttributCleExterneBdd("salaries", "MODIF_SALARIE.SAL_ID", "SALARIE.SAL_ID", 0, 1)]
		private BRIDATOEnrSalarie private_oSalarie;
		/// <summary>
		/// Date kept as 8-character yyyyMMdd text, with "" meaning no date.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MS_DATE_DEB"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 8			// nLongueur de la chaine en Nbre de caractères
		 )]
		private string private_dDateDeb = "";
		/// <summary>
		/// The length in each of these attributes (50 here) is repeated as the truncation limit in
		/// the matching setter, so keep each pair equal.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MS_LIB_VOIE"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 50			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sLibVoie = "";
		/// <summary>
		/// Five-character column; sCodePostal cuts longer input to five.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MS_CODE_POSTAL"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 5			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sCodePostal = "";
		[BRIDATOAttributRubriqueBdd("MS_LOCALITE"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 50			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sLocalite = "";
		[BRIDATOAttributRubriqueBdd("MS_PAYS"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sPays = "";
		[BRIDATOAttributRubriqueBdd("MS_CODE_DISTRIB"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 50			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sCodeDistrib = "";
		/// <summary>
		/// 15-character column; sNir keeps the first 15 characters of longer input.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MS_NIR"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 15			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sNir = "";
		/// <summary>
		/// At 80 characters, the longest columns in this record, shared with MS_PRENOMS.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MS_NOM_FAM"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 80			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sNomFam = "";
		[BRIDATOAttributRubriqueBdd("MS_PRENOMS"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 80			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sPrenoms = "";
		/// <summary>
		/// Date text checked by the dNaissance setter against yyyyMMdd; the column name
		/// MS_NAISSANCE_DATE differs in form from the field name.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MS_NAISSANCE_DATE"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 8			// nLongueur de la chaine en Nbre de caractères
		 )]
		private string private_dNaissance = "";
		[BRIDATOAttributRubriqueBdd("MS_CPLT_LOC"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 50			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sCpltLoc = "";
		[BRIDATOAttributRubriqueBdd("MS_SERVICE_DISTRIB"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 50			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sServiceDistrib = "";
		[BRIDATOAttributRubriqueBdd("MS_CODE_UE"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sCodeUe = "";

		/// <summary>
		/// Leaves every field at its initializer: "" for strings, null for oSalarie and 0 for the
		/// id.
		/// </summary>
		public BRIDATOEnrModif_salarie()
		{
		}
		/// <summary>
		/// Returns the table class that pairs with this record type.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableModif_salarie);
		}
		/// <summary>
		/// Prints only the key, so a new record shows "0".
		/// </summary>
		public override string ToString()
		{
			return (private_idId.ToString());
		}
		/// <summary>
		/// Assigning the id already held records nothing; any other value is stored and reported
		/// under the field's own name.
		/// </summary>
		public long idId {
			get {
				return private_idId;
			}
			set {
				if (value != private_idId) {
					private_idId = value;
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		public string dDateDeb {
			get {
				return private_dDateDeb;
			}
			set {
				// Null and "" both become "", so clearing a date skips validation.
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_dDateDeb) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// A non-empty string that fails the yyyyMMdd check throws before
						// assignment, so the field and history stay as they were.
						if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.yyyyMMdd))
							throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}
					private_dDateDeb = value;
					AjouteHistoriqueModification("private_dDateDeb");
				}  
			}
		}
		public string sLibVoie {
			get {
				return private_sLibVoie;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				// The comparison runs before the cut. A longer input whose first 50 characters
				// equal the stored text still records a modification, even though the stored value
				// ends up the same.
				if (value != private_sLibVoie) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// A 60-character input keeps only its first 50 characters.
						if (value.Length > 50)
							value = value.Substring(0,50);
					}
					private_sLibVoie = value;
					AjouteHistoriqueModification("private_sLibVoie");
				}  
			}
		}
		public string sCodePostal {
			get {
				return private_sCodePostal;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sCodePostal) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Keeps five characters, so "123456" becomes "12345".
						if (value.Length > 5)
							value = value.Substring(0,5);
					}
					private_sCodePostal = value;
					AjouteHistoriqueModification("private_sCodePostal");
				}  
			}
		}
		public string sLocalite {
			get {
				return private_sLocalite;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sLocalite) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 50)
							value = value.Substring(0,50);
					}
					private_sLocalite = value;
					AjouteHistoriqueModification("private_sLocalite");
				}  
			}
		}
		public string sPays {
			get {
				return private_sPays;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sPays) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Two-character cut matching MS_PAYS.
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sPays = value;
					AjouteHistoriqueModification("private_sPays");
				}  
			}
		}
		public string sCodeDistrib {
			get {
				return private_sCodeDistrib;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sCodeDistrib) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 50)
							value = value.Substring(0,50);
					}
					private_sCodeDistrib = value;
					AjouteHistoriqueModification("private_sCodeDistrib");
				}  
			}
		}
		public string sNir {
			get {
				return private_sNir;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sNir) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Cut to 15, so a 17-character input loses its last two characters.
						if (value.Length > 15)
							value = value.Substring(0,15);
					}
					private_sNir = value;
					AjouteHistoriqueModification("private_sNir");
				}  
			}
		}
		public string sNomFam {
			get {
				return private_sNomFam;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sNomFam) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Cut to 80, matching MS_NOM_FAM.
						if (value.Length > 80)
							value = value.Substring(0,80);
					}
					private_sNomFam = value;
					AjouteHistoriqueModification("private_sNomFam");
				}  
			}
		}
		public string sPrenoms {
			get {
				return private_sPrenoms;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sPrenoms) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 80)
							value = value.Substring(0,80);
					}
					private_sPrenoms = value;
					AjouteHistoriqueModification("private_sPrenoms");
				}  
			}
		}
		public string dNaissance {
			get {
				return private_dNaissance;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_dNaissance) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Same date rule as dDateDeb: an invalid non-empty value throws and the
						// old value is kept.
						if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.yyyyMMdd))
							throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}
					private_dNaissance = value;
					AjouteHistoriqueModification("private_dNaissance");
				}  
			}
		}
		public string sCpltLoc {
			get {
				return private_sCpltLoc;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sCpltLoc) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 50)
							value = value.Substring(0,50);
					}
					private_sCpltLoc = value;
					AjouteHistoriqueModification("private_sCpltLoc");
				}  
			}
		}
		public string sServiceDistrib {
			get {
				return private_sServiceDistrib;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sServiceDistrib) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 50)
							value = value.Substring(0,50);
					}
					private_sServiceDistrib = value;
					AjouteHistoriqueModification("private_sServiceDistrib");
				}  
			}
		}
		public string sCodeUe {
			get {
				return private_sCodeUe;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sCodeUe) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Two-character cut matching MS_CODE_UE.
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sCodeUe = value;
					AjouteHistoriqueModification("private_sCodeUe");
				}  
			}
		}
		public BRIDATOEnrSalarie oSalarie {
			get {
				return private_oSalarie;
			}
			set {
				// != compares references unless the record type overloads it, so replacing the
				// object with a different instance of the same row is still recorded.
				if (value != private_oSalarie) {
					private_oSalarie = value;
					AjouteHistoriqueModification("private_oSalarie");
				}
			}
		}
	}
}

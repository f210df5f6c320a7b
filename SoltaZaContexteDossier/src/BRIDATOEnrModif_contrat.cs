/*
 * Maps one row of the MODIF_CONTRAT table onto an object. Each private field carries an attribute
 * naming its column, and the three record-typed fields carry attributes joining MODIF_CONTRAT to
 * ETABLISSEMENT, CONTRAT and LIEU_TRAVAIL. Each public property guards writes to its field. String
 * setters turn null into "", cut text to the column length and reject dates that fail the yyyyMMdd
 * check. Every setter stores a value and passes the field's name to the inherited
 * AjouteHistoriqueModification only when the value differs from the stored one.
 * getTypeBRIDATOTable pairs the record with BRIDATOTableModif_contrat.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Names MODIF_CONTRAT as the table whose columns the field attributes below refer to.
	/// </summary>
	[BRIDATOAttributTableBdd("MODIF_CONTRAT", false, false)]
	public class BRIDATOEnrModif_contrat : BRIDATOEnr
	{
		/// <summary>
		/// Row key; its attribute marks MC_ID as auto-incremented, so a record built in code holds
		/// 0 here until a value is assigned through idId.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_ID",
		   true,       // autoincrement
		   BRIDATOAttributRubriqueBdd.BRINORELConst.aucun, 
		   true, //bUpdateAutorise 
		   false // chiffré
		   , 1			// nPrecision
		   , 0			// nLongueur
		 )]
		private long private_idId;
		/// <summary>
		/// Start date is held as text rather than DateTime. Its 8-character length matches the
		/// yyyyMMdd form the dDateDeb setter checks, and "" stands for no date.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_DATE_DEB"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 8			// nLongueur de la chaine en Nbre de caractères
		 )]
		private string private_dDateDeb = "";
		/// <summary>
		/// The nLongueur of each string column is repeated as the truncation limit in its setter.
		/// If only one of the pair is changed, the setter either lets through text longer than the
		/// declared length or cuts text shorter than the column allows.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_STATUT_CONV"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sStatutConv = "";
		[BRIDATOAttributRubriqueBdd("MC_STATUT_AGIRC"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sStatutAgirc = "";
		[BRIDATOAttributRubriqueBdd("MC_NATURE"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sNature = "";
		[BRIDATOAttributRubriqueBdd("MC_INTITULE"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sIntitule = "";
		[BRIDATOAttributRubriqueBdd("MC_UNITE_TPS_TVL"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sUniteTpsTvl = "";
		/// <summary>
		/// A nullable double paired with the bAccepteLesNull flag set to true, so a missing value
		/// is held as null, not 0. MC_R_SALAIRE_REF, MC_R_TPS_TVL_REF and MC_R_DED_FORFAIT repeat
		/// the same pattern.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_R_TPS_TVL"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.arrondi 
		   , true // bUpdateAutorise
		   , true //bAccepteLesNull
		   , 4			// nPrecision
		   , 0			// nLongueur de la chaine en nbre de caractère
		 )]
		private System.Nullable<double> private_rTpsTvl;
		[BRIDATOAttributRubriqueBdd("MC_MODALITE"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sModalite = "";
		[BRIDATOAttributRubriqueBdd("MC_R_SALAIRE_REF"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.arrondi 
		   , true // bUpdateAutorise
		   , true //bAccepteLesNull
		   , 4			// nPrecision
		   , 0			// nLongueur de la chaine en nbre de caractère
		 )]
		private System.Nullable<double> private_rSalaireRef;
		[BRIDATOAttributRubriqueBdd("MC_ALS_MOS"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sAlsMos = "";
		/// <summary>
		/// Four-character column; the sConvColl setter cuts longer input to its first four
		/// characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_CONV_COLL"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 4			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sConvColl = "";
		/// <summary>
		/// At 20 characters, the longest string column in this record; the sNumero setter enforces
		/// that limit.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_NUMERO"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 20			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sNumero = "";
		[BRIDATOAttributRubriqueBdd("MC_R_TPS_TVL_REF"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.arrondi 
		   , true // bUpdateAutorise
		   , true //bAccepteLesNull
		   , 4			// nPrecision
		   , 0			// nLongueur de la chaine en nbre de caractère
		 )]
		private System.Nullable<double> private_rTpsTvlRef;
		[BRIDATOAttributRubriqueBdd("MC_MOTIF_RECOURS"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sMotifRecours = "";
		[BRIDATOAttributRubriqueBdd("MC_R_DED_FORFAIT"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.arrondi 
		   , true // bUpdateAutorise
		   , true //bAccepteLesNull
		   , 4			// nPrecision
		   , 0			// nLongueur de la chaine en nbre de caractère
		 )]
		private System.Nullable<double> private_rDedForfait;
		[BRIDATOAttributRubriqueBdd("MC_STATUT_ETR"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sStatutEtr = "";
		/// <summary>
		/// Links MODIF_CONTRAT.ETA_ID to ETABLISSEMENT.ETA_ID and keeps the joined row as a record
		/// object rather than a raw id. Unlike the column fields it has no initializer, so it
		/// starts null.
		/// </summary>
		[BRIDATOAttributCleExterneBdd("etablissements", "MODIF_CONTRAT.ETA_ID", "ETABLISSEMENT.ETA_ID", 0, 4)]
		private BRIDATOEnrEtablissement private_oEtablissement;
		/// <summary>
		/// The same shape of link, joining CT_ID to CONTRAT; its last argument is 1 where the two
		/// other links use 4.
		/// </summary>
		[BRIDATOAttributCleExterneBdd("contrats", "MODIF_CONTRAT.CT_ID", "CONTRAT.CT_ID", 0, 1)]
		private BRIDATOEnrContrat private_oContrat;
		[BRIDATOAttributCleExterneBdd("lieu_travails", "MODIF_CONTRAT.LT_ID", "LIEU_TRAVAIL.LT_ID", 0, 4)]
		private BRIDATOEnrLieu_travail private_oLieu_travail;
		/// <summary>
		/// Four-character column, cut to four by sPcs.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_PCS"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 4			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sPcs = "";
		/// <summary>
		/// Six-character column, cut to six by sComplPcs.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_COMPL_PCS"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 6			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sComplPcs = "";
		[BRIDATOAttributRubriqueBdd("MC_CAISSE_CP"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 2			// nLongueur de la chaine en nbre de caractères
		 )]
		private string private_sCaisseCp = "";
		/// <summary>
		/// Second date column; dDateDebCt validates it exactly as dDateDeb validates the first.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MC_DATE_DEB_CT"
		   , false       // autoincrement
		   , BRIDATOAttributRubriqueBdd.BRINORELConst.aucun 
		   , true // bUpdateAutorise
		   , false
		   , 4			// nPrecision
		   , 8			// nLongueur de la chaine en Nbre de caractères
		 )]
		private string private_dDateDebCt = "";

		/// <summary>
		/// Does nothing. Every field starts from its initializer: strings are "", nullable doubles
		/// and linked records are null, and the id is 0.
		/// </summary>
		public BRIDATOEnrModif_contrat()
		{
		}
		/// <summary>
		/// Gives the base class the table type that goes with this record; the table classes return
		/// their record type from getTypeEnregistrement, so each pair names the other.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableModif_contrat);
		}
		/// <summary>
		/// Shows only the key. An unsaved record prints "0", and two records with the same MC_ID
		/// print alike whatever their other fields hold.
		/// </summary>
		public override string ToString()
		{
			return (private_idId.ToString());
		}
		/// <summary>
		/// Every setter here follows one rule. Assigning the value already stored does nothing;
		/// otherwise the field is updated and its private name is reported. Assigning the same id
		/// twice therefore records one change.
		/// </summary>
		public long idId {
			get {
				return private_idId;
			}
			set {
				if (value != private_idId) {
					private_idId = value;
					// The string spells the private field's name. If the field is renamed without
					// updating this string, the history entry names a field that no longer exists.
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		public string dDateDeb {
			get {
				return private_dDateDeb;
			}
			set {
				// Null and "" are treated alike and stored as "", so clearing a date never reaches
				// the validator.
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				// The comparison uses the normalised value, so setting null while "" is stored is
				// a no-op.
				if (value != private_dDateDeb) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// A non-empty value that DateValide rejects for yyyyMMdd throws
						// BRIDATOEnrExceptionDateInvalide before assignment. The old date and the
						// history are left untouched.
						if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.yyyyMMdd))
							throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}
					private_dDateDeb = value;
					AjouteHistoriqueModification("private_dDateDeb");
				}  
			}
		}
		public string sStatutConv {
			get {
				return private_sStatutConv;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				// Equality is tested before truncation. With "AB" stored, assigning "ABC" counts
				// as different, is cut to "AB" and stored unchanged, yet still records a
				// modification.
				if (value != private_sStatutConv) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Keeps the first two characters to match the column length of 2, so
						// "ABCD" becomes "AB"; shorter strings pass unchanged.
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sStatutConv = value;
					AjouteHistoriqueModification("private_sStatutConv");
				}  
			}
		}
		public string sStatutAgirc {
			get {
				return private_sStatutAgirc;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sStatutAgirc) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sStatutAgirc = value;
					AjouteHistoriqueModification("private_sStatutAgirc");
				}  
			}
		}
		public string sNature {
			get {
				return private_sNature;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				// Same two-character cut as sStatutConv, with the same compare-then-truncate
				// order.
				if (value != private_sNature) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sNature = value;
					AjouteHistoriqueModification("private_sNature");
				}  
			}
		}
		public string sIntitule {
			get {
				return private_sIntitule;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sIntitule) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sIntitule = value;
					AjouteHistoriqueModification("private_sIntitule");
				}  
			}
		}
		public string sUniteTpsTvl {
			get {
				return private_sUniteTpsTvl;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sUniteTpsTvl) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sUniteTpsTvl = value;
					AjouteHistoriqueModification("private_sUniteTpsTvl");
				}  
			}
		}
		/// <summary>
		/// Nullable setters skip normalisation and truncation. With != on double?, null equals only
		/// null, so null to 5 and 5 to null both record a change. NaN never equals itself, so
		/// assigning NaN always records one.
		/// </summary>
		public System.Nullable<double> rTpsTvl {
			get {
				return private_rTpsTvl;
			}
			set {

				if (value != private_rTpsTvl) {
					private_rTpsTvl = value;
					AjouteHistoriqueModification("private_rTpsTvl");
				}  
			}
		}
		public string sModalite {
			get {
				return private_sModalite;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sModalite) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sModalite = value;
					AjouteHistoriqueModification("private_sModalite");
				}  
			}
		}
		/// <summary>
		/// The value is stored exactly as given; the setter applies no rounding of its own.
		/// </summary>
		public System.Nullable<double> rSalaireRef {
			get {
				return private_rSalaireRef;
			}
			set {

				if (value != private_rSalaireRef) {
					private_rSalaireRef = value;
					AjouteHistoriqueModification("private_rSalaireRef");
				}  
			}
		}
		public string sAlsMos {
			get {
				return private_sAlsMos;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sAlsMos) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sAlsMos = value;
					AjouteHistoriqueModification("private_sAlsMos");
				}  
			}
		}
		public string sConvColl {
			get {
				return private_sConvColl;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				// The limit here is 4, matching MC_CONV_COLL, so "123456" is kept as "1234".
				if (value != private_sConvColl) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 4)
							value = value.Substring(0,4);
					}
					private_sConvColl = value;
					AjouteHistoriqueModification("private_sConvColl");
				}  
			}
		}
		public string sNumero {
			get {
				return private_sNumero;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				// Limit of 20; a 25-character input keeps its first 20 characters.
				if (value != private_sNumero) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 20)
							value = value.Substring(0,20);
					}
					private_sNumero = value;
					AjouteHistoriqueModification("private_sNumero");
				}  
			}
		}
		public System.Nullable<double> rTpsTvlRef {
			get {
				return private_rTpsTvlRef;
			}
			set {

				// Same lifted comparison as rTpsTvl, so moving between null and a number always
				// counts as a change.
				if (value != private_rTpsTvlRef) {
					private_rTpsTvlRef = value;
					AjouteHistoriqueModification("private_rTpsTvlRef");
				}  
			}
		}
		public string sMotifRecours {
			get {
				return private_sMotifRecours;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sMotifRecours) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sMotifRecours = value;
					AjouteHistoriqueModification("private_sMotifRecours");
				}  
			}
		}
		public System.Nullable<double> rDedForfait {
			get {
				return private_rDedForfait;
			}
			set {

				if (value != private_rDedForfait) {
					private_rDedForfait = value;
					AjouteHistoriqueModification("private_rDedForfait");
				}  
			}
		}
		public string sStatutEtr {
			get {
				return private_sStatutEtr;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sStatutEtr) {
		  		if (!string.IsNullOrEmpty(value))
					{
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sStatutEtr = value;
					AjouteHistoriqueModification("private_sStatutEtr");
				}  
			}
		}
		public BRIDATOEnrEtablissement oEtablissement {
			get {
				return private_oEtablissement;
			}
			set {
				// Compared with !=, which for a class without an operator overload means reference
				// identity. Assigning a different object that holds the same row still records a
				// change.
				if (value != private_oEtablissement) {
					private_oEtablissement = value;
					AjouteHistoriqueModification("private_oEtablissement");
				}
			}
		}
		public BRIDATOEnrContrat oContrat {
			get {
				return private_oContrat;
			}
			set {
				// Setting null detaches the contract link and records it; setting null again
				// records nothing.
				if (value != private_oContrat) {
					private_oContrat = value;
					AjouteHistoriqueModification("private_oContrat");
				}
			}
		}
		public BRIDATOEnrLieu_travail oLieu_travail {
			get {
				return private_oLieu_travail;
			}
			set {
				if (value != private_oLieu_travail) {
					private_oLieu_travail = value;
					AjouteHistoriqueModification("private_oLieu_travail");
				}
			}
		}
		public string sPcs {
			get {
				return private_sPcs;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sPcs) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Four-character cut, as for sConvColl.
						if (value.Length > 4)
							value = value.Substring(0,4);
					}
					private_sPcs = value;
					AjouteHistoriqueModification("private_sPcs");
				}  
			}
		}
		public string sComplPcs {
			get {
				return private_sComplPcs;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sComplPcs) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Six-character cut matching MC_COMPL_PCS, so "1234567" becomes "123456".
						if (value.Length > 6)
							value = value.Substring(0,6);
					}
					private_sComplPcs = value;
					AjouteHistoriqueModification("private_sComplPcs");
				}  
			}
		}
		public string sCaisseCp {
			get {
				return private_sCaisseCp;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_sCaisseCp) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Two-character cut matching MC_CAISSE_CP.
						if (value.Length > 2)
							value = value.Substring(0,2);
					}
					private_sCaisseCp = value;
					AjouteHistoriqueModification("private_sCaisseCp");
				}  
			}
		}
		public string dDateDebCt {
			get {
				return private_dDateDebCt;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
			 	    value = "";
				}
				if (value != private_dDateDebCt) {
		  		if (!string.IsNullOrEmpty(value))
					{
						// Same validation as dDateDeb: a non-empty string that fails the yyyyMMdd
						// check throws, and the stored date is kept.
						if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.yyyyMMdd))
							throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}
					private_dDateDebCt = value;
					AjouteHistoriqueModification("private_dDateDebCt");
				}  
			}
		}
	}
}

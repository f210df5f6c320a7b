/*
 * Holds one row of the DECLARATION_SALARIE table in memory. Each private field is bound by
 * attribute to a column, and each public property guards writes to that field. String setters turn
 * null into an empty string and cut the value to the column length given in the field's attribute;
 * numeric setters skip the cutting. In both cases the setter calls the inherited
 * AjouteHistoriqueModification with the field's name, but only when the stored value actually
 * changes. The birth date setter does not cut its value; it checks it against a year-month-day
 * format and throws when the check fails, while getTypeBRIDATOTable ties the record to
 * BRIDATOTableDeclaration_salarie.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Binds the class to the DECLARATION_SALARIE table; every mapped value lives in one of the
    /// attributed private fields below, and the class keeps no other state of its own.
    /// </summary>
    [BRIDATOAttributTableBdd("DECLARATION_SALARIE", false, false)]
    public class BRIDATOEnrDeclaration_salarie : BRIDATOEnr
    {


	/// <summary>
	/// DS_ID is the only column whose second attribute argument is true, and it is the value
	/// ToString prints. For every string column the last attribute argument equals the length its
	/// setter cuts to, while numeric columns pass 0 there. Changing a column length therefore means
	/// editing both the attribute and the matching setter.
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 0)]
        private long private_idId = 0 ;



	/// <summary>
	/// Holds the SAL_ID column; like the other long fields it starts at 0, and its setter applies
	/// no range check.
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("SAL_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 0)]
        private long private_idSal = 0 ;



	/// <summary>
	/// Holds the DSN_ID column; the idDsn setter reports a change only when the new number differs
	/// from the current one.
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 0)]
        private long private_idDsn = 0 ;



	/// <summary>
	/// Count kept in DS_I_NB_ENFANTS; the iNbEnfants setter accepts any int, negative values
	/// included, without checking.
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_I_NB_ENFANTS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,10, 0)]
        private int private_iNbEnfants = 0 ;



	/// <summary>
	/// All string fields start as empty strings rather than null, and each property setter turns
	/// null into an empty string before comparing or storing.
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 10)]
        private string private_sCode = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NOM_USAGE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 9, 80)]
        private string private_sNomUsage = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_CIVILITE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 2)]
        private string private_sCivilite = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_MAIL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 9, 100)]
        private string private_sMail = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NTT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 9, 39)]
        private string private_sNtt = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NAISSANCE_DEP", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 2)]
        private string private_sNaissanceDep = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NAISSANCE_PAYS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 2)]
        private string private_sNaissancePays = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NAISSANCE_LIEU", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 30)]
        private string private_sNaissanceLieu = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_LIB_VOIE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 50)]
        private string private_sLibVoie = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_CODE_POSTAL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 5)]
        private string private_sCodePostal = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_LOCALITE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 50)]
        private string private_sLocalite = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_PAYS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 2)]
        private string private_sPays = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_CODE_DISTRIB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 50)]
        private string private_sCodeDistrib = "" ;



	/// <summary>
	/// The NIR column is capped at 13 characters; the sNir setter cuts anything longer, so a
	/// 15-character value keeps only its first 13.
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NIR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 13)]
        private string private_sNir = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NOM_FAM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 9, 80)]
        private string private_sNomFam = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_PRENOM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 9, 80)]
        private string private_sPrenom = "" ;



	/// <summary>
	/// Birth date kept as text, not as a DateTime; the column length of 8 fits the YYYYMMDD layout
	/// that the dNaissance setter checks, for example 19850312.
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NAISSANCE_DATE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 9, 8)]
        private string private_dNaissance = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_CPLT_LOC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 50)]
        private string private_sCpltLoc = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_SERVICE_DISTRIB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,9, 50)]
        private string private_sServiceDistrib = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_CODE_UE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 9, 2)]
        private string private_sCodeUe = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_STATUT_ETR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,10, 2)]
        private string private_sStatutEtr = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_EMBAUCHE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,10, 2)]
        private string private_sEmbauche = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NIVEAU_FORMATION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,33, 2)]
        private string private_sNiveauFormation = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_NIV_DIPLOME", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,37, 2)]
        private string private_sNivDiplome = "" ;



	[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DS_LIB_NAISSANCE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false,44, 30)]
        private string private_sLibNaissance = "" ;




        /// <summary>
        /// Builds an empty record where ids and count are 0 and every string is empty; no change is
        /// reported here because the field initializers set the values without going through the
        /// properties.
        /// </summary>
        public BRIDATOEnrDeclaration_salarie()
        {
          	}


          
        /// <summary>
        /// Returns the type of the table class that goes with this record, so code holding only a
        /// BRIDATOEnr can reach the matching table class.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDeclaration_salarie);
        }
 	

        /// <summary>
        /// Prints only the DS_ID value, so a record not yet given an id prints 0, and two records
        /// with the same id print the same text.
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }

        #region Accesseur

        /// <summary>
        /// The comparison in the setter means that assigning the current id again does not call
        /// AjouteHistoriqueModification.
        /// </summary>
        public long idId
        {
            get { return private_idId; }
            set { 
                if( value!=private_idId)
                { 
                    private_idId = value; 
                    // The argument is the private field's name as a literal string, not the column
                    // or property name; renaming the field means editing this string by hand, and
                    // the same holds in every setter below.
                    AjouteHistoriqueModification("private_idId"); 
                } 
            }
        }



        public long idSal
        {
            get { return private_idSal; }
            set { 
                if( value!=private_idSal)
                { 
                    private_idSal = value; 
                    AjouteHistoriqueModification("private_idSal"); 
                } 
            }
        }



        public long idDsn
        {
            get { return private_idDsn; }
            set { 
                if( value!=private_idDsn)
                { 
                    private_idDsn = value; 
                    AjouteHistoriqueModification("private_idDsn"); 
                } 
            }
        }



        public string sCode
        {
            get { return private_sCode; }
            set {
                // Null and empty are folded into the empty string first, so assigning null to a
                // field that is already empty counts as no change and reports nothing.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                // The comparison uses the value as received, before any cutting; only a value that
                // differs from the stored text goes on to be cut, stored and reported.
                if (value != private_sCode)
                {
                    // A value longer than the 10-character DS_CODE column keeps its first 10
                    // characters, so a 12-character code loses its last two. An empty value skips
                    // the cutting and is stored as is, which clears the field.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 10); } private_sCode = value; AjouteHistoriqueModification("private_sCode");
                }
            }
        }



        /// <summary>
        /// Same steps as sCode, with an 80-character limit matching DS_NOM_USAGE; an 85-character
        /// name is stored as its first 80 characters.
        /// </summary>
        public string sNomUsage
        {
            get { return private_sNomUsage; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNomUsage)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 80)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 80); } private_sNomUsage = value; AjouteHistoriqueModification("private_sNomUsage");
                }
            }
        }



        /// <summary>
        /// Limited to 2 characters like the other two-character code fields; a longer text keeps
        /// only its first two, and nothing tells the caller that the value was cut.
        /// </summary>
        public string sCivilite
        {
            get { return private_sCivilite; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCivilite)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sCivilite = value; AjouteHistoriqueModification("private_sCivilite");
                }
            }
        }



        /// <summary>
        /// Uses the widest limit in the record, 100 characters; the text is not checked for form,
        /// only cut to length.
        /// </summary>
        public string sMail
        {
            get { return private_sMail; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sMail)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 100)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 100); } private_sMail = value; AjouteHistoriqueModification("private_sMail");
                }
            }
        }



        /// <summary>
        /// Cut to 39 characters, the DS_NTT column length; shorter values are stored unchanged.
        /// </summary>
        public string sNtt
        {
            get { return private_sNtt; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNtt)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 39)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 39); } private_sNtt = value; AjouteHistoriqueModification("private_sNtt");
                }
            }
        }



        /// <summary>
        /// sNaissanceDep and sNaissancePays each keep at most 2 characters, while sNaissanceLieu
        /// keeps up to 30; none of the three checks the content.
        /// </summary>
        public string sNaissanceDep
        {
            get { return private_sNaissanceDep; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNaissanceDep)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sNaissanceDep = value; AjouteHistoriqueModification("private_sNaissanceDep");
                }
            }
        }



        public string sNaissancePays
        {
            get { return private_sNaissancePays; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNaissancePays)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sNaissancePays = value; AjouteHistoriqueModification("private_sNaissancePays");
                }
            }
        }



        public string sNaissanceLieu
        {
            get { return private_sNaissanceLieu; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNaissanceLieu)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 30)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 30); } private_sNaissanceLieu = value; AjouteHistoriqueModification("private_sNaissanceLieu");
                }
            }
        }



        /// <summary>
        /// sLibVoie, sLocalite, sCodeDistrib, sCpltLoc and sServiceDistrib all share the
        /// 50-character limit; a 60-character value keeps its first 50.
        /// </summary>
        public string sLibVoie
        {
            get { return private_sLibVoie; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sLibVoie)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 50)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 50); } private_sLibVoie = value; AjouteHistoriqueModification("private_sLibVoie");
                }
            }
        }



        /// <summary>
        /// Cut to 5 characters without checking the content, so a 6-character input such as 750012
        /// is stored as 75001.
        /// </summary>
        public string sCodePostal
        {
            get { return private_sCodePostal; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCodePostal)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 5)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 5); } private_sCodePostal = value; AjouteHistoriqueModification("private_sCodePostal");
                }
            }
        }



        public string sLocalite
        {
            get { return private_sLocalite; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sLocalite)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 50)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 50); } private_sLocalite = value; AjouteHistoriqueModification("private_sLocalite");
                }
            }
        }



        /// <summary>
        /// Cut to 2 characters; a three-letter input keeps only its first two letters, with no
        /// check against any list of codes.
        /// </summary>
        public string sPays
        {
            get { return private_sPays; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sPays)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sPays = value; AjouteHistoriqueModification("private_sPays");
                }
            }
        }



        public string sCodeDistrib
        {
            get { return private_sCodeDistrib; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCodeDistrib)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 50)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 50); } private_sCodeDistrib = value; AjouteHistoriqueModification("private_sCodeDistrib");
                }
            }
        }



        /// <summary>
        /// Same steps as the other string setters with a 13-character limit; the content is not
        /// checked for digits or for any key.
        /// </summary>
        public string sNir
        {
            get { return private_sNir; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNir)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 13)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 13); } private_sNir = value; AjouteHistoriqueModification("private_sNir");
                }
            }
        }



        public string sNomFam
        {
            get { return private_sNomFam; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNomFam)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 80)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 80); } private_sNomFam = value; AjouteHistoriqueModification("private_sNomFam");
                }
            }
        }



        public string sPrenom
        {
            get { return private_sPrenom; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sPrenom)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 80)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 80); } private_sPrenom = value; AjouteHistoriqueModification("private_sPrenom");
                }
            }
        }



        /// <summary>
        /// Unlike the other string properties, this one never cuts its value. A non-empty value
        /// must instead pass BRIDATODate.DateValide for the DATE_YYYYMMDD format.
        /// </summary>
        public string dNaissance
        {
            get { return private_dNaissance; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_dNaissance)
                {
                    // The check runs before the assignment, so a value that DateValide rejects
                    // throws BRIDATOEnrExceptionDateInvalide and leaves the stored date unchanged
                    // with no change reported. An empty value skips the check and clears the date.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DATE_YYYYMMDD)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ") ; }
                        // Reached only when the value is empty or valid, so the stored date is
                        // always either empty or a string DateValide accepted at the time it was
                        // set.
                        private_dNaissance = value; AjouteHistoriqueModification("private_dNaissance");
                }
            }
        }



        public string sCpltLoc
        {
            get { return private_sCpltLoc; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCpltLoc)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 50)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 50); } private_sCpltLoc = value; AjouteHistoriqueModification("private_sCpltLoc");
                }
            }
        }



        public string sServiceDistrib
        {
            get { return private_sServiceDistrib; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sServiceDistrib)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 50)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 50); } private_sServiceDistrib = value; AjouteHistoriqueModification("private_sServiceDistrib");
                }
            }
        }



        /// <summary>
        /// Cut to 2 characters like sPays; the stored text is not checked against any list of
        /// codes.
        /// </summary>
        public string sCodeUe
        {
            get { return private_sCodeUe; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCodeUe)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sCodeUe = value; AjouteHistoriqueModification("private_sCodeUe");
                }
            }
        }



        /// <summary>
        /// Listed among the string properties but maps to the integer DS_I_NB_ENFANTS column; like
        /// the id setters it reports a change only when the value differs.
        /// </summary>
        public int iNbEnfants
        {
            get { return private_iNbEnfants; }
            set { 
                if( value!=private_iNbEnfants)
                { 
                    private_iNbEnfants = value; 
                    AjouteHistoriqueModification("private_iNbEnfants"); 
                } 
            }
        }



        /// <summary>
        /// sStatutEtr, sEmbauche, sNiveauFormation and sNivDiplome all cut to 2 characters,
        /// matching the last attribute argument of their columns.
        /// </summary>
        public string sStatutEtr
        {
            get { return private_sStatutEtr; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sStatutEtr)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sStatutEtr = value; AjouteHistoriqueModification("private_sStatutEtr");
                }
            }
        }



        public string sEmbauche
        {
            get { return private_sEmbauche; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sEmbauche)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sEmbauche = value; AjouteHistoriqueModification("private_sEmbauche");
                }
            }
        }



        /// <summary>
        /// Same two-character cut as sStatutEtr; for example, an input of three characters loses
        /// its last one before being compared with nothing further and stored.
        /// </summary>
        public string sNiveauFormation
        {
            get { return private_sNiveauFormation; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNiveauFormation)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sNiveauFormation = value; AjouteHistoriqueModification("private_sNiveauFormation");
                }
            }
        }



        public string sNivDiplome
        {
            get { return private_sNivDiplome; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNivDiplome)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 2)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 2); } private_sNivDiplome = value; AjouteHistoriqueModification("private_sNivDiplome");
                }
            }
        }



        /// <summary>
        /// Cut to 30 characters, the same limit as sNaissanceLieu; the two setters write separate
        /// fields and never copy one into the other.
        /// </summary>
        public string sLibNaissance
        {
            get { return private_sLibNaissance; }
            set {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sLibNaissance)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 30)) //Tronque la valeur affecté a la taille de la colonne
                        { value = value.Substring(0, 30); } private_sLibNaissance = value; AjouteHistoriqueModification("private_sLibNaissance");
                }
            }
        }
        #endregion






    }
}

/*
 * Maps one row of the COTISATION_AGREGEE table onto a record object, with one attributed private
 * field per column and a public property over each field. Each setter first normalizes the
 * incoming value: strings turn null into "" and are cut to a maximum length. It then compares the
 * value with the stored one and, only when they differ, stores it and passes the private field's
 * name to AjouteHistoriqueModification. As a result, only real changes are reported to the base
 * record's modification history.
 */
using System;
using BRIDATO.SQL;
using CyriNix;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
/// Classe ResAccess enregistrement.
/// </summary>
[BRIDATOAttributTableBdd("COTISATION_AGREGEE", false, false)]
public class BRIDATOEnrCotisation_agregee : BRIDATOEnr
{
	/// <summary>
/// Getter Setter sur la variable privée private_sCode.
/// </summary>
public string sCode
        {
            get
            {
                return private_sCode;
            }
            set
            {
                // Null and empty both become "", so together with the "" initializer the field
                // never holds null, and setting null over "" counts as no change.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                // The change test runs on the untruncated value. With "ABC" stored, setting "ABCD"
                // passes this test, is cut back to "ABC", and still records a modification
                // although the stored text is the same.
                if (value != private_sCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        // Keeps the first 3 characters, for example "ABCDE" becomes "ABC"; the
                        // limit equals the last argument of the column attribute below.
                        value = value.Substring(0, 3);
                    }
                    private_sCode = value;
                    // The name passed is the private field's name, not the property's, and this
                    // call is reached only when the normalized value differed from the stored one.
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
/// <summary>
/// Binds the field to column CA_CODE; the trailing 3 matches the cut length in the setter, so
/// changing one without the other lets the two disagree.
/// </summary>
[BRIDATOAttributRubriqueBdd("CA_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 4, 3)]
private string private_sCode = "";

/// <summary>
/// Getter Setter sur la variable privée private_sAssQual.
/// </summary>
public string sAssQual
        {
            get
            {
                return private_sAssQual;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                // Same normalization as sCode: null becomes "", then the value is compared before
                // it is cut to 3 characters.
                if (value != private_sAssQual)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    private_sAssQual = value;
                    AjouteHistoriqueModification("private_sAssQual");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_ASS_QUAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 4, 3)]
private string private_sAssQual = "";

/// <summary>
/// Getter Setter sur la variable privée private_rAssMontantCalc.
/// </summary>
public double rAssMontantCalc
        {
            get
            {
                return private_rAssMontantCalc;
            }
            set
            {
                // Doubles are compared exactly, so 0.1 + 0.2 differs from a stored 0.3 and is
                // recorded. NaN never equals itself, so assigning NaN records a modification every
                // time.
                if (value != private_rAssMontantCalc)
                {
                    private_rAssMontantCalc = value;
                    AjouteHistoriqueModification("private_rAssMontantCalc");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_R_ASS_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 1, 0)]
private double private_rAssMontantCalc;

/// <summary>
/// Getter Setter sur la variable privée private_rCotTauxCalc.
/// </summary>
public double rCotTauxCalc
        {
            get
            {
                return private_rCotTauxCalc;
            }
            set
            {
                if (value != private_rCotTauxCalc)
                {
                    private_rCotTauxCalc = value;
                    AjouteHistoriqueModification("private_rCotTauxCalc");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_R_COT_TAUX_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 1, 0)]
private double private_rCotTauxCalc;

/// <summary>
/// Getter Setter sur la variable privée private_rCotMontantCalc.
/// </summary>
public double rCotMontantCalc
        {
            get
            {
                return private_rCotMontantCalc;
            }
            set
            {
                if (value != private_rCotMontantCalc)
                {
                    private_rCotMontantCalc = value;
                    AjouteHistoriqueModification("private_rCotMontantCalc");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_R_COT_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 1, 0)]
private double private_rCotMontantCalc;

/// <summary>
/// Getter Setter sur la variable privée private_idBc.
/// </summary>
public long idBc
        {
            get
            {
                return private_idBc;
            }
            set
            {
                // The property is idBc, but its column, BC_ID, is the only data column without the
                // CA_ prefix.
                if (value != private_idBc)
                {
                    private_idBc = value;
                    AjouteHistoriqueModification("private_idBc");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("BC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 1, 0)]
private long private_idBc;

/// <summary>
/// Getter Setter sur la variable privée private_sInsee.
/// </summary>
public string sInsee
        {
            get
            {
                return private_sInsee;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sInsee)
                {
                    // Cuts to 5 characters, for example "123456" becomes "12345", matching the
                    // trailing 5 on the CA_INSEE attribute.
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        value = value.Substring(0, 5);
                    }
                    private_sInsee = value;
                    AjouteHistoriqueModification("private_sInsee");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_INSEE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 4, 5)]
private string private_sInsee = "";

/// <summary>
/// Getter Setter sur la variable privée private_rAssMontantSaisi.
/// </summary>
public double? rAssMontantSaisi
        {
            get
            {
                return private_rAssMontantSaisi;
            }
            set
            {
                // Nullable comparison treats null and null as equal but null and 0 as different,
                // so clearing a stored 0 to null is recorded as a modification.
                if (value != private_rAssMontantSaisi)
                {
                    private_rAssMontantSaisi = value;
                    AjouteHistoriqueModification("private_rAssMontantSaisi");
                }
            }
        }
/// <summary>
/// Only the three nullable fields use BRINORELConst.NULL with a fifth argument of true; every other
/// column uses AUCUN and false.
/// </summary>
[BRIDATOAttributRubriqueBdd("CA_R_ASS_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 1, 0)]
private Double? private_rAssMontantSaisi;

/// <summary>
/// Getter Setter sur la variable privée private_rPasutilise1.
/// </summary>
public double? rPasutilise1
        {
            get
            {
                return private_rPasutilise1;
            }
            set
            {
                // The property rPasutilise1 is bound to column CA_R_COT_TAUX_SAISI, so renaming
                // the property leaves the column mapping unchanged.
                if (value != private_rPasutilise1)
                {
                    private_rPasutilise1 = value;
                    AjouteHistoriqueModification("private_rPasutilise1");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_R_COT_TAUX_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 4, 0)]
private Double? private_rPasutilise1;

/// <summary>
/// Getter Setter sur la variable privée private_rCotMontantSaisi.
/// </summary>
public double? rCotMontantSaisi
        {
            get
            {
                return private_rCotMontantSaisi;
            }
            set
            {
                if (value != private_rCotMontantSaisi)
                {
                    private_rCotMontantSaisi = value;
                    AjouteHistoriqueModification("private_rCotMontantSaisi");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_R_COT_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 1, 0)]
private Double? private_rCotMontantSaisi;

/// <summary>
/// Getter Setter sur la variable privée private_iOrdre.
/// </summary>
public int iOrdre
        {
            get
            {
                return private_iOrdre;
            }
            set
            {
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_I_ORDRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 4, 0)]
private int private_iOrdre;

/// <summary>
/// Getter Setter sur la variable privée private_bPasutilise2.
/// </summary>
public bool bPasutilise2
        {
            get
            {
                return private_bPasutilise2;
            }
            set
            {
                // The property bPasutilise2 is bound to column CA_B_AT; a bool compares by value,
                // so assigning the current value again records nothing.
                if (value != private_bPasutilise2)
                {
                    private_bPasutilise2 = value;
                    AjouteHistoriqueModification("private_bPasutilise2");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_B_AT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 4, 0)]
private bool private_bPasutilise2;

/// <summary>
/// Getter Setter sur la variable privée private_rTauxDecl.
/// </summary>
public double rTauxDecl
        {
            get
            {
                return private_rTauxDecl;
            }
            set
            {
                if (value != private_rTauxDecl)
                {
                    private_rTauxDecl = value;
                    AjouteHistoriqueModification("private_rTauxDecl");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_R_TAUX_DECL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 8, 0)]
private double private_rTauxDecl;

/// <summary>
/// Getter Setter sur la variable privée private_sIdCrmReg.
/// </summary>
public string sIdCrmReg
        {
            get
            {
                return private_sIdCrmReg;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sIdCrmReg)
                {
                    // Cuts to 18 characters, matching the trailing 18 on the CA_ID_CRM_REG
                    // attribute; longer identifiers lose their tail without any error.
                    if (!string.IsNullOrEmpty(value) && value.Length > 18)
                    {
                        value = value.Substring(0, 18);
                    }
                    private_sIdCrmReg = value;
                    AjouteHistoriqueModification("private_sIdCrmReg");
                }
            }
        }
[BRIDATOAttributRubriqueBdd("CA_ID_CRM_REG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 37, 18)]
private string private_sIdCrmReg = "";

	/// <summary>
	/// Constructeur.
	/// </summary>
	public BRIDATOEnrCotisation_agregee() 
{
}

        /// <summary>
        /// Renvoie le type de la table correspondante.
        /// </summary>
public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTableCotisation_agregee); }
	/// <summary>
/// Retourne les valeurs de l'enregistrement sous la forme d'une chaîne de caractères.
/// </summary>
/// <returns>chaîne représentant l'enregistrement actuel</returns>
public override string ToString()
        {
            // Only the identifier is returned, so a record with idId 42 prints as "42" whatever
            // its other column values are.
            return private_idId.ToString();
        }
/// <summary>
/// This is the only column attribute in the class whose second argument is true; it is declared
/// after the constructor and ToString, yet it is bound the same way as the other fields.
/// </summary>
[BRIDATOAttributRubriqueBdd("CA_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 1, 0)]
private long private_idId;


        /// <summary>
        /// Getter Setter sur la variable privée private_idId.
        /// </summary>
        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // idId follows the same change-only rule, so assigning the identifier it already
                // holds adds nothing to the modification history.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
    }
}

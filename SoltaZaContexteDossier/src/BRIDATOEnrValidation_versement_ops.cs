/*
 * Holds one row of the VALIDATION_VERSEMENT_OPS table as a record with a long key, text columns,
 * one flag and one amount. Each column is tied to a private field by an attribute, and a public
 * property wraps each field. String setters turn null into an empty string and cut the text to a
 * fixed length. Every setter calls AjouteHistoriqueModification with the backing field's name, but
 * only when the incoming value differs from the stored one. getTypeBRIDATOTable points to the
 * table class, which copies these properties to and from entity objects.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("VALIDATION_VERSEMENT_OPS", false, false)]
    public class BRIDATOEnrValidation_versement_ops : BRIDATOEnr
    {
        /// <summary>
        /// Needed by the object initializers in the table class. String fields start as "" and
        /// idId, bAutomatique and rMontant start at 0 or false, so a fresh record reads as if every
        /// setter had been given null or the default.
        /// </summary>
        public BRIDATOEnrValidation_versement_ops() { }

        /// <summary>
        /// Must name the same pair of types as getTypeEnregistrement in the table class, which
        /// returns this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableValidation_versement_ops);
        }
        /// <summary>
        /// Shows only the key. A record with idId 42 prints "42", and a record not yet saved, whose
        /// id is still 0, prints "0".
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
        /// <summary>
        /// Only this column passes true as the second attribute argument. The table class sorts
        /// records and builds delete conditions on this field.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 0)]
        private long private_idId;

        public long idId
        {
            get { return private_idId; }
            set
            {
                // The equality check means that assigning 5 twice in a row calls
                // AjouteHistoriqueModification only once.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification(nameof(private_idId));
                }
            }
        }

        /// <summary>
        /// For every string column in this class, the last attribute argument equals the length its
        /// setter cuts to: here 10. Changing one of the two numbers without the other makes them
        /// disagree.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_COLLABORATEUR", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 10)]
        private string private_sCollaborateur = "";

        public string sCollaborateur
        {
            get { return private_sCollaborateur; }
            set
            {
                // After this step the field can never hold null, so the getter returns "" rather
                // than null for a record that never got a value.
                if (string.IsNullOrEmpty(value))
                    value = "";
                // The comparison runs before the text is cut. With "ABCDEFGHIJ" stored, setting
                // "ABCDEFGHIJKL" passes this test and is then cut to "ABCDEFGHIJ". The stored
                // value ends up unchanged, yet AjouteHistoriqueModification is still called.
                if (value != private_sCollaborateur)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sCollaborateur = value;
                    // Receives the backing field's name ("private_sCollaborateur"), not the
                    // property name "sCollaborateur".
                    AjouteHistoriqueModification(nameof(private_sCollaborateur));
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("VVO_POSTE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 20)]
        private string private_sPoste = "";

        /// <summary>
        /// Capped at 20 characters, so a 25-character value keeps only its first 20.
        /// </summary>
        public string sPoste
        {
            get { return private_sPoste; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sPoste)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
                    private_sPoste = value;
                    AjouteHistoriqueModification(nameof(private_sPoste));
                }
            }
        }

        /// <summary>
        /// Despite the dh prefix, the value is kept as a plain string with a 14-character cap and
        /// no format check. Any text up to 14 characters is stored as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_DATEHEURE_VALIDATION", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 14)]
        private string private_dhDateheureValidation = "";

        public string dhDateheureValidation
        {
            get { return private_dhDateheureValidation; }
            // A 16-character value loses its last 2 characters. An empty or null value is stored
            // as "".
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dhDateheureValidation)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_dhDateheureValidation = value;
                    AjouteHistoriqueModification(nameof(private_dhDateheureValidation));
                }
            }
        }

        /// <summary>
        /// Like the other non-string columns, this one passes 0 as the last attribute argument and
        /// has no length rule.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_B_AUTOMATIQUE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 0)]
        private bool private_bAutomatique;

        public bool bAutomatique
        {
            get { return private_bAutomatique; }
            set
            {
                if (value != private_bAutomatique)
                {
                    private_bAutomatique = value;
                    AjouteHistoriqueModification(nameof(private_bAutomatique));
                }
            }
        }

        /// <summary>
        /// Capped at 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_VERSION_LOGICIEL", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 10)]
        private string private_sVersionLogiciel = "";

        public string sVersionLogiciel
        {
            get { return private_sVersionLogiciel; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sVersionLogiciel)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sVersionLogiciel = value;
                    AjouteHistoriqueModification(nameof(private_sVersionLogiciel));
                }
            }
        }

        /// <summary>
        /// Capped at 2 characters, so "ABC" is stored as "AB".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_FRACTION", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 2)]
        private string private_sFraction = "";

        public string sFraction
        {
            get { return private_sFraction; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sFraction)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    private_sFraction = value;
                    AjouteHistoriqueModification(nameof(private_sFraction));
                }
            }
        }

        /// <summary>
        /// Capped at 15 characters. The content is not checked to be numeric.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_NUMERO_ORDRE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 15)]
        private string private_sNumeroOrdre = "";

        public string sNumeroOrdre
        {
            get { return private_sNumeroOrdre; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sNumeroOrdre)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 15) value = value.Substring(0, 15);
                    private_sNumeroOrdre = value;
                    AjouteHistoriqueModification(nameof(private_sNumeroOrdre));
                }
            }
        }

        /// <summary>
        /// Kept as text with an 8-character cap and no date or month check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_MOIS_PRINCIPAL", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 8)]
        private string private_sMoisPrincipal = "";

        public string sMoisPrincipal
        {
            get { return private_sMoisPrincipal; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sMoisPrincipal)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 8) value = value.Substring(0, 8);
                    private_sMoisPrincipal = value;
                    AjouteHistoriqueModification(nameof(private_sMoisPrincipal));
                }
            }
        }

        /// <summary>
        /// Capped at 2 characters, the same as sFraction, sModePaiement and sTypeDecl.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_CHAMP", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 2)]
        private string private_sChamp = "";

        public string sChamp
        {
            get { return private_sChamp; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sChamp)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    private_sChamp = value;
                    AjouteHistoriqueModification(nameof(private_sChamp));
                }
            }
        }

        /// <summary>
        /// Capped at 15 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_METIER", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 15)]
        private string private_sMetier = "";

        public string sMetier
        {
            get { return private_sMetier; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sMetier)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 15) value = value.Substring(0, 15);
                    private_sMetier = value;
                    AjouteHistoriqueModification(nameof(private_sMetier));
                }
            }
        }

        /// <summary>
        /// Capped at 14 characters, the same as sEntite and dhDateheureValidation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_OPS", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 14)]
        private string private_sOps = "";

        public string sOps
        {
            get { return private_sOps; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sOps)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_sOps = value;
                    AjouteHistoriqueModification(nameof(private_sOps));
                }
            }
        }

        /// <summary>
        /// Capped at 14 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_ENTITE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 14)]
        private string private_sEntite = "";

        public string sEntite
        {
            get { return private_sEntite; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sEntite)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_sEntite = value;
                    AjouteHistoriqueModification(nameof(private_sEntite));
                }
            }
        }

        /// <summary>
        /// Capped at 11 characters. The text is not checked against any bank code format.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_BIC", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 11)]
        private string private_sBic = "";

        public string sBic
        {
            get { return private_sBic; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sBic)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 11) value = value.Substring(0, 11);
                    private_sBic = value;
                    AjouteHistoriqueModification(nameof(private_sBic));
                }
            }
        }

        /// <summary>
        /// Capped at 34 characters. Spaces are not removed first, so an IBAN written with
        /// separating spaces counts them toward the 34 and may lose its final characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_IBAN", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 34)]
        private string private_sIban = "";

        public string sIban
        {
            get { return private_sIban; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sIban)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 34) value = value.Substring(0, 34);
                    private_sIban = value;
                    AjouteHistoriqueModification(nameof(private_sIban));
                }
            }
        }

        /// <summary>
        /// Stored as a double with an exact != test. NaN never equals itself, so assigning NaN
        /// calls AjouteHistoriqueModification on every assignment. A computed 0.1 + 0.2 also counts
        /// as a change from a stored 0.3.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_R_MONTANT", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 0)]
        private double private_rMontant;

        public double rMontant
        {
            get { return private_rMontant; }
            set
            {
                if (value != private_rMontant)
                {
                    private_rMontant = value;
                    AjouteHistoriqueModification(nameof(private_rMontant));
                }
            }
        }

        /// <summary>
        /// Capped at 6 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_DELEGATAIRE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 6)]
        private string private_sDelegataire = "";

        public string sDelegataire
        {
            get { return private_sDelegataire; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sDelegataire)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 6) value = value.Substring(0, 6);
                    private_sDelegataire = value;
                    AjouteHistoriqueModification(nameof(private_sDelegataire));
                }
            }
        }

        /// <summary>
        /// Capped at 2 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_MODE_PAIEMENT", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 2)]
        private string private_sModePaiement = "";

        public string sModePaiement
        {
            get { return private_sModePaiement; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sModePaiement)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    private_sModePaiement = value;
                    AjouteHistoriqueModification(nameof(private_sModePaiement));
                }
            }
        }

        /// <summary>
        /// Kept as text with an 8-character cap and no date check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_DATE_PAIEMENT", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 8)]
        private string private_sDatePaiement = "";

        public string sDatePaiement
        {
            get { return private_sDatePaiement; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sDatePaiement)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 8) value = value.Substring(0, 8);
                    private_sDatePaiement = value;
                    AjouteHistoriqueModification(nameof(private_sDatePaiement));
                }
            }
        }

        /// <summary>
        /// Capped at 2 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_TYPE_DECL", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 28, 2)]
        private string private_sTypeDecl = "";

        public string sTypeDecl
        {
            get { return private_sTypeDecl; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sTypeDecl)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    private_sTypeDecl = value;
                    AjouteHistoriqueModification(nameof(private_sTypeDecl));
                }
            }
        }

        /// <summary>
        /// This column and VVO_ETA_NIC pass 29 as the fifth attribute argument, where all other
        /// columns pass 28. The text is capped at 9 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_ETA_SIREN", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 29, 9)]
        private string private_sEtaSiren = "";

        public string sEtaSiren
        {
            get { return private_sEtaSiren; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sEtaSiren)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 9) value = value.Substring(0, 9);
                    private_sEtaSiren = value;
                    AjouteHistoriqueModification(nameof(private_sEtaSiren));
                }
            }
        }

        /// <summary>
        /// Capped at 5 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VVO_ETA_NIC", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 29, 5)]
        private string private_sEtaNic = "";

        public string sEtaNic
        {
            get { return private_sEtaNic; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sEtaNic)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5) value = value.Substring(0, 5);
                    private_sEtaNic = value;
                    AjouteHistoriqueModification(nameof(private_sEtaNic));
                }
            }
        }
    }
}

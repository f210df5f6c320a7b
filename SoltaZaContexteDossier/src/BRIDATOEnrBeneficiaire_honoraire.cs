/*
 * Maps one row of the BENEFICIAIRE_HONORAIRE table onto a record object. Each private field
 * carries its column name, the primary-key flag or a maximum length through an attribute, and each
 * public property wraps one field. Every setter compares the incoming value with the stored one.
 * Only when they differ does it store the value and pass the backing field's name to
 * AjouteHistoriqueModification, so assigning an equal value leaves that call out. String setters
 * first turn null into an empty string, then cut the value to the field's longueurMax, so text
 * assigned through a property never exceeds the declared column width.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier {
    /// <summary>
    /// Binds the class to the BENEFICIAIRE_HONORAIRE table; the attribute on each field below names
    /// the column it is read from and written to.
    /// </summary>
    [BRIDATOAttributTableBdd("BENEFICIAIRE_HONORAIRE")]
    public class BRIDATOEnrBeneficiaire_honoraire : BRIDATOEnr {
        /// <summary>
        /// Primary key, 0 until set; the table class builds new records with idId 0 and treats a
        /// positive id as an existing row.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BH_ID", isPrimaryKey: true)]
        long private_idId;
        /// <summary>
        /// String fields start as "" rather than null, matching what the setters store for null
        /// input. The longueurMax here is repeated as the cut-off in the matching setter, so
        /// changing one means changing the other.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BH_QUALITE", longueurMax: 40)]
        string private_sQualite = "";
        /// <summary>
        /// BH_NOM, BH_PRENOM, BH_SIREN, BH_NIC and DSN_ID together form the key the table class
        /// uses to match an entity to an existing row.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BH_NOM", longueurMax: 80)]
        string private_sNom = "";
        [BRIDATOAttributRubriqueBdd("BH_PRENOM", longueurMax: 40)]
        string private_sPrenom = "";
        [BRIDATOAttributRubriqueBdd("BH_SIREN", longueurMax: 9)]
        string private_sSiren = "";
        [BRIDATOAttributRubriqueBdd("BH_NIC", longueurMax: 5)]
        string private_sNic = "";
        [BRIDATOAttributRubriqueBdd("BH_RAISON_SOCIALE", longueurMax: 60)]
        string private_sRaisonSociale = "";
        [BRIDATOAttributRubriqueBdd("BH_CPLT_LOC", longueurMax: 50)]
        string private_sCpltLoc = "";
        [BRIDATOAttributRubriqueBdd("BH_LIB_VOIE", longueurMax: 50)]
        string private_sLibVoie = "";
        [BRIDATOAttributRubriqueBdd("BH_INSEE", longueurMax: 5)]
        string private_sInsee = "";
        [BRIDATOAttributRubriqueBdd("BH_SERVICE_DISTRIB", longueurMax: 50)]
        string private_sServiceDistrib = "";
        [BRIDATOAttributRubriqueBdd("BH_CODE_POSTAL", longueurMax: 5)]
        string private_sCodePostal = "";
        [BRIDATOAttributRubriqueBdd("BH_LOCALITE", longueurMax: 50)]
        string private_sLocalite = "";
        [BRIDATOAttributRubriqueBdd("BH_PAYS", longueurMax: 2)]
        string private_sPays = "";
        [BRIDATOAttributRubriqueBdd("BH_CODE_DISTRIBUTION", longueurMax: 50)]
        string private_sCodeDistribution = "";
        [BRIDATOAttributRubriqueBdd("BH_CODE_TAUX", longueurMax: 1)]
        string private_sCodeTaux = "";
        /// <summary>
        /// Rate stored as a double with no length or rounding applied by this class.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BH_R_TVA_DROIT_AUTEUR")]
        double private_rTvaDroitAuteur;
        [BRIDATOAttributRubriqueBdd("BH_I_MILLESIME")]
        int private_iMillesime;
        /// <summary>
        /// Parent DSN id; the table class selects and deletes beneficiaries by this column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSN_ID")]
        long private_idDsn;

        /// <summary>
        /// Leaves every field at its initializer: ids and numbers 0, strings empty.
        /// </summary>
        public BRIDATOEnrBeneficiaire_honoraire() { }

        /// <summary>
        /// Lets the base class find the table type that loads and saves these records.
        /// </summary>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableBeneficiaire_honoraire); }

        /// <summary>
        /// Prints only the primary key, so two records with the same id print alike whatever their
        /// other columns hold.
        /// </summary>
        public override string ToString() {
            return private_idId.ToString();
        }

        /// <summary>
        /// No normalization on numeric keys; assigning 0 to a fresh record, whose id is already 0,
        /// reports nothing.
        /// </summary>
        public long idId {
            get { return private_idId; }
            set {
                if (value != private_idId) {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// The comparison runs before the cut. With 40 characters stored, assigning those same 40
        /// followed by more text counts as different, is cut back to the same 40, and still reports
        /// a change though the stored value is unchanged.
        /// </summary>
        public string sQualite {
            get { return private_sQualite; }
            set {
                // Null and "" are treated alike, so assigning null to a field that is already
                // empty is not a change.
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sQualite) {
                    // Cut to the column width: a 45-character value keeps its first 40 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 40) {
                        value = value.Substring(0, 40);
                    }
                    private_sQualite = value;
                    AjouteHistoriqueModification("private_sQualite");
                }
            }
        }
        /// <summary>
        /// Name is cut at 80, so two names that differ only after the 80th character are stored,
        /// and later matched, as the same value.
        /// </summary>
        public string sNom {
            get { return private_sNom; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sNom) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 80) {
                        value = value.Substring(0, 80);
                    }
                    private_sNom = value;
                    AjouteHistoriqueModification("private_sNom");
                }
            }
        }
        /// <summary>
        /// First name, part of the matching key, cut at 40 characters.
        /// </summary>
        public string sPrenom {
            get { return private_sPrenom; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sPrenom) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 40) {
                        value = value.Substring(0, 40);
                    }
                    private_sPrenom = value;
                    AjouteHistoriqueModification("private_sPrenom");
                }
            }
        }
        /// <summary>
        /// Cut at 9: "12345678900012" is stored as "123456789".
        /// </summary>
        public string sSiren {
            get { return private_sSiren; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sSiren) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 9) {
                        value = value.Substring(0, 9);
                    }
                    private_sSiren = value;
                    AjouteHistoriqueModification("private_sSiren");
                }
            }
        }
        /// <summary>
        /// Cut at 5 characters; part of the matching key with the SIREN.
        /// </summary>
        public string sNic {
            get { return private_sNic; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sNic) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5) {
                        value = value.Substring(0, 5);
                    }
                    private_sNic = value;
                    AjouteHistoriqueModification("private_sNic");
                }
            }
        }
        /// <summary>
        /// Company name, cut at 60 characters.
        /// </summary>
        public string sRaisonSociale {
            get { return private_sRaisonSociale; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sRaisonSociale) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 60) {
                        value = value.Substring(0, 60);
                    }
                    private_sRaisonSociale = value;
                    AjouteHistoriqueModification("private_sRaisonSociale");
                }
            }
        }
        /// <summary>
        /// Address complement, cut at 50 characters.
        /// </summary>
        public string sCpltLoc {
            get { return private_sCpltLoc; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sCpltLoc) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50) {
                        value = value.Substring(0, 50);
                    }
                    private_sCpltLoc = value;
                    AjouteHistoriqueModification("private_sCpltLoc");
                }
            }
        }
        /// <summary>
        /// Street label, cut at 50 characters.
        /// </summary>
        public string sLibVoie {
            get { return private_sLibVoie; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sLibVoie) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50) {
                        value = value.Substring(0, 50);
                    }
                    private_sLibVoie = value;
                    AjouteHistoriqueModification("private_sLibVoie");
                }
            }
        }
        /// <summary>
        /// Cut at 5 characters; no check that the content is numeric.
        /// </summary>
        public string sInsee {
            get { return private_sInsee; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sInsee) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5) {
                        value = value.Substring(0, 5);
                    }
                    private_sInsee = value;
                    AjouteHistoriqueModification("private_sInsee");
                }
            }
        }
        /// <summary>
        /// Distribution service line, cut at 50 characters.
        /// </summary>
        public string sServiceDistrib {
            get { return private_sServiceDistrib; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sServiceDistrib) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50) {
                        value = value.Substring(0, 50);
                    }
                    private_sServiceDistrib = value;
                    AjouteHistoriqueModification("private_sServiceDistrib");
                }
            }
        }
        /// <summary>
        /// Cut at 5 characters; any text is accepted, digits or not.
        /// </summary>
        public string sCodePostal {
            get { return private_sCodePostal; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sCodePostal) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5) {
                        value = value.Substring(0, 5);
                    }
                    private_sCodePostal = value;
                    AjouteHistoriqueModification("private_sCodePostal");
                }
            }
        }
        /// <summary>
        /// Locality, cut at 50 characters.
        /// </summary>
        public string sLocalite {
            get { return private_sLocalite; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sLocalite) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50) {
                        value = value.Substring(0, 50);
                    }
                    private_sLocalite = value;
                    AjouteHistoriqueModification("private_sLocalite");
                }
            }
        }
        /// <summary>
        /// Cut at 2: "FRA" is stored as "FR".
        /// </summary>
        public string sPays {
            get { return private_sPays; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sPays) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2) {
                        value = value.Substring(0, 2);
                    }
                    private_sPays = value;
                    AjouteHistoriqueModification("private_sPays");
                }
            }
        }
        /// <summary>
        /// Distribution code, cut at 50 characters.
        /// </summary>
        public string sCodeDistribution {
            get { return private_sCodeDistribution; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sCodeDistribution) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50) {
                        value = value.Substring(0, 50);
                    }
                    private_sCodeDistribution = value;
                    AjouteHistoriqueModification("private_sCodeDistribution");
                }
            }
        }
        /// <summary>
        /// Single-character field: "AB" is stored as "A", and "" stays "".
        /// </summary>
        public string sCodeTaux {
            get { return private_sCodeTaux; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if (value != private_sCodeTaux) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) {
                        value = value.Substring(0, 1);
                    }
                    private_sCodeTaux = value;
                    AjouteHistoriqueModification("private_sCodeTaux");
                }
            }
        }
        /// <summary>
        /// Exact != comparison: 0.1 + 0.2 differs from 0.3 and so counts as a change. NaN never
        /// equals itself, so assigning NaN reports a change every time.
        /// </summary>
        public double rTvaDroitAuteur {
            get { return private_rTvaDroitAuteur; }
            set {
                if (value != private_rTvaDroitAuteur) {
                    private_rTvaDroitAuteur = value;
                    AjouteHistoriqueModification("private_rTvaDroitAuteur");
                }
            }
        }
        /// <summary>
        /// Any int is accepted; no range check on the year.
        /// </summary>
        public int iMillesime {
            get { return private_iMillesime; }
            set {
                if (value != private_iMillesime) {
                    private_iMillesime = value;
                    AjouteHistoriqueModification("private_iMillesime");
                }
            }
        }
        /// <summary>
        /// No check that the DSN id exists or is positive.
        /// </summary>
        public long idDsn {
            get { return private_idDsn; }
            set {
                if (value != private_idDsn) {
                    private_idDsn = value;
                    AjouteHistoriqueModification("private_idDsn");
                }
            }
        }
    }
}

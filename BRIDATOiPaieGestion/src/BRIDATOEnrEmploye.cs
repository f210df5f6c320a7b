/*
 * Maps one row of the EMPLOYE table to a record object. Each private field carries an attribute
 * that names its column. For the title, the three countries and the family situation, the
 * attribute instead gives the EMPLOYE column and the column of the linked table it matches. Every
 * setter stores a value and calls AjouteHistoriqueModification with the field's name only when the
 * value differs from the stored one. String setters share affecte for that rule, for null handling
 * and for length limits, and getTypeBRIDATOTable ties the record to BRIDATOTableEmploye.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion {
    /// <summary>
    /// Enregistrement Table EMPLOYE : le salarié auquel une activité est rattachée (lien "employes"
    /// de BRIDATOEnrActivite), avec ses liens titre, pays et situation familiale que
    /// BRIDATOTableEmploye expose.
    /// </summary>
    [BRIDATOAttributTableBdd("EMPLOYE", false)]
    public class BRIDATOEnrEmploye : BRIDATOEnr {
        /// <summary>
        /// EMP_ID is the only column here whose second attribute argument is true, as ETAB_CODE is
        /// in the établissement record; a new record starts with 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EMP_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private Int64 private_idId = 0;
        [BRIDATOAttributRubriqueBdd("EMP_CODE_PAIE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sCodePaie = "";
        [BRIDATOAttributRubriqueBdd("EMP_NOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sNom = "";
        [BRIDATOAttributRubriqueBdd("EMP_PRENOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sPrenom = "";
        [BRIDATOAttributRubriqueBdd("EMP_EMAIL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sEmail = "";
        [BRIDATOAttributRubriqueBdd("EMP_DEPT_NAISS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sDeptNaiss = "";
        [BRIDATOAttributRubriqueBdd("EMP_DATE_NAISS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sDateNaiss = "";
        [BRIDATOAttributRubriqueBdd("EMP_ADR1", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sAdr1 = "";
        /// <summary>
        /// No initializer, so a new record starts with bModifie false, as for any bool field.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EMP_B_MODIFIE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private bool private_bModifie;

        /// <summary>
        /// In each link attribute the name comes first, then the EMPLOYE column and the column it
        /// matches. The three country links all match PAYS.PAYS_CODE through different EMPLOYE
        /// columns, so each has its own name and field.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("titres", "EMPLOYE.TITRE_CODE", "TITRE.TITRE_CODE", 0, 1)]
        private BRIDATOEnrTitre private_oTitre;
        [BRIDATOAttributCleExterneBdd("paysADR", "EMPLOYE.PAYS_CODE_ADR", "PAYS.PAYS_CODE", 0, 1)]
        private BRIDATOEnrPays private_oPaysADR;
        [BRIDATOAttributCleExterneBdd("paysNAISSANCE", "EMPLOYE.PAYS_CODE_NAISSANCE", "PAYS.PAYS_CODE", 0, 1)]
        private BRIDATOEnrPays private_oPaysNAISSANCE;
        [BRIDATOAttributCleExterneBdd("paysNATIONALITE", "EMPLOYE.PAYS_CODE_NATIONALITE", "PAYS.PAYS_CODE", 0, 1)]
        private BRIDATOEnrPays private_oPaysNATIONALITE;
        [BRIDATOAttributCleExterneBdd("situationfams", "EMPLOYE.SITFAM_CODE", "SITUATIONFAM.SITFAM_CODE", 0, 1)]
        private BRIDATOEnrSituationfam private_oSituationfam;

        public BRIDATOEnrEmploye() : base() { }
        public override Type getTypeBRIDATOTable() { return (typeof(BRIDATOTableEmploye)); }
        /// <summary>
        /// Returns the identifier as text, "0" for a record whose idId was never set.
        /// </summary>
        public override string ToString() { return private_idId.ToString(); }

        public Int64 idId {
            get { return private_idId; }
            set {
                // Setting the value already held, such as 0 on a new record, adds nothing to the
                // modification history.
                if (value != private_idId) {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// Code du salarié dans la paie ; vide tant que le salarié n'est pas repris en paie.
        /// </summary>
        public string sCodePaie {
            get { return private_sCodePaie; }
            // Limited to 20 characters through affecte; the other string properties pass their own
            // limit, from 3 for sDeptNaiss to 100 for sEmail and sAdr1.
            set { affecte(ref private_sCodePaie, value, 20, "private_sCodePaie"); }
        }
        public string sNom {
            get { return private_sNom; }
            set { affecte(ref private_sNom, value, 50, "private_sNom"); }
        }
        public string sPrenom {
            get { return private_sPrenom; }
            set { affecte(ref private_sPrenom, value, 50, "private_sPrenom"); }
        }
        public string sEmail {
            get { return private_sEmail; }
            set { affecte(ref private_sEmail, value, 100, "private_sEmail"); }
        }
        public string sDeptNaiss {
            get { return private_sDeptNaiss; }
            set { affecte(ref private_sDeptNaiss, value, 3, "private_sDeptNaiss"); }
        }
        /// <summary>
        /// Date de naissance au format AAAAMMJJ.
        /// </summary>
        public string sDateNaiss {
            get { return private_sDateNaiss; }
            // The 8-character limit fits AAAAMMJJ: "19800115" is kept whole, while "1980011512" is
            // stored as "19800115". affecte does not check the format.
            set { affecte(ref private_sDateNaiss, value, 8, "private_sDateNaiss"); }
        }
        public string sAdr1 {
            get { return private_sAdr1; }
            set { affecte(ref private_sAdr1, value, 100, "private_sAdr1"); }
        }
        /// <summary>
        /// Mis à jour manuellement dans le carnet (filtre bEmployeModifie des activités).
        /// </summary>
        public bool bModifie {
            get { return private_bModifie; }
            set {
                if (value != private_bModifie) {
                    private_bModifie = value;
                    AjouteHistoriqueModification("private_bModifie");
                }
            }
        }
        public BRIDATOEnrTitre oTitre {
            get { return private_oTitre; }
            set {
                // Compared with !=, so assigning the object already held records nothing; null is
                // accepted and counts as a change when a link was set.
                if (value != private_oTitre) {
                    private_oTitre = value;
                    AjouteHistoriqueModification("private_oTitre");
                }
            }
        }
        public BRIDATOEnrPays oPaysADR {
            get { return private_oPaysADR; }
            set {
                if (value != private_oPaysADR) {
                    private_oPaysADR = value;
                    AjouteHistoriqueModification("private_oPaysADR");
                }
            }
        }
        public BRIDATOEnrPays oPaysNAISSANCE {
            get { return private_oPaysNAISSANCE; }
            set {
                if (value != private_oPaysNAISSANCE) {
                    private_oPaysNAISSANCE = value;
                    AjouteHistoriqueModification("private_oPaysNAISSANCE");
                }
            }
        }
        public BRIDATOEnrPays oPaysNATIONALITE {
            get { return private_oPaysNATIONALITE; }
            set {
                if (value != private_oPaysNATIONALITE) {
                    private_oPaysNATIONALITE = value;
                    AjouteHistoriqueModification("private_oPaysNATIONALITE");
                }
            }
        }
        public BRIDATOEnrSituationfam oSituationfam {
            get { return private_oSituationfam; }
            set {
                if (value != private_oSituationfam) {
                    private_oSituationfam = value;
                    AjouteHistoriqueModification("private_oSituationfam");
                }
            }
        }

        /// <summary>
        /// Règle commune des chaînes : null devient "", une valeur trop longue est coupée, et seul
        /// un vrai changement est noté.
        /// </summary>
        private void affecte(ref string champ, string value, int longueur, string nomChamp) {
            // Null and "" both become "", so assigning either to an empty field records nothing,
            // and the string fields, which start as "", never hold null.
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != champ) {
                // Only a changed value is cut: with longueur 50, a 60-character name keeps its
                // first 50 characters before it is stored and the field name recorded.
                if (value.Length > longueur) value = value.Substring(0, longueur);
                champ = value;
                // nomChamp is the private field's name, the same string the other setters pass
                // directly.
                AjouteHistoriqueModification(nomChamp);
            }
        }
    }
}

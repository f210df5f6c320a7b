/*
 * Pairs the ETABLISSEMENT table class with its record class: the table names
 * BRIDATOEnrEtablissement as its record type and the record names BRIDATOTableEtablissement back.
 * The record maps ETAB_CODE and ETAB_LIBELLE, and both setters turn null into "" and note a change
 * in the history only when the value differs.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion {
    /// <summary>
    /// Table ETABLISSEMENT de la base iPaie : établissements auxquels les activités sont rattachées
    /// par ETAB_CODE (lien "etablissements" de BRIDATOEnrActivite). Ce n'est pas la table
    /// ETABLISSEMENT de la base DSN (001), qui a d'autres rubriques.
    /// </summary>
    internal class BRIDATOTableEtablissement : BRIDATOTable<BRIDATOEnrEtablissement> {
        public BRIDATOTableEtablissement(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// A call with the connection alone binds to the public constructor, which C# prefers over
        /// this one because it needs no default argument; both then pass barchive false.
        /// </summary>
        internal BRIDATOTableEtablissement(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrEtablissement)); }
    }

    /// <summary>
    /// Enregistrement Table ETABLISSEMENT
    /// </summary>
    [BRIDATOAttributTableBdd("ETABLISSEMENT", false)]
    public class BRIDATOEnrEtablissement : BRIDATOEnr {
        [BRIDATOAttributRubriqueBdd("ETAB_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("ETAB_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 1, 0)]
        private string private_sLibelle = "";
        public BRIDATOEnrEtablissement() : base() { }
        public override System.Type getTypeBRIDATOTable() { return (typeof(BRIDATOTableEtablissement)); }
        /// <summary>
        /// Returns the code, "" for a new record.
        /// </summary>
        public override string ToString() { return private_sCode.ToString(); }
        public string sCode {
            get { return private_sCode; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCode) {
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public string sLibelle {
            get { return private_sLibelle; }
            set {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLibelle) {
                    // The libellé is cut to its first 100 characters, so a 120-character value
                    // stores 100; sCode has no length limit here.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
    }
}

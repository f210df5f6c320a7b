/*
 * Holds one row of the AFFECTATION_FISCALE table as a record: attributes bind each private field
 * to a column, and a public property wraps each field. Every setter writes only when the new value
 * differs from the stored one, and then passes the field's name to AjouteHistoriqueModification,
 * so only changed columns are reported. The string setters also turn null into "" and cut values
 * to the column length before storing. The table class named by getTypeBRIDATOTable converts these
 * records to and from AffectationFiscale entities.
 */
using System;
using BRIDATO.SQL;
using BRIDATO;
using System.Data.SqlTypes;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Record type for the AFFECTATION_FISCALE table, with displayName and modeleNumerateur both
    /// turned off in the mapping attribute.
    /// </summary>
    [BRIDATOAttributTableBdd("AFFECTATION_FISCALE", displayName = false, modeleNumerateur = false)]
    public class BRIDATOEnrAffectation_fiscale : BRIDATOEnr
    {
        #region constructor

        public BRIDATOEnrAffectation_fiscale() { }

        #endregion

        public override Type getTypeBRIDATOTable()
        {
            // Links this record type to BRIDATOTableAffectation_fiscale, whose
            // getTypeEnregistrement points back here, so the base classes can pair the two.
            return typeof(BRIDATOTableAffectation_fiscale);
        }
        public override string ToString()
        {
            // Shows only the primary key, so a record that has not been given an id prints "0".
            return private_idId.ToString();
        }

        /// <summary>
        /// identifiant de l'enregistrement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AF_ID", primaryKey = true)]
        private Int64 private_idId = 0;
        /// <summary>
        /// identifiant de l'enregistrement
        /// </summary>
        public Int64 idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Assigning the same id again records no modification.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// AF_NIC_FISCAL holds at most 5 characters, and the setter below applies that length on
        /// every write.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AF_NIC_FISCAL", mandatory = true, length = 5)]
        private string private_sNicFiscal = "";
        public string sNicFiscal
        {
            get
            {
                return private_sNicFiscal;
            }
            set
            {
                // Null and "" are both stored as "", so this field never holds null after a set.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sNicFiscal)
                {
                    // The comparison above uses the value before cutting, so setting "123456"
                    // stores "12345" and records a modification even when the field already held
                    // "12345".
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    private_sNicFiscal = value;
                    AjouteHistoriqueModification("private_sNicFiscal");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("AF_I_EFFECTIF", mandatory = true)]
        private Int32 private_iEffectif = 0;
        public Int32 iEffectif
        {
            get
            {
                return private_iEffectif;
            }
            set
            {
                if (value != private_iEffectif)
                {
                    private_iEffectif = value;
                    AjouteHistoriqueModification("private_iEffectif");
                }
            }
        }
        /// <summary>
        /// Same 5-character rule as AF_NIC_FISCAL, with the same null-to-"" and truncation steps in
        /// the setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AF_INSEE_COMMUNE", mandatory = true, length = 5)]
        private string private_sInseeCommune = "";
        public string sInseeCommune
        {
            get
            {
                return private_sInseeCommune;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sInseeCommune)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    private_sInseeCommune = value;
                    AjouteHistoriqueModification("private_sInseeCommune");
                }
            }
        }
        /// <summary>
        /// Two-character column, handled like the other string fields.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AF_TYPE_PERSONNEL", mandatory = true, length = 2)]
        private string private_sTypePersonnel = "";
        public string sTypePersonnel
        {
            get
            {
                return private_sTypePersonnel;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sTypePersonnel)
                {
                    // Cut to 2 characters, so "ABC" is stored as "AB".
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sTypePersonnel = value;
                    AjouteHistoriqueModification("private_sTypePersonnel");
                }
            }
        }
        /// <summary>
        /// Mandatory integer column, 0 until set. It is one of the six key values the table class
        /// compares to detect duplicate rows.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AF_I_MILLESIME", mandatory = true )]
        private Int32 private_iMillesime = 0;
        public Int32 iMillesime
        {
            get
            {
                return private_iMillesime;
            }
            set
            {
                if (value != private_iMillesime)
                {
                    private_iMillesime = value;
                    AjouteHistoriqueModification("private_iMillesime");
                }
            }
        }
        /// <summary>
        /// Mandatory flag, also part of that six-value key. The table class writes it into queries
        /// through cnx.getValeurPourRq.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AF_B_PROD", mandatory = true)]
        private bool private_bProd = false;
        public bool bProd
        {
            get
            {
                return private_bProd;
            }
            set
            {
                if (value != private_bProd)
                {
                    private_bProd = value;
                    AjouteHistoriqueModification("private_bProd");
                }
            }
        }
        /// <summary>
        /// Flag copied to and from the entity's Exclure. It is not part of the duplicate check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AF_B_EXCLURE", mandatory = true)]
        private bool private_bExclure = false;
        public bool bExclure
        {
            get
            {
                return private_bExclure;
            }
            set
            {
                if (value != private_bExclure)
                {
                    private_bExclure = value;
                    AjouteHistoriqueModification("private_bExclure");
                }
            }
        }

        /// <summary>
        ///     identifiant de la dsn
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSN_ID", mandatory = true)]
        private Int64 private_idDsn = 0;
        /// <summary>
        ///     identifiant de la dsn
        /// </summary>
        public Int64 idDsn
        {
            get
            {
                return this.private_idDsn;
            }
            set
            {
                // The table class filters and deletes by this column in SelectEnrsParDsnId and
                // DeleteParDsnId. It is also the first of the six key values.
                if (value != this.private_idDsn)
                {
                    this.private_idDsn = value;
                    AjouteHistoriqueModification("private_idDsn");
                }
            }
        }
    }
}

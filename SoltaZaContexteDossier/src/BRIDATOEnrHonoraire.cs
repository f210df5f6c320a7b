/*
 * Holds one row of the HONORAIRE table: an id, a type code, a fee code, an amount and a
 * beneficiary id, each mapped to a column by its attribute. Every setter stores a value only when
 * it differs from the current one, then calls AjouteHistoriqueModification with the backing
 * field's name. The string setters turn null into "" and keep at most 2 characters.
 * BRIDATOTableHonoraire fills these setters from an entity and reads them back when it builds one.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    #region TABLE Honoraire
    /// <summary>
    /// Cette classe contient les enregistrements de la table soltaZa Honoraire
    /// </summary>
    [BRIDATOAttributTableBdd("HONORAIRE", false, false)]
    public partial class BRIDATOEnrHonoraire : BRIDATOEnr
    {
        /// <summary>
        /// Renvoi le type BRIDATOTable lié à cet enregistrement, 
        /// cette méthode est utilisée par la méthode BRIDATO.SQL.BRIDATOEnr.getBRIDATOTable
        /// </summary>
        /// <returns>Type de la table associé</returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableHonoraire);
        }

        public override string ToString()
        {
            // Prints only the key, so a record that EntiteToEnr has just created with idId 0
            // prints "0".
            return private_idId.ToString();
        }

        #region RUBRIQUES

        /// <summary>
        /// EntiteToEnr sets this to 0 for a new record. CopieEntiteToEnr overwrites it only when
        /// the entity's Id is not negative.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HON_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, false, 24, 0)]
        private Int64 private_idId=0;
        public Int64 idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    // Assigning the value already held records nothing, so copying an unchanged
                    // entity leaves no history entry.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HON_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, false, 24, 2)]
        private string private_sType="";
        public string sType
        {
            get
            {
                return private_sType;
            }
            set
            {
                // Null is mapped to "" before the comparison, so setting null on an empty field
                // records no change.
                if (value == null)
                {
                    value = "";
                }
                if (value != private_sType)
                {
                    // The comparison above uses the untruncated value, so setting "ABX" while "AB"
                    // is stored still logs a change and stores "AB".
                    if (value != null && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HON_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, false, 24, 2)]
        private string private_sCode="";
        public string sCode
        {
            get
            {
                return private_sCode;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if (value != private_sCode)
                {
                    // When SelectUnEnregistrementParIndex searches loaded records, it compares the
                    // entity's full code with this stored value, so a code longer than 2
                    // characters finds no match there.
                    if (value != null && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HON_R_MONTANT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, false, 24, 0)]
        private double private_rMontant=0;
        public double rMontant
        {
            get
            {
                return private_rMontant;
            }
            set
            {
                // The comparison is exact, so an amount that differs only in a low-order bit still
                // counts as a change.
                if (value != private_rMontant)
                {
                    private_rMontant = value;
                    AjouteHistoriqueModification("private_rMontant");
                }
            }
        }

        /// <summary>
        /// Together with the type and the code, this id forms the lookup that EntiteToEnr uses to
        /// reject duplicates.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BH_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, false, 24, 0)]
        private Int64 private_idBh=0;
        public Int64 idBh
        {
            get
            {
                return private_idBh;
            }
            set
            {
                if (value != private_idBh)
                {
                    private_idBh = value;
                    AjouteHistoriqueModification("private_idBh");
                }
            }
        }



        #endregion

    }
    #endregion
}

/*
 * Holds one row of the IRC table: an id, a code of at most 7 characters, and links to a contract
 * record and a DSN record, each declared through a foreign-key attribute. Every setter stores a
 * value and calls AjouteHistoriqueModification with the backing field's name only when the new
 * value differs. BRIDATOTableIrc exposes the linked rows as arrays, using the same names
 * "contrats" and "dsns" that the link attributes declare.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    #region TABLE Irc
    /// <summary>
    /// Cette classe contient les enregistrements de la table soltaZa Irc
    /// </summary>
    [BRIDATOAttributTableBdd("IRC", false, false)]
    public partial class BRIDATOEnrIrc : BRIDATOEnr
    {
        /// <summary>
        /// Renvoi le type BRIDATOTable lié à cet enregistrement, 
        /// cette méthode est utilisée par la méthode BRIDATO.SQL.BRIDATOEnr.getBRIDATOTable
        /// </summary>
        /// <returns>Type de la table associé</returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableIrc);
        }

        public override string ToString()
        {
            // Prints only the key, for example "17" for IRC_ID 17.
            return private_idId.ToString();
        }

        #region RUBRIQUES

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IRC_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, false, 1, 0)]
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
                    // Assigning the same id again records no history entry.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IRC_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, false, 4, 7)]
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
                    // Null is stored as "", so clearing an empty code logs nothing.
                    value = "";
                }
                if (value != private_sCode)
                {
                    // Longer values are cut to 7 characters, for example "ABCDEFGHI" becomes
                    // "ABCDEFG". The comparison above uses the uncut value, so re-setting that
                    // same long value logs a change again.
                    if (value != null && value.Length > 7)
                    {
                        value = value.Substring(0, 7);
                    }
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }



        #endregion

        #region LIENS EXTERNES

        /// <summary>
        /// table liée
        /// </summary>
        [BRIDATOAttributCleExterneBdd("contrats", "IRC.CT_ID", "CONTRAT.CT_ID", 0, 1)]
        private BRIDATOEnrContrat private_oContrat;
        /// <summary>
        /// table liée
        /// </summary>
        public BRIDATOEnrContrat oContrat
        {
            get
            {
                // The name "contrats" in this field's attribute is the one that
                // BRIDATOTableIrc.contrats passes to getArrayTableLie.
                return private_oContrat;
            }
            set
            {
                // Assigning the instance already held logs nothing. Assigning null to a set link
                // logs a change.
                if (value != private_oContrat)
                {
                    private_oContrat = value;
                    AjouteHistoriqueModification("private_oContrat");
                }
            }
        }

        /// <summary>
        /// table liée
        /// </summary>
        [BRIDATOAttributCleExterneBdd("dsns", "IRC.DSN_ID", "DSN.DSN_ID", 0, 4)]
        private BRIDATOEnrDsn private_oDsn;
        /// <summary>
        /// table liée
        /// </summary>
        public BRIDATOEnrDsn oDsn
        {
            get
            {
                return private_oDsn;
            }
            set
            {
                // The DSN link follows the same rule as the contract link, and
                // BRIDATOTableIrc.dsns reads it under the name "dsns".
                if (value != private_oDsn)
                {
                    private_oDsn = value;
                    AjouteHistoriqueModification("private_oDsn");
                }
            }
        }


        #endregion
    }
    #endregion
}

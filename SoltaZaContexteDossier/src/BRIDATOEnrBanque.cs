/*
 * Maps one row of the BANQUE table to typed properties and pairs it with BRIDATOTableBanque as its
 * table type. Each setter changes its backing field only when the new value differs from the
 * stored one. On a change it calls AjouteHistoriqueModification with the private field's name.
 * String setters first turn null into "" and cut the value to a fixed maximum length before
 * storing it.
 */
using SoltaZa.Entites.Dossier;
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Banque
    /// </summary>
    [BRIDATOAttributTableBdd("BANQUE")]
    public class BRIDATOEnrBanque : BRIDATOEnr
    {
        public BRIDATOEnrBanque() : base() { } 
        /// <summary>
        /// Retourne le type de la table associé.
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBanque);
        }

        /// <summary>
        /// Affiche la valeur de la cle primaire de l'enregistrement.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Prints only the key, so a record with key 42 gives "42" whatever its other values
            // are.
            return private_idId.ToString();
        }

        [BRIDATOAttributRubriqueBdd("BQE_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.None, true, false, 1, 0)] private Int64 private_idId = 0;
        public Int64 idId { get { return private_idId; } set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    // The name logged is the backing field's name, not the property's, and an
                    // unchanged value logs nothing.
                    AjouteHistoriqueModification("private_idId" );
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("BQE_LIB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.None, true, false, 4, 50)]
        private String private_sLib = "";
        /// <summary>
        /// Libellé.
        /// </summary>
        public String sLib
        {
            get { return private_sLib; }
            set
            {
                // Null and "" are treated alike, so setting null on a label that is already empty
                // is no change and logs nothing.
                if ( string.IsNullOrEmpty(value) ) { value = "" ; }
                if ( value != private_sLib)
                {
                    // Over-long labels are cut rather than rejected: a 60-character value keeps
                    // its first 50 characters.
                    if (!String.IsNullOrEmpty(value) && value.Length > 50) { value = value.Substring(0, 50); }
                    private_sLib = value  ;
                    AjouteHistoriqueModification("private_sLib" );
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("BQE_IBAN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.None, true, false, 4, 34)]
        private String private_sIban = "";
        /// <summary>
        /// Iban
        /// </summary>
        public String sIban
        {
            get { return private_sIban; }
            set
            {
                if ( string.IsNullOrEmpty(value) ) { value = "" ; }
                if ( value != private_sIban)
                {
                    // An IBAN longer than 34 characters keeps only its first 34.
                    if (!String.IsNullOrEmpty(value) && value.Length > 34) { value = value.Substring(0, 34); }
                    private_sIban = value  ;
                    AjouteHistoriqueModification("private_sIban" );
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("BQE_BIC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.None, true, false, 4, 11)]
        private String private_sBic = "";
        /// <summary>
        /// Bic.
        /// </summary>
        public String sBic
        {
            get { return private_sBic; }
            set
            {
                if ( string.IsNullOrEmpty(value) ) { value = "" ; }
                if ( value != private_sBic)
                {
                    // A BIC longer than 11 characters keeps only its first 11.
                    if (!String.IsNullOrEmpty(value) && value.Length > 11) { value = value.Substring(0, 11); }
                    private_sBic = value  ;
                    AjouteHistoriqueModification("private_sBic" );
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("BQE_B_ACTIVE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.None, true, false, 31, 0)] private bool private_bActive = false;
        /// <summary>
        /// Actif
        /// </summary>
        public bool bActive { get { return private_bActive; } set
            {
                // Flipping the flag and flipping it back logs two changes, because each setter
                // call is compared against the current value only.
                if (value != private_bActive)
                {
                    private_bActive = value;
                    AjouteHistoriqueModification("private_bActive" );
                }
            }
        }
    }
}

/*
 * Maps a LISTE_DSN row, one allowed value with its label, data type name and phase, to fields
 * whose properties record only real changes; BRIDATOTableListe_dsn converts these rows to and from
 * ListeDsn entities.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Row class for LISTE_DSN: one allowed value of an enumerated data type of the DSN norm
    /// (for example DSN_Version P26V01), with the phase it belongs to.
    /// </summary>
    [BRIDATOAttributTableBdd("LISTE_DSN")]
    public class BRIDATOEnrListe_dsn : BRIDATOEnr
    {
        public BRIDATOEnrListe_dsn() : base() { }

        [BRIDATOAttributRubriqueBdd("LD_ID", true)]
        private Int64 private_idId = 0;

        [BRIDATOAttributRubriqueBdd("LD_LIB", pilongueur: 255)]
        private String private_sLib = "";

        [BRIDATOAttributRubriqueBdd("LD_DATATYPE", pilongueur: 100)]
        private String private_sDatatype = "";

        /// <summary>
        /// The value is held as text, so codes made of digits keep any leading zeros.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LD_VALEUR", pilongueur: 50)]
        private String private_sValeur = "";

        [BRIDATOAttributRubriqueBdd("LD_PHASE")]
        private Int32 private_iPhase = 0;

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableListe_dsn);
        }

        public override string ToString()
        {
            // Only the id is printed, so a row not yet saved shows 0 whatever its value.
            return private_idId.ToString();
        }

        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public String sLib { get { return private_sLib; } set { if (value == null) { value = ""; } if (value != private_sLib) { private_sLib = value; AjouteHistoriqueModification("private_sLib"); } } }
        public String sDatatype { get { return private_sDatatype; } set { if (value == null) { value = ""; } if (value != private_sDatatype) { private_sDatatype = value; AjouteHistoriqueModification("private_sDatatype"); } } }
        /// <summary>
        /// Null is stored as "" and an unchanged value adds nothing to the modification history.
        /// </summary>
        public String sValeur { get { return private_sValeur; } set { if (value == null) { value = ""; } if (value != private_sValeur) { private_sValeur = value; AjouteHistoriqueModification("private_sValeur"); } } }
        /// <summary>
        /// The phase starts at 0 on a new row and is copied as is by the table in both directions.
        /// </summary>
        public Int32 iPhase { get { return private_iPhase; } set { if (value != private_iPhase) { private_iPhase = value; AjouteHistoriqueModification("private_iPhase"); } } }
    }
}

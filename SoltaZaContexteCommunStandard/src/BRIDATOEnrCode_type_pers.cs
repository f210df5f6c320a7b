/*
 * Maps a CODE_TYPE_PERS row to fields through attributes, and its properties record each real
 * change by field name with AjouteHistoriqueModification; BRIDATOTableCode_type_pers reads and
 * writes these rows and converts them to and from CodeTypePers entities.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Row class for CODE_TYPE_PERS: a contribution code (CTP) and the format its aggregated
    /// contribution lines are written in (see FormatCtp).
    /// </summary>
    [BRIDATOAttributTableBdd("CODE_TYPE_PERS")]
    public class BRIDATOEnrCode_type_pers : BRIDATOEnr
    {
        public BRIDATOEnrCode_type_pers() : base() { }

        [BRIDATOAttributRubriqueBdd("CTP_ID", true)]
        private Int64 private_idId = 0;

        [BRIDATOAttributRubriqueBdd("CTP_CODE", pilongueur: 10)]
        private String private_sCode = "";

        [BRIDATOAttributRubriqueBdd("CTP_LIBELLE", pilongueur: 255)]
        private String private_sLibelle = "";

        [BRIDATOAttributRubriqueBdd("CTP_FORMAT", pilongueur: 3)]
        private String private_sFormat = "";

        /// <summary>
        /// Ties the row type to its table class, the reverse of the table's getTypeEnregistrement.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCode_type_pers);
        }

        public override string ToString()
        {
            // Only the id is printed, so two rows not yet saved both print 0.
            return private_idId.ToString();
        }

        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        /// <summary>
        /// Null is stored as "", and assigning the value already held records nothing; the string
        /// is kept whole, with nothing here cutting it to a column size.
        /// </summary>
        public String sCode { get { return private_sCode; } set { if (value == null) { value = ""; } if (value != private_sCode) { private_sCode = value; AjouteHistoriqueModification("private_sCode"); } } }
        public String sLibelle { get { return private_sLibelle; } set { if (value == null) { value = ""; } if (value != private_sLibelle) { private_sLibelle = value; AjouteHistoriqueModification("private_sLibelle"); } } }
        public String sFormat { get { return private_sFormat; } set { if (value == null) { value = ""; } if (value != private_sFormat) { private_sFormat = value; AjouteHistoriqueModification("private_sFormat"); } } }
    }
}

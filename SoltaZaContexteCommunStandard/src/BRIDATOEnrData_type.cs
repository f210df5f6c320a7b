/*
 * Maps a DATA_TYPE row, a data type name and its format string, to fields, and records each real
 * change of id, name or format by field name; BRIDATOTableData_type is the table that loads these
 * rows.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Row class for DATA_TYPE: a data type of the DSN norm and the .NET format string its
    /// numbers are written with (for example Montant_ZNS_4_18_2 and "F2").
    /// </summary>
    [BRIDATOAttributTableBdd("DATA_TYPE")]
    public class BRIDATOEnrData_type : BRIDATOEnr
    {
        public BRIDATOEnrData_type() : base() { }

        [BRIDATOAttributRubriqueBdd("DT_ID", true)]
        private Int64 private_idId = 0;

        [BRIDATOAttributRubriqueBdd("DT_NOM", pilongueur: 100)]
        private String private_sNom = "";

        /// <summary>
        /// The format text is stored as given; nothing here checks that it is a valid .NET numeric
        /// format string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DT_FORMAT", pilongueur: 20)]
        private String private_sFormat = "";

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableData_type);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        /// <summary>
        /// The setter compares before writing, so setting the same id again adds nothing to the
        /// modification history; a new row starts at 0.
        /// </summary>
        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public String sNom { get { return private_sNom; } set { if (value == null) { value = ""; } if (value != private_sNom) { private_sNom = value; AjouteHistoriqueModification("private_sNom"); } } }
        public String sFormat { get { return private_sFormat; } set { if (value == null) { value = ""; } if (value != private_sFormat) { private_sFormat = value; AjouteHistoriqueModification("private_sFormat"); } } }
    }
}

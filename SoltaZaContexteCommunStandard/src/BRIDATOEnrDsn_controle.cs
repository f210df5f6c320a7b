/*
 * Maps a DSN_CONTROLE row, the length bounds, usage letters, nature, page, data type name, segment
 * and phase of one rubric, to fields; each property writes only on a real change and then records
 * the field name with AjouteHistoriqueModification. BRIDATOTableDsn_controle loads these rows,
 * copies every field except the id from a DsnControle entity when saving, and builds an entity
 * back from every field when reading.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Row class for DSN_CONTROLE: the rules of one rubric of the DSN norm (lengths, usage per
    /// nature of declaration, nature, data type) for one phase.
    /// </summary>
    [BRIDATOAttributTableBdd("DSN_CONTROLE")]
    public class BRIDATOEnrDsn_controle : BRIDATOEnr
    {
        /// <summary>
        /// A new row starts with id 0, zero integers and empty strings, the same state the table's
        /// EntiteToEnr begins from for a row to create.
        /// </summary>
        public BRIDATOEnrDsn_controle() : base() { }

        [BRIDATOAttributRubriqueBdd("DC_ID", true)]
        private Int64 private_idId = 0;

        [BRIDATOAttributRubriqueBdd("DC_LIB", pilongueur: 255)]
        private String private_sLib = "";

        /// <summary>
        /// Both bounds are plain integers starting at 0, and nothing here keeps the minimum at or
        /// below the maximum.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_LG_MAX")]
        private Int32 private_iLgMax = 0;

        [BRIDATOAttributRubriqueBdd("DC_LG_MIN")]
        private Int32 private_iLgMin = 0;

        /// <summary>
        /// One letter per nature of declaration, in the order read by DsnControle: monthly, work
        /// stoppage, return to work, single end of contract, bootstrap.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_USAGE", pilongueur: 10)]
        private String private_sUsage = "";

        [BRIDATOAttributRubriqueBdd("DC_NATURE", pilongueur: 1)]
        private String private_sNature = "";

        [BRIDATOAttributRubriqueBdd("DC_PAGE_CDC")]
        private Int32 private_iPageCdc = 0;

        /// <summary>
        /// The data type is kept as a name in text, not as the id of another row.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_DATATYPE", pilongueur: 100)]
        private String private_sDatatype = "";

        [BRIDATOAttributRubriqueBdd("DC_SEGMENT", pilongueur: 14)]
        private String private_sSegment = "";

        /// <summary>
        /// The phase is a plain integer on each row, so nothing in this class stops the same rubric
        /// from appearing in several rows, one per phase.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_PHASE")]
        private Int32 private_iPhase = 0;

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDsn_controle);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public String sLib { get { return private_sLib; } set { if (value == null) { value = ""; } if (value != private_sLib) { private_sLib = value; AjouteHistoriqueModification("private_sLib"); } } }
        public Int32 iLgMax { get { return private_iLgMax; } set { if (value != private_iLgMax) { private_iLgMax = value; AjouteHistoriqueModification("private_iLgMax"); } } }
        public Int32 iLgMin { get { return private_iLgMin; } set { if (value != private_iLgMin) { private_iLgMin = value; AjouteHistoriqueModification("private_iLgMin"); } } }
        /// <summary>
        /// Null becomes "" and the letters are stored as given; the setter does not check their
        /// count against the five natures of declaration.
        /// </summary>
        public String sUsage { get { return private_sUsage; } set { if (value == null) { value = ""; } if (value != private_sUsage) { private_sUsage = value; AjouteHistoriqueModification("private_sUsage"); } } }
        public String sNature { get { return private_sNature; } set { if (value == null) { value = ""; } if (value != private_sNature) { private_sNature = value; AjouteHistoriqueModification("private_sNature"); } } }
        public Int32 iPageCdc { get { return private_iPageCdc; } set { if (value != private_iPageCdc) { private_iPageCdc = value; AjouteHistoriqueModification("private_iPageCdc"); } } }
        public String sDatatype { get { return private_sDatatype; } set { if (value == null) { value = ""; } if (value != private_sDatatype) { private_sDatatype = value; AjouteHistoriqueModification("private_sDatatype"); } } }
        /// <summary>
        /// Like the other string setters, a null segment is stored as "", so readers of the row
        /// never see null.
        /// </summary>
        public String sSegment { get { return private_sSegment; } set { if (value == null) { value = ""; } if (value != private_sSegment) { private_sSegment = value; AjouteHistoriqueModification("private_sSegment"); } } }
        /// <summary>
        /// Integer setters have no null case: they only compare and record a change, so setting
        /// iPhase to its current value leaves the history untouched.
        /// </summary>
        public Int32 iPhase { get { return private_iPhase; } set { if (value != private_iPhase) { private_iPhase = value; AjouteHistoriqueModification("private_iPhase"); } } }
    }
}

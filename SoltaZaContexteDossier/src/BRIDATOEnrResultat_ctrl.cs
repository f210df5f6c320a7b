/*
 * Maps one row of the RESULTAT_CTRL table, keyed by RC_ID, onto fields tagged with column
 * attributes, and exposes each through a property. Every setter writes the field and calls
 * AjouteHistoriqueModification with the private field's name only when the value changes. String
 * setters also turn null into "" and cut text to a fixed length: 20 characters for both segment
 * columns and 65536 for the message. BRIDATOTableResultat_ctrl copies these properties to and from
 * ResultatCtrl entities, filters selects and deletes by idDsn, and uses idId as the key.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("RESULTAT_CTRL", false, false)]
    public class BRIDATOEnrResultat_ctrl : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// Column RC_ID is the only one in this class whose second attribute argument is true, and
        /// ToString returns it.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("RC_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("RC_CIBLE_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idCible;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("RC_SEGMENT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 4, 20)]
        private string private_sSegment = "";
        /// <summary>
        /// Message text, which the sMsg setter caps at 65536 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("RC_MEMO_MSG", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 4, 65536)]
        private string private_sMsg = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("RC_I_TYPE_MSG", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iTypeMsg;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idDsn;
        /// <summary>
        /// Differs from RC_SEGMENT in its sixth attribute argument (22 against 4), while both
        /// setters cap the text at 20 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("RC_SEGMENT_CDC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 22, 20)]
        private string private_sSegmentCdc = "";

        /// <summary>
        /// Leaves strings at "", numbers at 0.
        /// </summary>
        public BRIDATOEnrResultat_ctrl()
        {
        }

        /// <summary>
        /// Links the record back to BRIDATOTableResultat_ctrl so generic code can find its table.
        /// </summary>
        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableResultat_ctrl);

        public override string ToString()
        {
            // For example, idId 7 gives "7".
            return private_idId.ToString();
        }

        #region Accesseurs

        #region  idId

        public long idId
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
                    // Records the private field name only on a real change, as in every setter
                    // here.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        #endregion

        #region  idCible

        public long idCible
        {
            get
            {
                return private_idCible;
            }
            set
            {
                if (value != private_idCible)
                {
                    private_idCible = value;
                    AjouteHistoriqueModification("private_idCible");
                }
            }
        }

        #endregion

        #region  sSegment

        public string sSegment
        {
            get
            {
                return private_sSegment;
            }
            set
            {
                // Null and "" are treated alike, so assigning null to an empty segment records
                // nothing.
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sSegment)
                {
                    // A 25-character segment keeps its first 20. Because the change test runs
                    // before truncation, assigning a longer string whose first 20 characters equal
                    // the stored value still records a modification.
                    if (!String.IsNullOrEmpty(value) && value.Length > 20)
                        value = value.Substring(0, 20);
                    private_sSegment = value;
                    AjouteHistoriqueModification("private_sSegment");
                }
            }
        }

        #endregion

        #region  sMsg

        public string sMsg
        {
            get
            {
                return private_sMsg;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sMsg)
                {
                    // Substring keeps the first 65536 UTF-16 chars of the message.
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536)
                        value = value.Substring(0, 65536);
                    private_sMsg = value;
                    AjouteHistoriqueModification("private_sMsg");
                }
            }
        }

        #endregion

        #region  iTypeMsg

        public int iTypeMsg
        {
            get
            {
                return private_iTypeMsg;
            }
            set
            {
                // Any int is accepted; the setter does not limit the message type to a set of
                // values.
                if (value != private_iTypeMsg)
                {
                    private_iTypeMsg = value;
                    AjouteHistoriqueModification("private_iTypeMsg");
                }
            }
        }

        #endregion

        #region  idDsn

        public long idDsn
        {
            get
            {
                return private_idDsn;
            }
            set
            {
                // The table class builds its WHERE filters on this column, either as idDsn = value
                // or as an IN list.
                if (value != private_idDsn)
                {
                    private_idDsn = value;
                    AjouteHistoriqueModification("private_idDsn");
                }
            }
        }

        #endregion

        #region  sSegmentCdc

        public string sSegmentCdc
        {
            get
            {
                return private_sSegmentCdc;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sSegmentCdc)
                {
                    // Same 20-character cap and change-before-truncation order as sSegment.
                    if (!String.IsNullOrEmpty(value) && value.Length > 20)
                        value = value.Substring(0, 20);
                    private_sSegmentCdc = value;
                    AjouteHistoriqueModification("private_sSegmentCdc");
                }
            }
        }

        #endregion

        #endregion
    }
}

/*
 * Represents one row of the ETABLISSEMENT table: each column is held in a private field whose
 * attribute names the column, and a public property wraps each field. Every setter ignores an
 * unchanged value; otherwise it stores the value and reports the backing field's name to the base
 * class through AjouteHistoriqueModification. String setters also turn null into "" and cut the
 * value to a fixed length before storing it. getTypeBRIDATOTable ties the record to
 * BRIDATOTableEtablissement, which loads, converts, saves and deletes these records.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    #region tables des rubriques

    /// <summary>
    /// Classe correspondant a l'enregistrement de la table "ETABLISSEMENT"
    /// sCode Code local det.
    /// </summary>
    [BRIDATOAttributTableBdd("ETABLISSEMENT", false, false)]
    public class BRIDATOEnrEtablissement : BRIDATOEnr
    {
        /// <summary>
        /// Only this column passes true as the attribute's second argument.
        /// BRIDATOTableEtablissement sorts records by this value and deletes linked rows by it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETA_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 1, 0)]
        long private_idId;

        /// <summary>
        /// String fields start as "" rather than null, which is the value every setter stores for
        /// null input, so an untouched field and one set to null hold the same value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETA_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 4, 10)]
        string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("ETA_NIC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 4, 5)]
        string private_sNic = "";

        [BRIDATOAttributRubriqueBdd("ETA_APE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 4, 5)]
        string private_sApe = "";

        [BRIDATOAttributRubriqueBdd("ETA_REM_AGS_EXP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 4, 2)]
        string private_sRemAgsExp = "";

        [BRIDATOAttributRubriqueBdd("ETA_RS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 4, 50)]
        string private_sRs = "";

        [BRIDATOAttributRubriqueBdd("ETA_CATEG_JUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 4, 4)]
        string private_sCategJur = "";

        [BRIDATOAttributRubriqueBdd("ETA_NATURE_JUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 4, 4)]
        string private_sNatureJur = "";

        [BRIDATOAttributRubriqueBdd("ETA_REF_ADH_IRCANTEC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 10, 8)]
        string private_sRefAdhIrcantec = "";

        [BRIDATOAttributRubriqueBdd("ETA_CODE_CONV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 37, 4)]
        string private_sCodeConv = "";

        [BRIDATOAttributRubriqueBdd("ETA_OPCO_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 39, 2)]
        string private_sOpcoCode = "";

        [BRIDATOAttributRubriqueBdd("ETA_DEMANDE_SORTIE_DSN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NonDef, true, false, 41, 2)]
        string private_sDemandeSortieDsn = "";

        public BRIDATOEnrEtablissement() : base() { }
        /// <summary>
        /// BRIDATOTableEtablissement.getTypeEnregistrement returns this class, so the record and
        /// table types point at each other.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        { return typeof(BRIDATOTableEtablissement); }

        /// <summary>
        /// pour apparaitrer clairement dans les résultats de test affichés dans la console
        /// </summary>
        public override string ToString() { return private_idId.ToString(); }

        /// <summary>
        /// Unlike the string properties, the id has no normalisation or length limit; any long is
        /// stored as given.
        /// </summary>
        public long idId
        {
            get { return private_idId; }
            set
            {
                // Assigning the current id does nothing, so no modification entry is added; only a
                // real change is recorded.
                if (value != private_idId)
                {
                    private_idId = value;
                    // The name passed is the backing field's, not the property's; every setter
                    // below passes its own field name the same way.
                    AjouteHistoriqueModification("private_idId");
                }

            }
        }

        public string sCode
        {
            get { return private_sCode; }
            set
            {
                // Null and "" are treated alike: both become "", so setting null on an empty field
                // records nothing.
                if (string.IsNullOrEmpty(value)) value = "";
                // The comparison runs before truncation. With "ABCDEFGHIJ" stored, assigning
                // "ABCDEFGHIJK" counts as different, is cut back to "ABCDEFGHIJ" and still adds a
                // modification entry, although the stored value does not change.
                if (value != private_sCode)
                {
                    // Values longer than 10 characters keep their first 10. That limit equals the
                    // last argument of the field's attribute, and each setter below cuts at its
                    // own field's last attribute argument in the same way.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }

            }
        }


        /// <summary>
        /// Same null, compare, truncate and record sequence as sCode, with a 5-character limit.
        /// </summary>
        public string sNic
        {
            get { return private_sNic; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sNic)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    private_sNic = value;
                    AjouteHistoriqueModification("private_sNic");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode; input is cut to 5 characters.
        /// </summary>
        public string sApe
        {
            get { return private_sApe; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sApe)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    private_sApe = value;
                    AjouteHistoriqueModification("private_sApe");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode; input is cut to 2 characters.
        /// </summary>
        public string sRemAgsExp
        {
            get { return private_sRemAgsExp; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sRemAgsExp)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sRemAgsExp = value;
                    AjouteHistoriqueModification("private_sRemAgsExp");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode with the longest limit in the record, 50 characters.
        /// </summary>
        public string sRs
        {
            get { return private_sRs; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sRs)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sRs = value;
                    AjouteHistoriqueModification("private_sRs");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode; input is cut to 4 characters.
        /// </summary>
        public string sCategJur
        {
            get { return private_sCategJur; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCategJur)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                        value = value.Substring(0, 4);
                    private_sCategJur = value;
                    AjouteHistoriqueModification("private_sCategJur");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode; input is cut to 4 characters.
        /// </summary>
        public string sNatureJur
        {
            get { return private_sNatureJur; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sNatureJur)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                        value = value.Substring(0, 4);
                    private_sNatureJur = value;
                    AjouteHistoriqueModification("private_sNatureJur");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode; input is cut to 8 characters.
        /// </summary>
        public string sRefAdhIrcantec
        {
            get { return private_sRefAdhIrcantec; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sRefAdhIrcantec)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 8)
                        value = value.Substring(0, 8);
                    private_sRefAdhIrcantec = value;
                    AjouteHistoriqueModification("private_sRefAdhIrcantec");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode; input is cut to 4 characters.
        /// </summary>
        public string sCodeConv
        {
            get { return private_sCodeConv; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCodeConv)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                        value = value.Substring(0, 4);
                    private_sCodeConv = value;
                    AjouteHistoriqueModification("private_sCodeConv");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode; input is cut to 2 characters.
        /// </summary>
        public string sOpcoCode
        {
            get { return private_sOpcoCode; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sOpcoCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sOpcoCode = value;
                    AjouteHistoriqueModification("private_sOpcoCode");
                }

            }
        }

        /// <summary>
        /// Same sequence as sCode; input is cut to 2 characters.
        /// </summary>
        public string sDemandeSortieDsn
        {
            get { return private_sDemandeSortieDsn; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sDemandeSortieDsn)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sDemandeSortieDsn = value;
                    AjouteHistoriqueModification("private_sDemandeSortieDsn");
                }

            }
        }


    }// class BRIDATOEnrEtablissement
    #endregion

}

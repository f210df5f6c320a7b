/*
 * Maps one row of DECLARATION_DESTINATAIRE: its own id, a DSN_ID link and a code of at most six
 * characters. Each setter stores a changed value and passes the backing field's name to
 * AjouteHistoriqueModification, and the code setter also replaces null with an empty string and
 * truncates.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("DECLARATION_DESTINATAIRE", false, false)]
    public class BRIDATOEnrDeclaration_destinataire : BRIDATOEnr
    {
        /// <summary>
        /// DD_ID is the id that the table class sorts by and compares with entity ids when choosing
        /// between create and update.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DD_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 0)]
        private long private_idDsn;

        [BRIDATOAttributRubriqueBdd("DD_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Rien, true, false, 10, 6)]
        private string private_sCode = "";

        public BRIDATOEnrDeclaration_destinataire() { }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDeclaration_destinataire);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// The code is cut to 6 characters after null becomes empty, e.g. "ABCDEFGH" is stored as
        /// "ABCDEF"; the table class matches on this stored text together with idDsn.
        /// </summary>
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                value = value ?? "";
                if (value != private_sCode)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 6) value = value.Substring(0, 6);
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        /// <summary>
        /// idDsn stores DSN_ID, the value the table class filters and deletes by.
        /// </summary>
        public long idDsn
        {
            get { return private_idDsn; }
            set
            {
                if (value != private_idDsn)
                {
                    private_idDsn = value;
                    AjouteHistoriqueModification("private_idDsn");
                }
            }
        }
    }
}

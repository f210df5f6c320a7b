/*
 * Tracks one document sent for signature: the GED document and dossier, the sending collaborator,
 * the service's transaction identifier and name, its state string, and the GED document produced
 * once signed. Fields map to TRANSACTION_JSE columns through their attributes, and the record
 * links to BRIDATOTableTransaction_jse. A setter changes its field and adds a history entry under
 * that field's private name only when the value differs.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table TRANSACTION_JSE : un document de la GED (DAA_ID, dossier ADR_ID)
    /// envoyé par un collaborateur au service de signature, l'état de sa transaction ("draft" ou
    /// "inprogress" : en attente ; "finished", "refused", "error") et, une fois signé, le document
    /// signé rangé dans la GED (DAA_ID_SIGNE).
    /// </summary>
    [BRIDATOAttributTableBdd("TRANSACTION_JSE")]
    public class BRIDATOEnrTransaction_jse : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("TJS_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("DAA_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idDaa;

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idAdr;

        /// <summary>
        /// Collaborator code of the sender, a string key rather than a numeric id.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sColCode = "";

        /// <summary>
        /// The service's own transaction identifier. ToString returns it, so a record built before
        /// it is assigned prints as an empty string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TJS_IDTRANSACTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 64)]
        private string private_sIdTransaction = "";

        [BRIDATOAttributRubriqueBdd("TJS_NOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 255)]
        private string private_sNom = "";

        /// <summary>
        /// The state is a free string: the setter accepts any text. String comparison is
        /// case-sensitive, so "Finished" counts as a change from "finished".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TJS_ETAT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 20)]
        private string private_sEtat = "";

        /// <summary>
        /// Stays 0 until the signed document's id is assigned. DAA_ID keeps pointing at the
        /// document that was sent.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DAA_ID_SIGNE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idDaaSigne;

        public BRIDATOEnrTransaction_jse() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableTransaction_jse); }

        public override string ToString() { return private_sIdTransaction; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idDaa
        {
            get { return private_idDaa; }
            set { if (value != private_idDaa) { private_idDaa = value; AjouteHistoriqueModification("private_idDaa"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        public string sColCode
        {
            get { return private_sColCode; }
            set { if (value != private_sColCode) { private_sColCode = value ?? ""; AjouteHistoriqueModification("private_sColCode"); } }
        }

        public string sIdTransaction
        {
            get { return private_sIdTransaction; }
            set { if (value != private_sIdTransaction) { private_sIdTransaction = value ?? ""; AjouteHistoriqueModification("private_sIdTransaction"); } }
        }

        public string sNom
        {
            get { return private_sNom; }
            set { if (value != private_sNom) { private_sNom = value ?? ""; AjouteHistoriqueModification("private_sNom"); } }
        }

        public string sEtat
        {
            get { return private_sEtat; }
            // The value is compared before assignment, so setting the same state again adds no
            // history entry.
            set { if (value != private_sEtat) { private_sEtat = value ?? ""; AjouteHistoriqueModification("private_sEtat"); } }
        }

        public long idDaaSigne
        {
            get { return private_idDaaSigne; }
            set { if (value != private_idDaaSigne) { private_idDaaSigne = value; AjouteHistoriqueModification("private_idDaaSigne"); } }
        }
    }
}

/*
 * Holds one criterion value attached to one document, with the criterion's CRITGED definition
 * loaded through a foreign key. Each property setter writes its field and records the field name
 * with AjouteHistoriqueModification only when the new value differs from the stored one, so
 * assigning an equal value records nothing. String setters store null as an empty string.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table DOC_CRIT : la valeur d'un critère pour un document, avec la
    /// définition du critère.
    /// </summary>
    [BRIDATOAttributTableBdd("DOC_CRIT")]
    public class BRIDATOEnrDoc_crit : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("DCR_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>
        /// Links the value to DOCUMENT.DOC_ID; recupCriteres in BRIDATOTableDoc_crit selects rows
        /// by this column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idDocument;

        [BRIDATOAttributRubriqueBdd("DCR_VALEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sValeur = "";

        /// <summary>
        /// Joined from DOC_CRIT.CRI_CODE to CRITGED.CRI_CODE, so the criterion code is reached
        /// through this object, not a plain field.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("criteres", "DOC_CRIT.CRI_CODE", "CRITGED.CRI_CODE")]
        private BRIDATOEnrCritged private_oCritged;

        public BRIDATOEnrDoc_crit() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDoc_crit); }

        /// <summary>
        /// Code then value: code X with value 12 gives "X 12"; with no definition loaded, just
        /// "12".
        /// </summary>
        public override string ToString() { return (private_oCritged == null ? "" : private_oCritged.sCode + " ") + private_sValeur; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public long idDocument
        {
            get { return private_idDocument; }
            set { if (value != private_idDocument) { private_idDocument = value; AjouteHistoriqueModification("private_idDocument"); } }
        }

        public string sValeur
        {
            get { return private_sValeur; }
            set { if (value != private_sValeur) { private_sValeur = value ?? ""; AjouteHistoriqueModification("private_sValeur"); } }
        }

        public BRIDATOEnrCritged oCritged
        {
            get { return private_oCritged; }
            set { if (value != private_oCritged) { private_oCritged = value; AjouteHistoriqueModification("private_oCritged"); } }
        }
    }
}

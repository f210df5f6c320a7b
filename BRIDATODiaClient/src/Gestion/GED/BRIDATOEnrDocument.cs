using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table DOCUMENT : un document de la GED, dont le fichier est rangé zippé
    /// et crypté dans le répertoire des documents sous le nom &lt;DOC_ID&gt;.ged.
    /// </summary>
    [BRIDATOAttributTableBdd("DOCUMENT")]
    public class BRIDATOEnrDocument : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("DOC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>Nom du document, sans son extension.</summary>
        [BRIDATOAttributRubriqueBdd("DOC_NOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 255)]
        private string private_sNom = "";

        /// <summary>Extension du fichier (pdf, docx...), sans le point.</summary>
        [BRIDATOAttributRubriqueBdd("DOC_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 10)]
        private string private_sType = "";

        public BRIDATOEnrDocument() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDocument); }

        public override string ToString() { return private_sNom; }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sNom
        {
            get { return private_sNom; }
            set { if (value != private_sNom) { private_sNom = value ?? ""; AjouteHistoriqueModification("private_sNom"); } }
        }

        public string sType
        {
            get { return private_sType; }
            set { if (value != private_sType) { private_sType = value ?? ""; AjouteHistoriqueModification("private_sType"); } }
        }
    }
}

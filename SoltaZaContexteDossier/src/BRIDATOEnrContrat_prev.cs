using System;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Classe representant l'enregistrement de la table CONTRAT_PREV
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("CONTRAT_PREV", false, false)]
    public class BRIDATOEnrContrat_prev : BRIDATO.SQL.BRIDATOEnr
    {
        #region Champs prives

        //Champ lie a la rubrique CP_ID
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CP_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 1, 0)]
        private long private_idId;

        //Champ lie a la rubrique rubetablissements
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("etablissements", "CONTRAT_PREV.ETA_ID", "ETABLISSEMENT.ETA_ID", 0, 1)]
        private BRIDATOEnrEtablissement private_oEtablissement;

        //Champ lie a la rubrique CP_REFERENCE
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CP_REFERENCE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 1, 30)]
        private string private_sReference = "";

        //Champ lie a la rubrique CP_PERSONNEL_COUVERT
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CP_PERSONNEL_COUVERT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 2)]
        private string private_sPersonnelCouvert = "";


        #endregion
        #region Constructeur
        /// <summary>
        /// Initialise une nouvelle instance de Contrat_prev
        /// </summary>
        public BRIDATOEnrContrat_prev() : base() { }
        #endregion
        #region Methodes protegees
        /// <summary>
        /// Retourne le type de la classe BRIDATOTable correspondant à l'enregistrement de type Contrat_prev
        /// </summary>
        /// <returns>Retourne typeof(BRIDATOTableContrat_prev)</returns>
        public override System.Type getTypeBRIDATOTable()
        {
            // Lien inverse qui relie ce type d'enregistrement a sa classe de table.
            return typeof(BRIDATOTableContrat_prev);
        }
        #endregion
        #region ToString

        /// <summary>
        /// Retourne une chaine representative de l'enregistrement.
        /// </summary>
        /// <returns>la cle primaire</returns>
        public override string ToString()
        {
            return private_idId.ToString();
        }
        #endregion
        #region Accesseurs

        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CP_ID de la table Contrat_prev
        /// </summary>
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
        /// Indique ou modifie la valeur de la rubrique CP_REFERENCE de la table Contrat_prev
        /// </summary>
        public string sReference
        {
            get { return private_sReference; }
            set
            {
                // Comme pour CONTRAT_CAISSE, null est stocke en "" pour que null sur "" ne compte
                // pas comme une modification.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sReference)
                {
                    // Tronque a 30 caracteres, la taille de la colonne CP_REFERENCE.
                    if (!string.IsNullOrEmpty(value) && value.Length > 30)
                        value = value.Substring(0, 30);
                    private_sReference = value;
                    AjouteHistoriqueModification("private_sReference");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie la valeur de la colonne etablissement de la table lie etablissements
        /// </summary>
        public SoltaZa.Contexte.Dossier.BRIDATOEnrEtablissement oEtablissement
        {
            get { return private_oEtablissement; }
            set
            {
                // On compare les references et non les valeurs : affecter une autre instance qui
                // decrit le meme etablissement est quand meme note comme une modification.
                if (!object.ReferenceEquals(value, private_oEtablissement))
                {
                    private_oEtablissement = value;
                    AjouteHistoriqueModification("private_oEtablissement");
                }
            }
        }


        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CP_PERSONNEL_COUVERT de la table Contrat_prev
        /// </summary>
        public string sPersonnelCouvert
        {
            get { return private_sPersonnelCouvert; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sPersonnelCouvert)
                {
                    // Tronque a 2 caracteres, la taille de la colonne CP_PERSONNEL_COUVERT.
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sPersonnelCouvert = value;
                    AjouteHistoriqueModification("private_sPersonnelCouvert");
                }
            }
        }


        #endregion
    }

}

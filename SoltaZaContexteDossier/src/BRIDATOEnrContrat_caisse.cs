using System;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Classe representant l'enregistrement de la table CONTRAT_CAISSE
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("CONTRAT_CAISSE", false, false)]
    public class BRIDATOEnrContrat_caisse : BRIDATO.SQL.BRIDATOEnr
    {

        #region Champs prives

        //Champ lie a la rubrique CC_ID
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 0)]
        private long private_idId;

        //Champ lie a la rubrique ETA_ID
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ETA_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 0)]
        private long private_idEta;

        //Champ lie a la rubrique CAI_ID
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CAI_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 0)]
        private long private_idCai;



        //Champ lie a la rubrique BQE_ID
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BQE_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 0)]
        private long private_idOldbqe;

        //Champ lie a la rubrique CC_REFERENCE
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_REFERENCE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 30)]
        private string private_sReference = "";

        //Champ lie a la rubrique CC_DELEGATAIRE
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_DELEGATAIRE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 6)]
        private string private_sOlddelegataire = "";


        //Champ lie a la rubrique CC_ENTITE
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_ENTITE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 14)]
        private string private_sEntite = "";


        //Champ lie a la rubrique CC_PERIODICITE_PAIMENT
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_PERIODICITE_PAIMENT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 1)]
        private string private_sPeriodicitePaiment = "";

        //Champ lie a la rubrique CC_MODE_PAIEMENT
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_MODE_PAIEMENT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 2)]
        private string private_sOldmodepaiement = "";


        //Champ lie a la rubrique CC_SIRET_PAYEUR
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_SIRET_PAYEUR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 10, 14)]
        private string private_sOldsiretpayeur = "";


        //Champ lie a la rubrique CC_TYPE_POP
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_TYPE_POP", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 16, 30)]
        private string private_sTypePop = "";

        //Champ lie a la rubrique CC_LIBELLE
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CC_LIBELLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 32, 255)]
        private string private_sLibelle = "";

        #endregion

        #region Constructeur
        /// <summary>
        /// Initialise une nouvelle instance de Contrat_caisse
        /// </summary>
        public BRIDATOEnrContrat_caisse() : base() { }
        #endregion

        #region Methodes protegees
        /// <summary>
        /// Retourne le type de la classe BRIDATOTable correspondant à l'enregistrement de type Contrat_caisse
        /// </summary>
        /// <returns>Retourne typeof(BRIDATOTableContrat_caisse)</returns>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableContrat_caisse);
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
        /// Indique ou modifie l'identifiant en base lie a la rubrique CC_ID de l'enregistrement ENR_CONTRAT_CAISSE
        /// </summary>
        public long idId
        {
            get { return private_idId; }
            set
            {
                // L'historique n'est ajoute que si la valeur change vraiment, donc reecrire la
                // meme valeur ne marque pas la ligne comme modifiee.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie l'identifiant en base lie a la rubrique ETA_ID de l'enregistrement ENR_CONTRAT_CAISSE
        /// </summary>
        public long idEta
        {
            get { return private_idEta; }
            set
            {
                if (value != private_idEta)
                {
                    private_idEta = value;
                    AjouteHistoriqueModification("private_idEta");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie l'identifiant en base lie a la rubrique CAI_ID de l'enregistrement ENR_CONTRAT_CAISSE
        /// </summary>
        public long idCai
        {
            get { return private_idCai; }
            set
            {
                if (value != private_idCai)
                {
                    private_idCai = value;
                    AjouteHistoriqueModification("private_idCai");
                }
            }
        }


        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CC_REFERENCE de la table CONTRAT_CAISSE
        /// </summary>
        public string sReference
        {
            get { return private_sReference; }
            set
            {
                // null et "" sont stockes tous les deux en "". La comparaison qui suit voit donc
                // null sur "" comme aucun changement.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sReference)
                {
                    // Tronque a la taille de la colonne (30). La comparaison se fait avant la
                    // troncature : une valeur trop longue dont les 30 premiers caracteres sont
                    // deja stockes est quand meme notee comme modifiee.
                    if (!string.IsNullOrEmpty(value) && value.Length > 30)
                        value = value.Substring(0, 30);
                    private_sReference = value;
                    AjouteHistoriqueModification("private_sReference");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CC_DELEGATAIRE de la table CONTRAT_CAISSE
        /// </summary>
        public string sOlddelegataire
        {
            get { return private_sOlddelegataire; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sOlddelegataire)
                {
                    // Tronque a 6 caracteres, la taille de la colonne CC_DELEGATAIRE.
                    if (!string.IsNullOrEmpty(value) && value.Length > 6)
                        value = value.Substring(0, 6);
                    private_sOlddelegataire = value;
                    AjouteHistoriqueModification("private_sOlddelegataire");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CC_ENTITE de la table CONTRAT_CAISSE
        /// </summary>
        public string sEntite
        {
            get { return private_sEntite; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sEntite)
                {
                    // Tronque a 14 caracteres, la taille de la colonne CC_ENTITE. Comme sEntite
                    // fait partie de la cle naturelle, deux valeurs qui ne different qu'apres 14
                    // caracteres deviennent la meme cle.
                    if (!string.IsNullOrEmpty(value) && value.Length > 14)
                        value = value.Substring(0, 14);
                    private_sEntite = value;
                    AjouteHistoriqueModification("private_sEntite");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CC_PERIODICITE_PAIMENT de la table CONTRAT_CAISSE
        /// </summary>
        public string sPeriodicitePaiment
        {
            get { return private_sPeriodicitePaiment; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sPeriodicitePaiment)
                {
                    // Un seul caractere est garde : "MM" devient "M".
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sPeriodicitePaiment = value;
                    AjouteHistoriqueModification("private_sPeriodicitePaiment");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CC_MODE_PAIEMENT de la table CONTRAT_CAISSE
        /// </summary>
        public string sOldmodepaiement
        {
            get { return private_sOldmodepaiement; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sOldmodepaiement)
                {
                    // Tronque a 2 caracteres, la taille de la colonne CC_MODE_PAIEMENT.
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sOldmodepaiement = value;
                    AjouteHistoriqueModification("private_sOldmodepaiement");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CC_SIRET_PAYEUR de la table CONTRAT_CAISSE
        /// </summary>
        public string sOldsiretpayeur
        {
            get { return private_sOldsiretpayeur; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sOldsiretpayeur)
                {
                    // Tronque a 14 caracteres, la taille de la colonne CC_SIRET_PAYEUR.
                    if (!string.IsNullOrEmpty(value) && value.Length > 14)
                        value = value.Substring(0, 14);
                    private_sOldsiretpayeur = value;
                    AjouteHistoriqueModification("private_sOldsiretpayeur");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie la valeur de la rubrique BQE_ID de la table CONTRAT_CAISSE
        /// </summary>
        public long idOldbqe
        {
            get { return private_idOldbqe; }
            set
            {
                if (value != private_idOldbqe)
                {
                    private_idOldbqe = value;
                    AjouteHistoriqueModification("private_idOldbqe");
                }
            }
        }



        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CC_TYPE_POP de la table CONTRAT_CAISSE
        /// </summary>
        public string sTypePop
        {
            get { return private_sTypePop; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sTypePop)
                {
                    // Tronque a 30 caracteres. sTypePop fait partie de la cle naturelle, donc les
                    // valeurs au-dela de 30 caracteres se confondent.
                    if (!string.IsNullOrEmpty(value) && value.Length > 30)
                        value = value.Substring(0, 30);
                    private_sTypePop = value;
                    AjouteHistoriqueModification("private_sTypePop");
                }
            }
        }

        /// <summary>
        /// Indique ou modifie la valeur de la rubrique CC_LIBELLE de la table CONTRAT_CAISSE
        /// </summary>
        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLibelle)
                {
                    // Tronque a 255 caracteres, la taille de la colonne CC_LIBELLE.
                    if (!string.IsNullOrEmpty(value) && value.Length > 255)
                        value = value.Substring(0, 255);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
        #endregion

    }
}

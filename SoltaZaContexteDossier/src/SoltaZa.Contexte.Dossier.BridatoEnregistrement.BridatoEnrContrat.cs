/*
 * Holds one row of the CONTRAT table in memory. Each column lives in a private field tagged by
 * BRIDATOAttributRubriqueBdd with its column name, and a public property reads and writes that
 * field. Every setter first compares the incoming value, with null already turned into an empty
 * string for text, against the stored one. Only when they differ does it store the value and call
 * the inherited AjouteHistoriqueModification with the backing field's name, so assigning an equal
 * value leaves the change history alone. Date properties, kept as text, must pass
 * BRIDATODate.DateValide when non-empty, other text properties are cut to a fixed length, numeric,
 * boolean and id setters store whatever they receive, and ToString returns the CT_ID value.
 */
namespace SoltaZa.Contexte.Dossier
{
    using BRIDATO.SQL;
    using BRIDATO.Util;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Record for the CONTRAT table. Every column is a private field tagged with its column name,
    /// and a public property with change tracking wraps each field. BRIDATOTableContrat is the
    /// table type returned for this record.
    /// </summary>
    [BRIDATOAttributTableBdd("CONTRAT", false, false)]
    public class BRIDATOEnrContrat :
        BRIDATOEnr
    {
        /// <summary>
        /// Adds nothing of its own: every field starts from its initialiser, so a new record has
        /// idId 0, empty strings, zero numbers, false flags and a null rSoldeCongesAcqNonPris.
        /// Assigning those same values afterwards logs nothing, because each setter sees them as
        /// equal to what is stored.
        /// </summary>
        public BRIDATOEnrContrat()
        {
        }

        /// <summary>
        /// Overrides the base hook so code holding only a record can learn which table type goes
        /// with it. It returns the Type object itself, not an instance, so nothing is built here
        /// and the result is the same for every BRIDATOEnrContrat.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableContrat);
        }

        /// <summary>
        /// CT_ID is the only column whose second attribute argument is true. idId wraps this field
        /// and ToString prints it, so a record never given an id prints "0".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private long private_idId = 0;

        /// <summary>
        /// Columns whose fields start with d hold their values as strings, not DateTime. The empty
        /// string is the initial value and the only non-null value their setters accept without
        /// calling DateValide.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_DATE_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateDeb = "";

        /// <summary>
        /// The widest text column in the record: sEmploi keeps at most 120 characters of whatever
        /// it is given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_EMPLOI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 120)]
        private string private_sEmploi = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_FIN_PREV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateFinPrev = "";

        [BRIDATOAttributRubriqueBdd("CT_REG_MALADIE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 3)]
        private string private_sRegMaladie = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateFin = "";

        [BRIDATOAttributRubriqueBdd("CT_MOTIF_RUPTURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 3)]
        private string private_sMotifRupture = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_NOTIF_RUPTURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateNotifRupture = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_SIGN_RUPTURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateSignRupture = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_ENG_LICENC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateEngLicenc = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_DJTP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateDjtp = "";

        /// <summary>
        /// Double columns start at 0.0. Their properties store any double, negative or NaN
        /// included, with no rounding and no range check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_R_NB_CP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private double private_rNbCp = 0.0;

        /// <summary>
        /// Boolean columns start false, so only a flip to true, or back to false, reaches the field
        /// and the history.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_B_TRANSACTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private bool private_bTransaction = false;

        [BRIDATOAttributRubriqueBdd("CT_B_PORT_PREV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private bool private_bPortPrev = false;

        [BRIDATOAttributRubriqueBdd("CT_R_DIF_RESTANT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private double private_rDifRestant = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_R_NB_MOIS_CSP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private double private_rNbMoisCsp = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_R_SAL_NET_H", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private double private_rSalNetH = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_R_INDEMN_PREAVIS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private double private_rIndemnPreavis = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_STATUT_PART", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sStatutPart = "";

        [BRIDATOAttributRubriqueBdd("CT_MOTIF_EXC_DSN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sMotifExcDsn = "";

        /// <summary>
        /// SAL_ID is held as a plain long. Its setter does not check that the number refers to
        /// anything; it writes whatever differs from the stored value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SAL_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private long private_idSal = 0;

        [BRIDATOAttributRubriqueBdd("CT_STATUT_EMPLOI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 2)]
        private string private_sStatutEmploi = "";

        [BRIDATOAttributRubriqueBdd("CT_AFF_AC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 6)]
        private string private_sAffAc = "";

        [BRIDATOAttributRubriqueBdd("CT_NUM_INT_EMPL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 20)]
        private string private_sNumIntEmpl = "";

        [BRIDATOAttributRubriqueBdd("CT_TYPE_GESTION_AC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sTypeGestionAc = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_ADH_AC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateAdhAc = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_DEN_AC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateDenAc = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_CONV_GESTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateConvGestion = "";

        /// <summary>
        /// Tagged with column CT_I_NUM_CONV_GESTION, an int column distinct from the
        /// CT_NUM_CONV_GESTION text column that sNumConvGestion wraps. iPasutilise1 is an ordinary
        /// tracked int property over it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_I_NUM_CONV_GESTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 1, 0)]
        private int private_iPasutilise1 = 0;

        [BRIDATOAttributRubriqueBdd("CT_STATUT_CONV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sStatutConv = "";

        [BRIDATOAttributRubriqueBdd("CT_STATUT_AGIRC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sStatutAgirc = "";

        [BRIDATOAttributRubriqueBdd("CT_NATURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sNature = "";

        [BRIDATOAttributRubriqueBdd("CT_INTITULE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sIntitule = "";

        [BRIDATOAttributRubriqueBdd("CT_UNITE_TPS_TVL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sUniteTpsTvl = "";

        [BRIDATOAttributRubriqueBdd("CT_R_TPS_TVL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 0)]
        private double private_rTpsTvl = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_MODALITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sModalite = "";

        [BRIDATOAttributRubriqueBdd("CT_R_SALAIRE_REF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 0)]
        private double private_rSalaireRef = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_ALS_MOS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sAlsMos = "";

        [BRIDATOAttributRubriqueBdd("CT_CONV_COLL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 4)]
        private string private_sConvColl = "";

        [BRIDATOAttributRubriqueBdd("CT_NUMERO", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 20)]
        private string private_sNumero = "";

        [BRIDATOAttributRubriqueBdd("CT_R_TPS_TVL_REF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 0)]
        private double private_rTpsTvlRef = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_REG_VIEILLESSE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 3)]
        private string private_sRegVieillesse = "";

        [BRIDATOAttributRubriqueBdd("CT_MOTIF_RECOURS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sMotifRecours = "";

        [BRIDATOAttributRubriqueBdd("CT_R_DED_FORFAIT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 0)]
        private double private_rDedForfait = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_STATUT_ETR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 2)]
        private string private_sStatutEtr = "";

        /// <summary>
        /// ETA_ID and the LT_ID field below are long ids like SAL_ID: zero to start with, and no
        /// link check in their setters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETA_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 0)]
        private long private_idEta = 0;

        [BRIDATOAttributRubriqueBdd("LT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 0)]
        private long private_idLt = 0;

        [BRIDATOAttributRubriqueBdd("CT_PCS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 4)]
        private string private_sPcs = "";

        [BRIDATOAttributRubriqueBdd("CT_COMPL_PCS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 6)]
        private string private_sComplPcs = "";

        [BRIDATOAttributRubriqueBdd("CT_CAISSE_CP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 20)]
        private string private_sCaisseCp = "";

        [BRIDATOAttributRubriqueBdd("CT_DATE_DERNIERE_MODIF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 8)]
        private string private_dDateDerniereModif = "";

        [BRIDATOAttributRubriqueBdd("CT_NUM_CONV_GESTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 4, 10)]
        private string private_sNumConvGestion = "";

        [BRIDATOAttributRubriqueBdd("CT_REG_MALADIE_DELEG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 3)]
        private string private_sRegMaladieDeleg = "";

        [BRIDATOAttributRubriqueBdd("CT_NUMERO_CERTIF_SOC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 100)]
        private string private_sNumeroCertifSoc = "";

        [BRIDATOAttributRubriqueBdd("CT_NUMERO_LABEL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 100)]
        private string private_sNumeroLabel = "";

        [BRIDATOAttributRubriqueBdd("CT_NUMERO_LICENCE_ENT_SPEC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 100)]
        private string private_sNumeroLicenceEntSpec = "";

        [BRIDATOAttributRubriqueBdd("CT_NUMERO_OBJET_SPEC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 12)]
        private string private_sNumeroObjetSpec = "";

        [BRIDATOAttributRubriqueBdd("CT_STATUT_ORG_SPEC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 100)]
        private string private_sStatutOrgSpec = "";

        [BRIDATOAttributRubriqueBdd("CT_EMPLOI_MULTI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 2)]
        private string private_sEmploiMulti = "";

        [BRIDATOAttributRubriqueBdd("CT_EMPLOYEUR_MULTI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 2)]
        private string private_sEmployeurMulti = "";

        [BRIDATOAttributRubriqueBdd("CT_CODE_METIER", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 5)]
        private string private_sCodeMetier = "";

        [BRIDATOAttributRubriqueBdd("CT_POSITION_CC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 100)]
        private string private_sPositionCc = "";

        [BRIDATOAttributRubriqueBdd("CT_STATUT_APECITA", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 2)]
        private string private_sStatutApecita = "";

        [BRIDATOAttributRubriqueBdd("CT_PARTIEL_COTIS_PLEIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 2)]
        private string private_sPartielCotisPlein = "";

        [BRIDATOAttributRubriqueBdd("CT_POURBOIRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 2)]
        private string private_sPourboire = "";

        [BRIDATOAttributRubriqueBdd("CT_AT_REGIME", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 3)]
        private string private_sAtRegime = "";

        [BRIDATOAttributRubriqueBdd("CT_AT_RISQUE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 6)]
        private string private_sAtRisque = "";

        [BRIDATOAttributRubriqueBdd("CT_R_AT_TAUX", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 0)]
        private double private_rAtTaux = 0.0;

        /// <summary>
        /// LT_ID_ETAB_UTIL is a second long id beside LT_ID. idLtEtabUtil and idLt log under
        /// different field names, so changing one never records a change to the other.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_ID_ETAB_UTIL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 10, 0)]
        private long private_idLtEtabUtil = 0;

        [BRIDATOAttributRubriqueBdd("CT_MAINTIEN_AFFILIATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x19, 2)]
        private string private_sMaintienAffiliation = "";

        [BRIDATOAttributRubriqueBdd("CT_MODALITE_FIN_USAGE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x19, 2)]
        private string private_sModaliteFinUsage = "";

        [BRIDATOAttributRubriqueBdd("CT_NB_MOIS_PREAVIS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 30, 0)]
        private double private_rNbMoisPreavis = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_FP_COMPL_PCS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 4)]
        private string private_sFpComplPcs = "";

        [BRIDATOAttributRubriqueBdd("CT_FP_NATURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sFpNature = "";

        [BRIDATOAttributRubriqueBdd("CT_R_FP_TPS_TVL_REF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 0)]
        private double private_rFpTpsTvlRef = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_R_TX_TVL_TPS_PART", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 0)]
        private double private_rTxTvlTpsPart = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_FP_CATEG_SERVICE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sFpCategService = "";

        [BRIDATOAttributRubriqueBdd("CT_FP_INDICE_BRUT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 4)]
        private string private_sFpIndiceBrut = "";

        [BRIDATOAttributRubriqueBdd("CT_I_FP_INDICE_MAJORE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 0)]
        private int private_iFpIndiceMajore = 0;

        [BRIDATOAttributRubriqueBdd("CT_R_FP_NBI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 0)]
        private double private_rFpNbi = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_FP_INDICE_BRUT_ORI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 4)]
        private string private_sFpIndiceBrutOri = "";

        [BRIDATOAttributRubriqueBdd("CT_FP_INDICE_BRUT_COTIS_EMPLOI_SUP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 4)]
        private string private_sFpIndiceBrutCotisEmploiSup = "";

        [BRIDATOAttributRubriqueBdd("CT_FP_ANC_EMPLOYEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sFpAncEmployeur = "";

        [BRIDATOAttributRubriqueBdd("CT_FP_INDICE_BRUT_ORI_ANC_EMPLOYEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 4)]
        private string private_sFpIndiceBrutOriAncEmployeur = "";

        [BRIDATOAttributRubriqueBdd("CT_FP_INDICE_BRUT_ORI_SPP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 4)]
        private string private_sFpIndiceBrutOriSpp = "";

        [BRIDATOAttributRubriqueBdd("CT_FP_MAINT_TRT_ORI_CONTRAT_TIT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 4)]
        private string private_sFpMaintTrtOriContratTit = "";

        [BRIDATOAttributRubriqueBdd("CT_FP_TYPE_DETACHEMENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sFpTypeDetachement = "";

        [BRIDATOAttributRubriqueBdd("CT_GENRE_NAVIGATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sGenreNavigation = "";

        [BRIDATOAttributRubriqueBdd("CT_R_IEG_TX_SERVICE_ACTIF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 0)]
        private double private_rIegTxServiceActif = 0.0;

        [BRIDATOAttributRubriqueBdd("CT_IEG_NIVEAU_REMUNERATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 3)]
        private string private_sIegNiveauRemuneration = "";

        [BRIDATOAttributRubriqueBdd("CT_I_IEG_ECHELON", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 0)]
        private int private_iIegEchelon = 0;

        [BRIDATOAttributRubriqueBdd("CT_I_IEG_COEFF_HIERARCHIQUE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x27, 8)]
        private string private_sIIegCoeffHierarchique = "";

        [BRIDATOAttributRubriqueBdd("CT_STATUT_BOETH", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sStatutBoeth = "";

        [BRIDATOAttributRubriqueBdd("CT_COMPL_DISPO_POLIT_PUB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sComplDispoPolitPub = "";

        [BRIDATOAttributRubriqueBdd("CT_DISPO_EXT_INDIVIDU_ETAB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sDispoExtIndividuEtab = "";

        [BRIDATOAttributRubriqueBdd("CT_I_CAT_CLASSEMENT_FINALE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 0)]
        private int private_iCatClassementFinale = 0;

        [BRIDATOAttributRubriqueBdd("CT_ID_CTT_ENGAGEMENT_MARITIME", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 20)]
        private string private_sIdCttEngagementMaritime = "";

        [BRIDATOAttributRubriqueBdd("CT_COLLEGE_CNIEG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sCollegeCnieg = "";

        [BRIDATOAttributRubriqueBdd("CT_AMENAGEMENT_TPS_TVL_ACT_PART", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 2)]
        private string private_sAmenagementTpsTvlActPart = "";

        /// <summary>
        /// The only nullable field, and the only column declared with BRINORELConst.IsNULL and true
        /// as its fifth argument. It starts as null rather than 0.0, so the record can tell an
        /// absent value from a zero one.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_R_SOLDE_CONGES_ACQ_NON_PRIS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.IsNULL, true, true, 0x21, 0)]
        private double? private_rSoldeCongesAcqNonPris = null;

        [BRIDATOAttributRubriqueBdd("CT_MOIS_DSN_DER_ELEMS_DECL_FCTU", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x21, 8)]
        private string private_sMoisDsnDerElemsDeclFctu = "";

        [BRIDATOAttributRubriqueBdd("CT_FINESS_GEO", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x27, 9)]
        private string private_sFinessGeo = "";

        [BRIDATOAttributRubriqueBdd("CT_GRADE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x27, 5)]
        private string private_sGrade = "";

        [BRIDATOAttributRubriqueBdd("CT_I_FP_INDICE_CTI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x27, 0)]
        private int private_iFpIndiceCti = 0;

        /// <summary>
        /// Last mapped column. Its property cuts text to 100 characters, like the other
        /// 100-character fields above.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_REFUS_PROPOSITION_CDI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.nothing, true, false, 0x2d, 100)]
        private string private_sRefusPropositionCdi = "";

        /// <summary>
        /// Any long, zero or negative included, is accepted. Reassigning the current value, for
        /// example 0 on a new record, returns without touching the history.
        /// </summary>
        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The name passed is the backing field's, written as a string literal, so
                    // renaming private_idId does not change what is recorded here. Every setter in
                    // the class follows this same convention.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// Setter order: null becomes "", an unchanged value returns at once, a non-empty value
        /// must pass BRIDATODate.DateValide with Format.JJ_MM_AAAA, and only then is the field
        /// written and the change logged.
        /// </summary>
        public string dDateDeb
        {
            get
            {
                return this.private_dDateDeb;
            }
            set
            {
                // Folding null into "" keeps the field non-null through this setter. It also lets
                // a null assignment clear a stored date, because "" then differs from the stored
                // text and is written.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // Validation sits inside this test, so reassigning the string already stored never
                // calls DateValide again and cannot throw.
                if (value != this.private_dDateDeb)
                {
                    // Empty input skips DateValide, so clearing a date always succeeds. Any
                    // non-empty string that DateValide rejects, including one made only of spaces,
                    // reaches the throw.
                    if (!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        // Throwing before the assignment leaves private_dDateDeb and the history
                        // as they were, so a caller that catches BRIDATOEnrExceptionDateInvalide
                        // still sees the previous date.
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateDeb = value;
                    this.AjouteHistoriqueModification("private_dDateDeb");
                }
            }
        }

        /// <summary>
        /// Overlong text is cut, not rejected: a 150-character string keeps its first 120
        /// characters, and anything of 120 characters or fewer is stored whole.
        /// </summary>
        public string sEmploi
        {
            get
            {
                return this.private_sEmploi;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison uses the input before it is cut. If the stored text is the first
                // 120 characters of a longer string, assigning that longer string passes this
                // test, stores the same 120 characters again and still adds a history entry.
                if (value != this.private_sEmploi)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 120)
                    {
                        // Substring(0, 120) keeps characters at indexes 0 to 119, so a
                        // 121-character input loses exactly its last character.
                        value = value.Substring(0, 120);
                    }
                    this.private_sEmploi = value;
                    this.AjouteHistoriqueModification("private_sEmploi");
                }
            }
        }    

        /// <summary>
        /// Same guarded path as dDateDeb, applied to CT_DATE_FIN_PREV. Each date is checked on its
        /// own; nothing here compares it with dDateDeb or dDateFin or puts them in order.
        /// </summary>
        public string dDateFinPrev
        {
            get
            {
                return this.private_dDateFinPrev;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateFinPrev)
                {
                    // A non-empty value that DateValide rejects throws here, before the write, so
                    // the field and the history keep their previous state.
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateFinPrev = value;
                    this.AjouteHistoriqueModification("private_dDateFinPrev");
                }
            }
        }

        /// <summary>
        /// Three-character cap: assigning "ABCD" stores "ABC", while "AB" is stored unchanged and
        /// is not padded.
        /// </summary>
        public string sRegMaladie
        {
            get
            {
                return this.private_sRegMaladie;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // When "ABC" is stored, assigning "ABCD" differs at this test, is cut back to
                // "ABC" and still logs a change although the stored text stays the same.
                if (value != this.private_sRegMaladie)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    this.private_sRegMaladie = value;
                    this.AjouteHistoriqueModification("private_sRegMaladie");
                }
            }
        }

        /// <summary>
        /// CT_DATE_FIN follows the date rule: null or "" clears it without a check, and any other
        /// string must satisfy DateValide or the setter throws.
        /// </summary>
        public string dDateFin
        {
            get
            {
                return this.private_dDateFin;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // Reassigning the current date string is a no-op. A stored value that DateValide
                // would now reject can therefore be assigned again without an exception.
                if (value != this.private_dDateFin)
                {
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateFin = value;
                    this.AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }

        /// <summary>
        /// Capped at 3 characters like sRegMaladie. Case and content are kept as given; only length
        /// is limited.
        /// </summary>
        public string sMotifRupture
        {
            get
            {
                return this.private_sMotifRupture;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMotifRupture)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    this.private_sMotifRupture = value;
                    this.AjouteHistoriqueModification("private_sMotifRupture");
                }
            }
        }

        /// <summary>
        /// Another text date checked with Format.JJ_MM_AAAA. The setter does not relate it to
        /// dDateSignRupture or any other date of the record.
        /// </summary>
        public string dDateNotifRupture
        {
            get
            {
                return this.private_dDateNotifRupture;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // Only a changed value reaches DateValide, the write and the history, in that
                // order.
                if (value != this.private_dDateNotifRupture)
                {
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateNotifRupture = value;
                    this.AjouteHistoriqueModification("private_dDateNotifRupture");
                }
            }
        }

        /// <summary>
        /// Clearing with null logs a change only if a date was stored. On a new record the field
        /// already holds "", so assigning null does nothing at all.
        /// </summary>
        public string dDateSignRupture
        {
            get
            {
                return this.private_dDateSignRupture;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateSignRupture)
                {
                    // The check runs at assignment time, so an unacceptable string throws in the
                    // statement that sets it.
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateSignRupture = value;
                    this.AjouteHistoriqueModification("private_dDateSignRupture");
                }
            }
        }

        /// <summary>
        /// Same date guard for CT_DATE_ENG_LICENC. An invalid string throws at the assignment
        /// itself, with nothing written.
        /// </summary>
        public string dDateEngLicenc
        {
            get
            {
                return this.private_dDateEngLicenc;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateEngLicenc)
                {
                    // A value DateValide accepts is stored exactly as given; the setter does not
                    // reformat it.
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateEngLicenc = value;
                    this.AjouteHistoriqueModification("private_dDateEngLicenc");
                }
            }
        }

        /// <summary>
        /// Same date guard. A caller setting several dates in a row keeps the earlier ones if a
        /// later assignment throws, because each setter commits on its own.
        /// </summary>
        public string dDateDjtp
        {
            get
            {
                return this.private_dDateDjtp;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateDjtp)
                {
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateDjtp = value;
                    this.AjouteHistoriqueModification("private_dDateDjtp");
                }
            }
        }


        /// <summary>
        /// Stores any double. With != as the test, 0.0 and -0.0 count as equal and log nothing,
        /// while NaN never equals itself, so assigning NaN writes and logs every time.
        /// </summary>
        public double rNbCp
        {
            get
            {
                return this.private_rNbCp;
            }
            set
            {
                if (value != this.private_rNbCp)
                {
                    this.private_rNbCp = value;
                    this.AjouteHistoriqueModification("private_rNbCp");
                }
            }
        }

        /// <summary>
        /// Assigning false to a new record changes nothing; only a flip to true, or back again, is
        /// stored and logged.
        /// </summary>
        public bool bTransaction
        {
            get
            {
                return this.private_bTransaction;
            }
            set
            {
                if (value != this.private_bTransaction)
                {
                    this.private_bTransaction = value;
                    this.AjouteHistoriqueModification("private_bTransaction");
                }
            }
        }

        

        /// <summary>
        /// Tracked separately from bTransaction; each flag logs under its own field name, and
        /// setting one leaves the other untouched.
        /// </summary>
        public bool bPortPrev
        {
            get
            {
                return this.private_bPortPrev;
            }
            set
            {
                if (value != this.private_bPortPrev)
                {
                    this.private_bPortPrev = value;
                    this.AjouteHistoriqueModification("private_bPortPrev");
                }
            }
        }

        /// <summary>
        /// No rounding: 1.5 and 1.50000001 differ, so moving from one to the other writes the field
        /// and logs a change.
        /// </summary>
        public double rDifRestant
        {
            get
            {
                return this.private_rDifRestant;
            }
            set
            {
                if (value != this.private_rDifRestant)
                {
                    this.private_rDifRestant = value;
                    this.AjouteHistoriqueModification("private_rDifRestant");
                }
            }
        }

        /// <summary>
        /// Fractional values such as 2.5 are stored as they are; the setter neither rounds to a
        /// whole count nor limits the range.
        /// </summary>
        public double rNbMoisCsp
        {
            get
            {
                return this.private_rNbMoisCsp;
            }
            set
            {
                if (value != this.private_rNbMoisCsp)
                {
                    this.private_rNbMoisCsp = value;
                    this.AjouteHistoriqueModification("private_rNbMoisCsp");
                }
            }
        }

        /// <summary>
        /// Negative amounts pass through unchanged; only exact equality with the stored double
        /// decides whether anything happens.
        /// </summary>
        public double rSalNetH
        {
            get
            {
                return this.private_rSalNetH;
            }
            set
            {
                if (value != this.private_rSalNetH)
                {
                    this.private_rSalNetH = value;
                    this.AjouteHistoriqueModification("private_rSalNetH");
                }
            }
        }

        /// <summary>
        /// A new record holds 0.0 here, so assigning 0.0 logs nothing while any other amount is
        /// written and logged.
        /// </summary>
        public double rIndemnPreavis
        {
            get
            {
                return this.private_rIndemnPreavis;
            }
            set
            {
                if (value != this.private_rIndemnPreavis)
                {
                    this.private_rIndemnPreavis = value;
                    this.AjouteHistoriqueModification("private_rIndemnPreavis");
                }
            }
        }


        /// <summary>
        /// Two-character cap: "ABC" is stored as "AB". Null or "" clears the field to "", logging a
        /// change only if text was stored.
        /// </summary>
        public string sStatutPart
        {
            get
            {
                return this.private_sStatutPart;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sStatutPart)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sStatutPart = value;
                    this.AjouteHistoriqueModification("private_sStatutPart");
                }
            }
        }

        /// <summary>
        /// Cut to 2 characters after the equality test, so with "AB" stored an incoming "ABX"
        /// counts as different and logs a change even though "AB" is written again.
        /// </summary>
        public string sMotifExcDsn
        {
            get
            {
                return this.private_sMotifExcDsn;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMotifExcDsn)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sMotifExcDsn = value;
                    this.AjouteHistoriqueModification("private_sMotifExcDsn");
                }
            }
        }

        /// <summary>
        /// The SAL_ID value is written without any check. The initial 0 can be assigned again
        /// without logging, and any other long, negative included, is stored.
        /// </summary>
        public long idSal
        {
            get
            {
                return this.private_idSal;
            }
            set
            {
                if (value != this.private_idSal)
                {
                    this.private_idSal = value;
                    this.AjouteHistoriqueModification("private_idSal");
                }
            }
        }

        /// <summary>
        /// Two-character limit, applied after the equality test and before the write.
        /// </summary>
        public string sStatutEmploi
        {
            get
            {
                return this.private_sStatutEmploi;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sStatutEmploi)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sStatutEmploi = value;
                    this.AjouteHistoriqueModification("private_sStatutEmploi");
                }
            }
        }

        

        /// <summary>
        /// Six-character limit: "1234567" becomes "123456", and shorter text is kept as it is.
        /// </summary>
        public string sAffAc
        {
            get
            {
                return this.private_sAffAc;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAffAc)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 6)
                    {
                        value = value.Substring(0, 6);
                    }
                    this.private_sAffAc = value;
                    this.AjouteHistoriqueModification("private_sAffAc");
                }
            }
        }

        /// <summary>
        /// Up to 20 characters are kept; a 25-character value loses its last 5.
        /// </summary>
        public string sNumIntEmpl
        {
            get
            {
                return this.private_sNumIntEmpl;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumIntEmpl)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0, 20);
                    }
                    this.private_sNumIntEmpl = value;
                    this.AjouteHistoriqueModification("private_sNumIntEmpl");
                }
            }
        }

        /// <summary>
        /// Two-character limit. Whitespace counts as content, so "  " is stored as two spaces
        /// rather than treated as empty.
        /// </summary>
        public string sTypeGestionAc
        {
            get
            {
                return this.private_sTypeGestionAc;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sTypeGestionAc)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sTypeGestionAc = value;
                    this.AjouteHistoriqueModification("private_sTypeGestionAc");
                }
            }
        }

        /// <summary>
        /// Whitespace is not empty here: " " is non-empty, so it goes to DateValide and is stored
        /// only if DateValide accepts it.
        /// </summary>
        public string dDateAdhAc
        {
            get
            {
                return this.private_dDateAdhAc;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateAdhAc)
                {
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateAdhAc = value;
                    this.AjouteHistoriqueModification("private_dDateAdhAc");
                }
            }
        }

        /// <summary>
        /// Date guard as for dDateAdhAc. No check ties the two values together, so either may be
        /// set, cleared or changed alone.
        /// </summary>
        public string dDateDenAc
        {
            get
            {
                return this.private_dDateDenAc;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateDenAc)
                {
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateDenAc = value;
                    this.AjouteHistoriqueModification("private_dDateDenAc");
                }
            }
        }

        /// <summary>
        /// CT_DATE_CONV_GESTION is validated alone. sNumConvGestion and iPasutilise1 are set
        /// through their own properties, and no setter here cross-checks them.
        /// </summary>
        public string dDateConvGestion
        {
            get
            {
                return this.private_dDateConvGestion;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateConvGestion)
                {
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateConvGestion = value;
                    this.AjouteHistoriqueModification("private_dDateConvGestion");
                }
            }
        }


        /// <summary>
        /// Plain tracked int for CT_I_NUM_CONV_GESTION: any int, zero or negative, is stored when
        /// it differs from the current one.
        /// </summary>
        public int iPasutilise1
        {
            get
            {
                return this.private_iPasutilise1;
            }
            set
            {
                if (value != this.private_iPasutilise1)
                {
                    this.private_iPasutilise1 = value;
                    this.AjouteHistoriqueModification("private_iPasutilise1");
                }
            }
        }

        /// <summary>
        /// Two characters at most; longer input is truncated, never rejected, so this setter does
        /// not throw.
        /// </summary>
        public string sStatutConv
        {
            get
            {
                return this.private_sStatutConv;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sStatutConv)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sStatutConv = value;
                    this.AjouteHistoriqueModification("private_sStatutConv");
                }
            }
        }


        /// <summary>
        /// Same 2-character cap. Short text is not padded, so "A" stays one character long.
        /// </summary>
        public string sStatutAgirc
        {
            get
            {
                return this.private_sStatutAgirc;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sStatutAgirc)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sStatutAgirc = value;
                    this.AjouteHistoriqueModification("private_sStatutAgirc");
                }
            }
        }

        /// <summary>
        /// Cut to 2 characters. Assigning "" or null stores "" and logs only if something was there
        /// before.
        /// </summary>
        public string sNature
        {
            get
            {
                return this.private_sNature;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNature)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sNature = value;
                    this.AjouteHistoriqueModification("private_sNature");
                }
            }
        }

        /// <summary>
        /// The setter keeps only the first 2 characters of whatever it receives, so a longer string
        /// loses the rest without any error.
        /// </summary>
        public string sIntitule
        {
            get
            {
                return this.private_sIntitule;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sIntitule)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sIntitule = value;
                    this.AjouteHistoriqueModification("private_sIntitule");
                }
            }
        }

        /// <summary>
        /// Two-character cap through the same compare, cut, store and log sequence.
        /// </summary>
        public string sUniteTpsTvl
        {
            get
            {
                return this.private_sUniteTpsTvl;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sUniteTpsTvl)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sUniteTpsTvl = value;
                    this.AjouteHistoriqueModification("private_sUniteTpsTvl");
                }
            }
        }

        /// <summary>
        /// Tracked double with no range check. No setter here reads sUniteTpsTvl, so this value is
        /// stored without regard to it.
        /// </summary>
        public double rTpsTvl
        {
            get
            {
                return this.private_rTpsTvl;
            }
            set
            {
                if (value != this.private_rTpsTvl)
                {
                    this.private_rTpsTvl = value;
                    this.AjouteHistoriqueModification("private_rTpsTvl");
                }
            }
        }

        /// <summary>
        /// Keeps the first 2 characters; null and "" both end up as "".
        /// </summary>
        public string sModalite
        {
            get
            {
                return this.private_sModalite;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sModalite)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sModalite = value;
                    this.AjouteHistoriqueModification("private_sModalite");
                }
            }
        }

        /// <summary>
        /// Any double is stored. A new record already holds 0.0, so assigning 0.0 logs nothing.
        /// </summary>
        public double rSalaireRef
        {
            get
            {
                return this.private_rSalaireRef;
            }
            set
            {
                if (value != this.private_rSalaireRef)
                {
                    this.private_rSalaireRef = value;
                    this.AjouteHistoriqueModification("private_rSalaireRef");
                }
            }
        }

        /// <summary>
        /// Two-character cap; longer input is cut silently.
        /// </summary>
        public string sAlsMos
        {
            get
            {
                return this.private_sAlsMos;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAlsMos)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sAlsMos = value;
                    this.AjouteHistoriqueModification("private_sAlsMos");
                }
            }
        }

        /// <summary>
        /// Four-character limit: "12345" is stored as "1234".
        /// </summary>
        public string sConvColl
        {
            get
            {
                return this.private_sConvColl;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sConvColl)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sConvColl = value;
                    this.AjouteHistoriqueModification("private_sConvColl");
                }
            }
        }

        /// <summary>
        /// Up to 20 characters are kept. Content and format are not checked, only length.
        /// </summary>
        public string sNumero
        {
            get
            {
                return this.private_sNumero;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumero)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0, 20);
                    }
                    this.private_sNumero = value;
                    this.AjouteHistoriqueModification("private_sNumero");
                }
            }
        }

        /// <summary>
        /// Independent of rTpsTvl: each double logs under its own field name, and no setter keeps
        /// the two in step.
        /// </summary>
        public double rTpsTvlRef
        {
            get
            {
                return this.private_rTpsTvlRef;
            }
            set
            {
                if (value != this.private_rTpsTvlRef)
                {
                    this.private_rTpsTvlRef = value;
                    this.AjouteHistoriqueModification("private_rTpsTvlRef");
                }
            }
        }

        /// <summary>
        /// Three-character limit, as for sRegMaladie.
        /// </summary>
        public string sRegVieillesse
        {
            get
            {
                return this.private_sRegVieillesse;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRegVieillesse)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    this.private_sRegVieillesse = value;
                    this.AjouteHistoriqueModification("private_sRegVieillesse");
                }
            }
        }

        /// <summary>
        /// Two characters kept; the rest of a longer string is dropped.
        /// </summary>
        public string sMotifRecours
        {
            get
            {
                return this.private_sMotifRecours;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMotifRecours)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sMotifRecours = value;
                    this.AjouteHistoriqueModification("private_sMotifRecours");
                }
            }
        }

        /// <summary>
        /// Tracked double with no bound and no rounding.
        /// </summary>
        public double rDedForfait
        {
            get
            {
                return this.private_rDedForfait;
            }
            set
            {
                if (value != this.private_rDedForfait)
                {
                    this.private_rDedForfait = value;
                    this.AjouteHistoriqueModification("private_rDedForfait");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sStatutEtr
        {
            get
            {
                return this.private_sStatutEtr;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sStatutEtr)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }

                    // Reached only when the incoming text differs from the stored one, after the
                    // cut to 2 characters.
                    this.private_sStatutEtr = value;
                    this.AjouteHistoriqueModification("private_sStatutEtr");
                }
            }
        }

        /// <summary>
        /// ETA_ID as a long, stored without checks whenever it differs.
        /// </summary>
        public long idEta
        {
            get
            {
                return this.private_idEta;
            }
            set
            {
                if (value != this.private_idEta)
                {
                    this.private_idEta = value;
                    this.AjouteHistoriqueModification("private_idEta");
                }
            }
        }

        /// <summary>
        /// LT_ID as a long. It is separate from idLtEtabUtil, and changing it does not touch that
        /// field.
        /// </summary>
        public long idLt
        {
            get
            {
                return this.private_idLt;
            }
            set
            {
                if (value != this.private_idLt)
                {
                    this.private_idLt = value;
                    this.AjouteHistoriqueModification("private_idLt");
                }
            }
        }

        /// <summary>
        /// Four characters kept: "ABCDE" is stored as "ABCD".
        /// </summary>
        public string sPcs
        {
            get
            {
                return this.private_sPcs;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPcs)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sPcs = value;
                    this.AjouteHistoriqueModification("private_sPcs");
                }
            }
        }

        /// <summary>
        /// Six characters kept, unlike sFpComplPcs, which keeps only four.
        /// </summary>
        public string sComplPcs
        {
            get
            {
                return this.private_sComplPcs;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sComplPcs)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 6)
                    {
                        value = value.Substring(0, 6);
                    }
                    this.private_sComplPcs = value;
                    this.AjouteHistoriqueModification("private_sComplPcs");
                }
            }
        }

        /// <summary>
        /// Up to 20 characters, same as sNumero and sNumIntEmpl.
        /// </summary>
        public string sCaisseCp
        {
            get
            {
                return this.private_sCaisseCp;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCaisseCp)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0, 20);
                    }
                    this.private_sCaisseCp = value;
                    this.AjouteHistoriqueModification("private_sCaisseCp");
                }
            }
        }

        /// <summary>
        /// Checked with DateValide like the other d properties. No setter in this class updates
        /// dDateDerniereModif when another property changes; it moves only when assigned directly.
        /// </summary>
        public string dDateDerniereModif
        {
            get
            {
                return this.private_dDateDerniereModif;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateDerniereModif)
                {
                    if(!(string.IsNullOrEmpty(value) || BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    this.private_dDateDerniereModif = value;
                    this.AjouteHistoriqueModification("private_dDateDerniereModif");
                }
            }
        }

        /// <summary>
        /// Ten-character limit: an 11-character value loses its last character.
        /// </summary>
        public string sNumConvGestion
        {
            get
            {
                return this.private_sNumConvGestion;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumConvGestion)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sNumConvGestion = value;
                    this.AjouteHistoriqueModification("private_sNumConvGestion");
                }
            }
        }

        /// <summary>
        /// Three characters, same cap as sRegMaladie. The two are separate columns, and setting one
        /// leaves the other untouched.
        /// </summary>
        public string sRegMaladieDeleg
        {
            get
            {
                return this.private_sRegMaladieDeleg;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRegMaladieDeleg)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    this.private_sRegMaladieDeleg = value;
                    this.AjouteHistoriqueModification("private_sRegMaladieDeleg");
                }
            }
        }

        /// <summary>
        /// Keeps up to 100 characters; a 101-character value loses its last one.
        /// </summary>
        public string sNumeroCertifSoc
        {
            get
            {
                return this.private_sNumeroCertifSoc;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumeroCertifSoc)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sNumeroCertifSoc = value;
                    this.AjouteHistoriqueModification("private_sNumeroCertifSoc");
                }
            }
        }

        /// <summary>
        /// 100-character cap through the same guarded write.
        /// </summary>
        public string sNumeroLabel
        {
            get
            {
                return this.private_sNumeroLabel;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumeroLabel)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sNumeroLabel = value;
                    this.AjouteHistoriqueModification("private_sNumeroLabel");
                }
            }
        }

        /// <summary>
        /// 100-character cap; longer text is cut silently.
        /// </summary>
        public string sNumeroLicenceEntSpec
        {
            get
            {
                return this.private_sNumeroLicenceEntSpec;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumeroLicenceEntSpec)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sNumeroLicenceEntSpec = value;
                    this.AjouteHistoriqueModification("private_sNumeroLicenceEntSpec");
                }
            }
        }

        /// <summary>
        /// Twelve-character limit: a 15-character value keeps its first 12.
        /// </summary>
        public string sNumeroObjetSpec
        {
            get
            {
                return this.private_sNumeroObjetSpec;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumeroObjetSpec)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 12)
                    {
                        value = value.Substring(0, 12);
                    }
                    this.private_sNumeroObjetSpec = value;
                    this.AjouteHistoriqueModification("private_sNumeroObjetSpec");
                }
            }
        }

        /// <summary>
        /// 100-character cap.
        /// </summary>
        public string sStatutOrgSpec
        {
            get
            {
                return this.private_sStatutOrgSpec;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sStatutOrgSpec)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sStatutOrgSpec = value;
                    this.AjouteHistoriqueModification("private_sStatutOrgSpec");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sEmploiMulti
        {
            get
            {
                return this.private_sEmploiMulti;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sEmploiMulti)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sEmploiMulti = value;
                    this.AjouteHistoriqueModification("private_sEmploiMulti");
                }
            }
        }

        /// <summary>
        /// Two characters kept, separately from sEmploiMulti.
        /// </summary>
        public string sEmployeurMulti
        {
            get
            {
                return this.private_sEmployeurMulti;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sEmployeurMulti)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sEmployeurMulti = value;
                    this.AjouteHistoriqueModification("private_sEmployeurMulti");
                }
            }
        }

        /// <summary>
        /// Five-character limit: "123456" becomes "12345".
        /// </summary>
        public string sCodeMetier
        {
            get
            {
                return this.private_sCodeMetier;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCodeMetier)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        value = value.Substring(0, 5);
                    }
                    this.private_sCodeMetier = value;
                    this.AjouteHistoriqueModification("private_sCodeMetier");
                }
            }
        }

        /// <summary>
        /// 100-character cap.
        /// </summary>
        public string sPositionCc
        {
            get
            {
                return this.private_sPositionCc;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPositionCc)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sPositionCc = value;
                    this.AjouteHistoriqueModification("private_sPositionCc");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sStatutApecita
        {
            get
            {
                return this.private_sStatutApecita;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sStatutApecita)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sStatutApecita = value;
                    this.AjouteHistoriqueModification("private_sStatutApecita");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sPartielCotisPlein
        {
            get
            {
                return this.private_sPartielCotisPlein;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPartielCotisPlein)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sPartielCotisPlein = value;
                    this.AjouteHistoriqueModification("private_sPartielCotisPlein");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sPourboire
        {
            get
            {
                return this.private_sPourboire;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPourboire)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sPourboire = value;
                    this.AjouteHistoriqueModification("private_sPourboire");
                }
            }
        }

        /// <summary>
        /// Three-character limit.
        /// </summary>
        public string sAtRegime
        {
            get
            {
                return this.private_sAtRegime;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAtRegime)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    this.private_sAtRegime = value;
                    this.AjouteHistoriqueModification("private_sAtRegime");
                }
            }
        }

        /// <summary>
        /// Six-character limit, the same as sAffAc and sComplPcs.
        /// </summary>
        public string sAtRisque
        {
            get
            {
                return this.private_sAtRisque;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAtRisque)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 6)
                    {
                        value = value.Substring(0, 6);
                    }
                    this.private_sAtRisque = value;
                    this.AjouteHistoriqueModification("private_sAtRisque");
                }
            }
        }

        /// <summary>
        /// Tracked double, stored exactly as received with no range check.
        /// </summary>
        public double rAtTaux
        {
            get
            {
                return this.private_rAtTaux;
            }
            set
            {
                if (value != this.private_rAtTaux)
                {
                    this.private_rAtTaux = value;
                    this.AjouteHistoriqueModification("private_rAtTaux");
                }
            }
        }

        /// <summary>
        /// Long id, stored without checks whenever it differs; zero is its initial value.
        /// </summary>
        public long idLtEtabUtil
        {
            get
            {
                return this.private_idLtEtabUtil;
            }
            set
            {
                if (value != this.private_idLtEtabUtil)
                {
                    this.private_idLtEtabUtil = value;
                    this.AjouteHistoriqueModification("private_idLtEtabUtil");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sMaintienAffiliation
        {
            get
            {
                return this.private_sMaintienAffiliation;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMaintienAffiliation)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sMaintienAffiliation = value;
                    this.AjouteHistoriqueModification("private_sMaintienAffiliation");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sModaliteFinUsage
        {
            get
            {
                return this.private_sModaliteFinUsage;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sModaliteFinUsage)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sModaliteFinUsage = value;
                    this.AjouteHistoriqueModification("private_sModaliteFinUsage");
                }
            }
        }

        /// <summary>
        /// Tracked double. Fractional values are accepted as they are.
        /// </summary>
        public double rNbMoisPreavis
        {
            get
            {
                return this.private_rNbMoisPreavis;
            }
            set
            {
                if (value != this.private_rNbMoisPreavis)
                {
                    this.private_rNbMoisPreavis = value;
                    this.AjouteHistoriqueModification("private_rNbMoisPreavis");
                }
            }
        }

        /// <summary>
        /// Four characters kept, fewer than the six kept by sComplPcs.
        /// </summary>
        public string sFpComplPcs
        {
            get
            {
                return this.private_sFpComplPcs;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpComplPcs)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sFpComplPcs = value;
                    this.AjouteHistoriqueModification("private_sFpComplPcs");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sFpNature
        {
            get
            {
                return this.private_sFpNature;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpNature)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sFpNature = value;
                    this.AjouteHistoriqueModification("private_sFpNature");
                }
            }
        }

        /// <summary>
        /// Tracked double, independent of rTpsTvlRef.
        /// </summary>
        public double rFpTpsTvlRef
        {
            get
            {
                return this.private_rFpTpsTvlRef;
            }
            set
            {
                if (value != this.private_rFpTpsTvlRef)
                {
                    this.private_rFpTpsTvlRef = value;
                    this.AjouteHistoriqueModification("private_rFpTpsTvlRef");
                }
            }
        }

        /// <summary>
        /// Tracked double with no bound check, so values above 100 or below 0 are stored as given.
        /// </summary>
        public double rTxTvlTpsPart
        {
            get
            {
                return this.private_rTxTvlTpsPart;
            }
            set
            {
                if (value != this.private_rTxTvlTpsPart)
                {
                    this.private_rTxTvlTpsPart = value;
                    this.AjouteHistoriqueModification("private_rTxTvlTpsPart");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sFpCategService
        {
            get
            {
                return this.private_sFpCategService;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpCategService)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sFpCategService = value;
                    this.AjouteHistoriqueModification("private_sFpCategService");
                }
            }
        }

        /// <summary>
        /// Held as text, so leading zeros such as "0123" are kept; at most 4 characters are stored.
        /// </summary>
        public string sFpIndiceBrut
        {
            get
            {
                return this.private_sFpIndiceBrut;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpIndiceBrut)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sFpIndiceBrut = value;
                    this.AjouteHistoriqueModification("private_sFpIndiceBrut");
                }
            }
        }

        /// <summary>
        /// Tracked int; any int is stored when it differs from the current value.
        /// </summary>
        public int iFpIndiceMajore
        {
            get
            {
                return this.private_iFpIndiceMajore;
            }
            set
            {
                if (value != this.private_iFpIndiceMajore)
                {
                    this.private_iFpIndiceMajore = value;
                    this.AjouteHistoriqueModification("private_iFpIndiceMajore");
                }
            }
        }

        /// <summary>
        /// Tracked double.
        /// </summary>
        public double rFpNbi
        {
            get
            {
                return this.private_rFpNbi;
            }
            set
            {
                if (value != this.private_rFpNbi)
                {
                    this.private_rFpNbi = value;
                    this.AjouteHistoriqueModification("private_rFpNbi");
                }
            }
        }

        /// <summary>
        /// Four characters kept.
        /// </summary>
        public string sFpIndiceBrutOri
        {
            get
            {
                return this.private_sFpIndiceBrutOri;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpIndiceBrutOri)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sFpIndiceBrutOri = value;
                    this.AjouteHistoriqueModification("private_sFpIndiceBrutOri");
                }
            }
        }

        /// <summary>
        /// Four characters kept.
        /// </summary>
        public string sFpIndiceBrutCotisEmploiSup
        {
            get
            {
                return this.private_sFpIndiceBrutCotisEmploiSup;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpIndiceBrutCotisEmploiSup)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sFpIndiceBrutCotisEmploiSup = value;
                    this.AjouteHistoriqueModification("private_sFpIndiceBrutCotisEmploiSup");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sFpAncEmployeur
        {
            get
            {
                return this.private_sFpAncEmployeur;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpAncEmployeur)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sFpAncEmployeur = value;
                    this.AjouteHistoriqueModification("private_sFpAncEmployeur");
                }
            }
        }

        /// <summary>
        /// Four characters kept.
        /// </summary>
        public string sFpIndiceBrutOriAncEmployeur
        {
            get
            {
                return this.private_sFpIndiceBrutOriAncEmployeur;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpIndiceBrutOriAncEmployeur)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sFpIndiceBrutOriAncEmployeur = value;
                    this.AjouteHistoriqueModification("private_sFpIndiceBrutOriAncEmployeur");
                }
            }
        }

        /// <summary>
        /// Four characters kept.
        /// </summary>
        public string sFpIndiceBrutOriSpp
        {
            get
            {
                return this.private_sFpIndiceBrutOriSpp;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpIndiceBrutOriSpp)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sFpIndiceBrutOriSpp = value;
                    this.AjouteHistoriqueModification("private_sFpIndiceBrutOriSpp");
                }
            }
        }

        /// <summary>
        /// Four characters kept.
        /// </summary>
        public string sFpMaintTrtOriContratTit
        {
            get
            {
                return this.private_sFpMaintTrtOriContratTit;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpMaintTrtOriContratTit)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sFpMaintTrtOriContratTit = value;
                    this.AjouteHistoriqueModification("private_sFpMaintTrtOriContratTit");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sFpTypeDetachement
        {
            get
            {
                return this.private_sFpTypeDetachement;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpTypeDetachement)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sFpTypeDetachement = value;
                    this.AjouteHistoriqueModification("private_sFpTypeDetachement");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sGenreNavigation
        {
            get
            {
                return this.private_sGenreNavigation;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sGenreNavigation)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sGenreNavigation = value;
                    this.AjouteHistoriqueModification("private_sGenreNavigation");
                }
            }
        }

        /// <summary>
        /// Tracked double with no range check.
        /// </summary>
        public double rIegTxServiceActif
        {
            get
            {
                return this.private_rIegTxServiceActif;
            }
            set
            {
                if (value != this.private_rIegTxServiceActif)
                {
                    this.private_rIegTxServiceActif = value;
                    this.AjouteHistoriqueModification("private_rIegTxServiceActif");
                }
            }
        }

        /// <summary>
        /// Three-character limit.
        /// </summary>
        public string sIegNiveauRemuneration
        {
            get
            {
                return this.private_sIegNiveauRemuneration;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sIegNiveauRemuneration)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    this.private_sIegNiveauRemuneration = value;
                    this.AjouteHistoriqueModification("private_sIegNiveauRemuneration");
                }
            }
        }

        /// <summary>
        /// Tracked int.
        /// </summary>
        public int iIegEchelon
        {
            get
            {
                return this.private_iIegEchelon;
            }
            set
            {
                if (value != this.private_iIegEchelon)
                {
                    this.private_iIegEchelon = value;
                    this.AjouteHistoriqueModification("private_iIegEchelon");
                }
            }
        }

        /// <summary>
        /// Handled as a string and cut to 8 characters: "123456789" becomes "12345678".
        /// </summary>
        public string sIIegCoeffHierarchique
        {
            get
            {
                return this.private_sIIegCoeffHierarchique;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sIIegCoeffHierarchique)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 8)
                    {
                        value = value.Substring(0, 8);
                    }
                    this.private_sIIegCoeffHierarchique = value;
                    this.AjouteHistoriqueModification("private_sIIegCoeffHierarchique");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sStatutBoeth
        {
            get
            {
                return this.private_sStatutBoeth;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sStatutBoeth)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sStatutBoeth = value;
                    this.AjouteHistoriqueModification("private_sStatutBoeth");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sComplDispoPolitPub
        {
            get
            {
                return this.private_sComplDispoPolitPub;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sComplDispoPolitPub)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sComplDispoPolitPub = value;
                    this.AjouteHistoriqueModification("private_sComplDispoPolitPub");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sDispoExtIndividuEtab
        {
            get
            {
                return this.private_sDispoExtIndividuEtab;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sDispoExtIndividuEtab)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sDispoExtIndividuEtab = value;
                    this.AjouteHistoriqueModification("private_sDispoExtIndividuEtab");
                }
            }
        }

        /// <summary>
        /// Tracked int.
        /// </summary>
        public int iCatClassementFinale
        {
            get
            {
                return this.private_iCatClassementFinale;
            }
            set
            {
                if (value != this.private_iCatClassementFinale)
                {
                    this.private_iCatClassementFinale = value;
                    this.AjouteHistoriqueModification("private_iCatClassementFinale");
                }
            }
        }

        /// <summary>
        /// Up to 20 characters kept.
        /// </summary>
        public string sIdCttEngagementMaritime
        {
            get
            {
                return this.private_sIdCttEngagementMaritime;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sIdCttEngagementMaritime)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0, 20);
                    }
                    this.private_sIdCttEngagementMaritime = value;
                    this.AjouteHistoriqueModification("private_sIdCttEngagementMaritime");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sCollegeCnieg
        {
            get
            {
                return this.private_sCollegeCnieg;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCollegeCnieg)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sCollegeCnieg = value;
                    this.AjouteHistoriqueModification("private_sCollegeCnieg");
                }
            }
        }

        /// <summary>
        /// Two characters kept.
        /// </summary>
        public string sAmenagementTpsTvlActPart
        {
            get
            {
                return this.private_sAmenagementTpsTvlActPart;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAmenagementTpsTvlActPart)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sAmenagementTpsTvlActPart = value;
                    this.AjouteHistoriqueModification("private_sAmenagementTpsTvlActPart");
                }
            }
        }

        /// <summary>
        /// The only property that can hold null. Its setter compares HasValue as well as the value,
        /// so null and 0.0 count as different.
        /// </summary>
        public double? rSoldeCongesAcqNonPris
        {
            get
            {
                return this.private_rSoldeCongesAcqNonPris;
            }
            set
            {
                // Copies both sides into locals so the test below reads each once; the locals
                // shadow the field names but refer to copies.
                double? rSoldeCongesAcqNonPris = value;
                double? private_rSoldeCongesAcqNonPris = this.private_rSoldeCongesAcqNonPris;
                // Counts the values as equal when both are null, or when both hold a value and
                // those values are equal. GetValueOrDefault alone would see null and 0.0 as equal;
                // the HasValue test makes null to 0.0, and 0.0 to null, count as changes. The
                // non-short-circuit & evaluates both sides, and neither has side effects.
                if (!(rSoldeCongesAcqNonPris.GetValueOrDefault() == private_rSoldeCongesAcqNonPris.GetValueOrDefault() & rSoldeCongesAcqNonPris.HasValue == private_rSoldeCongesAcqNonPris.HasValue))
                {
                    // Null is stored as null; nothing here turns it into 0.0.
                    this.private_rSoldeCongesAcqNonPris = value;
                    this.AjouteHistoriqueModification("private_rSoldeCongesAcqNonPris");
                }
            }
        }

        /// <summary>
        /// Plain text of up to 8 characters. Unlike the d-prefixed properties, no DateValide check
        /// runs, so any 8 characters are accepted.
        /// </summary>
        public string sMoisDsnDerElemsDeclFctu
        {
            get
            {
                return this.private_sMoisDsnDerElemsDeclFctu;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMoisDsnDerElemsDeclFctu)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 8)
                    {
                        value = value.Substring(0, 8);
                    }
                    this.private_sMoisDsnDerElemsDeclFctu = value;
                    this.AjouteHistoriqueModification("private_sMoisDsnDerElemsDeclFctu");
                }
            }
        }

        /// <summary>
        /// Nine-character limit: a 10-character value loses its last character.
        /// </summary>
        public string sFinessGeo
        {
            get
            {
                return this.private_sFinessGeo;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFinessGeo)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 9)
                    {
                        value = value.Substring(0, 9);
                    }
                    this.private_sFinessGeo = value;
                    this.AjouteHistoriqueModification("private_sFinessGeo");
                }
            }
        }

        /// <summary>
        /// Five-character limit.
        /// </summary>
        public string sGrade
        {
            get
            {
                return this.private_sGrade;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sGrade)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        value = value.Substring(0, 5);
                    }
                    this.private_sGrade = value;
                    this.AjouteHistoriqueModification("private_sGrade");
                }
            }
        }

        /// <summary>
        /// Tracked int.
        /// </summary>
        public int iFpIndiceCti
        {
            get
            {
                return this.private_iFpIndiceCti;
            }
            set
            {
                if (value != this.private_iFpIndiceCti)
                {
                    this.private_iFpIndiceCti = value;
                    this.AjouteHistoriqueModification("private_iFpIndiceCti");
                }
            }
        }

        /// <summary>
        /// Up to 100 characters kept; longer text is cut, not rejected.
        /// </summary>
        public string sRefusPropositionCdi
        {
            get
            {
                return this.private_sRefusPropositionCdi;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRefusPropositionCdi)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sRefusPropositionCdi = value;
                    this.AjouteHistoriqueModification("private_sRefusPropositionCdi");
                }
            }
        }

        /// <summary>
        /// Returns only the CT_ID value, for example "42" for idId 42 or "0" for a record never
        /// given an id. No other column appears, so two records with the same id print identically.
        /// </summary>
        public override string ToString()
        {
            return this.private_idId.ToString();
        }
    }
}

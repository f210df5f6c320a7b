/*
 * Maps one row of the DECLARATION_CONTRAT table onto a BRIDATOEnr record. Each column is a private
 * field tagged with BRIDATOAttributRubriqueBdd, and a public property with the same name minus the
 * "private_" prefix reads and writes it. Every setter compares the incoming value with the stored
 * one and, only when they differ, assigns it and passes the backing field's name to
 * AjouteHistoriqueModification. String setters first turn null into "", then either cut the text
 * to the length given as the attribute's last argument or, for the ten date properties, throw
 * BRIDATOEnrExceptionDateInvalide when BRIDATODate.DateValide rejects the text in DDMMYYYY form.
 * Numeric, boolean and identifier setters store values as given, and the record prints itself as
 * its DC_ID value.
 */
using System;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Binds the class to the DECLARATION_CONTRAT table through BRIDATOAttributTableBdd, whose two
    /// false arguments are passed as they stand. The class inherits from BRIDATOEnr, which supplies
    /// AjouteHistoriqueModification and a virtual or abstract getTypeBRIDATOTable that this class
    /// overrides.
    /// </summary>
    [BRIDATOAttributTableBdd("DECLARATION_CONTRAT", false, false)]
    public class BRIDATOEnrDeclaration_contrat : BRIDATOEnr
    {

        /// <summary>
        /// The constructor does nothing itself, so a new instance starts from the field
        /// initializers: every string column is "", every long, int and double is 0, every bool is
        /// false and the one nullable double is null. Those initializers assign the fields
        /// directly, so building a record never reaches AjouteHistoriqueModification.
        /// </summary>
        public BRIDATOEnrDeclaration_contrat()
        {
        }


        /// <summary>
        /// DC_ID is the only column whose second attribute argument is true, and it is the value
        /// ToString prints. Like the other long columns it holds 0 until something assigns it
        /// through idId.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_ID"            
                                , true, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private long private_idId ;

        /// <summary>
        /// CT_ID and the other *_ID columns are held as long. Their setters do no range check, so 0
        /// (the initial value) and negative numbers are stored exactly as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_ID"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private long private_idCt ;

        /// <summary>
        /// DSN_ID follows the same long pattern as CT_ID and is written only through idDsn.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSN_ID"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private long private_idDsn ;

        /// <summary>
        /// Date columns such as DC_DATE_DEB are kept as strings rather than DateTime, with ""
        /// meaning no date. A DDMMYYYY value is exactly eight characters, which matches the 8 given
        /// as this attribute's last argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_DATE_DEB"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateDeb = "";

        /// <summary>
        /// DC_EMPLOI has the widest text limit in the record, 120 characters, and sEmploi truncates
        /// to that same 120.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_EMPLOI"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,120)]
        private string private_sEmploi = "";

        /// <summary>
        /// DC_DATE_FIN_PREV is the second of the ten date columns and is validated by dDateFinPrev
        /// in the same way as DC_DATE_DEB.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_DATE_FIN_PREV"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateFinPrev = "";

        /// <summary>
        /// For every text column, the attribute's last argument equals the length its property cuts
        /// input to. Here both are 3, so a code longer than three characters never reaches this
        /// field whole.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_REG_MALADIE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,3)]
        private string private_sRegMaladie = "";

        [BRIDATOAttributRubriqueBdd("DC_DATE_FIN"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateFin = "";

        [BRIDATOAttributRubriqueBdd("DC_MOTIF_RUPTURE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,3)]
        private string private_sMotifRupture = "";

        [BRIDATOAttributRubriqueBdd("DC_DATE_NOTIF_RUPTURE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateNotifRupture = "";

        [BRIDATOAttributRubriqueBdd("DC_DATE_SIGN_RUPTURE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateSignRupture = "";

        [BRIDATOAttributRubriqueBdd("DC_DATE_ENG_LICENC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateEngLicenc = "";

        [BRIDATOAttributRubriqueBdd("DC_DATE_DJTP"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateDjtp = "";

        /// <summary>
        /// First of the double columns. All of them start at 0, and their setters do no rounding,
        /// range check or unit conversion.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_R_NB_CP"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private double private_rNbCp ;

        /// <summary>
        /// Boolean columns start as false. Their setters record a change only on an actual flip
        /// between true and false.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_B_TRANSACTION"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private bool private_bTransaction ;

        [BRIDATOAttributRubriqueBdd("DC_B_PORT_PREV"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private bool private_bPortPrev ;

        [BRIDATOAttributRubriqueBdd("DC_R_DIF_RESTANT"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private double private_rDifRestant ;

        [BRIDATOAttributRubriqueBdd("DC_R_NB_MOIS_CSP"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private double private_rNbMoisCsp ;

        [BRIDATOAttributRubriqueBdd("DC_R_SAL_NET_H"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private double private_rSalNetH ;

        [BRIDATOAttributRubriqueBdd("DC_R_INDEMN_PREAVIS"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private double private_rIndemnPreavis ;

        [BRIDATOAttributRubriqueBdd("DC_STATUT_PART"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sStatutPart = "";

        [BRIDATOAttributRubriqueBdd("DC_MOTIF_EXC_DSN"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sMotifExcDsn = "";

        /// <summary>
        /// SAL_ID sits among text columns in the declaration order, but it is a long identifier
        /// handled exactly like CT_ID and DSN_ID.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SAL_ID"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private long private_idSal ;

        [BRIDATOAttributRubriqueBdd("DC_STATUT_EMPLOI"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sStatutEmploi = "";

        [BRIDATOAttributRubriqueBdd("DC_AFF_AC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,6)]
        private string private_sAffAc = "";

        [BRIDATOAttributRubriqueBdd("DC_NUM_INT_EMPL"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,20)]
        private string private_sNumIntEmpl = "";

        [BRIDATOAttributRubriqueBdd("DC_TYPE_GESTION_AC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sTypeGestionAc = "";

        [BRIDATOAttributRubriqueBdd("DC_DATE_ADH_AC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateAdhAc = "";

        [BRIDATOAttributRubriqueBdd("DC_DATE_DEN_AC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateDenAc = "";

        [BRIDATOAttributRubriqueBdd("DC_DATE_CONV_GESTION"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,8)]
        private string private_dDateConvGestion = "";

        [BRIDATOAttributRubriqueBdd("DC_STATUT_CONV"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sStatutConv = "";

        [BRIDATOAttributRubriqueBdd("DC_STATUT_AGIRC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sStatutAgirc = "";

        [BRIDATOAttributRubriqueBdd("DC_NATURE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sNature = "";

        [BRIDATOAttributRubriqueBdd("DC_INTITULE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sIntitule = "";

        [BRIDATOAttributRubriqueBdd("DC_UNITE_TPS_TVL"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sUniteTpsTvl = "";

        [BRIDATOAttributRubriqueBdd("DC_R_TPS_TVL"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private double private_rTpsTvl ;

        [BRIDATOAttributRubriqueBdd("DC_MODALITE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sModalite = "";

        [BRIDATOAttributRubriqueBdd("DC_ALS_MOS"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sAlsMos = "";

        [BRIDATOAttributRubriqueBdd("DC_CONV_COLL"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,4)]
        private string private_sConvColl = "";

        [BRIDATOAttributRubriqueBdd("DC_NUMERO"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,20)]
        private string private_sNumero = "";

        [BRIDATOAttributRubriqueBdd("DC_R_TPS_TVL_REF"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private double private_rTpsTvlRef ;

        [BRIDATOAttributRubriqueBdd("DC_REG_VIEILLESSE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,3)]
        private string private_sRegVieillesse = "";

        [BRIDATOAttributRubriqueBdd("DC_MOTIF_RECOURS"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sMotifRecours = "";

        [BRIDATOAttributRubriqueBdd("DC_R_DED_FORFAIT"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private double private_rDedForfait ;

        [BRIDATOAttributRubriqueBdd("DC_STATUT_ETR"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,2)]
        private string private_sStatutEtr = "";

        /// <summary>
        /// ETA_ID and LT_ID are two more long identifiers. Nothing here ties them to each other or
        /// to SAL_ID.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETA_ID"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private long private_idEta ;

        [BRIDATOAttributRubriqueBdd("LT_ID"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private long private_idLt ;

        [BRIDATOAttributRubriqueBdd("DC_PCS"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,4)]
        private string private_sPcs = "";

        [BRIDATOAttributRubriqueBdd("DC_COMPL_PCS"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,6)]
        private string private_sComplPcs = "";

        [BRIDATOAttributRubriqueBdd("DC_CAISSE_CP"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,20)]
        private string private_sCaisseCp = "";

        [BRIDATOAttributRubriqueBdd("DC_NUM_CONV_GESTION"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,10)]
        private string private_sNumConvGestion = "";

        /// <summary>
        /// DC_B_INCLURE is the third boolean column after DC_B_TRANSACTION and DC_B_PORT_PREV. It
        /// uses the same false default.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_B_INCLURE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 9,0)]
        private bool private_bInclure ;

        /// <summary>
        /// DC_R_AT_TAUX is declared here, next to DC_B_INCLURE, but its property rAtTaux appears
        /// further down, after sAtRisque. Declaration order and property order do not match for
        /// this column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_R_AT_TAUX"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,0)]
        private double private_rAtTaux ;

        [BRIDATOAttributRubriqueBdd("DC_REG_MALADIE_DELEG"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,3)]
        private string private_sRegMaladieDeleg = "";

        [BRIDATOAttributRubriqueBdd("DC_NUMERO_CERTIF_SOC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,100)]
        private string private_sNumeroCertifSoc = "";

        [BRIDATOAttributRubriqueBdd("DC_NUMERO_LABEL"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,100)]
        private string private_sNumeroLabel = "";

        [BRIDATOAttributRubriqueBdd("DC_NUMERO_LICENCE_ENT_SPEC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,100)]
        private string private_sNumeroLicenceEntSpec = "";

        [BRIDATOAttributRubriqueBdd("DC_NUMERO_OBJET_SPEC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,12)]
        private string private_sNumeroObjetSpec = "";

        [BRIDATOAttributRubriqueBdd("DC_STATUT_ORG_SPEC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,100)]
        private string private_sStatutOrgSpec = "";

        [BRIDATOAttributRubriqueBdd("DC_EMPLOI_MULTI"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,2)]
        private string private_sEmploiMulti = "";

        [BRIDATOAttributRubriqueBdd("DC_EMPLOYEUR_MULTI"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,2)]
        private string private_sEmployeurMulti = "";

        [BRIDATOAttributRubriqueBdd("DC_CODE_METIER"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,5)]
        private string private_sCodeMetier = "";

        [BRIDATOAttributRubriqueBdd("DC_POSITION_CC"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,100)]
        private string private_sPositionCc = "";

        [BRIDATOAttributRubriqueBdd("DC_STATUT_APECITA"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,2)]
        private string private_sStatutApecita = "";

        [BRIDATOAttributRubriqueBdd("DC_PARTIEL_COTIS_PLEIN"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,2)]
        private string private_sPartielCotisPlein = "";

        [BRIDATOAttributRubriqueBdd("DC_POURBOIRE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,2)]
        private string private_sPourboire = "";

        [BRIDATOAttributRubriqueBdd("DC_AT_REGIME"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,3)]
        private string private_sAtRegime = "";

        [BRIDATOAttributRubriqueBdd("DC_AT_RISQUE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,6)]
        private string private_sAtRisque = "";

        /// <summary>
        /// LT_ID_ETAB_UTIL is a second long column alongside LT_ID. Each has its own property (idLt
        /// and idLtEtabUtil), and neither setter reads the other.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_ID_ETAB_UTIL"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 10,0)]
        private long private_idLtEtabUtil ;

        [BRIDATOAttributRubriqueBdd("DC_MAINTIEN_AFFILIATION"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 25,2)]
        private string private_sMaintienAffiliation = "";

        [BRIDATOAttributRubriqueBdd("DC_MODALITE_FIN_USAGE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 25,2)]
        private string private_sModaliteFinUsage = "";

        [BRIDATOAttributRubriqueBdd("DC_NB_MOIS_PREAVIS"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 30,0)]
        private double private_rNbMoisPreavis ;

        [BRIDATOAttributRubriqueBdd("DC_FP_COMPL_PCS"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,4)]
        private string private_sFpComplPcs = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_NATURE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sFpNature = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_CATEG_SERVICE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sFpCategService = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_INDICE_BRUT"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,4)]
        private string private_sFpIndiceBrut = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_INDICE_BRUT_ORI"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,4)]
        private string private_sFpIndiceBrutOri = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_INDICE_BRUT_COTIS_EMPLOI_SUP"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,4)]
        private string private_sFpIndiceBrutCotisEmploiSup = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_ANC_EMPLOYEUR"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sFpAncEmployeur = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_INDICE_BRUT_ORI_ANC_EMPLOYEUR"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,4)]
        private string private_sFpIndiceBrutOriAncEmployeur = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_INDICE_BRUT_ORI_SPP"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,4)]
        private string private_sFpIndiceBrutOriSpp = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_MAINT_TRT_ORI_CONTRAT_TIT"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,4)]
        private string private_sFpMaintTrtOriContratTit = "";

        [BRIDATOAttributRubriqueBdd("DC_FP_TYPE_DETACHEMENT"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sFpTypeDetachement = "";

        [BRIDATOAttributRubriqueBdd("DC_GENRE_NAVIGATION"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sGenreNavigation = "";

        [BRIDATOAttributRubriqueBdd("DC_R_FP_TPS_TVL_REF"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,0)]
        private double private_rFpTpsTvlRef ;

        [BRIDATOAttributRubriqueBdd("DC_R_TX_TVL_TPS_PART"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,0)]
        private double private_rTxTvlTpsPart ;

        /// <summary>
        /// DC_I_FP_INDICE_MAJORE is one of four int columns, alongside DC_I_IEG_ECHELON,
        /// DC_I_CAT_CLASSEMENT_FINALE and DC_I_FP_INDICE_CTI. All four start at 0 and are stored
        /// unchecked.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_I_FP_INDICE_MAJORE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,0)]
        private int private_iFpIndiceMajore ;

        [BRIDATOAttributRubriqueBdd("DC_R_FP_NBI"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,0)]
        private double private_rFpNbi ;

        [BRIDATOAttributRubriqueBdd("DC_R_IEG_TX_SERVICE_ACTIF"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,0)]
        private double private_rIegTxServiceActif ;

        [BRIDATOAttributRubriqueBdd("DC_IEG_NIVEAU_REMUNERATION"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,3)]
        private string private_sIegNiveauRemuneration = "";

        [BRIDATOAttributRubriqueBdd("DC_I_IEG_ECHELON"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,0)]
        private int private_iIegEchelon ;

        /// <summary>
        /// Despite its DC_I_ column name, this field is a string limited to 8 characters. Its
        /// setter truncates the text and never parses it as a number.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_I_IEG_COEFF_HIERARCHIQUE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 39,8)]
        private string private_sIIegCoeffHierarchique = "";

        [BRIDATOAttributRubriqueBdd("DC_STATUT_BOETH"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sStatutBoeth = "";

        [BRIDATOAttributRubriqueBdd("DC_COMPL_DISPO_POLIT_PUB"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sComplDispoPolitPub = "";

        [BRIDATOAttributRubriqueBdd("DC_DISPO_EXT_INDIVIDU_ETAB"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sDispoExtIndividuEtab = "";

        [BRIDATOAttributRubriqueBdd("DC_I_CAT_CLASSEMENT_FINALE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,0)]
        private int private_iCatClassementFinale ;

        [BRIDATOAttributRubriqueBdd("DC_ID_CTT_ENGAGEMENT_MARITIME"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,20)]
        private string private_sIdCttEngagementMaritime = "";

        [BRIDATOAttributRubriqueBdd("DC_COLLEGE_CNIEG"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sCollegeCnieg = "";

        [BRIDATOAttributRubriqueBdd("DC_AMENAGEMENT_TPS_TVL_ACT_PART"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,2)]
        private string private_sAmenagementTpsTvlActPart = "";

        /// <summary>
        /// This is the only column declared with BRINORELConst.NULL and a true fourth argument,
        /// matching its nullable double type. Every other numeric column holds 0 rather than null
        /// when unset.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_R_SOLDE_CONGES_ACQ_NON_PRIS"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL
                                , true, true , 33,0)]
        private double? private_rSoldeCongesAcqNonPris ;

        /// <summary>
        /// DC_MOIS_DSN_DER_ELEMS_DECL_FCTU has the same length of 8 as the date columns, but its
        /// property treats it as plain text. It is cut to 8 characters and never passed to
        /// BRIDATODate.DateValide.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_MOIS_DSN_DER_ELEMS_DECL_FCTU"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 33,8)]
        private string private_sMoisDsnDerElemsDeclFctu = "";

        [BRIDATOAttributRubriqueBdd("DC_FINESS_GEO"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 39,9)]
        private string private_sFinessGeo = "";

        [BRIDATOAttributRubriqueBdd("DC_GRADE"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 39,5)]
        private string private_sGrade = "";

        /// <summary>
        /// DC_I_FP_INDICE_CTI is the last int column, with the same default of 0 and no range check
        /// as the other three.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_I_FP_INDICE_CTI"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 39,0)]
        private int private_iFpIndiceCti ;

        /// <summary>
        /// DC_REFUS_PROPOSITION_CDI is the last column declared. Like the other 100-character text
        /// columns, its property cuts input at 100 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DC_REFUS_PROPOSITION_CDI"            
                                , false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE
                                , true, false , 45,100)]
        private string private_sRefusPropositionCdi = "";


        /// <summary>
        /// Overrides the base hook that names the companion table type for this record. The result
        /// is the fixed Type below and never depends on the record's field values.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {         
            // typeof is resolved at compile time, so renaming or moving
            // BRIDATOTableDeclaration_contrat has to be matched here or the class no longer
            // compiles.
            return typeof(BRIDATOTableDeclaration_contrat);
        }

        /// <summary>
        /// ToString prints only the DC_ID value in the current culture's integer format. A freshly
        /// built record therefore prints "0", and two records with the same key print identically
        /// whatever their other columns hold.
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
                    
        /// <summary>
        /// Read-write access to the DC_ID key. Writing 42 over 42 does nothing, while writing 42
        /// over the initial 0 stores it and reports "private_idId".
        /// </summary>
        public long idId                
        { 
            set
            {
                // The equality test comes first, so re-assigning the current value produces no
                // history entry. The same guard opens every setter in the class.
                if ( value != private_idId )  
                {
                    private_idId = value ;
                    // The argument is the backing field's own name, not the column name DC_ID and
                    // not the property name idId. Every setter in the class passes the string that
                    // matches its field's declaration exactly.
                    AjouteHistoriqueModification("private_idId");
                }
            }
            get
            {
                return( private_idId ) ; 
            }
        }


        /// <summary>
        /// Wraps CT_ID with the change-only pattern of idId. Nothing here checks that the number
        /// matches an existing row, so 0 can be written back and read like any other value.
        /// </summary>
        public long idCt                
        { 
            set
            {
                if ( value != private_idCt )  
                {
                    private_idCt = value ;
                    AjouteHistoriqueModification("private_idCt");
                }
            }
            get
            {
                return( private_idCt ) ; 
            }
        }


        /// <summary>
        /// Wraps DSN_ID. Because the comparison is on the long value, setting idDsn to 7 twice in a
        /// row records one change, not two.
        /// </summary>
        public long idDsn                
        { 
            set
            {
                if ( value != private_idDsn )  
                {
                    private_idDsn = value ;
                    AjouteHistoriqueModification("private_idDsn");
                }
            }
            get
            {
                return( private_idDsn ) ; 
            }
        }


        /// <summary>
        /// Start date held as DDMMYYYY text. Reading returns "" until a value accepted by
        /// BRIDATODate.DateValide has been set, and assigning "" or null later clears it again.
        /// </summary>
        public string dDateDeb                
        { 
            set
            {
                // Null and "" are folded together before the comparison. Assigning null to a field
                // that already holds "" is therefore a no-op with no history call.
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                // The comparison runs before validation, so re-assigning the stored date returns
                // here without calling BRIDATODate.DateValide again.
                if ( value != private_dDateDeb )  
                {
                    // An empty string skips the format check, so "" always clears the date. Any
                    // other value must pass BRIDATODate.DateValide in DDMMYYYY form.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        // Both assignments below come after this throw, so private_dDateDeb and
                        // the modification history are unchanged when it fires. The exception
                        // propagates to whatever code set the property.
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateDeb = value ;
                    AjouteHistoriqueModification("private_dDateDeb");
                }
            }
            get
            {
                return( private_dDateDeb ) ; 
            }
        }



        /// <summary>
        /// Job text of up to 120 characters. Null becomes "", and longer text is cut rather than
        /// rejected: a 150-character string is stored as its first 120 characters with no error.
        /// </summary>
        public string sEmploi                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                // The comparison uses the untruncated text. A 130-character value whose first 120
                // characters equal the stored text still counts as different and reaches
                // AjouteHistoriqueModification, even though the stored text ends up identical.
                if ( value != private_sEmploi )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 120)
                    {
                        // Substring(0,120) keeps positions 0 through 119. It counts UTF-16 code
                        // units, so a character outside the Basic Multilingual Plane that
                        // straddles position 120 is split in two.
                        value = value.Substring(0,120);
                    }
                    private_sEmploi = value ;
                    AjouteHistoriqueModification("private_sEmploi");
                }
            }
            get
            {
                return( private_sEmploi ) ; 
            }
        }



        /// <summary>
        /// Expected end date, following the same rules as dDateDeb: "" or null clears it, and any
        /// other text must pass BRIDATODate.DateValide or the setter throws before the field
        /// changes. No ordering against dDateDeb is enforced, so an expected end before the start
        /// is accepted.
        /// </summary>
        public string dDateFinPrev                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateFinPrev )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateFinPrev = value ;
                    AjouteHistoriqueModification("private_dDateFinPrev");
                }
            }
            get
            {
                return( private_dDateFinPrev ) ; 
            }
        }



        /// <summary>
        /// Three-character code for DC_REG_MALADIE. Input is cut, not checked: "12345" is stored as
        /// "123", and letters or spaces are kept as given.
        /// </summary>
        public string sRegMaladie                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sRegMaladie )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0,3);
                    }
                    private_sRegMaladie = value ;
                    AjouteHistoriqueModification("private_sRegMaladie");
                }
            }
            get
            {
                return( private_sRegMaladie ) ; 
            }
        }



        /// <summary>
        /// End date, validated like the other DDMMYYYY properties. A failed check throws with the
        /// text "Date invalide  " and leaves the previous end date in place. Assigning "" is the
        /// way to clear it.
        /// </summary>
        public string dDateFin                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateFin )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateFin = value ;
                    AjouteHistoriqueModification("private_dDateFin");
                }
            }
            get
            {
                return( private_dDateFin ) ; 
            }
        }



        /// <summary>
        /// Code cut to 3 characters for DC_MOTIF_RUPTURE. The != test is ordinal and
        /// case-sensitive, so changing "ab" to "AB" counts as a modification and is reported.
        /// </summary>
        public string sMotifRupture                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sMotifRupture )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0,3);
                    }
                    private_sMotifRupture = value ;
                    AjouteHistoriqueModification("private_sMotifRupture");
                }
            }
            get
            {
                return( private_sMotifRupture ) ; 
            }
        }



        /// <summary>
        /// Another DDMMYYYY date. Setting it to the value it already holds skips both validation
        /// and history, while any different non-empty value is checked by BRIDATODate.DateValide
        /// before it is stored.
        /// </summary>
        public string dDateNotifRupture                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateNotifRupture )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateNotifRupture = value ;
                    AjouteHistoriqueModification("private_dDateNotifRupture");
                }
            }
            get
            {
                return( private_dDateNotifRupture ) ; 
            }
        }



        /// <summary>
        /// Date column DC_DATE_SIGN_RUPTURE. No relation to dDateNotifRupture or dDateFin is
        /// checked here; each date property validates only its own text.
        /// </summary>
        public string dDateSignRupture                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateSignRupture )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateSignRupture = value ;
                    AjouteHistoriqueModification("private_dDateSignRupture");
                }
            }
            get
            {
                return( private_dDateSignRupture ) ; 
            }
        }



        /// <summary>
        /// DDMMYYYY date for DC_DATE_ENG_LICENC. Date setters never truncate, so a ten-character
        /// string is either accepted by BRIDATODate.DateValide or makes the setter throw; it is
        /// never cut to eight.
        /// </summary>
        public string dDateEngLicenc                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateEngLicenc )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateEngLicenc = value ;
                    AjouteHistoriqueModification("private_dDateEngLicenc");
                }
            }
            get
            {
                return( private_dDateEngLicenc ) ; 
            }
        }



        /// <summary>
        /// Date for DC_DATE_DJTP. Assigning null is equivalent to assigning "", and either one
        /// clears a stored date and reports "private_dDateDjtp" once.
        /// </summary>
        public string dDateDjtp                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateDjtp )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateDjtp = value ;
                    AjouteHistoriqueModification("private_dDateDjtp");
                }
            }
            get
            {
                return( private_dDateDjtp ) ; 
            }
        }


        /// <summary>
        /// Plain double for DC_R_NB_CP, so fractional and negative values are stored as given. The
        /// comparison is exact: 2.5 followed by 2.50 is no change, but 0.1+0.2 differs from 0.3 in
        /// binary floating point and would be recorded.
        /// </summary>
        public double rNbCp                
        { 
            set
            {
                if ( value != private_rNbCp )  
                {
                    private_rNbCp = value ;
                    AjouteHistoriqueModification("private_rNbCp");
                }
            }
            get
            {
                return( private_rNbCp ) ; 
            }
        }


        /// <summary>
        /// Boolean for DC_B_TRANSACTION, false on a new record. Setting false on a new record is a
        /// no-op; setting true records one change, and a second true records nothing more.
        /// </summary>
        public bool bTransaction                
        { 
            set
            {
                if ( value != private_bTransaction )  
                {
                    private_bTransaction = value ;
                    AjouteHistoriqueModification("private_bTransaction");
                }
            }
            get
            {
                return( private_bTransaction ) ; 
            }
        }


        /// <summary>
        /// Boolean for DC_B_PORT_PREV with the same change-only rule. Flipping it true and then
        /// false produces two history calls, one per flip.
        /// </summary>
        public bool bPortPrev                
        { 
            set
            {
                if ( value != private_bPortPrev )  
                {
                    private_bPortPrev = value ;
                    AjouteHistoriqueModification("private_bPortPrev");
                }
            }
            get
            {
                return( private_bPortPrev ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_DIF_RESTANT. Because the guard uses !=, assigning double.NaN always
        /// counts as a change, since NaN never equals itself. Every NaN write therefore calls
        /// AjouteHistoriqueModification again.
        /// </summary>
        public double rDifRestant                
        { 
            set
            {
                if ( value != private_rDifRestant )  
                {
                    private_rDifRestant = value ;
                    AjouteHistoriqueModification("private_rDifRestant");
                }
            }
            get
            {
                return( private_rDifRestant ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_NB_MOIS_CSP, stored without conversion. A value such as 1.5 stays
        /// fractional even though the attribute's last argument is 0, as it is for every numeric
        /// column here.
        /// </summary>
        public double rNbMoisCsp                
        { 
            set
            {
                if ( value != private_rNbMoisCsp )  
                {
                    private_rNbMoisCsp = value ;
                    AjouteHistoriqueModification("private_rNbMoisCsp");
                }
            }
            get
            {
                return( private_rNbMoisCsp ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_SAL_NET_H. The setter does no currency rounding, so 12.345 is kept with
        /// all its digits.
        /// </summary>
        public double rSalNetH                
        { 
            set
            {
                if ( value != private_rSalNetH )  
                {
                    private_rSalNetH = value ;
                    AjouteHistoriqueModification("private_rSalNetH");
                }
            }
            get
            {
                return( private_rSalNetH ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_INDEMN_PREAVIS. Negative amounts pass through unchecked, and -0.0 and
        /// 0.0 compare equal under !=, so switching between them records nothing.
        /// </summary>
        public double rIndemnPreavis                
        { 
            set
            {
                if ( value != private_rIndemnPreavis )  
                {
                    private_rIndemnPreavis = value ;
                    AjouteHistoriqueModification("private_rIndemnPreavis");
                }
            }
            get
            {
                return( private_rIndemnPreavis ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_STATUT_PART. "ABC" is stored as "AB", while a single character
        /// such as "A" is kept as it is, with no padding.
        /// </summary>
        public string sStatutPart                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sStatutPart )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sStatutPart = value ;
                    AjouteHistoriqueModification("private_sStatutPart");
                }
            }
            get
            {
                return( private_sStatutPart ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_MOTIF_EXC_DSN. Whitespace counts toward the limit, so " A"
        /// keeps its leading space and "A  " becomes "A ".
        /// </summary>
        public string sMotifExcDsn                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sMotifExcDsn )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sMotifExcDsn = value ;
                    AjouteHistoriqueModification("private_sMotifExcDsn");
                }
            }
            get
            {
                return( private_sMotifExcDsn ) ; 
            }
        }


        /// <summary>
        /// Long for SAL_ID, declared in the middle of the column list but handled exactly like the
        /// other identifiers: stored as given and recorded only when it differs.
        /// </summary>
        public long idSal                
        { 
            set
            {
                if ( value != private_idSal )  
                {
                    private_idSal = value ;
                    AjouteHistoriqueModification("private_idSal");
                }
            }
            get
            {
                return( private_idSal ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_STATUT_EMPLOI. Overwriting "01" with "01X" cuts the new text
        /// back to "01" but still reports a change, because the comparison happens before the cut.
        /// </summary>
        public string sStatutEmploi                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sStatutEmploi )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sStatutEmploi = value ;
                    AjouteHistoriqueModification("private_sStatutEmploi");
                }
            }
            get
            {
                return( private_sStatutEmploi ) ; 
            }
        }



        /// <summary>
        /// Up to 6 characters for DC_AFF_AC, so "1234567" becomes "123456". An input of exactly six
        /// characters is stored untouched, since the cut only applies when the length is greater
        /// than 6.
        /// </summary>
        public string sAffAc                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sAffAc )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 6)
                    {
                        value = value.Substring(0,6);
                    }
                    private_sAffAc = value ;
                    AjouteHistoriqueModification("private_sAffAc");
                }
            }
            get
            {
                return( private_sAffAc ) ; 
            }
        }



        /// <summary>
        /// Up to 20 characters for DC_NUM_INT_EMPL. It is one of four text columns with this
        /// 20-character limit, with sNumero, sCaisseCp and sIdCttEngagementMaritime.
        /// </summary>
        public string sNumIntEmpl                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sNumIntEmpl )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0,20);
                    }
                    private_sNumIntEmpl = value ;
                    AjouteHistoriqueModification("private_sNumIntEmpl");
                }
            }
            get
            {
                return( private_sNumIntEmpl ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_TYPE_GESTION_AC. Clearing it with null or "" stores "" and is
        /// recorded only if the field held something before.
        /// </summary>
        public string sTypeGestionAc                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sTypeGestionAc )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sTypeGestionAc = value ;
                    AjouteHistoriqueModification("private_sTypeGestionAc");
                }
            }
            get
            {
                return( private_sTypeGestionAc ) ; 
            }
        }



        /// <summary>
        /// DDMMYYYY date for DC_DATE_ADH_AC, using the same validate-then-store order as dDateDeb.
        /// An exception from this setter leaves the previous date readable.
        /// </summary>
        public string dDateAdhAc                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateAdhAc )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateAdhAc = value ;
                    AjouteHistoriqueModification("private_dDateAdhAc");
                }
            }
            get
            {
                return( private_dDateAdhAc ) ; 
            }
        }



        /// <summary>
        /// DDMMYYYY date for DC_DATE_DEN_AC. Like the other date setters, it does not trim or
        /// convert other formats: text with separators is passed to BRIDATODate.DateValide exactly
        /// as supplied.
        /// </summary>
        public string dDateDenAc                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateDenAc )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateDenAc = value ;
                    AjouteHistoriqueModification("private_dDateDenAc");
                }
            }
            get
            {
                return( private_dDateDenAc ) ; 
            }
        }



        /// <summary>
        /// DDMMYYYY date for DC_DATE_CONV_GESTION, the last of the ten validated date properties.
        /// sNumConvGestion is a separate text column and is not checked against this date.
        /// </summary>
        public string dDateConvGestion                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_dDateConvGestion )  
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.DDMMYYYY))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateConvGestion = value ;
                    AjouteHistoriqueModification("private_dDateConvGestion");
                }
            }
            get
            {
                return( private_dDateConvGestion ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_STATUT_CONV, cut rather than validated. Any two characters,
        /// including digits or spaces, are stored as given.
        /// </summary>
        public string sStatutConv                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sStatutConv )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sStatutConv = value ;
                    AjouteHistoriqueModification("private_sStatutConv");
                }
            }
            get
            {
                return( private_sStatutConv ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_STATUT_AGIRC. "XYZ" is stored as "XY"; assigning "XY"
        /// afterwards is then a no-op.
        /// </summary>
        public string sStatutAgirc                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sStatutAgirc )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sStatutAgirc = value ;
                    AjouteHistoriqueModification("private_sStatutAgirc");
                }
            }
            get
            {
                return( private_sStatutAgirc ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_NATURE, with the same cut-to-2 rule. The stored value is
        /// always "" or one to two characters long.
        /// </summary>
        public string sNature                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sNature )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sNature = value ;
                    AjouteHistoriqueModification("private_sNature");
                }
            }
            get
            {
                return( private_sNature ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_INTITULE. The limit is 2 here as in the attribute, so longer
        /// text keeps only its first two characters.
        /// </summary>
        public string sIntitule                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sIntitule )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sIntitule = value ;
                    AjouteHistoriqueModification("private_sIntitule");
                }
            }
            get
            {
                return( private_sIntitule ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_UNITE_TPS_TVL. The setter has no link to rTpsTvl; the two are
        /// set and recorded independently.
        /// </summary>
        public string sUniteTpsTvl                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sUniteTpsTvl )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sUniteTpsTvl = value ;
                    AjouteHistoriqueModification("private_sUniteTpsTvl");
                }
            }
            get
            {
                return( private_sUniteTpsTvl ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_TPS_TVL, stored as given. Assigning 35 over 35.0 is no change, because
        /// both are the same double.
        /// </summary>
        public double rTpsTvl                
        { 
            set
            {
                if ( value != private_rTpsTvl )  
                {
                    private_rTpsTvl = value ;
                    AjouteHistoriqueModification("private_rTpsTvl");
                }
            }
            get
            {
                return( private_rTpsTvl ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_MODALITE. A three-character input such as "10A" is stored as
        /// "10".
        /// </summary>
        public string sModalite                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sModalite )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sModalite = value ;
                    AjouteHistoriqueModification("private_sModalite");
                }
            }
            get
            {
                return( private_sModalite ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_ALS_MOS, cut the same way. A null assignment over a stored
        /// code clears it to "" and reports "private_sAlsMos".
        /// </summary>
        public string sAlsMos                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sAlsMos )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sAlsMos = value ;
                    AjouteHistoriqueModification("private_sAlsMos");
                }
            }
            get
            {
                return( private_sAlsMos ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_CONV_COLL. Text keeps leading zeros, so "0044" is stored as
        /// written, and "00441" becomes "0044".
        /// </summary>
        public string sConvColl                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sConvColl )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sConvColl = value ;
                    AjouteHistoriqueModification("private_sConvColl");
                }
            }
            get
            {
                return( private_sConvColl ) ; 
            }
        }



        /// <summary>
        /// Up to 20 characters for DC_NUMERO. A 25-character number loses its last five characters
        /// without any error being raised.
        /// </summary>
        public string sNumero                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sNumero )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0,20);
                    }
                    private_sNumero = value ;
                    AjouteHistoriqueModification("private_sNumero");
                }
            }
            get
            {
                return( private_sNumero ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_TPS_TVL_REF, independent of rTpsTvl. No ratio or check between the two
        /// is computed here.
        /// </summary>
        public double rTpsTvlRef                
        { 
            set
            {
                if ( value != private_rTpsTvlRef )  
                {
                    private_rTpsTvlRef = value ;
                    AjouteHistoriqueModification("private_rTpsTvlRef");
                }
            }
            get
            {
                return( private_rTpsTvlRef ) ; 
            }
        }



        /// <summary>
        /// Three-character code for DC_REG_VIEILLESSE, handled like sRegMaladie. "9999" is stored
        /// as "999".
        /// </summary>
        public string sRegVieillesse                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sRegVieillesse )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0,3);
                    }
                    private_sRegVieillesse = value ;
                    AjouteHistoriqueModification("private_sRegVieillesse");
                }
            }
            get
            {
                return( private_sRegVieillesse ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_MOTIF_RECOURS. An empty string is never cut and always clears
        /// the field.
        /// </summary>
        public string sMotifRecours                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sMotifRecours )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sMotifRecours = value ;
                    AjouteHistoriqueModification("private_sMotifRecours");
                }
            }
            get
            {
                return( private_sMotifRecours ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_DED_FORFAIT with no bound check, so values outside any expected range
        /// are stored unchanged.
        /// </summary>
        public double rDedForfait                
        { 
            set
            {
                if ( value != private_rDedForfait )  
                {
                    private_rDedForfait = value ;
                    AjouteHistoriqueModification("private_rDedForfait");
                }
            }
            get
            {
                return( private_rDedForfait ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_STATUT_ETR. "ABCD" is stored as "AB", and writing "AB" again
        /// afterwards records nothing.
        /// </summary>
        public string sStatutEtr                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sStatutEtr )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sStatutEtr = value ;
                    AjouteHistoriqueModification("private_sStatutEtr");
                }
            }
            get
            {
                return( private_sStatutEtr ) ; 
            }
        }


        /// <summary>
        /// Long for ETA_ID with the change-only guard. Assigning 0 back to a record that holds 0
        /// makes no history call.
        /// </summary>
        public long idEta                
        { 
            set
            {
                if ( value != private_idEta )  
                {
                    private_idEta = value ;
                    AjouteHistoriqueModification("private_idEta");
                }
            }
            get
            {
                return( private_idEta ) ; 
            }
        }


        /// <summary>
        /// Long for LT_ID. It is set and compared separately from idLtEtabUtil, even though both
        /// hold long identifiers.
        /// </summary>
        public long idLt                
        { 
            set
            {
                if ( value != private_idLt )  
                {
                    private_idLt = value ;
                    AjouteHistoriqueModification("private_idLt");
                }
            }
            get
            {
                return( private_idLt ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_PCS. "12345" is stored as "1234", and the complement goes in
        /// sComplPcs, which has its own 6-character limit.
        /// </summary>
        public string sPcs                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sPcs )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sPcs = value ;
                    AjouteHistoriqueModification("private_sPcs");
                }
            }
            get
            {
                return( private_sPcs ) ; 
            }
        }



        /// <summary>
        /// Up to 6 characters for DC_COMPL_PCS. It is one of three 6-character text columns, with
        /// sAffAc and sAtRisque.
        /// </summary>
        public string sComplPcs                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sComplPcs )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 6)
                    {
                        value = value.Substring(0,6);
                    }
                    private_sComplPcs = value ;
                    AjouteHistoriqueModification("private_sComplPcs");
                }
            }
            get
            {
                return( private_sComplPcs ) ; 
            }
        }



        /// <summary>
        /// Up to 20 characters for DC_CAISSE_CP. Whitespace is not trimmed, so trailing spaces
        /// count toward the 20.
        /// </summary>
        public string sCaisseCp                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sCaisseCp )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0,20);
                    }
                    private_sCaisseCp = value ;
                    AjouteHistoriqueModification("private_sCaisseCp");
                }
            }
            get
            {
                return( private_sCaisseCp ) ; 
            }
        }



        /// <summary>
        /// Up to 10 characters for DC_NUM_CONV_GESTION, the only text column with a limit of 10. An
        /// 11-character value loses its final character.
        /// </summary>
        public string sNumConvGestion                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sNumConvGestion )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0,10);
                    }
                    private_sNumConvGestion = value ;
                    AjouteHistoriqueModification("private_sNumConvGestion");
                }
            }
            get
            {
                return( private_sNumConvGestion ) ; 
            }
        }


        /// <summary>
        /// Boolean for DC_B_INCLURE, starting false like the other boolean columns. Only a flip
        /// calls AjouteHistoriqueModification.
        /// </summary>
        public bool bInclure                
        { 
            set
            {
                if ( value != private_bInclure )  
                {
                    private_bInclure = value ;
                    AjouteHistoriqueModification("private_bInclure");
                }
            }
            get
            {
                return( private_bInclure ) ; 
            }
        }



        /// <summary>
        /// Three-character code for DC_REG_MALADIE_DELEG. It is stored independently of
        /// sRegMaladie; nothing here keeps the two consistent.
        /// </summary>
        public string sRegMaladieDeleg                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sRegMaladieDeleg )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0,3);
                    }
                    private_sRegMaladieDeleg = value ;
                    AjouteHistoriqueModification("private_sRegMaladieDeleg");
                }
            }
            get
            {
                return( private_sRegMaladieDeleg ) ; 
            }
        }



        /// <summary>
        /// Up to 100 characters for DC_NUMERO_CERTIF_SOC, one of six text columns with this
        /// 100-character limit. A 101-character value is stored without its last character.
        /// </summary>
        public string sNumeroCertifSoc                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sNumeroCertifSoc )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0,100);
                    }
                    private_sNumeroCertifSoc = value ;
                    AjouteHistoriqueModification("private_sNumeroCertifSoc");
                }
            }
            get
            {
                return( private_sNumeroCertifSoc ) ; 
            }
        }



        /// <summary>
        /// Up to 100 characters for DC_NUMERO_LABEL. The comparison runs on the full input, so an
        /// over-long value whose first 100 characters match the stored text is still reported as a
        /// change.
        /// </summary>
        public string sNumeroLabel                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sNumeroLabel )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0,100);
                    }
                    private_sNumeroLabel = value ;
                    AjouteHistoriqueModification("private_sNumeroLabel");
                }
            }
            get
            {
                return( private_sNumeroLabel ) ; 
            }
        }



        /// <summary>
        /// Up to 100 characters for DC_NUMERO_LICENCE_ENT_SPEC. Null and "" both store "", so
        /// reading never returns null.
        /// </summary>
        public string sNumeroLicenceEntSpec                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sNumeroLicenceEntSpec )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0,100);
                    }
                    private_sNumeroLicenceEntSpec = value ;
                    AjouteHistoriqueModification("private_sNumeroLicenceEntSpec");
                }
            }
            get
            {
                return( private_sNumeroLicenceEntSpec ) ; 
            }
        }



        /// <summary>
        /// Up to 12 characters for DC_NUMERO_OBJET_SPEC, the only column with a limit of 12.
        /// "ABCDEFGHIJKLMN" is stored as "ABCDEFGHIJKL".
        /// </summary>
        public string sNumeroObjetSpec                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sNumeroObjetSpec )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 12)
                    {
                        value = value.Substring(0,12);
                    }
                    private_sNumeroObjetSpec = value ;
                    AjouteHistoriqueModification("private_sNumeroObjetSpec");
                }
            }
            get
            {
                return( private_sNumeroObjetSpec ) ; 
            }
        }



        /// <summary>
        /// Up to 100 characters for DC_STATUT_ORG_SPEC. The text is stored without case folding or
        /// trimming.
        /// </summary>
        public string sStatutOrgSpec                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sStatutOrgSpec )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0,100);
                    }
                    private_sStatutOrgSpec = value ;
                    AjouteHistoriqueModification("private_sStatutOrgSpec");
                }
            }
            get
            {
                return( private_sStatutOrgSpec ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_EMPLOI_MULTI. It is set independently of sEmployeurMulti, and
        /// the two are never compared here.
        /// </summary>
        public string sEmploiMulti                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sEmploiMulti )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sEmploiMulti = value ;
                    AjouteHistoriqueModification("private_sEmploiMulti");
                }
            }
            get
            {
                return( private_sEmploiMulti ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_EMPLOYEUR_MULTI. "123" becomes "12", and the change is
        /// recorded whenever "123" differs from what was stored.
        /// </summary>
        public string sEmployeurMulti                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sEmployeurMulti )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sEmployeurMulti = value ;
                    AjouteHistoriqueModification("private_sEmployeurMulti");
                }
            }
            get
            {
                return( private_sEmployeurMulti ) ; 
            }
        }



        /// <summary>
        /// Up to 5 characters for DC_CODE_METIER, the same limit as sGrade. "ABCDEF" is stored as
        /// "ABCDE".
        /// </summary>
        public string sCodeMetier                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sCodeMetier )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        value = value.Substring(0,5);
                    }
                    private_sCodeMetier = value ;
                    AjouteHistoriqueModification("private_sCodeMetier");
                }
            }
            get
            {
                return( private_sCodeMetier ) ; 
            }
        }



        /// <summary>
        /// Up to 100 characters for DC_POSITION_CC. An over-long value is cut silently instead of
        /// raising an exception, unlike an invalid date.
        /// </summary>
        public string sPositionCc                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sPositionCc )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0,100);
                    }
                    private_sPositionCc = value ;
                    AjouteHistoriqueModification("private_sPositionCc");
                }
            }
            get
            {
                return( private_sPositionCc ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_STATUT_APECITA, following the same null-to-"" and cut-to-2
        /// rules as the other two-character codes.
        /// </summary>
        public string sStatutApecita                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sStatutApecita )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sStatutApecita = value ;
                    AjouteHistoriqueModification("private_sStatutApecita");
                }
            }
            get
            {
                return( private_sStatutApecita ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_PARTIEL_COTIS_PLEIN. It is not cross-checked with sStatutPart
        /// or rTxTvlTpsPart.
        /// </summary>
        public string sPartielCotisPlein                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sPartielCotisPlein )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sPartielCotisPlein = value ;
                    AjouteHistoriqueModification("private_sPartielCotisPlein");
                }
            }
            get
            {
                return( private_sPartielCotisPlein ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_POURBOIRE. A value of length 1 or 2 is stored exactly, and
        /// anything longer keeps its first two characters.
        /// </summary>
        public string sPourboire                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sPourboire )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sPourboire = value ;
                    AjouteHistoriqueModification("private_sPourboire");
                }
            }
            get
            {
                return( private_sPourboire ) ; 
            }
        }



        /// <summary>
        /// Three-character code for DC_AT_REGIME. It is stored separately from sAtRisque and
        /// rAtTaux, which each have their own setters.
        /// </summary>
        public string sAtRegime                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sAtRegime )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0,3);
                    }
                    private_sAtRegime = value ;
                    AjouteHistoriqueModification("private_sAtRegime");
                }
            }
            get
            {
                return( private_sAtRegime ) ; 
            }
        }



        /// <summary>
        /// Up to 6 characters for DC_AT_RISQUE. "ABCDEFG" becomes "ABCDEF", and the change is
        /// reported under "private_sAtRisque".
        /// </summary>
        public string sAtRisque                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sAtRisque )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 6)
                    {
                        value = value.Substring(0,6);
                    }
                    private_sAtRisque = value ;
                    AjouteHistoriqueModification("private_sAtRisque");
                }
            }
            get
            {
                return( private_sAtRisque ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_AT_TAUX, whose field is declared next to DC_B_INCLURE. A rate such as
        /// 1.25 is stored unscaled, with no percent conversion in the setter.
        /// </summary>
        public double rAtTaux                
        { 
            set
            {
                if ( value != private_rAtTaux )  
                {
                    private_rAtTaux = value ;
                    AjouteHistoriqueModification("private_rAtTaux");
                }
            }
            get
            {
                return( private_rAtTaux ) ; 
            }
        }


        /// <summary>
        /// Long for LT_ID_ETAB_UTIL. Assigning it never touches idLt, and each of the two reports
        /// its own field name.
        /// </summary>
        public long idLtEtabUtil                
        { 
            set
            {
                if ( value != private_idLtEtabUtil )  
                {
                    private_idLtEtabUtil = value ;
                    AjouteHistoriqueModification("private_idLtEtabUtil");
                }
            }
            get
            {
                return( private_idLtEtabUtil ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_MAINTIEN_AFFILIATION. "ABC" is stored as "AB".
        /// </summary>
        public string sMaintienAffiliation                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sMaintienAffiliation )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sMaintienAffiliation = value ;
                    AjouteHistoriqueModification("private_sMaintienAffiliation");
                }
            }
            get
            {
                return( private_sMaintienAffiliation ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_MODALITE_FIN_USAGE. Clearing it to "" is recorded only when it
        /// previously held a code.
        /// </summary>
        public string sModaliteFinUsage                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sModaliteFinUsage )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sModaliteFinUsage = value ;
                    AjouteHistoriqueModification("private_sModaliteFinUsage");
                }
            }
            get
            {
                return( private_sModaliteFinUsage ) ; 
            }
        }


        /// <summary>
        /// Double for DC_NB_MOIS_PREAVIS. Fractional months such as 1.5 are kept, and nothing links
        /// this value to rIndemnPreavis.
        /// </summary>
        public double rNbMoisPreavis                
        { 
            set
            {
                if ( value != private_rNbMoisPreavis )  
                {
                    private_rNbMoisPreavis = value ;
                    AjouteHistoriqueModification("private_rNbMoisPreavis");
                }
            }
            get
            {
                return( private_rNbMoisPreavis ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_FP_COMPL_PCS. It is stored apart from sComplPcs, which allows
        /// 6.
        /// </summary>
        public string sFpComplPcs                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpComplPcs )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sFpComplPcs = value ;
                    AjouteHistoriqueModification("private_sFpComplPcs");
                }
            }
            get
            {
                return( private_sFpComplPcs ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_FP_NATURE. It is set independently of sNature, although both
        /// allow two characters.
        /// </summary>
        public string sFpNature                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpNature )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sFpNature = value ;
                    AjouteHistoriqueModification("private_sFpNature");
                }
            }
            get
            {
                return( private_sFpNature ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_FP_TPS_TVL_REF, separate from rTpsTvlRef. The setter does not copy
        /// values between the two.
        /// </summary>
        public double rFpTpsTvlRef                
        { 
            set
            {
                if ( value != private_rFpTpsTvlRef )  
                {
                    private_rFpTpsTvlRef = value ;
                    AjouteHistoriqueModification("private_rFpTpsTvlRef");
                }
            }
            get
            {
                return( private_rFpTpsTvlRef ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_TX_TVL_TPS_PART. The setter does not require the value to fall between 0
        /// and 100 or between 0 and 1; whatever arrives is stored.
        /// </summary>
        public double rTxTvlTpsPart                
        { 
            set
            {
                if ( value != private_rTxTvlTpsPart )  
                {
                    private_rTxTvlTpsPart = value ;
                    AjouteHistoriqueModification("private_rTxTvlTpsPart");
                }
            }
            get
            {
                return( private_rTxTvlTpsPart ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_FP_CATEG_SERVICE. "ABC" is stored as "AB".
        /// </summary>
        public string sFpCategService                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpCategService )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sFpCategService = value ;
                    AjouteHistoriqueModification("private_sFpCategService");
                }
            }
            get
            {
                return( private_sFpCategService ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_FP_INDICE_BRUT, held as text rather than a number. "0123"
        /// keeps its leading zero, and "12345" is stored as "1234".
        /// </summary>
        public string sFpIndiceBrut                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpIndiceBrut )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sFpIndiceBrut = value ;
                    AjouteHistoriqueModification("private_sFpIndiceBrut");
                }
            }
            get
            {
                return( private_sFpIndiceBrut ) ; 
            }
        }


        /// <summary>
        /// Int for DC_I_FP_INDICE_MAJORE. It is unrelated here to the text index sFpIndiceBrut, and
        /// no conversion runs between them.
        /// </summary>
        public int iFpIndiceMajore                
        { 
            set
            {
                if ( value != private_iFpIndiceMajore )  
                {
                    private_iFpIndiceMajore = value ;
                    AjouteHistoriqueModification("private_iFpIndiceMajore");
                }
            }
            get
            {
                return( private_iFpIndiceMajore ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_FP_NBI, stored unchecked. Writing 0 over the initial 0 records nothing.
        /// </summary>
        public double rFpNbi                
        { 
            set
            {
                if ( value != private_rFpNbi )  
                {
                    private_rFpNbi = value ;
                    AjouteHistoriqueModification("private_rFpNbi");
                }
            }
            get
            {
                return( private_rFpNbi ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_FP_INDICE_BRUT_ORI, handled like sFpIndiceBrut.
        /// </summary>
        public string sFpIndiceBrutOri                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpIndiceBrutOri )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sFpIndiceBrutOri = value ;
                    AjouteHistoriqueModification("private_sFpIndiceBrutOri");
                }
            }
            get
            {
                return( private_sFpIndiceBrutOri ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_FP_INDICE_BRUT_COTIS_EMPLOI_SUP. Longer input keeps its first
        /// four characters.
        /// </summary>
        public string sFpIndiceBrutCotisEmploiSup                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpIndiceBrutCotisEmploiSup )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sFpIndiceBrutCotisEmploiSup = value ;
                    AjouteHistoriqueModification("private_sFpIndiceBrutCotisEmploiSup");
                }
            }
            get
            {
                return( private_sFpIndiceBrutCotisEmploiSup ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_FP_ANC_EMPLOYEUR. It is independent of
        /// sFpIndiceBrutOriAncEmployeur.
        /// </summary>
        public string sFpAncEmployeur                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpAncEmployeur )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sFpAncEmployeur = value ;
                    AjouteHistoriqueModification("private_sFpAncEmployeur");
                }
            }
            get
            {
                return( private_sFpAncEmployeur ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_FP_INDICE_BRUT_ORI_ANC_EMPLOYEUR. "98765" becomes "9876".
        /// </summary>
        public string sFpIndiceBrutOriAncEmployeur                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpIndiceBrutOriAncEmployeur )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sFpIndiceBrutOriAncEmployeur = value ;
                    AjouteHistoriqueModification("private_sFpIndiceBrutOriAncEmployeur");
                }
            }
            get
            {
                return( private_sFpIndiceBrutOriAncEmployeur ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_FP_INDICE_BRUT_ORI_SPP, with the same cut and change rule as
        /// the other four-character index fields.
        /// </summary>
        public string sFpIndiceBrutOriSpp                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpIndiceBrutOriSpp )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sFpIndiceBrutOriSpp = value ;
                    AjouteHistoriqueModification("private_sFpIndiceBrutOriSpp");
                }
            }
            get
            {
                return( private_sFpIndiceBrutOriSpp ) ; 
            }
        }



        /// <summary>
        /// Up to 4 characters for DC_FP_MAINT_TRT_ORI_CONTRAT_TIT. Null stores "", and the change
        /// is reported only if the field held text before.
        /// </summary>
        public string sFpMaintTrtOriContratTit                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpMaintTrtOriContratTit )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0,4);
                    }
                    private_sFpMaintTrtOriContratTit = value ;
                    AjouteHistoriqueModification("private_sFpMaintTrtOriContratTit");
                }
            }
            get
            {
                return( private_sFpMaintTrtOriContratTit ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_FP_TYPE_DETACHEMENT, cut rather than validated.
        /// </summary>
        public string sFpTypeDetachement                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFpTypeDetachement )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sFpTypeDetachement = value ;
                    AjouteHistoriqueModification("private_sFpTypeDetachement");
                }
            }
            get
            {
                return( private_sFpTypeDetachement ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_GENRE_NAVIGATION. It is stored separately from
        /// sIdCttEngagementMaritime.
        /// </summary>
        public string sGenreNavigation                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sGenreNavigation )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sGenreNavigation = value ;
                    AjouteHistoriqueModification("private_sGenreNavigation");
                }
            }
            get
            {
                return( private_sGenreNavigation ) ; 
            }
        }


        /// <summary>
        /// Double for DC_R_IEG_TX_SERVICE_ACTIF. No bound is applied, so any double, including NaN,
        /// is stored.
        /// </summary>
        public double rIegTxServiceActif                
        { 
            set
            {
                if ( value != private_rIegTxServiceActif )  
                {
                    private_rIegTxServiceActif = value ;
                    AjouteHistoriqueModification("private_rIegTxServiceActif");
                }
            }
            get
            {
                return( private_rIegTxServiceActif ) ; 
            }
        }



        /// <summary>
        /// Three-character code for DC_IEG_NIVEAU_REMUNERATION. "1234" is stored as "123".
        /// </summary>
        public string sIegNiveauRemuneration                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sIegNiveauRemuneration )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0,3);
                    }
                    private_sIegNiveauRemuneration = value ;
                    AjouteHistoriqueModification("private_sIegNiveauRemuneration");
                }
            }
            get
            {
                return( private_sIegNiveauRemuneration ) ; 
            }
        }


        /// <summary>
        /// Int for DC_I_IEG_ECHELON. Negative values are accepted and stored as given.
        /// </summary>
        public int iIegEchelon                
        { 
            set
            {
                if ( value != private_iIegEchelon )  
                {
                    private_iIegEchelon = value ;
                    AjouteHistoriqueModification("private_iIegEchelon");
                }
            }
            get
            {
                return( private_iIegEchelon ) ; 
            }
        }



        /// <summary>
        /// Eight-character text for DC_I_IEG_COEFF_HIERARCHIQUE. Input is cut at 8 characters and
        /// never parsed, so "12.50000" is stored as "12.50000" and "123456789" as "12345678".
        /// </summary>
        public string sIIegCoeffHierarchique                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sIIegCoeffHierarchique )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 8)
                    {
                        value = value.Substring(0,8);
                    }
                    private_sIIegCoeffHierarchique = value ;
                    AjouteHistoriqueModification("private_sIIegCoeffHierarchique");
                }
            }
            get
            {
                return( private_sIIegCoeffHierarchique ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_STATUT_BOETH. "ABC" becomes "AB".
        /// </summary>
        public string sStatutBoeth                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sStatutBoeth )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sStatutBoeth = value ;
                    AjouteHistoriqueModification("private_sStatutBoeth");
                }
            }
            get
            {
                return( private_sStatutBoeth ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_COMPL_DISPO_POLIT_PUB, following the same rules as the other
        /// two-character codes.
        /// </summary>
        public string sComplDispoPolitPub                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sComplDispoPolitPub )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sComplDispoPolitPub = value ;
                    AjouteHistoriqueModification("private_sComplDispoPolitPub");
                }
            }
            get
            {
                return( private_sComplDispoPolitPub ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_DISPO_EXT_INDIVIDU_ETAB. Writing the same two characters twice
        /// records one change.
        /// </summary>
        public string sDispoExtIndividuEtab                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sDispoExtIndividuEtab )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sDispoExtIndividuEtab = value ;
                    AjouteHistoriqueModification("private_sDispoExtIndividuEtab");
                }
            }
            get
            {
                return( private_sDispoExtIndividuEtab ) ; 
            }
        }


        /// <summary>
        /// Int for DC_I_CAT_CLASSEMENT_FINALE. Zero on a new record, and any int value is stored
        /// unchecked.
        /// </summary>
        public int iCatClassementFinale                
        { 
            set
            {
                if ( value != private_iCatClassementFinale )  
                {
                    private_iCatClassementFinale = value ;
                    AjouteHistoriqueModification("private_iCatClassementFinale");
                }
            }
            get
            {
                return( private_iCatClassementFinale ) ; 
            }
        }



        /// <summary>
        /// Up to 20 characters for DC_ID_CTT_ENGAGEMENT_MARITIME, held as text even though its name
        /// mentions an id. Leading zeros and letters are kept.
        /// </summary>
        public string sIdCttEngagementMaritime                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sIdCttEngagementMaritime )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0,20);
                    }
                    private_sIdCttEngagementMaritime = value ;
                    AjouteHistoriqueModification("private_sIdCttEngagementMaritime");
                }
            }
            get
            {
                return( private_sIdCttEngagementMaritime ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_COLLEGE_CNIEG. "ABC" is stored as "AB".
        /// </summary>
        public string sCollegeCnieg                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sCollegeCnieg )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sCollegeCnieg = value ;
                    AjouteHistoriqueModification("private_sCollegeCnieg");
                }
            }
            get
            {
                return( private_sCollegeCnieg ) ; 
            }
        }



        /// <summary>
        /// Two-character code for DC_AMENAGEMENT_TPS_TVL_ACT_PART, cut rather than checked against
        /// any list.
        /// </summary>
        public string sAmenagementTpsTvlActPart                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sAmenagementTpsTvlActPart )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0,2);
                    }
                    private_sAmenagementTpsTvlActPart = value ;
                    AjouteHistoriqueModification("private_sAmenagementTpsTvlActPart");
                }
            }
            get
            {
                return( private_sAmenagementTpsTvlActPart ) ; 
            }
        }



        /// <summary>
        /// Wraps the nullable column. Both directions count as changes: null to 0 is recorded, 0 to
        /// null is recorded, and null to null records nothing.
        /// </summary>
        public double? rSoldeCongesAcqNonPris                
        { 
            set
            {
                // The lifted != on double? treats two nulls as equal and null versus any number as
                // different, then compares numbers as plain doubles. Writing 3.5 over 3.5 is
                // therefore skipped.
                if ( value != private_rSoldeCongesAcqNonPris )  
                {
                    private_rSoldeCongesAcqNonPris = value ;
                    AjouteHistoriqueModification("private_rSoldeCongesAcqNonPris");
                }
            }
            get
            {
                return( private_rSoldeCongesAcqNonPris ) ; 
            }
        }



        /// <summary>
        /// Text for DC_MOIS_DSN_DER_ELEMS_DECL_FCTU, cut to 8 characters. Unlike the ten date
        /// properties, no BRIDATODate check runs, so any eight characters are accepted.
        /// </summary>
        public string sMoisDsnDerElemsDeclFctu                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sMoisDsnDerElemsDeclFctu )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 8)
                    {
                        value = value.Substring(0,8);
                    }
                    private_sMoisDsnDerElemsDeclFctu = value ;
                    AjouteHistoriqueModification("private_sMoisDsnDerElemsDeclFctu");
                }
            }
            get
            {
                return( private_sMoisDsnDerElemsDeclFctu ) ; 
            }
        }



        /// <summary>
        /// Up to 9 characters for DC_FINESS_GEO, the only column with that limit. "1234567890" is
        /// stored as "123456789".
        /// </summary>
        public string sFinessGeo                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sFinessGeo )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 9)
                    {
                        value = value.Substring(0,9);
                    }
                    private_sFinessGeo = value ;
                    AjouteHistoriqueModification("private_sFinessGeo");
                }
            }
            get
            {
                return( private_sFinessGeo ) ; 
            }
        }



        /// <summary>
        /// Up to 5 characters for DC_GRADE. It shares the 5-character limit with sCodeMetier, but
        /// the two are set independently.
        /// </summary>
        public string sGrade                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sGrade )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        value = value.Substring(0,5);
                    }
                    private_sGrade = value ;
                    AjouteHistoriqueModification("private_sGrade");
                }
            }
            get
            {
                return( private_sGrade ) ; 
            }
        }


        /// <summary>
        /// Int for DC_I_FP_INDICE_CTI. It is stored unchecked and compared with != like the other
        /// int properties.
        /// </summary>
        public int iFpIndiceCti                
        { 
            set
            {
                if ( value != private_iFpIndiceCti )  
                {
                    private_iFpIndiceCti = value ;
                    AjouteHistoriqueModification("private_iFpIndiceCti");
                }
            }
            get
            {
                return( private_iFpIndiceCti ) ; 
            }
        }



        /// <summary>
        /// Up to 100 characters for DC_REFUS_PROPOSITION_CDI, the last property in the record.
        /// Over-long text is cut at 100 characters instead of rejected.
        /// </summary>
        public string sRefusPropositionCdi                
        { 
            set
            {
                if ( string.IsNullOrEmpty(value) )
                {
                    value = "";
                }
                if ( value != private_sRefusPropositionCdi )  
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0,100);
                    }
                    private_sRefusPropositionCdi = value ;
                    AjouteHistoriqueModification("private_sRefusPropositionCdi");
                }
            }
            get
            {
                return( private_sRefusPropositionCdi ) ; 
            }
        }

    }
}

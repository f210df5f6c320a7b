/*
 * Maps one row of the DECLARATION_MODIF_CONTRAT table onto a BRIDATOEnr record: each private field
 * carries a BRIDATOAttributRubriqueBdd attribute naming its column, and a public property with the
 * same stem reads and writes it. Every setter follows one pattern. It ignores a value equal to the
 * stored one; otherwise it normalizes the value, stores it and passes the private field's name to
 * AjouteHistoriqueModification. String setters turn null into "" and cut text to the last number
 * in the column's attribute. The three date setters instead accept only "" or a valid AAAAMMJJ
 * string and throw otherwise, while id and numeric setters store the value as given.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Binds the record class to the DECLARATION_MODIF_CONTRAT table; the matching table type is
	/// what getTypeBRIDATOTable returns further down.
	/// </summary>
	[BRIDATOAttributTableBdd("DECLARATION_MODIF_CONTRAT", false, false)]
	public class BRIDATOEnrDeclaration_modif_contrat : BRIDATOEnr
	{
		/// <summary>
		/// Only chains to the base constructor, so every field starts from its initializer: text
		/// fields hold "", the long ids hold 0 and the Nullable numbers hold null until something
		/// assigns them.
		/// </summary>
		public BRIDATOEnrDeclaration_modif_contrat() : base() {  }


		//attributs possibles pour l'enregistrement
		[BRIDATOAttributRubriqueBdd("DMC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 0)]
		private long private_idId;
		/// <summary>
		/// CT_ID, DSN_ID, ETA_ID and LT_ID, like DMC_ID above, are plain long fields, so an unset
		/// one reads as 0 rather than null. DMC_ID is the only column whose second attribute
		/// argument is true, and its value is the one ToString returns.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 0)]
		private long private_idCt;
		/// <summary>
		/// Shares the CT_ID layout: no length and no conversion. Its setter accepts any long,
		/// including 0 and negative numbers.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 0)]
		private long private_idDsn;
		/// <summary>
		/// The last argument, 8, equals the length of an AAAAMMJJ string, which is the only
		/// non-empty form the dDateModif setter will store.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_DATE_MODIF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 8)]
		private String private_dDateModif = "";
		/// <summary>
		/// For text columns, the last attribute argument is the length the property setter cuts to.
		/// Here it is 2, and sStatutConv keeps at most two characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_STATUT_CONV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sStatutConv = "";
		[BRIDATOAttributRubriqueBdd("DMC_STATUT_AGIRC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sStatutAgirc = "";
		[BRIDATOAttributRubriqueBdd("DMC_NATURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sNature = "";
		[BRIDATOAttributRubriqueBdd("DMC_INTITULE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sIntitule = "";
		[BRIDATOAttributRubriqueBdd("DMC_UNITE_TPS_TVL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sUniteTpsTvl = "";
		[BRIDATOAttributRubriqueBdd("DMC_R_TPS_TVL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.toDOUBLE, true, true, 9, 0)]
		private Nullable<Double> private_rTpsTvl;
		[BRIDATOAttributRubriqueBdd("DMC_MODALITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sModalite = "";
		[BRIDATOAttributRubriqueBdd("DMC_ALS_MOS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sAlsMos = "";
		/// <summary>
		/// The last argument is 4, matching the sConvColl setter, which keeps the first four
		/// characters of any longer text.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_CONV_COLL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 4)]
		private String private_sConvColl = "";
		/// <summary>
		/// The last argument is 20, the cut applied by sNumero; sCaisseCp and sAncIdCttMaritime use
		/// the same width further down.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_NUMERO", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 20)]
		private String private_sNumero = "";
		[BRIDATOAttributRubriqueBdd("DMC_R_TPS_TVL_REF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.toDOUBLE, true, true, 9, 0)]
		private Nullable<Double> private_rTpsTvlRef;
		[BRIDATOAttributRubriqueBdd("DMC_MOTIF_RECOURS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sMotifRecours = "";
		[BRIDATOAttributRubriqueBdd("DMC_R_DED_FORFAIT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.toDOUBLE, true, true, 9, 0)]
		private Nullable<Double> private_rDedForfait;
		[BRIDATOAttributRubriqueBdd("DMC_STATUT_ETR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 2)]
		private String private_sStatutEtr = "";
		[BRIDATOAttributRubriqueBdd("ETA_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 0)]
		private long private_idEta;
		[BRIDATOAttributRubriqueBdd("LT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 0)]
		private long private_idLt;
		[BRIDATOAttributRubriqueBdd("DMC_PCS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 4)]
		private String private_sPcs = "";
		[BRIDATOAttributRubriqueBdd("DMC_COMPL_PCS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 6)]
		private String private_sComplPcs = "";
		[BRIDATOAttributRubriqueBdd("DMC_CAISSE_CP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 20)]
		private String private_sCaisseCp = "";
		[BRIDATOAttributRubriqueBdd("DMC_DATE_DEB_CT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 9, 8)]
		private String private_dDateDebCt = "";
		/// <summary>
		/// From this column on, the fourth argument moves away from 9, taking the values 10, 19,
		/// 26, 33, 37 and 39. No code in this class reads that argument; only the last one is
		/// echoed in the setters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_STATUT_APECITA", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 10, 2)]
		private String private_sStatutApecita = "";
		[BRIDATOAttributRubriqueBdd("DMC_PARTIEL_COTIS_PLEIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 10, 2)]
		private String private_sPartielCotisPlein = "";
		[BRIDATOAttributRubriqueBdd("DMC_AT_RISQUE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 10, 6)]
		private String private_sAtRisque = "";
		/// <summary>
		/// The last argument is 14, and the sSiretEtab setter trims to that width.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_SIRET_ETAB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 19, 14)]
		private String private_sSiretEtab = "";
		/// <summary>
		/// This is the third date column and has the same 8-wide AAAAMMJJ rule as DMC_DATE_MODIF
		/// and DMC_DATE_DEB_CT.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_DATE_PROFONDEUR_RECALCUL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 26, 8)]
		private String private_dDateProfondeurRecalcul = "";
		/// <summary>
		/// The FP_ANC and ANC columns that follow mostly carry 33 as the fourth argument. Their
		/// widths range from 2 to 20 characters, each mirrored by its setter.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_CODE_PCS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 4)]
		private String private_sFpAncCodePcs = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_NAT_POSTE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sFpAncNatPoste = "";
		[BRIDATOAttributRubriqueBdd("DMC_R_FP_ANC_QUOT_TVL_REF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.toDOUBLE, true, true, 33, 0)]
		private Nullable<Double> private_rFpAncQuotTvlRef;
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_CODE_CAT_SVC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sFpAncCodeCatSvc = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_IND_BRUT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 4)]
		private String private_sFpAncIndBrut = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_IND_MAJO", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 4)]
		private String private_sFpAncIndMajo = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_NBI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 6)]
		private String private_sFpAncNbi = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_IND_BRUT_ORI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 4)]
		private String private_sFpAncIndBrutOri = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_IND_BRUT_COT_EMP_SUP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 4)]
		private String private_sFpAncIndBrutCotEmpSup = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_EMP_PUB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sFpAncEmpPub = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_IND_BRUT_ORI_ANC_SAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 4)]
		private String private_sFpAncIndBrutOriAncSal = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_IND_BRUT_ORI_SPP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 4)]
		private String private_sFpAncIndBrutOriSpp = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_MAINT_TRT_ORI_CONTRACT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 4)]
		private String private_sFpAncMaintTrtOriContract = "";
		[BRIDATOAttributRubriqueBdd("DMC_R_ANC_TX_SVC_ACTIF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.toDOUBLE, true, true, 33, 0)]
		private Nullable<Double> private_rAncTxSvcActif;
		[BRIDATOAttributRubriqueBdd("DMC_ANC_NIV_REM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 3)]
		private String private_sAncNivRem = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_ECHELON", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sAncEchelon = "";
		/// <summary>
		/// This column has 39 as its fourth argument, unlike its 33 neighbours, and a width of 8
		/// that sAncCoeffHierarch enforces.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_ANC_COEFF_HIERARCH", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 39, 8)]
		private String private_sAncCoeffHierarch = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_GENRE_NAVIG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sAncGenreNavig = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_STATUT_BOETH", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sAncStatutBoeth = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_COMP_DISPO_POLIT_PUB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sAncCompDispoPolitPub = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_DISPO_EXT_INDIV_ETAB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sAncDispoExtIndivEtab = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_CAT_CLASS_FINALE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sAncCatClassFinale = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_CODE_REG_BASE_RISQUE_MAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 3)]
		private String private_sAncCodeRegBaseRisqueMal = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_CODE_REG_BASE_RISQUE_VIEILL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 3)]
		private String private_sAncCodeRegBaseRisqueVieill = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_ID_CTT_MARITIME", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 20)]
		private String private_sAncIdCttMaritime = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_CNIEG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sAncCnieg = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_AMNGT_TPS_TVL_ACT_PART", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sAncAmngtTpsTvlActPart = "";
		[BRIDATOAttributRubriqueBdd("DMC_FP_ANC_TYPE_DETACH", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 33, 2)]
		private String private_sFpAncTypeDetach = "";
		/// <summary>
		/// At 100 characters, this is the widest text column in the record. sAncPosConvColl cuts to
		/// exactly that width.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_ANC_POS_CONV_COLL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 37, 100)]
		private String private_sAncPosConvColl = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_CODE_REG_TRAV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 37, 3)]
		private String private_sAncCodeRegTrav = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_STATUT_EMPLOI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 37, 2)]
		private String private_sAncStatutEmploi = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_EMPLOIS_MULTI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 37, 2)]
		private String private_sAncEmploisMulti = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_EMPLOYEURS_MULTI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 37, 2)]
		private String private_sAncEmployeursMulti = "";
		/// <summary>
		/// The last argument is 9; sAncFinessGeo keeps at most nine characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DMC_ANC_FINESS_GEO", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 39, 9)]
		private String private_sAncFinessGeo = "";
		[BRIDATOAttributRubriqueBdd("DMC_ANC_GRADE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucun, true, false, 39, 5)]
		private String private_sAncGrade = "";
		[BRIDATOAttributRubriqueBdd("DMC_I_FP_ANC_INDICE_CTI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.toDOUBLE, true, true, 39, 0)]
		private Nullable<Int32> private_iFpAncIndiceCti;

		// Retour du type du DataTable ABLE associé
		override public Type getTypeBRIDATOTable()
		{ return typeof(BRIDATOTableDeclaration_modif_contrat); }

		/// <summary>
		/// Returns the DMC_ID value as text, so a record whose idId is 42 prints as "42", and a
		/// record that was never given an id prints as "0".
		/// </summary>
		public override String ToString() { return (private_idId + ""); }

		/// <summary>
		/// This setter performs no range check, so any long is stored. The history call happens
		/// only when the new id differs from the current one.
		/// </summary>
		public long idId
		{ 
			get
			{
				return private_idId;
			}
			set 
			{ 
				// Records a change only when the value actually differs. Assigning the same id
				// twice in a row calls AjouteHistoriqueModification once, for the first
				// assignment.
				if (value != private_idId)
				{
					private_idId = value;
					// The string passed is the private field's name, not the column name DMC_ID or
					// the property name idId. If the field is renamed, this literal must follow
					// it, or the history will carry the old name.
					AjouteHistoriqueModification("private_idId");
				}
			}
		}


		/// <summary>
		/// This is a plain long pass-through with the same change check as idId. Setting 0 on a
		/// fresh record records nothing, because 0 is already stored.
		/// </summary>
		public long idCt
		{ 
			get
			{
				return private_idCt;
			}
			set 
			{ 
				if (value != private_idCt)
				{
					private_idCt = value;
					AjouteHistoriqueModification("private_idCt");
				}
			}
		}


		/// <summary>
		/// This is the same pass-through pattern for DSN_ID. Only a different value reaches the
		/// history call.
		/// </summary>
		public long idDsn
		{ 
			get
			{
				return private_idDsn;
			}
			set 
			{ 
				if (value != private_idDsn)
				{
					private_idDsn = value;
					AjouteHistoriqueModification("private_idDsn");
				}
			}
		}


		/// <summary>
		/// This is a date held as text rather than as DateTime. The setter stores either "" or a
		/// string that BRIDATODate.DateValide accepts in AAAAMMJJ form.
		/// </summary>
		public String dDateModif
		{ 
			get
			{
				return private_dDateModif;
			}
			set 
			{ 
				// Null is folded into "" before the comparison. Assigning null to an empty date is
				// therefore a no-op, and assigning null to a filled date clears it like "".
				if (value == null) value = "";
				if (value != private_dDateModif)
				{
					// Validation runs before the assignment, so a rejected value throws
					// BRIDATOEnrExceptionDateInvalide while the stored date and the history stay
					// as they were. An empty string skips the check and is always accepted as a
					// clear.
					if ((!String.IsNullOrEmpty(value)) && (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ)))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					// This line is reached only for "" or a valid eight-character AAAAMMJJ value.
					// No trimming or reformatting is applied first.
					private_dDateModif = value;
					AjouteHistoriqueModification("private_dDateModif");
				}
			}
		}


		/// <summary>
		/// This is a two-character code. Null becomes "", and anything longer than two characters
		/// is cut to its first two before being stored.
		/// </summary>
		public String sStatutConv
		{ 
			get
			{
				return private_sStatutConv;
			}
			set 
			{ 
				if (value == null) value = "";
				// The comparison uses the untrimmed input. If "AB" is stored and "ABC" is
				// assigned, the two differ, the value is cut back to "AB" and the history call
				// still runs, even though the stored text ends up the same.
				if (value != private_sStatutConv)
				{
					// Substring is safe here because the length check guarantees at least three
					// characters. For example, "123" becomes "12", while "1" or "12" pass through
					// unchanged.
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sStatutConv = value;
					// The comparison is ordinal and case-sensitive, so changing "ab" to "AB"
					// counts as a change and is recorded.
					AjouteHistoriqueModification("private_sStatutConv");
				}
			}
		}


		/// <summary>
		/// This follows the same two-character rule as sStatutConv: null becomes "", and longer
		/// input keeps its first two characters.
		/// </summary>
		public String sStatutAgirc
		{ 
			get
			{
				return private_sStatutAgirc;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sStatutAgirc)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sStatutAgirc = value;
					AjouteHistoriqueModification("private_sStatutAgirc");
				}
			}
		}


		/// <summary>
		/// This is a two-character code as well. Leading or trailing spaces are not trimmed, so "
		/// A" is stored as typed.
		/// </summary>
		public String sNature
		{ 
			get
			{
				return private_sNature;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sNature)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sNature = value;
					AjouteHistoriqueModification("private_sNature");
				}
			}
		}


		/// <summary>
		/// The cut to two characters applies even though this is an intitule field, so a longer
		/// label such as "XYZ" is stored as "XY".
		/// </summary>
		public String sIntitule
		{ 
			get
			{
				return private_sIntitule;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sIntitule)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sIntitule = value;
					AjouteHistoriqueModification("private_sIntitule");
				}
			}
		}


		/// <summary>
		/// This is a two-character code following the sStatutConv pattern.
		/// </summary>
		public String sUniteTpsTvl
		{ 
			get
			{
				return private_sUniteTpsTvl;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sUniteTpsTvl)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sUniteTpsTvl = value;
					AjouteHistoriqueModification("private_sUniteTpsTvl");
				}
			}
		}


		/// <summary>
		/// The Nullable comparison uses C# lifted operators: null equals null, while null differs
		/// from 0.0. Assigning null to a filled value therefore clears it and is recorded, and
		/// assigning null again does nothing.
		/// </summary>
		public Nullable<Double> rTpsTvl
		{ 
			get
			{
				return private_rTpsTvl;
			}
			set 
			{ 
				// Under IEEE rules, NaN is never equal to itself, so each assignment of double.NaN
				// passes this test and is recorded again.
				if (value != private_rTpsTvl)
				{
					private_rTpsTvl = value;
					AjouteHistoriqueModification("private_rTpsTvl");
				}
			}
		}


		/// <summary>
		/// This is a two-character code using the shared trim-to-two rule.
		/// </summary>
		public String sModalite
		{ 
			get
			{
				return private_sModalite;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sModalite)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sModalite = value;
					AjouteHistoriqueModification("private_sModalite");
				}
			}
		}


		/// <summary>
		/// This is a two-character code; null input is stored as "".
		/// </summary>
		public String sAlsMos
		{ 
			get
			{
				return private_sAlsMos;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAlsMos)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAlsMos = value;
					AjouteHistoriqueModification("private_sAlsMos");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide: "12345" is stored as "1234", while "123" is kept
		/// whole.
		/// </summary>
		public String sConvColl
		{ 
			get
			{
				return private_sConvColl;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sConvColl)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sConvColl = value;
					AjouteHistoriqueModification("private_sConvColl");
				}
			}
		}


		/// <summary>
		/// This field is twenty characters wide, the same as sCaisseCp and sAncIdCttMaritime. A
		/// 25-character input keeps its first 20 characters.
		/// </summary>
		public String sNumero
		{ 
			get
			{
				return private_sNumero;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sNumero)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 20))
						value = value.Substring(0,20); 
					private_sNumero = value;
					AjouteHistoriqueModification("private_sNumero");
				}
			}
		}


		/// <summary>
		/// This is a Nullable double stored without rounding or a range check, with the same lifted
		/// null comparison as rTpsTvl.
		/// </summary>
		public Nullable<Double> rTpsTvlRef
		{ 
			get
			{
				return private_rTpsTvlRef;
			}
			set 
			{ 
				if (value != private_rTpsTvlRef)
				{
					private_rTpsTvlRef = value;
					AjouteHistoriqueModification("private_rTpsTvlRef");
				}
			}
		}


		/// <summary>
		/// This is a two-character code, trimmed like the other short codes.
		/// </summary>
		public String sMotifRecours
		{ 
			get
			{
				return private_sMotifRecours;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sMotifRecours)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sMotifRecours = value;
					AjouteHistoriqueModification("private_sMotifRecours");
				}
			}
		}


		/// <summary>
		/// This Nullable double has no bounds, so negative values and zero are stored as given.
		/// </summary>
		public Nullable<Double> rDedForfait
		{ 
			get
			{
				return private_rDedForfait;
			}
			set 
			{ 
				if (value != private_rDedForfait)
				{
					private_rDedForfait = value;
					AjouteHistoriqueModification("private_rDedForfait");
				}
			}
		}


		/// <summary>
		/// This is a two-character code following the common pattern.
		/// </summary>
		public String sStatutEtr
		{ 
			get
			{
				return private_sStatutEtr;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sStatutEtr)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sStatutEtr = value;
					AjouteHistoriqueModification("private_sStatutEtr");
				}
			}
		}


		/// <summary>
		/// This is a long id with the change check only; there is no lookup or validation against
		/// another table.
		/// </summary>
		public long idEta
		{ 
			get
			{
				return private_idEta;
			}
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
		/// This long id has the same pass-through behaviour as idEta.
		/// </summary>
		public long idLt
		{ 
			get
			{
				return private_idLt;
			}
			set 
			{ 
				if (value != private_idLt)
				{
					private_idLt = value;
					AjouteHistoriqueModification("private_idLt");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide, the same as sFpAncCodePcs, so "ABCDE" becomes
		/// "ABCD".
		/// </summary>
		public String sPcs
		{ 
			get
			{
				return private_sPcs;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sPcs)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sPcs = value;
					AjouteHistoriqueModification("private_sPcs");
				}
			}
		}


		/// <summary>
		/// This field is six characters wide, so a seven-character input loses its last character.
		/// </summary>
		public String sComplPcs
		{ 
			get
			{
				return private_sComplPcs;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sComplPcs)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 6))
						value = value.Substring(0,6); 
					private_sComplPcs = value;
					AjouteHistoriqueModification("private_sComplPcs");
				}
			}
		}


		/// <summary>
		/// This field is twenty characters wide; shorter values, including "", are stored
		/// unchanged.
		/// </summary>
		public String sCaisseCp
		{ 
			get
			{
				return private_sCaisseCp;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sCaisseCp)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 20))
						value = value.Substring(0,20); 
					private_sCaisseCp = value;
					AjouteHistoriqueModification("private_sCaisseCp");
				}
			}
		}


		/// <summary>
		/// This second date field follows exactly the dDateModif rules: null or "" clears the
		/// field, and anything else must pass the AAAAMMJJ check or the setter throws without
		/// storing.
		/// </summary>
		public String dDateDebCt
		{ 
			get
			{
				return private_dDateDebCt;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_dDateDebCt)
				{
					if ((!String.IsNullOrEmpty(value)) && (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ)))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateDebCt = value;
					AjouteHistoriqueModification("private_dDateDebCt");
				}
			}
		}


		/// <summary>
		/// This is a two-character code, trimmed like sStatutConv.
		/// </summary>
		public String sStatutApecita
		{ 
			get
			{
				return private_sStatutApecita;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sStatutApecita)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sStatutApecita = value;
					AjouteHistoriqueModification("private_sStatutApecita");
				}
			}
		}


		/// <summary>
		/// This is a two-character code; the comparison happens before trimming, as in the other
		/// text setters.
		/// </summary>
		public String sPartielCotisPlein
		{ 
			get
			{
				return private_sPartielCotisPlein;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sPartielCotisPlein)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sPartielCotisPlein = value;
					AjouteHistoriqueModification("private_sPartielCotisPlein");
				}
			}
		}


		/// <summary>
		/// This field is six characters wide, so "1234567" is stored as "123456".
		/// </summary>
		public String sAtRisque
		{ 
			get
			{
				return private_sAtRisque;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAtRisque)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 6))
						value = value.Substring(0,6); 
					private_sAtRisque = value;
					AjouteHistoriqueModification("private_sAtRisque");
				}
			}
		}


		/// <summary>
		/// This field is fourteen characters wide: a 15-character input keeps its first 14, while a
		/// shorter one is kept whole. The setter does not check digits or a checksum.
		/// </summary>
		public String sSiretEtab
		{ 
			get
			{
				return private_sSiretEtab;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sSiretEtab)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 14))
						value = value.Substring(0,14); 
					private_sSiretEtab = value;
					AjouteHistoriqueModification("private_sSiretEtab");
				}
			}
		}


		/// <summary>
		/// This third date field also accepts only "" or a valid AAAAMMJJ string, and throws
		/// BRIDATOEnrExceptionDateInvalide for anything else.
		/// </summary>
		public String dDateProfondeurRecalcul
		{ 
			get
			{
				return private_dDateProfondeurRecalcul;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_dDateProfondeurRecalcul)
				{
					if ((!String.IsNullOrEmpty(value)) && (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ)))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDateProfondeurRecalcul = value;
					AjouteHistoriqueModification("private_dDateProfondeurRecalcul");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide, matching sPcs.
		/// </summary>
		public String sFpAncCodePcs
		{ 
			get
			{
				return private_sFpAncCodePcs;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncCodePcs)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sFpAncCodePcs = value;
					AjouteHistoriqueModification("private_sFpAncCodePcs");
				}
			}
		}


		/// <summary>
		/// This is a two-character code in the FP_ANC group.
		/// </summary>
		public String sFpAncNatPoste
		{ 
			get
			{
				return private_sFpAncNatPoste;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncNatPoste)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sFpAncNatPoste = value;
					AjouteHistoriqueModification("private_sFpAncNatPoste");
				}
			}
		}


		/// <summary>
		/// This is a Nullable double stored as given, with lifted null comparison.
		/// </summary>
		public Nullable<Double> rFpAncQuotTvlRef
		{ 
			get
			{
				return private_rFpAncQuotTvlRef;
			}
			set 
			{ 
				if (value != private_rFpAncQuotTvlRef)
				{
					private_rFpAncQuotTvlRef = value;
					AjouteHistoriqueModification("private_rFpAncQuotTvlRef");
				}
			}
		}


		/// <summary>
		/// This is a two-character code using the same trim-to-two rule.
		/// </summary>
		public String sFpAncCodeCatSvc
		{ 
			get
			{
				return private_sFpAncCodeCatSvc;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncCodeCatSvc)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sFpAncCodeCatSvc = value;
					AjouteHistoriqueModification("private_sFpAncCodeCatSvc");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide, so "12345" becomes "1234". The value stays text and
		/// is never parsed as a number.
		/// </summary>
		public String sFpAncIndBrut
		{ 
			get
			{
				return private_sFpAncIndBrut;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncIndBrut)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sFpAncIndBrut = value;
					AjouteHistoriqueModification("private_sFpAncIndBrut");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide, using the same rule as sFpAncIndBrut.
		/// </summary>
		public String sFpAncIndMajo
		{ 
			get
			{
				return private_sFpAncIndMajo;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncIndMajo)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sFpAncIndMajo = value;
					AjouteHistoriqueModification("private_sFpAncIndMajo");
				}
			}
		}


		/// <summary>
		/// This field is six characters wide; it is the widest in the FP_ANC index group.
		/// </summary>
		public String sFpAncNbi
		{ 
			get
			{
				return private_sFpAncNbi;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncNbi)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 6))
						value = value.Substring(0,6); 
					private_sFpAncNbi = value;
					AjouteHistoriqueModification("private_sFpAncNbi");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide.
		/// </summary>
		public String sFpAncIndBrutOri
		{ 
			get
			{
				return private_sFpAncIndBrutOri;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncIndBrutOri)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sFpAncIndBrutOri = value;
					AjouteHistoriqueModification("private_sFpAncIndBrutOri");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide, with the same cut-before-store rule as the other
		/// index fields.
		/// </summary>
		public String sFpAncIndBrutCotEmpSup
		{ 
			get
			{
				return private_sFpAncIndBrutCotEmpSup;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncIndBrutCotEmpSup)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sFpAncIndBrutCotEmpSup = value;
					AjouteHistoriqueModification("private_sFpAncIndBrutCotEmpSup");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sFpAncEmpPub
		{ 
			get
			{
				return private_sFpAncEmpPub;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncEmpPub)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sFpAncEmpPub = value;
					AjouteHistoriqueModification("private_sFpAncEmpPub");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide.
		/// </summary>
		public String sFpAncIndBrutOriAncSal
		{ 
			get
			{
				return private_sFpAncIndBrutOriAncSal;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncIndBrutOriAncSal)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sFpAncIndBrutOriAncSal = value;
					AjouteHistoriqueModification("private_sFpAncIndBrutOriAncSal");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide.
		/// </summary>
		public String sFpAncIndBrutOriSpp
		{ 
			get
			{
				return private_sFpAncIndBrutOriSpp;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncIndBrutOriSpp)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sFpAncIndBrutOriSpp = value;
					AjouteHistoriqueModification("private_sFpAncIndBrutOriSpp");
				}
			}
		}


		/// <summary>
		/// This field is four characters wide, despite the long property name.
		/// </summary>
		public String sFpAncMaintTrtOriContract
		{ 
			get
			{
				return private_sFpAncMaintTrtOriContract;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncMaintTrtOriContract)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 4))
						value = value.Substring(0,4); 
					private_sFpAncMaintTrtOriContract = value;
					AjouteHistoriqueModification("private_sFpAncMaintTrtOriContract");
				}
			}
		}


		/// <summary>
		/// This is a Nullable double with no range check, so values above 1 or below 0 are stored
		/// as given.
		/// </summary>
		public Nullable<Double> rAncTxSvcActif
		{ 
			get
			{
				return private_rAncTxSvcActif;
			}
			set 
			{ 
				if (value != private_rAncTxSvcActif)
				{
					private_rAncTxSvcActif = value;
					AjouteHistoriqueModification("private_rAncTxSvcActif");
				}
			}
		}


		/// <summary>
		/// This field is three characters wide, so "ABCD" is stored as "ABC".
		/// </summary>
		public String sAncNivRem
		{ 
			get
			{
				return private_sAncNivRem;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncNivRem)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 3))
						value = value.Substring(0,3); 
					private_sAncNivRem = value;
					AjouteHistoriqueModification("private_sAncNivRem");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncEchelon
		{ 
			get
			{
				return private_sAncEchelon;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncEchelon)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncEchelon = value;
					AjouteHistoriqueModification("private_sAncEchelon");
				}
			}
		}


		/// <summary>
		/// This field is eight characters wide and kept as text, so "123.45678" would be stored as
		/// "123.4567".
		/// </summary>
		public String sAncCoeffHierarch
		{ 
			get
			{
				return private_sAncCoeffHierarch;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncCoeffHierarch)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 8))
						value = value.Substring(0,8); 
					private_sAncCoeffHierarch = value;
					AjouteHistoriqueModification("private_sAncCoeffHierarch");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncGenreNavig
		{ 
			get
			{
				return private_sAncGenreNavig;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncGenreNavig)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncGenreNavig = value;
					AjouteHistoriqueModification("private_sAncGenreNavig");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncStatutBoeth
		{ 
			get
			{
				return private_sAncStatutBoeth;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncStatutBoeth)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncStatutBoeth = value;
					AjouteHistoriqueModification("private_sAncStatutBoeth");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncCompDispoPolitPub
		{ 
			get
			{
				return private_sAncCompDispoPolitPub;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncCompDispoPolitPub)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncCompDispoPolitPub = value;
					AjouteHistoriqueModification("private_sAncCompDispoPolitPub");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncDispoExtIndivEtab
		{ 
			get
			{
				return private_sAncDispoExtIndivEtab;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncDispoExtIndivEtab)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncDispoExtIndivEtab = value;
					AjouteHistoriqueModification("private_sAncDispoExtIndivEtab");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncCatClassFinale
		{ 
			get
			{
				return private_sAncCatClassFinale;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncCatClassFinale)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncCatClassFinale = value;
					AjouteHistoriqueModification("private_sAncCatClassFinale");
				}
			}
		}


		/// <summary>
		/// This field is three characters wide, like sAncCodeRegBaseRisqueVieill and
		/// sAncCodeRegTrav.
		/// </summary>
		public String sAncCodeRegBaseRisqueMal
		{ 
			get
			{
				return private_sAncCodeRegBaseRisqueMal;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncCodeRegBaseRisqueMal)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 3))
						value = value.Substring(0,3); 
					private_sAncCodeRegBaseRisqueMal = value;
					AjouteHistoriqueModification("private_sAncCodeRegBaseRisqueMal");
				}
			}
		}


		/// <summary>
		/// This field is three characters wide.
		/// </summary>
		public String sAncCodeRegBaseRisqueVieill
		{ 
			get
			{
				return private_sAncCodeRegBaseRisqueVieill;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncCodeRegBaseRisqueVieill)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 3))
						value = value.Substring(0,3); 
					private_sAncCodeRegBaseRisqueVieill = value;
					AjouteHistoriqueModification("private_sAncCodeRegBaseRisqueVieill");
				}
			}
		}


		/// <summary>
		/// This field is twenty characters wide.
		/// </summary>
		public String sAncIdCttMaritime
		{ 
			get
			{
				return private_sAncIdCttMaritime;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncIdCttMaritime)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 20))
						value = value.Substring(0,20); 
					private_sAncIdCttMaritime = value;
					AjouteHistoriqueModification("private_sAncIdCttMaritime");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncCnieg
		{ 
			get
			{
				return private_sAncCnieg;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncCnieg)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncCnieg = value;
					AjouteHistoriqueModification("private_sAncCnieg");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncAmngtTpsTvlActPart
		{ 
			get
			{
				return private_sAncAmngtTpsTvlActPart;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncAmngtTpsTvlActPart)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncAmngtTpsTvlActPart = value;
					AjouteHistoriqueModification("private_sAncAmngtTpsTvlActPart");
				}
			}
		}


		/// <summary>
		/// This is a two-character code, despite belonging to the FP_ANC group.
		/// </summary>
		public String sFpAncTypeDetach
		{ 
			get
			{
				return private_sFpAncTypeDetach;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sFpAncTypeDetach)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sFpAncTypeDetach = value;
					AjouteHistoriqueModification("private_sFpAncTypeDetach");
				}
			}
		}


		/// <summary>
		/// This field is one hundred characters wide; input longer than that is silently cut rather
		/// than rejected.
		/// </summary>
		public String sAncPosConvColl
		{ 
			get
			{
				return private_sAncPosConvColl;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncPosConvColl)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 100))
						value = value.Substring(0,100); 
					private_sAncPosConvColl = value;
					AjouteHistoriqueModification("private_sAncPosConvColl");
				}
			}
		}


		/// <summary>
		/// This field is three characters wide.
		/// </summary>
		public String sAncCodeRegTrav
		{ 
			get
			{
				return private_sAncCodeRegTrav;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncCodeRegTrav)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 3))
						value = value.Substring(0,3); 
					private_sAncCodeRegTrav = value;
					AjouteHistoriqueModification("private_sAncCodeRegTrav");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncStatutEmploi
		{ 
			get
			{
				return private_sAncStatutEmploi;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncStatutEmploi)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncStatutEmploi = value;
					AjouteHistoriqueModification("private_sAncStatutEmploi");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncEmploisMulti
		{ 
			get
			{
				return private_sAncEmploisMulti;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncEmploisMulti)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncEmploisMulti = value;
					AjouteHistoriqueModification("private_sAncEmploisMulti");
				}
			}
		}


		/// <summary>
		/// This is a two-character code.
		/// </summary>
		public String sAncEmployeursMulti
		{ 
			get
			{
				return private_sAncEmployeursMulti;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncEmployeursMulti)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 2))
						value = value.Substring(0,2); 
					private_sAncEmployeursMulti = value;
					AjouteHistoriqueModification("private_sAncEmployeursMulti");
				}
			}
		}


		/// <summary>
		/// This field is nine characters wide, so a ten-character input keeps its first nine.
		/// </summary>
		public String sAncFinessGeo
		{ 
			get
			{
				return private_sAncFinessGeo;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncFinessGeo)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 9))
						value = value.Substring(0,9); 
					private_sAncFinessGeo = value;
					AjouteHistoriqueModification("private_sAncFinessGeo");
				}
			}
		}


		/// <summary>
		/// This field is five characters wide, so "ABCDEF" is stored as "ABCDE".
		/// </summary>
		public String sAncGrade
		{ 
			get
			{
				return private_sAncGrade;
			}
			set 
			{ 
				if (value == null) value = "";
				if (value != private_sAncGrade)
				{
					if ((!String.IsNullOrEmpty(value)) && (value.Length > 5))
						value = value.Substring(0,5); 
					private_sAncGrade = value;
					AjouteHistoriqueModification("private_sAncGrade");
				}
			}
		}


		/// <summary>
		/// This is a Nullable int. Null and a number compare as different, so clearing a set value
		/// is recorded.
		/// </summary>
		public Nullable<Int32> iFpAncIndiceCti
		{ 
			get
			{
				return private_iFpAncIndiceCti;
			}
			set 
			{ 
				// This uses the same lifted comparison as the double fields. Assigning 5 over a
				// stored 5 records nothing, while assigning null over 5 records one change.
				if (value != private_iFpAncIndiceCti)
				{
					private_iFpAncIndiceCti = value;
					AjouteHistoriqueModification("private_iFpAncIndiceCti");
				}
			}
		}
	}
}

/*
 * Holds one row of the COMPOSANT_VERSEMENT table as an attribute-mapped record, which
 * BRIDATOTableComposant_versement converts to and from ComposantVersement entities. Every setter
 * follows one pattern. Text goes from null to empty and is cut to a per-column length, numbers are
 * compared directly, and a field is written and its backing-field name passed to
 * AjouteHistoriqueModification only on a real change. rMontantSaisi is the only nullable column;
 * the table class stores null there when the entered amount equals the calculated one.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("COMPOSANT_VERSEMENT", false, false)]
    public class BRIDATOEnrComposant_versement:BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("CV_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 0)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd("CV_R_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 0)]
        private double private_rMontantCalc = 0;
        /// <summary>
        /// The only nullable field in this record; it starts as null rather than 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CV_R_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, true, 10, 0)]
        private double? private_rMontantSaisi = null;
        [BRIDATOAttributRubriqueBdd("VO_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 0)]
        private long private_idVo = 0;
        [BRIDATOAttributRubriqueBdd("CV_TYPE_POP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 30)]
        private string private_sTypePop = "";
        [BRIDATOAttributRubriqueBdd("CV_CODE_AFF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 30)]
        private string private_sCodeAff = "";
        [BRIDATOAttributRubriqueBdd("CV_PER_AFFECTATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 7)]
        private string private_sPerAffectation = "";
        [BRIDATOAttributRubriqueBdd("CV_ID_CRM_REG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 37, 18)]
        private string private_sIdCrmReg = "";
		public BRIDATOEnrComposant_versement()

		{
		}

	    public override Type getTypeBRIDATOTable()
		{
		    return typeof(BRIDATOTableComposant_versement);
		}
		public override string ToString()
		{			
			// Returns the primary key as text, for example "0" before the record has an id.
			return private_idId.ToString();
		}

		#region Accesseurs

		///<summary>
		///idId
		///Non renseigné
		///</summary>
		public long idId
		{
			get {return private_idId;}
			set 
			{
                if (value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		///<summary>
		///rMontantCalc
		///Non renseigné
		///</summary>
		public double rMontantCalc
		{
			get {return private_rMontantCalc;}
			set 
			{
                // This is a plain double inequality. Setting 0.1 + 0.2 over a stored 0.3 counts as
                // a change, because the two doubles differ in their last bit.
                if (value != private_rMontantCalc)
				{
					private_rMontantCalc = value;
					AjouteHistoriqueModification("private_rMontantCalc");
				}
			}
		}
		///<summary>
		///rMontantSaisi
		///Non renseigné
		///</summary>
		public double? rMontantSaisi
		{
			get {return private_rMontantSaisi;}
			set 
			{
                // This uses the lifted comparison on double?: null to null is no change, null to 0
                // is a change, and 5 to 5 is no change.
                if (value != private_rMontantSaisi)
				{
					private_rMontantSaisi = value;
					AjouteHistoriqueModification("private_rMontantSaisi");
				}
			}
		}
		///<summary>
		///sTypePop
		///Non renseigné
		///</summary>
		public string sTypePop
		{
			get {return private_sTypePop;}
			set 
			{
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sTypePop)
				{
					// Text over 30 characters keeps its first 30; sCodeAff below applies the same
					// limit.
					if (!String.IsNullOrEmpty(value) && value.Length > 30) 
							value = value.Substring(0, 30);
					private_sTypePop = value;
					AjouteHistoriqueModification("private_sTypePop");
				}
			}
		}
		///<summary>
		///sCodeAff
		///Non renseigné
		///</summary>
		public string sCodeAff
		{
			get {return private_sCodeAff;}
			set 
			{
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCodeAff)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 30) 
							value = value.Substring(0, 30);
					private_sCodeAff = value;
					AjouteHistoriqueModification("private_sCodeAff");
				}
			}
		}
		///<summary>
		///sPerAffectation
		///Non renseigné
		///</summary>
		public string sPerAffectation
		{
			get {return private_sPerAffectation;}
			set 
			{
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sPerAffectation)
				{
					// The limit here is 7 characters, so a 10-character value keeps its first 7.
					if (!String.IsNullOrEmpty(value) && value.Length > 7) 
							value = value.Substring(0, 7);
					private_sPerAffectation = value;
					AjouteHistoriqueModification("private_sPerAffectation");
				}
			}
		}
		///<summary>
		///idVo
		///Non renseigné
		///</summary>
		public long idVo
		{
			get {return private_idVo;}
			set 
			{
                if (value != private_idVo)
				{
					private_idVo = value;
					AjouteHistoriqueModification("private_idVo");
				}
			}
		}
		///<summary>
		///sIdCrmReg
		///Non renseigné
		///</summary>
		public string sIdCrmReg
		{
			get {return private_sIdCrmReg;}
			set 
			{
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sIdCrmReg)
				{
					// Cut to at most 18 characters, after null has been turned into empty.
					if (!String.IsNullOrEmpty(value) && value.Length > 18) 
							value = value.Substring(0, 18);
					private_sIdCrmReg = value;
					AjouteHistoriqueModification("private_sIdCrmReg");
				}
			}
		}
        #endregion
    }
}

namespace BRIDATO.iPaie.Gestion
{
    using System;
    using System.IO;
    using BRIDATO.SQL;
    using BRIDATO.Util;
    using System.Security.Cryptography;
    using BRIDATO.Util.Parametres;


	/********** Début partie non modifiable par le CASE ***********/
	#region private_Enregistrement

		[BRIDATOAttributTableBdd("LIGNEBULLETIN", false)]
		public class BRIDATOEnrLignebulletin : BRIDATOEnr
		{
			#region Constructeurs
			/// <summary>
			/// Strings start as "" so that getters and ToString never see null before the row is
			/// loaded.
			/// </summary>
			public BRIDATOEnrLignebulletin()
				: base()
			{
				private_sCode = "";
			
				private_sType = "";
			
				private_sLibelle = "";
			
				private_sVal = "";
			
				private_sValM1 = "";
			
				private_sAaaamm = "";
			
			}
			#endregion Constructeurs
			public override Type getTypeBRIDATOTable()
			{
				return typeof(BRIDATOTableLignebulletin);
			}
			public override string ToString()
			{
				// Records are identified by their numeric id here, while the reason and job
				// category records use their code.
				return private_idId.ToString();
			}


			#region Champs
			[BRIDATOAttributRubriqueBdd("LGBULL_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 005, 000)]
			private long private_idId;

			[BRIDATOAttributCleExterneBdd("activites", "LIGNEBULLETIN.ACT_ID", "ACTIVITE.ACT_ID", 0, 05)]
			private BRIDATOEnrActivite private_oActivite;

			[BRIDATOAttributRubriqueBdd("LGBULL_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 005, 000)]
			private string private_sCode = "";

			[BRIDATOAttributRubriqueBdd("LGBULL_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
			private string private_sType = "";

			[BRIDATOAttributRubriqueBdd("LGBULL_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
			private string private_sLibelle = "";

			[BRIDATOAttributRubriqueBdd("LGBULL_VAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
			private string private_sVal = "";

			[BRIDATOAttributRubriqueBdd("LGBULL_VAL_M1", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
			private string private_sValM1 = "";

			[BRIDATOAttributRubriqueBdd("LGBULL_I_ORDRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 1, 0)]
			private int private_iOrdre;

			[BRIDATOAttributRubriqueBdd("LGBULL_I_FORMAT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 1, 0)]
			private int private_iFormat;

			[BRIDATOAttributRubriqueBdd("LGBULL_AAAAMM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 013, 0)]
			private string private_sAaaamm = "";

			[BRIDATOAttributRubriqueBdd("LGBULL_B_MODIFIE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 008, 000)]
			private bool private_bModifie;
			#endregion Champs
			#region Accesseurs

			public long idId
			{
				get
				{
					return private_idId;
				}
				set
				{
					if (value != private_idId)
					{
						private_idId = value;
						AjouteHistoriqueModification("private_idId");
					}
				}
			}
			public BRIDATOEnrActivite oActivite
			{
				get
				{
					return private_oActivite;
				}
				set
				{
					if (value != private_oActivite)
					{
						private_oActivite = value;
						AjouteHistoriqueModification("private_oActivite");
					}
				}
			}
			public string sCode
			{
				get
				{
					return private_sCode;
				}
				set
				{
					// Null and empty are both stored as "", so the field is never null. A change
					// is recorded only when the value really differs.
					if (string.IsNullOrEmpty(value)) value = "";
					if (value != private_sCode)
					{
						private_sCode = value;
						AjouteHistoriqueModification("private_sCode");
					}
				}
			}
			public string sType
			{
				get
				{
					return private_sType;
				}
				set
				{
					if (string.IsNullOrEmpty(value)) value = "";
					// The comparison is made before truncation. A value longer than 10 characters
					// whose first 10 match the stored value is still recorded as a change.
					if (value != private_sType)
					{
						if (!string.IsNullOrEmpty(value) && value.Length > 10)
							value = value.Substring(0, 10);
						private_sType = value;
						AjouteHistoriqueModification("private_sType");
					}
				}
			}
			public string sLibelle
			{
				get
				{
					return private_sLibelle;
				}
				set
				{
					if (string.IsNullOrEmpty(value)) value = "";
					if (value != private_sLibelle)
					{
						if (!string.IsNullOrEmpty(value) && value.Length > 50)
							value = value.Substring(0, 50);
						private_sLibelle = value;
						AjouteHistoriqueModification("private_sLibelle");
					}
				}
			}
			public string sVal
			{
				get
				{
					return private_sVal;
				}
				set
				{
					if (string.IsNullOrEmpty(value)) value = "";
					if (value != private_sVal)
					{
						if (!string.IsNullOrEmpty(value) && value.Length > 100)
							value = value.Substring(0, 100);
						private_sVal = value;
						AjouteHistoriqueModification("private_sVal");
					}
				}
			}
			public string sValM1
			{
				get
				{
					return private_sValM1;
				}
				set
				{
					if (string.IsNullOrEmpty(value)) value = "";
					if (value != private_sValM1)
					{
						if (!string.IsNullOrEmpty(value) && value.Length > 100)
							value = value.Substring(0, 100);
						private_sValM1 = value;
						AjouteHistoriqueModification("private_sValM1");
					}
				}
			}
			public int iOrdre
			{
				get
				{
					return private_iOrdre;
				}
				set
				{
					if (value != private_iOrdre)
					{
						private_iOrdre = value;
						AjouteHistoriqueModification("private_iOrdre");
					}
				}
			}
			public int iFormat
			{
				get
				{
					return private_iFormat;
				}
				set
				{
					if (value != private_iFormat)
					{
						private_iFormat = value;
						AjouteHistoriqueModification("private_iFormat");
					}
				}
			}
			public string sAaaamm
			{
				get
				{
					return private_sAaaamm;
				}
				set
				{
					if (string.IsNullOrEmpty(value)) value = "";
					if (value != private_sAaaamm)
					{
						// The value is cut to 6 characters, the year-month width, for example
						// "202401".
						if (!string.IsNullOrEmpty(value) && value.Length > 6)
							value = value.Substring(0, 6);
						private_sAaaamm = value;
						AjouteHistoriqueModification("private_sAaaamm");
					}
				}
			}
			public bool bModifie
			{
				get
				{
					return private_bModifie;
				}
				set
				{
					if (value != private_bModifie)
					{
						private_bModifie = value;
						AjouteHistoriqueModification("private_bModifie");
					}
				}
			}

		  /// <summary>
		  /// This builds a grouping key from the label cut to 30 characters, then code, type and
		  /// format. For label "Salaire de base", code "100", type "G" and format 2, the key is
		  /// "Salaire de base100G2".
		  /// </summary>
		  private string regroupementColonne
		  {
		    get
		    {
		      string sTemp;
		      if (sLibelle.Length > 30)
		        sTemp = sLibelle.Substring(0, 30);
		      else
		        sTemp = sLibelle;
		      return sTemp + sCode + sType + iFormat.ToString();
		    }
		  }

			#endregion Accesseurs
		}
		#endregion private_Enregistrement
		#region private_Table

#if BRIDATO_LIGNEBULLETIN_CASE
		// Second copy of the class, left out of the build: BRIDATOTableLignebulletin.cs holds the
		// one built, with its security attribute and methods.
		internal class BRIDATOTableLignebulletin : BRIDATOTable<BRIDATOEnrLignebulletin>
		{

			/// <summary>
			/// The public constructor always opens the live table. Only internal callers can pass
			/// barchive.
			/// </summary>
			public BRIDATOTableLignebulletin(BRIDATOBddCnx bddcnx)
				: base(bddcnx, false) { }
			internal BRIDATOTableLignebulletin(BRIDATOBddCnx bddcnx, bool barchive = false)
				: base(bddcnx, barchive) { }

			protected override Type getTypeEnregistrement()
			{
				return typeof(BRIDATOEnrLignebulletin);
			}

		}
#endif
		#endregion private_Table
	/********** Fin partie non modifiable par le CASE ***********/
    #region Table modele_param

    internal class BRIDATOTableModele_param : BRIDATOTable<BRIDATOEnrModele_param>, IACDParametres
    {
      public BRIDATOTableModele_param(BRIDATOBddCnx bddcnx)
        : base(bddcnx, false)
      { }
      internal BRIDATOTableModele_param(BRIDATOBddCnx bddcnx, bool barchive = false)
        : base(bddcnx, barchive)
      { }

      protected override Type getTypeEnregistrement()
      {
        return typeof(BRIDATOEnrModele_param);
      }

      /// <summary>
      /// This returns the records loaded by the last select, typed as the parameter interface. No
      /// query is run here.
      /// </summary>
      public IACDEnrParametre[] recupParametres()
      {
        return enregistrements;
      }


      public void setParam(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur)
      {
      }
    }

    #endregion Table modele_param

    #region Table Parametre

    [BRIDATOAttributTableBdd("MODELE_PARAM", false)]
    public class BRIDATOEnrModele_param : BRIDATOEnr, IACDEnrParametre
    {
      #region Constructeur
      public BRIDATOEnrModele_param()
        : base()
      {
        private_sSection = "";
        private_sEntree = "";
        private_sType = "";
        private_sValdef = "";
        private_sAide = "";
      }
      #endregion Constructeur
      public override Type getTypeBRIDATOTable()
      {
        return typeof(BRIDATOTableModele_param);
      }
      public override string ToString()
      {
        return private_idId.ToString();
      }
      #region Champs

      [BRIDATOAttributRubriqueBdd("MPAR_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private long private_idId;

      [BRIDATOAttributRubriqueBdd("MPAR_SECTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private string private_sSection = "";

      [BRIDATOAttributRubriqueBdd("MPAR_ENTREE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private string private_sEntree = "";

      [BRIDATOAttributRubriqueBdd("MPAR_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private string private_sType = "";

      [BRIDATOAttributRubriqueBdd("MPAR_VALDEF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private string private_sValdef = "";

      [BRIDATOAttributRubriqueBdd("MPAR_AIDE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private string private_sAide = "";

      [BRIDATOAttributRubriqueBdd("MPAR_B_MODIF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 1, 0)]
      private bool private_bModif;

      [BRIDATOAttributRubriqueBdd("MPAR_B_COMMUN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 1, 0)]
      private bool private_bCommun;
      #endregion Champs
      #region Accesseurs
      public long idId
      {
        get
        {
          return private_idId;
        }
        set
        {
          if (value != private_idId)
          {
            private_idId = value;
            AjouteHistoriqueModification("private_idId");
          }
        }
      }

      public string sSection
      {
        get
        {
          return private_sSection;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sSection)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 100)
              value = value.Substring(0, 100);
            private_sSection = value;
            AjouteHistoriqueModification("private_sSection");
          }
        }
      }
      public string sEntree
      {
        get
        {
          return private_sEntree;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sEntree)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 100)
              value = value.Substring(0, 100);
            private_sEntree = value;
            AjouteHistoriqueModification("private_sEntree");
          }
        }
      }
      public string sType
      {
        get
        {
          return private_sType;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sType)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 100)
              value = value.Substring(0, 100);
            private_sType = value;
            AjouteHistoriqueModification("private_sType");
          }
        }
      }
      public string sValdef
      {
        get
        {
          return private_sValdef;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sValdef)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 100)
              value = value.Substring(0, 100);
            private_sValdef = value;
            AjouteHistoriqueModification("private_sValdef");
          }
        }
      }
      public string sAide
      {
        get
        {
          return private_sAide;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sAide)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 100)
              value = value.Substring(0, 100);
            private_sAide = value;
            AjouteHistoriqueModification("private_sAide");
          }
        }
      }
      public bool bModif
      {
        get
        {
          return private_bModif;
        }
        set
        {
          if (value != private_bModif)
          {
            private_bModif = value;
            AjouteHistoriqueModification("private_bModif");
          }
        }
      }
      public bool bCommun
      {
        get
        {
          return private_bCommun;
        }
        set
        {
          if (value != private_bCommun)
          {
            private_bCommun = value;
            AjouteHistoriqueModification("private_bCommun");
          }
        }
      }
      /// <summary>
      /// The value of a template parameter is its default value, so writes go through sValdef and
      /// are cut to 100 characters.
      /// </summary>
      public string sValeur
      {
        get
        {
          return sValdef;
        }
        set
        {
          sValdef = value;
        }
      }
      /// <summary>
      /// Template parameters carry no company code: reads always give "" and writes are ignored.
      /// </summary>
      public string sSocCode
      {
        get
        {
          return "";
        }
        set
        {
        }
      }

      /// <summary>
      /// As with the company code, template parameters are not tied to a collaborator: reads give
      /// "" and writes are ignored.
      /// </summary>
      public string sColCode
      {
        get
        {
          return "";
        }
        set
        {
        }
      }
      #endregion Accesseurs
    }
    #endregion Table Parametre

    #region Table Motif_abs

    internal class BRIDATOTableMotif_abs : BRIDATOTable<BRIDATOEnrMotif_abs>
    {
      public BRIDATOTableMotif_abs(BRIDATOBddCnx bddcnx)
        : base(bddcnx, false)
      { }
      internal BRIDATOTableMotif_abs(BRIDATOBddCnx bddcnx, bool barchive = false)
        : base(bddcnx, barchive)
      { }

      protected override Type getTypeEnregistrement()
      {
        return typeof(BRIDATOEnrMotif_abs);
      }

      /// <summary>
      /// This returns the first reason with that code, or null when none is found.
      /// </summary>
      public BRIDATOEnrMotif_abs recupMotifAbs(string sCode)
      {
        SQLSelectEnregistrements("MOTIF_ABS.MOTIFABS_CODE=" + outilSQL.Quote(sCode));
        if (premierEnregistrementExist())
          return enregistrements[0];
        else
          return null;
      }

      /// <summary>
      /// This lists the visible absence reasons that are either shared (empty caisse) or whose
      /// caisse text contains one of the funds returned for the activities. For funds "A1" and "B2"
      /// the filter is MOTIFABS_B_INVISIBLE=0 AND (MOTIFABS_CAISSE='' OR ... LIKE '%A1%' OR ...
      /// LIKE '%B2%').
      /// </summary>
      public BRIDATOEnrMotif_abs[] recupMotifAbs()
      {
        BRIDATOTableActivite tableActivite = new BRIDATOTableActivite(cnx);
        string[] sCaisses = tableActivite.recupCaisses();
        // The parenthesis opened here is closed after the loop. Without it, the OR terms would
        // escape MOTIFABS_B_INVISIBLE=0 and invisible reasons would come back.
        string sWhere = "MOTIFABS_B_INVISIBLE=0 AND (MOTIF_ABS.MOTIFABS_CAISSE=''";
        foreach (string sCaisse in sCaisses)
        {
          // Empty fund codes are skipped because '%%' would match every reason and the filter
          // would have no effect.
          if (!string.IsNullOrEmpty(sCaisse))
            sWhere += " OR MOTIF_ABS.MOTIFABS_CAISSE LIKE " + outilSQL.Quote("%" + sCaisse + "%");
        }
        sWhere += ")";

        SQLSelectEnregistrements(sWhere);
        return enregistrements;
      }

      public BRIDATOEnrMotif_abs[] recupMotifAbsCaisse(string caisse)
      {
        // Unlike the other lists, this one neither hides invisible reasons nor groups the OR. An
        // empty or null caisse gives '%%', which matches every non-null row.
        string sWhere = "MOTIF_ABS.MOTIFABS_CAISSE= '' OR MOTIF_ABS.MOTIFABS_CAISSE LIKE " + outilSQL.Quote("%" + caisse + "%");
        SQLSelectEnregistrements(sWhere);
        return enregistrements;
      }

      public BRIDATOEnrMotif_abs[] recupMotifAbsAffectes(long actId)
      {

        // Only reasons used by at least one event of the given activity are returned.
        string sWhere = "MOTIF_ABS.MOTIFABS_CODE IN (SELECT DISTINCT MOTIFABS_CODE FROM evenements WHERE ACT_ID = " + actId + ")";
        SQLSelectEnregistrements(sWhere);
        return enregistrements;
       }


      /// <summary>
      /// This works like the fund filter above, but the funds come from the caller, and the result
      /// is narrowed by the access-rights restriction. An empty array gives only the shared
      /// reasons.
      /// </summary>
      public BRIDATOEnrMotif_abs[] recupMotifAbsEmploye(string[] caisses)
      {
            string sWhere = "MOTIFABS_B_INVISIBLE=0 AND (MOTIF_ABS.MOTIFABS_CAISSE= ''";
      
            // The Length test runs before the loop, so a null array throws here. Unlike the
            // parameterless overload, empty codes in the array are not skipped and would match
            // every reason.
            if (caisses.Length > 0){
                foreach (string caisse in caisses)
                {
                    sWhere +=" OR MOTIF_ABS.MOTIFABS_CAISSE LIKE " + outilSQL.Quote("%" + caisse + "%");
                    
                    } // foreach
                } // if caisses
            sWhere += ")";
            // The restriction is built from the connection and schema. When it is empty, the fund
            // filter is used alone.
            string sWhereRestriction = new BRIDATOAttributSecuriteMotifAbs().getWhereSecurite(cnx, shema);
            if (!string.IsNullOrEmpty(sWhereRestriction))
               sWhere = "(" + sWhere + ") AND ( " + sWhereRestriction + ")";
            SQLSelectEnregistrements(sWhere);
            return enregistrements;
           }

      

  }

    #endregion Table Motif_abs

    [BRIDATOAttributTableBdd("MOTIF_ABS", false)]
    public class BRIDATOEnrMotif_abs : BRIDATOEnr
    {
      #region Constructeur
      public BRIDATOEnrMotif_abs()
        : base()
      {
        private_sLibelle = "";
        private_iCouleurFond = 0;
        private_iCouleurStylo = 0;
        private_sLibcour = "";
        private_iOrdre = 0;
        private_bDecompte = false;
        private_sCaisse = "";
        private_bInvisible = false;
        private_idIPdc = 0;
        private_bAlerte = false;
      }
      #endregion Constructeur
      public override Type getTypeBRIDATOTable()
      {
        return typeof(BRIDATOTableMotif_abs);
      }
      public override string ToString()
      {
        // The code is the key column of MOTIF_ABS and starts as "", so ToString does not meet
        // null.
        return private_sCode.ToString();
      }
      #region Champs

      [BRIDATOAttributRubriqueBdd("MOTIFABS_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private string private_sCode = "";

      [BRIDATOAttributRubriqueBdd("MOTIFABS_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 014, 000)]
      private string private_sLibelle = "";

      [BRIDATOAttributRubriqueBdd("MOTIFABS_I_COULEUR_FOND", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 1, 0)]
      private int private_iCouleurFond;

      [BRIDATOAttributRubriqueBdd("MOTIFABS_I_COULEUR_STYLO", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 1, 0)]
      private int private_iCouleurStylo;

      [BRIDATOAttributRubriqueBdd("MOTIFABS_LIBCOUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private string private_sLibcour = "";

      [BRIDATOAttributRubriqueBdd("MOTIFABS_I_ORDRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 1, 0)]
      private int private_iOrdre;

      [BRIDATOAttributRubriqueBdd("MOTIFABS_B_DECOMPTE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 4, 0)]
      private bool private_bDecompte;

      [BRIDATOAttributRubriqueBdd("MOTIFABS_CAISSE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 016, 000)]
      private string private_sCaisse = "";

      [BRIDATOAttributRubriqueBdd("MOTIFABS_B_INVISIBLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 17, 0)]
      private bool private_bInvisible;

      [BRIDATOAttributRubriqueBdd("MOTIFABS_I_PDC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 21, 0)]
      private long private_idIPdc;

      [BRIDATOAttributRubriqueBdd("MOTIFABS_B_ALERTE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 21, 0)]
      private bool private_bAlerte;
      #endregion Champs
      #region Accesseurs
      public string sCode
      {
        get
        {
          return private_sCode;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sCode)
          {
            private_sCode = value;
            AjouteHistoriqueModification("private_sCode");
          }
        }
      }
      public string sLibelle
      {
        get
        {
          return private_sLibelle;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sLibelle)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 100)
              value = value.Substring(0, 100);
            private_sLibelle = value;
            AjouteHistoriqueModification("private_sLibelle");
          }
        }
      }
      public int iCouleurFond
      {
        get
        {
          return private_iCouleurFond;
        }
        set
        {
          if (value != private_iCouleurFond)
          {
            private_iCouleurFond = value;
            AjouteHistoriqueModification("private_iCouleurFond");
          }
        }
      }
      public int iCouleurStylo
      {
        get
        {
          return private_iCouleurStylo;
        }
        set
        {
          if (value != private_iCouleurStylo)
          {
            private_iCouleurStylo = value;
            AjouteHistoriqueModification("private_iCouleurStylo");
          }
        }
      }
      public string sLibcour
      {
        get
        {
          return private_sLibcour;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sLibcour)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 10)
              value = value.Substring(0, 10);
            private_sLibcour = value;
            AjouteHistoriqueModification("private_sLibcour");
          }
        }
      }
      public int iOrdre
      {
        get
        {
          return private_iOrdre;
        }
        set
        {
          if (value != private_iOrdre)
          {
            private_iOrdre = value;
            AjouteHistoriqueModification("private_iOrdre");
          }
        }
      }
      public bool bDecompte
      {
        get
        {
          return private_bDecompte;
        }
        set
        {
          if (value != private_bDecompte)
          {
            private_bDecompte = value;
            AjouteHistoriqueModification("private_bDecompte");
          }
        }
      }
      public string sCaisse
      {
        get
        {
          return private_sCaisse;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sCaisse)
          {
            // MOTIFABS_CAISSE keeps at most 20 characters, which limits how many fund codes the
            // LIKE filters can find in it.
            if (!string.IsNullOrEmpty(value) && value.Length > 20)
              value = value.Substring(0, 20);
            private_sCaisse = value;
            AjouteHistoriqueModification("private_sCaisse");
          }
        }
      }
      public bool bInvisible
      {
        get
        {
          return private_bInvisible;
        }
        set
        {
          if (value != private_bInvisible)
          {
            private_bInvisible = value;
            AjouteHistoriqueModification("private_bInvisible");
          }
        }
      }

      public long idIPdc
      {
        get
        {
          return private_idIPdc;
        }
        set
        {
          if (value != private_idIPdc)
          {
            private_idIPdc = value;
            AjouteHistoriqueModification("private_idIPdc");
          }
        }
      }

      public bool bAlerte
      {
        get
        {
          return private_bAlerte;
        }
        set
        {
          if (value != private_bAlerte)
          {
            private_bAlerte = value;
            AjouteHistoriqueModification("private_bAlerte");
          }
        }
      }

      #endregion Accesseurs
    }
    #region Table Motif_es

    internal class BRIDATOTableMotif_es : BRIDATOTable<BRIDATOEnrMotif_es>
    {
      public BRIDATOTableMotif_es(BRIDATOBddCnx bddcnx)
        : base(bddcnx, false)
      { }
      internal BRIDATOTableMotif_es(BRIDATOBddCnx bddcnx, bool barchive = false)
        : base(bddcnx, barchive)
      { }

      protected override Type getTypeEnregistrement()
      {
        return typeof(BRIDATOEnrMotif_es);
      }
    }
    #endregion Table Motif_es

    [BRIDATOAttributTableBdd("MOTIF_ES", false)]
    public class BRIDATOEnrMotif_es : BRIDATOEnr
    {
      #region Constructeur
      public BRIDATOEnrMotif_es()
        : base()
      {
        private_sLibelle = "";
      }
      #endregion Constructeur
      public override Type getTypeBRIDATOTable()
      {
        return typeof(BRIDATOTableMotif_es);
      }
      public override string ToString()
      {
        return private_sCode.ToString();
      }
      #region Champs

      [BRIDATOAttributRubriqueBdd("MOTIFES_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 001, 000)]
      private string private_sCode = "";

      [BRIDATOAttributRubriqueBdd("MOTIFES_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 014, 000)]
      private string private_sLibelle = "";

      [BRIDATOAttributRubriqueBdd("MOTIFES_I_TYPE", false, "1", true, false, 1, 0)]
      private int private_iType;
      #endregion Champs
      #region Accesseurs
      public string sCode
      {
        get
        {
          return private_sCode;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sCode)
          {
            private_sCode = value;
            AjouteHistoriqueModification("private_sCode");
          }
        }
      }
      public string sLibelle
      {
        get
        {
          return private_sLibelle;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sLibelle)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 100)
              value = value.Substring(0, 100);
            private_sLibelle = value;
            AjouteHistoriqueModification("private_sLibelle");
          }
        }
      }
      public int iType
      {
        get
        {
          return private_iType;
        }
        set
        {
          if (value != private_iType)
          {
            private_iType = value;
            AjouteHistoriqueModification("private_iType");
          }
        }
      }
      #endregion Accesseurs
    }
    #region private_ tables


    #region Table Nature_emploi

    internal class BRIDATOTableNature_emploi : BRIDATOTable<BRIDATOEnrNature_emploi>
    {
      public BRIDATOTableNature_emploi(BRIDATOBddCnx bddcnx)
        : base(bddcnx, false)
      { }
      internal BRIDATOTableNature_emploi(BRIDATOBddCnx bddcnx, bool barchive = false)
        : base(bddcnx, barchive)
      { }

      protected override Type getTypeEnregistrement()
      {
        return typeof(BRIDATOEnrNature_emploi);
      }

    }

    #endregion Table Nature_emploi

    #endregion private_ tables

    #region srcEnregistrement

    [BRIDATOAttributTableBdd("NATURE_EMPLOI", false)]
    public class BRIDATOEnrNature_emploi : BRIDATOEnr
    {
      #region Constructeur
      public BRIDATOEnrNature_emploi() : base() 
      {
       private_sLibelle = "";
      }
      #endregion Constructeur
      public override Type getTypeBRIDATOTable()
      {
        return typeof(BRIDATOTableNature_emploi);
      }
      public override string ToString()
      {
        return private_sCode.ToString();
      }
      #region Champs

      [BRIDATOAttributRubriqueBdd("NATUREEMPLOI_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 009, 000)]
      private string private_sCode = "";

      [BRIDATOAttributRubriqueBdd("NATUREEMPLOI_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.RIEN, true, false, 014, 000)]
      private string private_sLibelle = "";
      #endregion Champs

      #region Accesseurs
      public string sCode
      {
        get
        {
          return private_sCode;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sCode)
          {
            // The code is cut to 30 characters before it is stored. Two longer codes that share
            // their first 30 characters therefore become the same key.
            if (!string.IsNullOrEmpty(value) && value.Length > 30)
              value = value.Substring(0, 30);
            private_sCode = value;
            AjouteHistoriqueModification("private_sCode");
          }
        }
      }
      public string sLibelle
      {
        get
        {
          return private_sLibelle;
        }
        set
        {
          if (string.IsNullOrEmpty(value)) value = "";
          if (value != private_sLibelle)
          {
            if (!string.IsNullOrEmpty(value) && value.Length > 100)
              value = value.Substring(0, 100);
            private_sLibelle = value;
            AjouteHistoriqueModification("private_sLibelle");
          }
        }
      }
      #endregion Accesseurs
    }

    #endregion srcEnregistrement

    #region Table Parametre

    internal class BRIDATOTableParametre : BRIDATOTable<BRIDATOEnrParametre>,IACDParametres
    {
      public BRIDATOTableParametre(BRIDATOBddCnx bddcnx)
        : base(bddcnx, false)
      { }
      internal BRIDATOTableParametre(BRIDATOBddCnx bddcnx, bool barchive = false)
        : base(bddcnx, barchive)
      { }

      protected override Type getTypeEnregistrement()
      {
        return typeof(BRIDATOEnrParametre);
      }

            /// <summary>
            /// This returns only what the last select loaded, so after setParam or getParamBlob it
            /// holds the rows of that lookup.
            /// </summary>
            public IACDEnrParametre[] recupParametres()
            {
                return enregistrements;
            }


            /// <summary>
            /// This inserts or updates the parameter keyed on collaborator code, company code,
            /// section and entry. Empty codes (the defaults) address the row shared by all
            /// collaborators and companies, because the lookup compares with '' and not with NULL.
            /// </summary>
            public void setParam(string sSection, string sCle, string sCodeCollab = "", string sCodeSociete = "", string sValeur = "")
            {
                string sWhere = "COL_CODE=" + outilSQL.Quote(sCodeCollab) + " AND SOC_CODE=" + outilSQL.Quote(sCodeSociete) + " AND PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle);
                SQLSelectEnregistrements(sWhere);
                BRIDATOEnrParametre oParam;
                // With no matching row a new record is built. Otherwise the first match is reused,
                // so at most one row is written per call.
                if (enregistrements == null || enregistrements.Length == 0)
                    oParam = new BRIDATOEnrParametre();
                else
                    oParam = enregistrements[0];
                // All key fields are written back even on an existing row, so that a new record
                // gets the same key that was used in the lookup.
                oParam.sColCode = sCodeCollab;
                oParam.sEntree = sCle;
                oParam.sSocCode = sCodeSociete;
                oParam.sVal = sValeur;
                oParam.sSection = sSection;
                SauvegardeEnregistrement(oParam);
                }

            /// <summary>
            /// This reads the long text value of a parameter, stored in PAR_MEMO, rather than the
            /// short PAR_VAL value.
            /// </summary>
            public string getParamBlob(string sSection, string sCle)
            {
                // The lookup uses section and entry only, not collaborator or company code, so
                // with several scoped rows the first one loaded is used.
                SQLSelectEnregistrements("PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle));
                // This returns null when no parameter row matches, and "" when the row exists but
                // the blob cannot be copied out, so callers can tell the two cases apart.
                if (!premierEnregistrementExist())
                    return null;
                else
                {
                    // The blob column PAR_MEMO is copied into a temporary file and read back as
                    // text. The file is deleted only after a successful read.
                    FileInfo fichierTmp = BRIDATOFile.getFichierTemporaire();
                    if (getBlobToFile(enregistrements[0].idId, "PAR_MEMO", fichierTmp))
                    {
                        // Refresh makes the FileInfo show the file as written by getBlobToFile,
                        // not as it was when the object was created.
                        fichierTmp.Refresh();
                        string sValeur = System.IO.File.ReadAllText(fichierTmp.FullName);
                        System.IO.File.Delete(fichierTmp.FullName);
                        return sValeur;
                    }
                    else
                        return "";
                }
            }


        }

    #endregion Table Parametre
}

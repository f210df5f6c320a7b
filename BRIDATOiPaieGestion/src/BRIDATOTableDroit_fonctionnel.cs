/*
 * Maps DROIT_FONCTIONNEL rows onto records that carry a code, a title, a label, an integer type, a
 * long option value and two flags, read and written through the generic base table. The table
 * class and the record class name each other's type, so the base can go from one to the other.
 * Every setter writes only when the new value differs, then passes the backing field's name to
 * AjouteHistoriqueModification. The string setters also turn null into "" and cap the length,
 * while the number and flag setters store the value as given.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Table access for DROIT_FONCTIONNEL rows, returned as BRIDATOEnrDroit_fonctionnel.
    /// </summary>
    class BRIDATOTableDroit_fonctionnel : BRIDATOTable<BRIDATOEnrDroit_fonctionnel>
    {
        public BRIDATOTableDroit_fonctionnel(BRIDATOBddCnx bddcnx)
            : base(bddcnx,false)
        {
        }
        /// <summary>
        /// The public constructor always passes false, so only this overload lets a caller in the
        /// assembly reach the base with barchive set to true.
        /// </summary>
        internal BRIDATOTableDroit_fonctionnel(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDroit_fonctionnel);
        }
      }
    
    [BRIDATOAttributTableBdd("DROIT_FONCTIONNEL", false)]
    public class BRIDATOEnrDroit_fonctionnel : BRIDATOEnr
    {

	[BRIDATOAttributRubriqueBdd("DROITFCT_I_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 15, 0)]
	private int private_iType = 0;

	[BRIDATOAttributRubriqueBdd("DROITFCT_I_OPTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 15, 0)]
	private long private_idIOption = 0;

	[BRIDATOAttributRubriqueBdd("DROITFCT_B_NOMADE", false, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 15, 0)]
	private bool private_bNomade = false;

	[BRIDATOAttributRubriqueBdd("DROITFCT_B_DEFAULT", false, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 15, 0)]
	private bool private_bDefault = false;

	/// <summary>
	/// ToString and the code setter both work on this field. It starts as "", so ToString has a
	/// string to return on a new record.
	/// </summary>
	[BRIDATOAttributRubriqueBdd("DROITFCT_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 15, 0)]
	private string private_sCode="";

	[BRIDATOAttributRubriqueBdd("DROITFCT_TITRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 15, 0)]
	private string private_sTitre="";

	[BRIDATOAttributRubriqueBdd("DROITFCT_LIB", false, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 15, 0)]
	private string private_sLib="";


#region "Constructeur"
        public BRIDATOEnrDroit_fonctionnel()
            : base()
        {
    }
#endregion


        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDroit_fonctionnel);
        }

        //Lecture colonne
        public override string ToString()
        {

	// Returns the code alone, so a record shows as its code, or as "" when none has been set.
	return private_sCode.ToString();

        }

        
#region "Accesseurs auto"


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
                        // The code is capped at 10 characters, shorter than the title and label:
                        // "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ". The cap runs after the change
                        // test, so assigning that 12-character value over a stored "ABCDEFGHIJ"
                        // still logs a modification.
                        if (!(string.IsNullOrEmpty(value))
                            && (value.Length > 10)) value = value.Substring(0, 10);
                  private_sCode = value;
                            // The text passed is the backing field's own name, not the property's.
                            // Renaming the field means changing this literal by hand, because the
                            // build will not flag a mismatch.
                            AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string sTitre
        {
            get
            {
              return private_sTitre;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sTitre)
                {
                        // A title over 100 characters keeps its first 100. An empty value skips
                        // the cut and clears the title.
                        if (!(string.IsNullOrEmpty(value))
                            && (value.Length > 100)) value = value.Substring(0, 100);
                  private_sTitre = value;
                            AjouteHistoriqueModification("private_sTitre");
                }
            }
        }

        public string sLib
        {
            get
            {
              return private_sLib;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLib)
                {
                        if (!(string.IsNullOrEmpty(value))
                            && (value.Length > 100)) value = value.Substring(0, 100);
                  private_sLib = value;
                            AjouteHistoriqueModification("private_sLib");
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
                // Numbers get no normalization: any differing int, including 0 over a nonzero
                // type, is stored and logged.
                if (value != private_iType)
                {
                  private_iType = value;
                            AjouteHistoriqueModification("private_iType");
                }
            }
        }

        public long idIOption
        {
            get
            {
              return private_idIOption;
            }
            set
            {
                if (value != private_idIOption)
                {
                  private_idIOption = value;
                            AjouteHistoriqueModification("private_idIOption");
                }
            }
        }

        public bool bNomade
        {
            get
            {
              return private_bNomade;
            }
            set
            {
                if (value != private_bNomade)
                {
                  private_bNomade = value;
                            AjouteHistoriqueModification("private_bNomade");
                }
            }
        }

        public bool bDefault
        {
            get
            {
              return private_bDefault;
            }
            set
            {
                if (value != private_bDefault)
                {
                  private_bDefault = value;
                            AjouteHistoriqueModification("private_bDefault");
                }
            }
        }


#endregion
    }
}

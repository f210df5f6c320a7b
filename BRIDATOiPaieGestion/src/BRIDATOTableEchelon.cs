/*
 * Maps ECHELON rows onto records that hold a code and a label, handled by the generic base table.
 * The table class and the record class reference each other's type, so the base can build one from
 * the other. Setters store and log only real changes, and they treat null as "".
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Table access for ECHELON rows, returned as BRIDATOEnrEchelon.
    /// </summary>
    class BRIDATOTableEchelon : BRIDATOTable<BRIDATOEnrEchelon>
    {
        public BRIDATOTableEchelon(BRIDATOBddCnx bddcnx)
            : base(bddcnx,false)
        {
        }
        internal BRIDATOTableEchelon(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEchelon);
        }
      }
    
    [BRIDATOAttributTableBdd("ECHELON", false)]
    public class BRIDATOEnrEchelon : BRIDATOEnr
    {

	[BRIDATOAttributRubriqueBdd("ECHE_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 13, 0)]
	private string private_sCode="";

	[BRIDATOAttributRubriqueBdd("ECHE_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 14, 0)]
	private string private_sLibelle="";


#region "Constructeur"
        public BRIDATOEnrEchelon()
            : base()
        {
    }
#endregion


        /// <summary>
        /// Returns the table class that pairs with this record, the counterpart of
        /// getTypeEnregistrement on BRIDATOTableEchelon, which returns this record's type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEchelon);
        }

        //Lecture colonne
        public override string ToString()
        {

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
                // Unlike sLibelle, the code setter has no length cap, so a long code is stored
                // whole.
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
                        // A label over 100 characters is cut to its first 100: a 150-character
                        // label loses its last 50 characters before it is stored and logged.
                        if (!(string.IsNullOrEmpty(value))
                            && (value.Length > 100)) value = value.Substring(0, 100);
                  private_sLibelle = value;
                            AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }


#endregion
    }
}

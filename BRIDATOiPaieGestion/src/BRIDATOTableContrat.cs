/*
 * Maps CONTRAT rows onto records that hold a code and a label, and lets the generic base table
 * read and write them. The table class and the record class point at each other through
 * getTypeEnregistrement and getTypeBRIDATOTable. The record's setters normalize their input and
 * report each real change through AjouteHistoriqueModification.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Table access for CONTRAT rows; records are read and written as BRIDATOEnrContrat.
    /// </summary>
    class BRIDATOTableContrat : BRIDATOTable<BRIDATOEnrContrat>
    {
        public BRIDATOTableContrat(BRIDATOBddCnx bddcnx)
            : base(bddcnx,false)
        {
        }
        /// <summary>
        /// A one-argument call binds to the public constructor above. This overload is therefore
        /// the only way for a caller in the assembly to reach the base with barchive set to true.
        /// </summary>
        internal BRIDATOTableContrat(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrContrat);
        }
      }
    
    [BRIDATOAttributTableBdd("CONTRAT", false)]
    public class BRIDATOEnrContrat : BRIDATOEnr
    {

	[BRIDATOAttributRubriqueBdd("CONTRAT_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 5, 0)]
	private string private_sCode="";

	[BRIDATOAttributRubriqueBdd("CONTRAT_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst._AUCUN, true, false, 14, 0)]
	private string private_sLibelle="";


#region "Constructeur"
        public BRIDATOEnrContrat()
            : base()
        {
    }
#endregion


        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableContrat);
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
                if (string.IsNullOrEmpty(value)) value = "";
                // Null and empty both become "" before this test, so assigning null over an empty
                // code counts as no change and logs nothing.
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
                        // The label is cut to 100 characters only after the change test. A
                        // 120-character value keeps its first 100 characters. If those equal the
                        // stored label, the field is rewritten with the same text and a
                        // modification is still logged.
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

/*
 * Holds one row of the DONNEES_PRECE_DECL table: a long key, a long link in DC_ID and two strings,
 * each field mapped to its column by an attribute. Each property setter writes only when the value
 * really changes, and then calls AjouteHistoriqueModification with the private field's name, so
 * unchanged assignments leave no trace. The string setters also turn null into an empty string and
 * cut values to their column length. getTypeBRIDATOTable ties the record to its table class.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
  [BRIDATOAttributTableBdd("DONNEES_PRECE_DECL", false, false)]
  public class BRIDATOEnrDonnees_prece_decl : BRIDATOEnr
  {
    #region Attributs
    #region Membres ID Id_ "DPD_ID"
    [BRIDATOAttributRubriqueBdd("DPD_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 41, 0)]
      private long      private_idId;
    #endregion
    #region Membres ID idDc "DC_ID"
    [BRIDATOAttributRubriqueBdd("DC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 41, 0)]
      private long      private_idDc;
    #endregion
    #region Membres String sSiretDeclContratPrece "DPD_SIRET_DECL_CONTRAT_PRECE"
    /// <summary>
    /// The last attribute argument, 14, is the same length the setter below truncates to; for
    /// DPD_NUM_CONTRAT_DECL_PRECE it is 20.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("DPD_SIRET_DECL_CONTRAT_PRECE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 41, 14)]
        private string private_sSiretDeclContratPrece="";
    #endregion
    #region Membres String sNumContratDeclPrece "DPD_NUM_CONTRAT_DECL_PRECE"
    [BRIDATOAttributRubriqueBdd("DPD_NUM_CONTRAT_DECL_PRECE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 41, 20)]
        private string private_sNumContratDeclPrece="";
    #endregion
    #endregion


    #region Constructeurs et autres
    public BRIDATOEnrDonnees_prece_decl(){}
    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableDonnees_prece_decl);
    }
  
    public override string ToString()
    {
        // Shows only the key, so a record with idId 42 prints as "42".
        return private_idId.ToString();
    }
    #endregion
    
    #region setters et getters
    public long idId
    {
        get { return private_idId; }
        set
        {
            if (value != private_idId)
            {
                private_idId = value;
                // The name logged is the private field's name, not the property's; every setter
                // here follows that rule.
                AjouteHistoriqueModification("private_idId");
            }
        }
    }
    public long idDc
    {
        get { return private_idDc; }
        set
        {
            if (value != private_idDc)
            {
                private_idDc = value;
                AjouteHistoriqueModification("private_idDc");
            }
        }
    }
    public string sSiretDeclContratPrece
    {
        get { return private_sSiretDeclContratPrece;  }
        set
        {
            // Null becomes "" before the comparison, so assigning null to a field that already
            // holds "" records no change.
            if(string.IsNullOrEmpty(value))
                value = "";
            if (value != private_sSiretDeclContratPrece)
            {
              // Truncation comes after the comparison: a 16-character value whose first 14
              // characters equal the stored value still counts as different, so it is stored cut
              // to 14 and logged as a change.
              if (!string.IsNullOrEmpty(value) && value.Length > 14)
                value = value.Substring(0, 14);
            
              private_sSiretDeclContratPrece = value;
              AjouteHistoriqueModification("private_sSiretDeclContratPrece");
            }
        }
    }
    public string sNumContratDeclPrece
    {
        get { return private_sNumContratDeclPrece;  }
        set
        {
            if(string.IsNullOrEmpty(value))
                value = "";
            if (value != private_sNumContratDeclPrece)
            {
              // Same rule at 20 characters, so a 25-character contract number keeps only its first
              // 20.
              if (!string.IsNullOrEmpty(value) && value.Length > 20)
                value = value.Substring(0, 20);
            
              private_sNumContratDeclPrece = value;
              AjouteHistoriqueModification("private_sNumContratDeclPrece");
            }
        }
    }
    #endregion
  }
}

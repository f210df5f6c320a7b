/*
 * Holds one row of the DECLARATION_CAISSE table, with each private field tied to a column by its
 * attribute. Public properties wrap the fields. Each setter does nothing when the new value equals
 * the stored one. Otherwise it stores the value and passes the field's name to
 * AjouteHistoriqueModification. String setters also turn null into "" and cut the value to its
 * column length before storing it.
 */
using System;
using System.Data.SqlClient;
using BRIDATO.SQL;
namespace SoltaZa.Contexte.Dossier
{
  [BRIDATOAttributTableBdd("DECLARATION_CAISSE", false, false)]
  public class BRIDATOEnrDeclaration_caisse : BRIDATO.SQL.BRIDATOEnr
  {
    /// <summary>
    /// DC_ID is the only column here whose second attribute argument is true, and ToString returns
    /// this field's value.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("DC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NOTNULL, true, false, 16, 0)]
    private Int64 private_idId=0;

    [BRIDATOAttributRubriqueBdd("CAI_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOTNULL, true, false, 16, 0)]
    private Int64 private_idCai=0;

    [BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOTNULL, true, false, 16, 0)]
    private Int64 private_idDsn=0;
    /// <summary>
    /// The last attribute argument, 100, is the same length the sLibelle setter truncates to, as
    /// 14, 2 and 6 are for DC_OPS_ID, DC_TYPE and DC_DELEGATAIRE.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("DC_LIBELLE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOTNULL, true, false, 16, 100)]
    private string private_sLibelle="";

    [BRIDATOAttributRubriqueBdd("DC_OPS_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOTNULL, true, false, 16, 14)]
    private string private_sOpsId="";

    [BRIDATOAttributRubriqueBdd("DC_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOTNULL, true, false, 16, 2)]
    private string private_sType="";

    [BRIDATOAttributRubriqueBdd("DC_DELEGATAIRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOTNULL, true, false, 16, 6)]
    private string private_sDelegataire="";
    public BRIDATOEnrDeclaration_caisse()
    {
    }
    public override System.Type getTypeBRIDATOTable()
    {
      // Returns the table class that goes with this record type.
      return typeof(BRIDATOTableDeclaration_caisse);
    }
    public override string ToString()
    {
      return (this.private_idId).ToString();
    }

    public Int64 idId
    {
      get{return this.private_idId;}
      // Assigning the current value again records no modification, so only real changes reach
      // AjouteHistoriqueModification, logged under the private field's name.
      set{if(value != this.private_idId){this.private_idId = value;AjouteHistoriqueModification("private_idId");}}
    }

    public string sLibelle
    {
      get{return (this.private_sLibelle);}
      // Null is first replaced by "", so a null assignment to an empty field logs nothing. A
      // 120-character value is stored as its first 100 characters.
      set{if(value==null){value="";}if(value != this.private_sLibelle){if(value!=null && value.Length>100){value=value.Substring(0,100);}this.private_sLibelle = value;AjouteHistoriqueModification("private_sLibelle");}}
    }
    public string sOpsId
    {
      get{return (this.private_sOpsId);}
      set{if(value==null){value="";}if(value != this.private_sOpsId){if(value!=null && value.Length>14){value=value.Substring(0,14);}this.private_sOpsId = value;AjouteHistoriqueModification("private_sOpsId");}}
    }
    public string sType
    {
      get{return (this.private_sType);}
      set{if(value==null){value="";}if(value != this.private_sType){if(value!=null && value.Length>2){value=value.Substring(0,2);}this.private_sType = value;AjouteHistoriqueModification("private_sType");}}
    }
    public string sDelegataire
    {
      get{return (this.private_sDelegataire);}
      set{if(value==null){value="";}if(value != this.private_sDelegataire){if(value!=null && value.Length>6){value=value.Substring(0,6);}this.private_sDelegataire = value;AjouteHistoriqueModification("private_sDelegataire");}}
    }
    public Int64 idCai
    {
      get{return this.private_idCai;}
      // idCai and idDsn follow the same change-only logging as idId, with no range check on the
      // value.
      set{if(value != this.private_idCai){this.private_idCai = value;AjouteHistoriqueModification("private_idCai");}}
    }
    public Int64 idDsn
    {
      get{return this.private_idDsn;}
      set{if(value != this.private_idDsn){this.private_idDsn = value;AjouteHistoriqueModification("private_idDsn");}}
    }
  }
}

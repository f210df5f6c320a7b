/*
 * Maps one row of the AFFILIATION_PREV table onto a record object: each private field carries an
 * attribute naming its column, and each public property wraps one field. Every setter writes, and
 * calls AjouteHistoriqueModification, only when the incoming value differs from the stored one.
 * String setters first turn null into "". Date setters reject non-empty values that fail
 * BRIDATODate.DateValide, and text setters cut values to the column width.
 * BRIDATOTableAffiliation_prev pairs with this class and copies its properties to and from
 * AffiliationPrev entities.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;
namespace SoltaZa.Contexte.Dossier
{

  /// <summary>
  /// MLDDossier
  /// </summary>
  [BRIDATOAttributTableBdd("AFFILIATION_PREV", false, false) ]
  public class BRIDATOEnrAffiliation_prev : BRIDATOEnr
  {
    #region Champs

    /// <summary>
    /// idId
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 1, 0)]
    private long private_idId = 0;

    /// <summary>
    /// idCp
    /// </summary>
    [BRIDATOAttributRubriqueBdd("CP_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 1, 0)]
    private long private_idCp = 0;

    /// <summary>
    /// idCt
    /// </summary>
    [BRIDATOAttributRubriqueBdd("CT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 1, 0)]
    private long private_idCt = 0;

    /// <summary>
    /// iNbEnfant
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_I_NB_ENFANT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 10, 0)]
    private int private_iNbEnfant = 0;

    /// <summary>
    /// iNbAdAdulte
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_I_NB_AD_ADULTE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 10, 0)]
    private int private_iNbAdAdulte = 0;

    /// <summary>
    /// iNbAd
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_I_NB_AD", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 10, 0)]
    private int private_iNbAd = 0;

    /// <summary>
    /// iNbAdAutre
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_I_NB_AD_AUTRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 10, 0)]
    private int private_iNbAdAutre = 0;

    /// <summary>
    /// iNbAdEnfant
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_I_NB_AD_ENFANT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 10, 0)]
    private int private_iNbAdEnfant = 0;

    /// <summary>
    /// idDcc
    /// </summary>
    [BRIDATOAttributRubriqueBdd("DCC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 10, 0)]
    private long private_idDcc = 0;

    /// <summary>
    /// idDc
    /// </summary>
    [BRIDATOAttributRubriqueBdd("DC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 10, 0)]
    private long private_idDc = 0;

    /// <summary>
    /// dDateDeb
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_DATE_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 1, 8)]
    private string private_dDateDeb = "";

    /// <summary>
    /// dDateFin
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 1, 8)]
    private string private_dDateFin = "";

    /// <summary>
    /// sOption
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_OPTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 4, 30)]
    private string private_sOption = "";

    /// <summary>
    /// sPopulation
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_POPULATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 4, 30)]
    private string private_sPopulation = "";

    /// <summary>
    /// sIdTech
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AP_ID_TECH", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NO_DEFAULT, true, false, 10, 3)]
    private string private_sIdTech = "";

    #endregion Champs
    /// <summary>
    /// The table's EntiteToEnr builds new records through this constructor with idId = 0. All
    /// fields start at 0 or "", so a fresh record never returns a null string.
    /// </summary>
    public BRIDATOEnrAffiliation_prev() {}

    /// <summary>
    /// table utilisée par l'enregistrement pour communiquer avec la base
    /// </summary>
    public override Type getTypeBRIDATOTable() 
    {
      // Together with getTypeEnregistrement in BRIDATOTableAffiliation_prev, which returns this
      // class, this ties the record and table types to each other in both directions.
      return typeof(BRIDATOTableAffiliation_prev); 
    }

    /// <summary>
    /// Retourne la valeur du champ cle primaire
    /// </summary>
    public override string ToString()
    {
      // Returns only the AP_ID value as decimal text, so a record with idId 42 prints "42"
      // whatever its other columns hold.
      return private_idId.ToString();
    }

  #region Accesseurs
    /// <summary>
    /// Accesseur de idId
    /// </summary>
    public long idId
    {
      get { return private_idId; }
      set 
      {
        // Assigning the current value again is a no-op: the field stays as it is and no
        // modification is logged. Every setter in this class uses the same guard.
        if ( value != private_idId ) 
        {
          private_idId = value;
          // The string passed is exactly the backing field's name, not the property or column
          // name.
          AjouteHistoriqueModification("private_idId");
        } 
      }
    }

    /// <summary>
    /// Accesseur de dDateDeb
    /// </summary>
    public string dDateDeb
    {
      get { return private_dDateDeb; }
      set 
      {
        // Null and "" are both stored as "". Setting null on a field that is already empty
        // therefore counts as no change.
        if (String.IsNullOrEmpty(value)) value="";
        if (value != private_dDateDeb) 
        {
          // The empty string skips validation, so a date can always be cleared. Any other value
          // must pass DateValide with the DDMMAA format.
          if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMAA))
          {
              // The throw happens before the assignment, so on a rejected date the old value and
              // the modification history are both left untouched.
              throw new BRIDATOEnrExceptionDateInvalide(  "Date invalide " + " " );
          }

          private_dDateDeb = value;
          AjouteHistoriqueModification("private_dDateDeb");
        } 
      }
    }

    /// <summary>
    /// Accesseur de dDateFin
    /// </summary>
    public string dDateFin
    {
      get { return private_dDateFin; }
      set 
      {
        if (String.IsNullOrEmpty(value)) value="";
        // Follows the same rules as dDateDeb: null becomes "", "" clears the field without a
        // check, and an invalid date throws before anything is stored.
        if (value != private_dDateFin) 
        {
          if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMAA))
          {
              throw new BRIDATOEnrExceptionDateInvalide(  "Date invalide " + " " );
          }

          private_dDateFin = value;
          AjouteHistoriqueModification("private_dDateFin");
        } 
      }
    }

    /// <summary>
    /// Accesseur de sOption
    /// </summary>
    public string sOption
    {
      get { return private_sOption; }
      set 
      {
        if (String.IsNullOrEmpty(value)) value="";
        if (value != private_sOption) 
        {
          // Values longer than the 30-character column are cut, not rejected. A 35-character
          // option keeps its first 30 characters.
          if (!String.IsNullOrEmpty(value) && value.Length > 30) value = value.Substring(0, 30);
          private_sOption = value;
          AjouteHistoriqueModification("private_sOption");
        } 
      }
    }

    /// <summary>
    /// Accesseur de sPopulation
    /// </summary>
    public string sPopulation
    {
      get { return private_sPopulation; }
      set 
      {
        if (String.IsNullOrEmpty(value)) value="";
        if (value != private_sPopulation) 
        {
          // Truncates to 30 characters like sOption. It is also part of the four-field lookup the
          // table uses to find an existing row.
          if (!String.IsNullOrEmpty(value) && value.Length > 30) value = value.Substring(0, 30);
          private_sPopulation = value;
          AjouteHistoriqueModification("private_sPopulation");
        } 
      }
    }

    /// <summary>
    /// Accesseur de idCp
    /// </summary>
    public long idCp
    {
      get { return private_idCp; }
      set 
      {
        // No range check is made, so 0 and negative ids are stored as given.
        if ( value != private_idCp ) 
        {
          private_idCp = value;
          AjouteHistoriqueModification("private_idCp");
        } 
      }
    }

    /// <summary>
    /// Accesseur de idCt
    /// </summary>
    public long idCt
    {
      get { return private_idCt; }
      set 
      {
        if ( value != private_idCt ) 
        {
          private_idCt = value;
          AjouteHistoriqueModification("private_idCt");
        } 
      }
    }

    /// <summary>
    /// Accesseur de iNbEnfant
    /// </summary>
    public int iNbEnfant
    {
      get { return private_iNbEnfant; }
      set 
      {
        // Every count setter accepts any int, including negatives, without checking it against the
        // other counts.
        if ( value != private_iNbEnfant ) 
        {
          private_iNbEnfant = value;
          AjouteHistoriqueModification("private_iNbEnfant");
        } 
      }
    }

    /// <summary>
    /// Accesseur de iNbAdAdulte
    /// </summary>
    public int iNbAdAdulte
    {
      get { return private_iNbAdAdulte; }
      set 
      {
        if ( value != private_iNbAdAdulte ) 
        {
          private_iNbAdAdulte = value;
          AjouteHistoriqueModification("private_iNbAdAdulte");
        } 
      }
    }

    /// <summary>
    /// Accesseur de iNbAd
    /// </summary>
    public int iNbAd
    {
      get { return private_iNbAd; }
      set 
      {
        if ( value != private_iNbAd ) 
        {
          private_iNbAd = value;
          AjouteHistoriqueModification("private_iNbAd");
        } 
      }
    }

    /// <summary>
    /// Accesseur de iNbAdAutre
    /// </summary>
    public int iNbAdAutre
    {
      get { return private_iNbAdAutre; }
      set 
      {
        if ( value != private_iNbAdAutre ) 
        {
          private_iNbAdAutre = value;
          AjouteHistoriqueModification("private_iNbAdAutre");
        } 
      }
    }

    /// <summary>
    /// Accesseur de iNbAdEnfant
    /// </summary>
    public int iNbAdEnfant
    {
      get { return private_iNbAdEnfant; }
      set 
      {
        if ( value != private_iNbAdEnfant ) 
        {
          private_iNbAdEnfant = value;
          AjouteHistoriqueModification("private_iNbAdEnfant");
        } 
      }
    }

    /// <summary>
    /// Accesseur de idDcc
    /// </summary>
    public long idDcc
    {
      get { return private_idDcc; }
      set 
      {
        // idDcc, sOption, sPopulation and idDc together form the key that the table's
        // SelectUnEnregistrementParIndex matches on, both in the cache and in the database.
        if ( value != private_idDcc ) 
        {
          private_idDcc = value;
          AjouteHistoriqueModification("private_idDcc");
        } 
      }
    }

    /// <summary>
    /// Accesseur de idDc
    /// </summary>
    public long idDc
    {
      get { return private_idDc; }
      set 
      {
        // Along with idDcc, this is one of the two foreign-key filters used by the table's
        // SelectEnrsPar… and DeletePar… methods.
        if ( value != private_idDc ) 
        {
          private_idDc = value;
          AjouteHistoriqueModification("private_idDc");
        } 
      }
    }

    /// <summary>
    /// Accesseur de sIdTech
    /// </summary>
    public string sIdTech
    {
      get { return private_sIdTech; }
      set 
      {
        if (String.IsNullOrEmpty(value)) value="";
        if (value != private_sIdTech) 
        {
          // The cut happens at 3 characters, matching the attribute's width of 3, so "ABCD" is
          // stored as "ABC".
          if (!String.IsNullOrEmpty(value) && value.Length > 3) value = value.Substring(0, 3);
          private_sIdTech = value;
          AjouteHistoriqueModification("private_sIdTech");
        } 
      }
    }
    #endregion Accesseurs
  } // class BRIDATOEnrAffiliation_prev
} // namespace SoltaZa.Contexte.Dossier

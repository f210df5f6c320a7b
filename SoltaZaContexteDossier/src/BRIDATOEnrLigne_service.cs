/*
 * Holds one LIGNE_SERVICE row in memory. Each private field is bound to a column by its attribute,
 * and each public property guards writes to it. Every setter compares the new value with the
 * stored one and, only when they differ, writes it and reports the field's private name to
 * AjouteHistoriqueModification, so unchanged assignments leave no trace in the change history.
 * String setters turn null into an empty string and cut text to the column width, while date
 * setters reject non-empty strings that BRIDATODate does not accept in SQL format.
 * getTypeBRIDATOTable ties the record to BRIDATOTableLigne_service, which builds and saves these
 * records.
 */
#pragma warning disable CS1591 // Disable warning CS1591: commentaires sur les exports

using System;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
  /// <summary>
  /// Binds the class to the LIGNE_SERVICE table.
  /// </summary>
  [BRIDATOAttributTableBdd("LIGNE_SERVICE", false, false)]
  public class BRIDATOEnrLigne_service : BRIDATOEnr
  {
    /// <summary>
    /// LS_ID is the only column whose second attribute argument is true, and ToString returns this
    /// field.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("LS_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 0)]
    private long private_idId;
    [BRIDATOAttributRubriqueBdd("DC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 0)]
    private long private_idDc;
    [BRIDATOAttributRubriqueBdd("LT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 0)]
    private long private_idLt;
    [BRIDATOAttributRubriqueBdd("LS_I_CAT_CLASS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 0)]
    private int private_iCatClass;
    [BRIDATOAttributRubriqueBdd("LS_R_CP_NON_PRIS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 38, 0)]
    private double private_rCpNonPris;
    [BRIDATOAttributRubriqueBdd("LS_R_TPS_TVL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 38, 0)]
    private double private_rTpsTvl;
    [BRIDATOAttributRubriqueBdd("LS_R_TPS_TVL_REF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 38, 0)]
    private double private_rTpsTvlRef;
    /// <summary>
    /// Date columns are kept as strings that default to empty; an empty value passes the setters
    /// without any date validation.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("LS_DATE_DEBUT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 8)]
    private string private_dDateDebut = "";
    [BRIDATOAttributRubriqueBdd("LS_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 8)]
    private string private_dDateFin = "";
    /// <summary>
    /// For the text columns, the last attribute argument (2, 120 or 20) equals the length at which
    /// the matching setter truncates.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("LS_QUOT_TRAV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 2)]
    private string private_sQuotTrav = "";
    [BRIDATOAttributRubriqueBdd("LS_CAT_SERVICE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 2)]
    private string private_sCatService = "";
    [BRIDATOAttributRubriqueBdd("LS_LIB_EMPLOI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 120)]
    private string private_sLibEmploi = "";
    [BRIDATOAttributRubriqueBdd("LS_NUMERO", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 36, 20)]
    private string private_sNumero = "";
    [BRIDATOAttributRubriqueBdd("LS_GENRE_NAVIGATION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 38, 2)]
    private string private_sGenreNavigation = "";
    [BRIDATOAttributRubriqueBdd("LS_DATE_FIN_PREV", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 38, 8)]
    private string private_dDateFinPrev = "";
    [BRIDATOAttributRubriqueBdd("LS_MODALITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.none, true, false, 38, 2)]
    private string private_sModalite = "";

    public BRIDATOEnrLigne_service()
        : base()
    {
    }
    /// <summary>
    /// Lets the framework find the table class that loads and saves this record type.
    /// </summary>
    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableLigne_service);
    }

    /// <summary>
    /// Returns only the LS_ID value, for example "42" for an idId of 42.
    /// </summary>
    public override String ToString()
    {
      return this.private_idId.ToString();
    }

    public long idId
    {
      get
      {
        return this.private_idId;
      }
      set
      {
        // Assigning the current value does nothing, so the history only lists fields that actually
        // changed.
        if (value != this.private_idId)
        {
          this.private_idId = value;
          // The history is keyed by the private field name, not the property name, so renaming a
          // field means changing this string too.
          this.AjouteHistoriqueModification("private_idId");
        }
      }
    }


    public long idDc
    {
      get
      {
        return this.private_idDc;
      }
      set
      {
        if (value != this.private_idDc)
        {
          this.private_idDc = value;
          this.AjouteHistoriqueModification("private_idDc");
        }
      }
    }


    public string dDateDebut
    {
      get
      {
        return this.private_dDateDebut;
      }
      set
      {
        // Null is normalised first so that null and empty compare as equal and never mark a
        // change.
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != this.private_dDateDebut)
        {
          // Validation runs before the write, so an invalid date throws
          // BRIDATOEnrExceptionDateInvalide and leaves both the old value and the history
          // untouched.
          if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.SQL))
          {
            throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
          }
          this.private_dDateDebut = value;
          this.AjouteHistoriqueModification("private_dDateDebut");
        }
      }
    }


    public string dDateFin
    {
      get
      {
        return this.private_dDateFin;
      }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != this.private_dDateFin)
        {
          if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.SQL))
          {
            throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
          }
          this.private_dDateFin = value;
          this.AjouteHistoriqueModification("private_dDateFin");
        }
      }
    }


    public string sQuotTrav
    {
      get
      {
        return this.private_sQuotTrav;
      }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        // The comparison uses the untruncated value: with "AB" stored, assigning "ABX" passes this
        // test, is cut to "AB", and still records a modification.
        if (value != this.private_sQuotTrav)
        {
          if (!string.IsNullOrEmpty(value))
          {
            if (value.Length > 2)
            {
              // Keeps the first two characters, so "ABC" becomes "AB".
              value = value.Substring(0, 2);
            }
          }
          this.private_sQuotTrav = value;
          this.AjouteHistoriqueModification("private_sQuotTrav");
        }
      }
    }


    public long idLt
    {
      get
      {
        return this.private_idLt;
      }
      set
      {
        if (value != this.private_idLt)
        {
          this.private_idLt = value;
          this.AjouteHistoriqueModification("private_idLt");
        }
      }
    }


    public int iCatClass
    {
      get
      {
        return this.private_iCatClass;
      }
      set
      {
        if (value != this.private_iCatClass)
        {
          this.private_iCatClass = value;
          this.AjouteHistoriqueModification("private_iCatClass");
        }
      }
    }


    public string sCatService
    {
      get
      {
        return this.private_sCatService;
      }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != this.private_sCatService)
        {
          if (!string.IsNullOrEmpty(value))
          {
            if (value.Length > 2)
            {
              value = value.Substring(0, 2);
            }
          }
          this.private_sCatService = value;
          this.AjouteHistoriqueModification("private_sCatService");
        }
      }
    }


    public string sLibEmploi
    {
      get
      {
        return this.private_sLibEmploi;
      }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != this.private_sLibEmploi)
        {
          if (!string.IsNullOrEmpty(value))
          {
            // For example, a 130-character label is stored as its first 120 characters.
            if (value.Length > 120)
            {
              value = value.Substring(0, 120);
            }
          }
          this.private_sLibEmploi = value;
          this.AjouteHistoriqueModification("private_sLibEmploi");
        }
      }
    }


    public string sNumero
    {
      get
      {
        return this.private_sNumero;
      }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != this.private_sNumero)
        {
          if (!string.IsNullOrEmpty(value))
          {
            // Same rule as the other text setters, with a width of 20.
            if (value.Length > 20)
            {
              value = value.Substring(0, 20);
            }
          }
          this.private_sNumero = value;
          this.AjouteHistoriqueModification("private_sNumero");
        }
      }
    }


    public string sGenreNavigation
    {
      get
      {
        return this.private_sGenreNavigation;
      }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != this.private_sGenreNavigation)
        {
          if (!string.IsNullOrEmpty(value))
          {
            if (value.Length > 2)
            {
              value = value.Substring(0, 2);
            }
          }
          this.private_sGenreNavigation = value;
          this.AjouteHistoriqueModification("private_sGenreNavigation");
        }
      }
    }


    public double rCpNonPris
    {
      get
      {
        return this.private_rCpNonPris;
      }
      set
      {
        // Uses plain double inequality, so any different value, however small the gap, counts as a
        // change. Because NaN always compares unequal, assigning NaN records a modification every
        // time.
        if (value != this.private_rCpNonPris)
        {
          this.private_rCpNonPris = value;
          this.AjouteHistoriqueModification("private_rCpNonPris");
        }
      }
    }


    public string dDateFinPrev
    {
      get
      {
        return this.private_dDateFinPrev;
      }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != this.private_dDateFinPrev)
        {
          // Same date check as dDateDebut: empty clears the value, and a non-empty invalid date
          // throws before anything is stored.
          if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.SQL))
          {
            throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
          }
          this.private_dDateFinPrev = value;
          this.AjouteHistoriqueModification("private_dDateFinPrev");
        }
      }
    }


    public double rTpsTvl
    {
      get
      {
        return this.private_rTpsTvl;
      }
      set
      {
        if (value != this.private_rTpsTvl)
        {
          this.private_rTpsTvl = value;
          this.AjouteHistoriqueModification("private_rTpsTvl");
        }
      }
    }


    public double rTpsTvlRef
    {
      get
      {
        return this.private_rTpsTvlRef;
      }
      set
      {
        // Kept separately from rTpsTvl; the two setters are independent, and neither value is
        // checked against the other.
        if (value != this.private_rTpsTvlRef)
        {
          this.private_rTpsTvlRef = value;
          this.AjouteHistoriqueModification("private_rTpsTvlRef");
        }
      }
    }


    public string sModalite
    {
      get
      {
        return this.private_sModalite;
      }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != this.private_sModalite)
        {
          if (!string.IsNullOrEmpty(value))
          {
            // Two-character column, truncated the same way as sQuotTrav, sCatService and
            // sGenreNavigation.
            if (value.Length > 2)
            {
              value = value.Substring(0, 2);
            }
          }
          this.private_sModalite = value;
          this.AjouteHistoriqueModification("private_sModalite");
        }
      }
    }

  }
}
#pragma warning restore 1591

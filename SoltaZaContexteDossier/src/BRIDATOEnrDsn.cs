/*
 * Maps one row of the DSN table onto a record object. Each private field carries a column
 * attribute, and each public property reads that field. On write, a property stores the value and
 * calls AjouteHistoriqueModification with the field's name only when the value differs from the
 * one held. String setters turn null into an empty string. They then either cut the text to a
 * fixed length or, for the three date fields, throw on any non-empty value that is not a valid
 * DATE_YYYYMMDD date. Numeric and boolean setters accept any value, and getTypeBRIDATOTable ties
 * the record to BRIDATOTableDsn.
 */
#region Instructions using

using System;

using BRIDATO.SQL;
using BRIDATO.Util;

#endregion

namespace SoltaZa.Contexte.Dossier
{
  #region Enreg

  /// <summary>
  /// The attribute binds this record class to the DSN table, and getTypeBRIDATOTable below names
  /// the matching table class, so the two types point at each other.
  /// </summary>
  [BRIDATOAttributTableBdd("DSN", false, false)]
  public class BRIDATOEnrDsn : BRIDATOEnr
  {
    #region Variable Mère

        /// <summary>
        /// Starts at 0, so a record whose id has not been assigned prints as "0" through ToString.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSN_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 1, 0)]
        private long private_idId = 0;

        /// <summary>
        /// String fields start as "" rather than null, and every string setter turns null into "",
        /// so writes through the properties never leave a null behind.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSN_NATURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 2)]
        private string private_sNature = "";

        [BRIDATOAttributRubriqueBdd("DSN_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 2)]
        private string private_sType = "";

        [BRIDATOAttributRubriqueBdd("DSN_I_FRACTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 1, 0)]
        private int private_iFraction = 0;

        [BRIDATOAttributRubriqueBdd("DSN_NUM_ORDRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 1, 15)]
        private string private_sNumOrdre = "";

        /// <summary>
        /// Despite the d prefix, these date fields hold text. Their setters accept only an empty
        /// string or a string that DateValide accepts in the DATE_YYYYMMDD format.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSN_DATE_MOIS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 8)]
        private string private_dDateMois = "";

        [BRIDATOAttributRubriqueBdd("DSN_DATE_CONST", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 8)]
        private string private_dDateConst = "";

        [BRIDATOAttributRubriqueBdd("DSN_CHAMP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 2)]
        private string private_sChamp = "";

        [BRIDATOAttributRubriqueBdd("DSN_ID_METIER", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 15)]
        private string private_sIdMetier = "";

        [BRIDATOAttributRubriqueBdd("DSN_LIEE_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 1, 0)]
        private long private_idLiee = 0;

        [BRIDATOAttributRubriqueBdd("ETA_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 1, 0)]
        private long private_idEta = 0;

        [BRIDATOAttributRubriqueBdd("DSN_I_ETAT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 1, 0)]
        private int private_iEtat = 0;

        [BRIDATOAttributRubriqueBdd("DSN_B_ERREURS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 1, 0)]
        private bool private_bErreurs = false;

        [BRIDATOAttributRubriqueBdd("DSN_DATE_GEN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 8)]
        private string private_dDateGen = "";

        /// <summary>
        /// The AT_ID column is mapped onto idPasutilise1. Its property has no checks and records
        /// changes the same way as the other id properties.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 0)]
        private long private_idPasutilise1 = 0;

        [BRIDATOAttributRubriqueBdd("DSN_I_PHASE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 10, 0)]
        private int private_iPhase = 0;
        
        /// <summary>
        /// Holds date-and-time text, but its setter only cuts the value to 14 characters and runs
        /// no date check, unlike the d-prefixed fields.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSN_DATEHEURE_CONST", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 11, 14)]
        private string private_dhDateheureConst = "";

        [BRIDATOAttributRubriqueBdd("DSN_B_ANTICIPEE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 20, 0)]
        private bool private_bAnticipee = false;

        [BRIDATOAttributRubriqueBdd("DSN_DEPOT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 21, 2)]
        private string private_sDepot = "";

        [BRIDATOAttributRubriqueBdd("DSN_EVT_DECLENCHEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 33, 2)]
        private string private_sEvtDeclencheur = "";

        [BRIDATOAttributRubriqueBdd("DSN_DERNIER_SIRET_CONNU", false, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 33, 14)]
        private string private_sDernierSiretConnu = "";
        #endregion

    /// <summary>constructeur</summary>
    public BRIDATOEnrDsn() { }

    #region Table de l'enregistrement

    /// <summary>table de l'enregistrement</summary>
    public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDsn); }

    #endregion

    #region to String

    /// <summary>to String par défaut</summary>
    public override string ToString()
    {
      // Reads through the property, so the text is the current id, for example "0" on a record
      // never given one.
      return idId.ToString();
    }
    #endregion
    #region Variable Publique 

    /// <summary>DSN_ID - getter / setter</summary>
    public long idId
    {
      set
      {
        // A history entry is written only when the value differs, so setting an id of 5 twice
        // records one change, not two.
        if (value != private_idId)
        {
          private_idId = value;
          // The argument is a string literal naming the backing field, so renaming the field does
          // not update this text.
          AjouteHistoriqueModification("private_idId");
        }
      }
      get
      {
        return private_idId;
      }
    }

    /// <summary>DSN_NATURE - getter / setter</summary>
    public string sNature
    {
      set
      {
        // Null and empty are both folded to "" before the comparison, so assigning null to a field
        // already holding "" records no change.
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        // The comparison uses the value before truncation. With "AB" stored, assigning "ABC"
        // passes this test, is cut back to "AB" and still records a modification.
        if (value != private_sNature)
        {
          // Keeps the first 2 characters, so "XYZ" is stored as "XY".
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
            value = value.Substring(0, 2);
          private_sNature = value;
          AjouteHistoriqueModification("private_sNature");
        }
      }
      get
      {
        return private_sNature;
      }
    }

    /// <summary>DSN_TYPE - getter / setter</summary>
    public string sType
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_sType)
        {
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
            value = value.Substring(0, 2);
          private_sType = value;
          AjouteHistoriqueModification("private_sType");
        }
      }
      get
      {
        return private_sType;
      }
    }

    /// <summary>DSN_I_FRACTION - getter / setter</summary>
    public int iFraction
    {
      set
      {
        // No range check: any int, zero or negative included, is stored and recorded when it
        // differs.
        if (value != private_iFraction)
        {
          private_iFraction = value;
          AjouteHistoriqueModification("private_iFraction");
        }
      }
      get
      {
        return private_iFraction;
      }
    }

    /// <summary>DSN_NUM_ORDRE - getter / setter</summary>
    public string sNumOrdre
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_sNumOrdre)
        {
          // Keeps the first 15 characters, so a 20-character value loses its last 5 instead of
          // being rejected.
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 15))
            value = value.Substring(0, 15);
          private_sNumOrdre = value;
          AjouteHistoriqueModification("private_sNumOrdre");
        }
      }
      get
      {
        return private_sNumOrdre;
      }
    }

    /// <summary>DSN_DATE_MOIS - getter / setter</summary>
    public string dDateMois
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_dDateMois)
        {
          // A non-empty value that DateValide rejects throws before the field or the history is
          // touched, so the previous date stays in place. An empty string skips the check and
          // clears the date.
          if (!(string.IsNullOrEmpty(value)) && !(BRIDATODate.DateValide(value, BRIDATODate.Format.DATE_YYYYMMDD)))
            throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
          private_dDateMois = value;
          AjouteHistoriqueModification("private_dDateMois");
        }
      }
      get
      {
        return private_dDateMois;
      }
    }

    /// <summary>DSN_DATE_CONST - getter / setter</summary>
    public string dDateConst
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_dDateConst)
        {
          // Same check as dDateMois: invalid non-empty text throws and the stored value is left
          // unchanged.
          if (!(string.IsNullOrEmpty(value)) && !(BRIDATODate.DateValide(value, BRIDATODate.Format.DATE_YYYYMMDD)))
            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Pas utilisé depuis V11) ");
          private_dDateConst = value;
          AjouteHistoriqueModification("private_dDateConst");
        }
      }
      get
      {
        return private_dDateConst;
      }
    }

    /// <summary>DSN_CHAMP - getter / setter</summary>
    public string sChamp
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_sChamp)
        {
          // Cut to 2 characters like sNature, after the comparison with the stored value.
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
            value = value.Substring(0, 2);
          private_sChamp = value;
          AjouteHistoriqueModification("private_sChamp");
        }
      }
      get
      {
        return private_sChamp;
      }
    }

    /// <summary>DSN_ID_METIER - getter / setter</summary>
    public string sIdMetier
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_sIdMetier)
        {
          // Cut to 15 characters like sNumOrdre.
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 15))
            value = value.Substring(0, 15);
          private_sIdMetier = value;
          AjouteHistoriqueModification("private_sIdMetier");
        }
      }
      get
      {
        return private_sIdMetier;
      }
    }

    /// <summary>le champ idLiee - getter / setter</summary>
    public long idLiee
    {
      set
      {
        // Holds a bare id rather than a linked record object, and this setter does not check that
        // the id refers to an existing row.
        if (value != private_idLiee)
        {
          private_idLiee = value;
          AjouteHistoriqueModification("private_idLiee");
        }
      }
      get
      {
        return private_idLiee;
      }
    }

    /// <summary>le champ idEta - getter / setter</summary>
    public long idEta
    {
      set
      {
        if (value != private_idEta)
        {
          private_idEta = value;
          AjouteHistoriqueModification("private_idEta");
        }
      }
      get
      {
        return private_idEta;
      }
    }

    /// <summary>le champ iEtat - getter / setter</summary>
    public int iEtat
    {
      set
      {
        // Any int is stored; no set of allowed states is enforced here.
        if (value != private_iEtat)
        {
          private_iEtat = value;
          AjouteHistoriqueModification("private_iEtat");
        }
      }
      get
      {
        return private_iEtat;
      }
    }

    /// <summary>le champ bErreurs - getter / setter</summary>
    public bool bErreurs
    {
      set
      {
        // Assigning the value already held records nothing, so only a real switch between true and
        // false adds a history entry.
        if (value != private_bErreurs)
        {
          private_bErreurs = value;
          AjouteHistoriqueModification("private_bErreurs");
        }
      }
      get
      {
        return private_bErreurs;
      }
    }

    /// <summary>le champ DSN_DATE_GEN - getter / setter</summary>
    public string dDateGen
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_dDateGen)
        {
          // Same date rule as dDateMois: empty clears, and invalid non-empty text throws without
          // changing the field.
          if (!(string.IsNullOrEmpty(value)) && !(BRIDATODate.DateValide(value, BRIDATODate.Format.DATE_YYYYMMDD)))
            throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
          private_dDateGen = value;
          AjouteHistoriqueModification("private_dDateGen");
        }
      }
      get
      {
        return private_dDateGen;
      }
    }

    /// <summary>le champ idPasutilise1 - getter / setter</summary>
    public long idPasutilise1
    {
      set
      {
        if (value != private_idPasutilise1)
        {
          private_idPasutilise1 = value;
          AjouteHistoriqueModification("private_idPasutilise1");
        }
      }
      get
      {
        return private_idPasutilise1;
      }
    }

    /// <summary>le champ iPhase - getter / setter</summary>
    public int iPhase
    {
      set
      {
        // Stored as given with no range check, like the other int properties.
        if (value != private_iPhase)
        {
          private_iPhase = value;
          AjouteHistoriqueModification("private_iPhase");
        }
      }
      get
      {
        return private_iPhase;
      }
    }

    /// <summary>le champ dhDateheureConst - getter / setter</summary>
    public string dhDateheureConst
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_dhDateheureConst)
        {
          // Cuts to 14 characters without a format check, so any text is accepted, for example a
          // 16-character value keeps its first 14.
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 14))
            value = value.Substring(0, 14);
          private_dhDateheureConst = value;
          AjouteHistoriqueModification("private_dhDateheureConst");
        }
      }
      get
      {
        return private_dhDateheureConst;
      }
    }

    /// <summary>le champ bAnticipee - getter / setter</summary>
    public bool bAnticipee
    {
      set
      {
        if (value != private_bAnticipee)
        {
          // Recorded only on a switch between true and false, like bErreurs.
          private_bAnticipee = value;
          AjouteHistoriqueModification("private_bAnticipee");
        }
      }
      get
      {
        return private_bAnticipee;
      }
    }

    /// <summary>le champ sDepot - getter / setter</summary>
    public string sDepot
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_sDepot)
        {
          // Keeps the first 2 characters of any longer value.
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
            value = value.Substring(0, 2);
          private_sDepot = value;
          AjouteHistoriqueModification("private_sDepot");
        }
      }
      get
      {
        return private_sDepot;
      }
    }

    /// <summary>le champ sEvtDeclencheur - getter / setter</summary>
    public string sEvtDeclencheur
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_sEvtDeclencheur)
        {
          // Keeps the first 2 characters of any longer value, after the change test on the full
          // text.
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 2))
            value = value.Substring(0, 2);
          private_sEvtDeclencheur = value;
          AjouteHistoriqueModification("private_sEvtDeclencheur");
        }
      }
      get
      {
        return private_sEvtDeclencheur;
      }
    }

    /// <summary>le champ sDernierSiretConnu - getter / setter</summary>
    public string sDernierSiretConnu
    {
      set
      {
        if( string.IsNullOrEmpty( value ) )
        {
          value = "";
        }
        if (value != private_sDernierSiretConnu)
        {
          // Keeps the first 14 characters, so a longer value is shortened rather than rejected,
          // and no digit or format check is made.
          if ((!string.IsNullOrEmpty(value)) && (value.Length > 14))
            value = value.Substring(0, 14);
          private_sDernierSiretConnu = value;
          AjouteHistoriqueModification("private_sDernierSiretConnu");
        }
      }
      get
      {
        return private_sDernierSiretConnu;
      }
    }
    #endregion

  }
  #endregion
}

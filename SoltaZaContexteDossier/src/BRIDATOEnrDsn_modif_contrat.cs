/*
 * Describes the DSN_MODIF_CONTRAT link table, where each row ties one DSN record to one
 * contract-change record, together with its table class. Both sides are held as object references.
 * Their foreign-key attributes carry the keys "dsns" and "modif_contrats", which the table's
 * getters pass to getArrayTableLie to fetch linked records. The record and table classes name each
 * other through getTypeBRIDATOTable and getTypeEnregistrement.
 */
#region Instructions using

using System;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.Util;

#endregion

namespace SoltaZa.Contexte.Dossier
{
  #region Table et autre

  /// <summary>
  /// A call with only a connection binds to the one-argument constructor, because C# prefers the
  /// overload without an optional parameter; both paths pass false to the base. Each getter returns
  /// a fresh array on every access, and Cast throws if a linked item has another type.
  /// </summary>
  public class BRIDATOTableDsn_modif_contrat : BRIDATOTable<BRIDATOEnrDsn_modif_contrat>
  {
    /// <summary>constructeur</summary>
    public BRIDATOTableDsn_modif_contrat(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

    /// <summary>constructeur</summary>
    public BRIDATOTableDsn_modif_contrat(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }


    /// <summary>restitue le type enregistrement</summary>
    protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDsn_modif_contrat); }

    /// <summary>l'instance lié (getter)</summary>
    public BRIDATOEnrDsn[] dsns
    { get { return getArrayTableLie("dsns").Cast<BRIDATOEnrDsn>().ToArray(); } }

    /// <summary>l'instance lié (getter)</summary>
    public BRIDATOEnrModif_contrat[] modif_contrats
    { get { return getArrayTableLie("modif_contrats").Cast<BRIDATOEnrModif_contrat>().ToArray(); } }
  }

  [BRIDATOAttributTableBdd("DSN_MODIF_CONTRAT", false, false)]
  public class BRIDATOEnrDsn_modif_contrat : BRIDATOEnr
  {
    #region Variable Mère

        [BRIDATOAttributRubriqueBdd("DMC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 1, 0)]
        private long private_idId = 0;

        /// <summary>
        /// "dsns" is the key the table's dsns getter uses. The attribute joins
        /// DSN_MODIF_CONTRAT.DSN_ID to DSN.DSN_ID.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("dsns", "DSN_MODIF_CONTRAT.DSN_ID", "DSN.DSN_ID", BRIDATOAttributCleExterneBdd.BRINORELType.INT64, 1)]
        private BRIDATOEnrDsn private_oDsn;

        /// <summary>
        /// Joins DSN_MODIF_CONTRAT.MC_ID to MODIF_CONTRAT.MC_ID under the key "modif_contrats" read
        /// by the table's modif_contrats getter.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("modif_contrats", "DSN_MODIF_CONTRAT.MC_ID", "MODIF_CONTRAT.MC_ID", BRIDATOAttributCleExterneBdd.BRINORELType.INT64, 1)]
        private BRIDATOEnrModif_contrat private_oModif_contrat;
        #endregion

    /// <summary>constructeur</summary>
    public BRIDATOEnrDsn_modif_contrat() { }

    #region Table de l'enregistrement

    /// <summary>table de l'enregistrement</summary>
    public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDsn_modif_contrat); }

    #endregion

    #region to String

    /// <summary>to String par défaut</summary>
    public override string ToString()
    {
      // Prints the DMC_ID value, so a new record shows "0".
      return idId.ToString();
    }
    #endregion
    #region Variable Publique 

    /// <summary>DMC_ID - getter / setter</summary>
    public long idId
    {
      set
      {
        if (value != private_idId)
        {
          private_idId = value;
          AjouteHistoriqueModification("private_idId");
        }
      }
      get
      {
        return private_idId;
      }
    }

    /// <summary>le champ oDsn - getter / setter</summary>
    public BRIDATOEnrDsn oDsn
    {
      set
      {
        // Assigning the instance already held records nothing, while replacing it with null counts
        // as a change.
        if (value != private_oDsn)
        {
          private_oDsn = value;
          AjouteHistoriqueModification("private_oDsn");
        }
      }
      get
      {
        return private_oDsn;
      }
    }

    /// <summary>le champ oModif_contrat - getter / setter</summary>
    public BRIDATOEnrModif_contrat oModif_contrat
    {
      set
      {
        // Same change test as oDsn.
        if (value != private_oModif_contrat)
        {
          private_oModif_contrat = value;
          AjouteHistoriqueModification("private_oModif_contrat");
        }
      }
      get
      {
        return private_oModif_contrat;
      }
    }
    #endregion

  }
  #endregion
}

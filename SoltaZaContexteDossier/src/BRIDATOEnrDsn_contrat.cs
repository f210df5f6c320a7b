/*
 * Describes the DSN_CONTRAT link table, where each row ties one DSN record to one contract record,
 * together with its table class. The record holds object references for both sides. Each field
 * carries a foreign-key attribute whose first argument ("dsns" or "contrats") is the key that the
 * table's getters pass to getArrayTableLie to fetch linked records. The record and table classes
 * name each other through getTypeBRIDATOTable and getTypeEnregistrement.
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
  /// A call with only a connection binds to the one-argument constructor, since C# prefers the
  /// overload without an optional parameter; both paths pass false to the base. Each getter builds
  /// a new array on every access, and Cast throws if a linked item is not of the expected type.
  /// </summary>
  public class BRIDATOTableDsn_contrat : BRIDATOTable<BRIDATOEnrDsn_contrat>
  {
    /// <summary>constructeur</summary>
    public BRIDATOTableDsn_contrat(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

    /// <summary>constructeur</summary>
    public BRIDATOTableDsn_contrat(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }


    /// <summary>restitue le type enregistrement</summary>
    protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDsn_contrat); }

    /// <summary>l'instance lié (getter)</summary>
    public BRIDATOEnrDsn[] dsns
    { get { return getArrayTableLie("dsns").Cast<BRIDATOEnrDsn>().ToArray(); } }

    /// <summary>l'instance lié (getter)</summary>
    public BRIDATOEnrContrat[] contrats
    { get { return getArrayTableLie("contrats").Cast<BRIDATOEnrContrat>().ToArray(); } }
  }

  [BRIDATOAttributTableBdd("DSN_CONTRAT", false, false)]
  public class BRIDATOEnrDsn_contrat : BRIDATOEnr
  {
    #region Variable Mère

        [BRIDATOAttributRubriqueBdd("DC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.__NO_DEFAULT__, true, false, 4, 0)]
        private long private_idId = 0;

        /// <summary>
        /// "dsns" is the same string the table's dsns getter passes to getArrayTableLie. The
        /// attribute joins DSN_CONTRAT.DSN_ID to DSN.DSN_ID.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("dsns", "DSN_CONTRAT.DSN_ID", "DSN.DSN_ID", BRIDATOAttributCleExterneBdd.BRINORELType.INT64, 4)]
        private BRIDATOEnrDsn private_oDsn;

        /// <summary>
        /// Joins DSN_CONTRAT.CT_ID to CONTRAT.CT_ID under the key "contrats" used by the table's
        /// contrats getter.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("contrats", "DSN_CONTRAT.CT_ID", "CONTRAT.CT_ID", BRIDATOAttributCleExterneBdd.BRINORELType.INT64, 4)]
        private BRIDATOEnrContrat private_oContrat;
        #endregion

    /// <summary>constructeur</summary>
    public BRIDATOEnrDsn_contrat() { }

    #region Table de l'enregistrement

    /// <summary>table de l'enregistrement</summary>
    public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDsn_contrat); }

    #endregion

    #region to String

    /// <summary>to String par défaut</summary>
    public override string ToString()
    {
      return idId.ToString();
    }
    #endregion
    #region Variable Publique 

    /// <summary>DC_ID - getter / setter</summary>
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
        // Assigning the instance already held records nothing, while replacing a reference with
        // null counts as a change.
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

    /// <summary>le champ oContrat - getter / setter</summary>
    public BRIDATOEnrContrat oContrat
    {
      set
      {
        // Same rule as oDsn.
        if (value != private_oContrat)
        {
          private_oContrat = value;
          AjouteHistoriqueModification("private_oContrat");
        }
      }
      get
      {
        return private_oContrat;
      }
    }
    #endregion

  }
  #endregion
}

/*
 * Wraps the DONNEES_PRECE_DECL table: it loads, saves, selects and deletes
 * BRIDATOEnrDonnees_prece_decl records and converts them to and from DonneesPreceDecl entities. A
 * save goes from entity to record through EntiteToEnr, which picks an existing or a new record
 * from the sign of the entity Id. The record then goes through the base save and back to an
 * entity. Selections by DC_ID build a SQL condition with ChampPourRequete and run it with
 * SQLSelectEnregistrements. They then read the loaded set through enregistrements, which sorts by
 * idId. Deletes likewise pass condition strings on idId or DC_ID.
 */
using SoltaZa.Entites.Dossier;
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
  public class BRIDATOTableDonnees_prece_decl : BRIDATOTable<BRIDATOEnrDonnees_prece_decl>
  {
    public BRIDATOTableDonnees_prece_decl(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
    /// <summary>
    /// With a single argument, C# picks the first constructor because it needs no default; both
    /// overloads then give the same archive value, false.
    /// </summary>
    public BRIDATOTableDonnees_prece_decl(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
    
    protected override Type getTypeEnregistrement()
    {
      return typeof(BRIDATOEnrDonnees_prece_decl);
    }
    
    #region Enregistrements
    /// <summary>
    /// Hides the base property and builds a new array ordered by idId on every read, so keys loaded
    /// as 7, 3, 5 come back as 3, 5, 7.
    /// </summary>
    public new BRIDATOEnrDonnees_prece_decl[] enregistrements { get { return base.enregistrements.OrderBy(enr=>enr.idId).ToArray(); } }
    
    public virtual new BRIDATOEnrDonnees_prece_decl[] SauvegardeEnregistrements(BRIDATOEnrDonnees_prece_decl[] enrs)
    {
      // Only the returned array is reordered by idId; the records passed in are handed to the base
      // save as given.
      return base.SauvegardeEnregistrements(enrs).OrderBy(enr=>enr.idId).ToArray();
    }
    #endregion
    
    #region Entites
    
    #region RecupererTous
    private BRIDATOEnrDonnees_prece_decl[] RecupererTous()
    {
      // recupAll runs before enregistrements is read, so the result reflects what that call loads
      // rather than an earlier selection.
      recupAll();
      return enregistrements;
    }
    public DonneesPreceDecl[] RecupererToutesEntites()
    {
      return EnrsToEntites(RecupererTous());
    }
    
    /// <summary>
    /// Unlike RecupererToutesEntites, this loads nothing and converts whatever records the table
    /// currently holds.
    /// </summary>
    public DonneesPreceDecl[] Entites { get { return EnrsToEntites(enregistrements); } }
    #endregion
    
    #region Copies et passages enr <=> entite
    private void CopieEntiteToEnr(DonneesPreceDecl entite, ref BRIDATOEnrDonnees_prece_decl enr)
    {
      // A negative Id is not copied, so a record found by the index lookup, or created with idId
      // 0, keeps its own key.
      if (entite.Id >= 0) enr.idId = entite.Id;
      enr.sSiretDeclContratPrece = entite.SiretDeclContratPrece;
      enr.sNumContratDeclPrece = entite.NumContratDeclPrece;
      enr.idDc = entite.DeclarationContratId;
    }
    
    /// <summary>
    /// Static, so EnrToEntite and EnrsToEntites can convert records without a table instance.
    /// </summary>
    private static void CopieEnrToEntite(BRIDATOEnrDonnees_prece_decl enr, ref DonneesPreceDecl entite)
    {
      entite.Id = enr.idId;
      entite.SiretDeclContratPrece = enr.sSiretDeclContratPrece;
      entite.NumContratDeclPrece = enr.sNumContratDeclPrece;
      entite.DeclarationContratId = enr.idDc;
    }
    
    /// <summary>
    /// Chooses which record to fill from the sign of entite.Id. Negative reuses the record matched
    /// by the index lookup, or starts a new one. Zero starts a new record and is refused if the
    /// index already matches one. Positive takes the record with that key: it is refused if the
    /// index matches a record with another key, or if no record has that key. The chosen record
    /// then receives the entity's fields; null in gives null out.
    /// </summary>
    public BRIDATOEnrDonnees_prece_decl EntiteToEnr(DonneesPreceDecl entite)
    {
      if (entite == null)
        return null;

      BRIDATOEnrDonnees_prece_decl enr;
      if (entite.Id < 0)
      {
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr == null)
          enr = new BRIDATOEnrDonnees_prece_decl { idId = 0 };
      }
      else if (entite.Id == 0)
      {
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr != null)
            throw new Exception($"DonneesPreceDecl déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DonneesPreceDecl avec ces valeurs");
        enr = new BRIDATOEnrDonnees_prece_decl { idId = 0 };
      }
      else
      {
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr != null)
        {
            // For example, an entity with Id 12 whose index match has idId 9 is rejected as a
            // duplicate.
            if (enr.idId != entite.Id)
                throw new Exception($"DonneesPreceDecl déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DonneesPreceDecl avec ces valeurs");
        }
        else
        {
          // With no index match, the lookup falls back to the primary key itself.
          enr = SelectUnEnregistrement(entite.Id);
          if (enr == null)
            throw new Exception($"DonneesPreceDecl inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) DonneesPreceDecl avec ces valeurs");
        }
      }
      CopieEntiteToEnr(entite, ref enr);
      return enr;
    }
    
    /// <summary>
    /// Batch form of the same choice. It loads the table first and asks the index lookup to use the
    /// cache (true). Null entities are skipped, so the result can be shorter than the input. Any
    /// exception ends the batch with nothing returned.
    /// </summary>
    public BRIDATOEnrDonnees_prece_decl[] EntiteToEnr(IEnumerable<DonneesPreceDecl> entites)
    {
      recupAll();
      List<BRIDATOEnrDonnees_prece_decl> enrs = new List<BRIDATOEnrDonnees_prece_decl>();
      foreach (DonneesPreceDecl entite in entites)
      {
        if (entite != null)
        {
          #region Modif BRIDATO 30/11/2016 création un enregistrement si l'enregistrement n'existe pas
          BRIDATOEnrDonnees_prece_decl enr;
          if (entite.Id < 0)
          {
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr == null)
              enr = new BRIDATOEnrDonnees_prece_decl { idId = 0 };
          }
          else if (entite.Id == 0)
          {
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr != null)
              throw new Exception($"DonneesPreceDecl déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DonneesPreceDecl avec ces valeurs");
            enr = new BRIDATOEnrDonnees_prece_decl { idId = 0 };
          }
          else
          {
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr != null)
            {
              if (enr.idId != entite.Id)
                throw new Exception($"DonneesPreceDecl déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DonneesPreceDecl avec ces valeurs");
            }
            else
            {
              enr = SelectUnEnregistrement(entite.Id);
              if (enr == null)
                throw new Exception($"DonneesPreceDecl inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) DonneesPreceDecl avec ces valeurs");
            }
          }
          #endregion
          CopieEntiteToEnr(entite, ref enr);
          enrs.Add(enr);
        }
      }
      return enrs.ToArray();
    }
    
    
    public static DonneesPreceDecl EnrToEntite(BRIDATOEnrDonnees_prece_decl enr)
    {
      if (enr == null)
        return null;

      DonneesPreceDecl entite = new DonneesPreceDecl();
      CopieEnrToEntite(enr, ref entite);
      return entite;
    }
    /// <summary>
    /// Keeps positions: a null record yields a null entity at the same index, so the output always
    /// has as many items as the input.
    /// </summary>
    public static DonneesPreceDecl[] EnrsToEntites(IEnumerable<BRIDATOEnrDonnees_prece_decl> enrs)
    {
      List<DonneesPreceDecl> entites = new List<DonneesPreceDecl>();
      foreach (BRIDATOEnrDonnees_prece_decl enr in enrs)
      {
        DonneesPreceDecl entite = (enr == null) ? (null) : (new DonneesPreceDecl());
        if (enr != null)
          CopieEnrToEntite(enr, ref entite);
        entites.Add(entite);
      }
      return entites.ToArray();
    }
    #endregion
    
    #region Sauvegardes
    /// <summary>
    /// Rejects null up front, whereas EntiteToEnr would return null. The result is a new entity
    /// built from the saved record, not the instance passed in.
    /// </summary>
    public DonneesPreceDecl SauvegardeEnregistrement(DonneesPreceDecl entite)
    {
      if (entite == null)
        throw new Exception("Impossible de sauvegarder une entité nulle.");

      return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
    }
    public DonneesPreceDecl[] SauvegardeEnregistrements(IEnumerable<DonneesPreceDecl> entites)
    {
      BRIDATOEnrDonnees_prece_decl[] enrs = EntiteToEnr(entites);
      // enrs is a record array, so this calls the record overload above. Null entities were
      // dropped by EntiteToEnr and the saved records come back sorted by idId, so the result order
      // can differ from the input.
      return EnrsToEntites(SauvegardeEnregistrements(enrs));
    }
    #endregion

    #region SelectUne*
    public DonneesPreceDecl SelectUneEntite(object clePrimaire)
    {
      return EnrToEntite(SelectUnEnregistrement(clePrimaire));
    }
    

    public BRIDATOEnrDonnees_prece_decl[] SelectEnrsParDeclarationContratId(long declarationContratId)
    {
      // The id is a long and goes into the condition as plain digits. The method returns the
      // records this selection loaded, ordered by idId.
      SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDonnees_prece_decl).ChampPourRequete("idDc"), declarationContratId));
      return enregistrements;
    }
    public BRIDATOEnrDonnees_prece_decl[] SelectEnrsParDeclarationContratId(IEnumerable<long> idsLies)
    {
      // Null or empty input returns an empty array without querying.
      if (idsLies == null || idsLies.Count() == 0)
        return new BRIDATOEnrDonnees_prece_decl[]{};
      // The loop builds ",4,9" and Substring(1) drops the leading comma, giving a condition like
      // "(<column> IN (4,9))".
      string lst = "";
      foreach(long id in idsLies)
        lst += "," + id.ToString();

      SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrDonnees_prece_decl).ChampPourRequete("idDc"), lst.Substring(1)));
      return enregistrements;
    }
    #endregion
    #region SELECT Entite*
    public DonneesPreceDecl[] SelectEntitesParDeclarationContratId(IEnumerable<long> idsLies)
    {
      return EnrsToEntites(SelectEnrsParDeclarationContratId(idsLies));
    }
    public DonneesPreceDecl[] SelectEntitesParDeclarationContratId(long declarationContratId)
    {
      return EnrsToEntites(SelectEnrsParDeclarationContratId(declarationContratId));
    }
    
    #endregion
    #region Delete
    public override bool DeleteEnregistrement(BRIDATOEnrDonnees_prece_decl enregistrement)
    {
      return base.DeleteEnregistrement(enregistrement);
    }
    public override bool DeleteEnregistrement(object clePrimaire)
    {
      // A key that is not a long is first looked up with SelectUnEnregistrement before the base
      // delete.
      if (!(clePrimaire is long))
        SelectUnEnregistrement(clePrimaire);

      return base.DeleteEnregistrement(clePrimaire);
    }
    public override bool DeleteEnregistrements(string condition)
    {
      // Loads the records matching the condition before the base delete runs with that same
      // condition.
      SQLSelectEnregistrements(condition);
      return base.DeleteEnregistrements(condition);
    }
    public override bool DeleteEnregistrements(BRIDATOEnrDonnees_prece_decl[] enregistrements)
    {
    // A null or empty array counts as success without calling the base.
    if(enregistrements == null || enregistrements.Count() == 0)
      return true;
      return base.DeleteEnregistrements(enregistrements);
    }

    public bool DeleteEnregistrement(DonneesPreceDecl entite)
    {
      // Goes through the long overload, so the entity is deleted by a condition on its Id, not by
      // record.
      return DeleteEnregistrement(entite.Id);
    }
    public bool DeleteEnregistrement(long id)
    {
      // Because this builds a condition string, it runs through the DeleteEnregistrements(string)
      // override above, which selects before deleting.
      return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDonnees_prece_decl).ChampPourRequete("idId"), id));
    }


    public bool DeleteParDeclarationContratId(long declarationContratId)
    {
      // Removes every row linked to one DC_ID value.
      return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDonnees_prece_decl).ChampPourRequete("idDc"), declarationContratId));
    }
    public bool DeleteParDeclarationContratId(IEnumerable<long> idsLies)
    {
      // Null or empty input returns true with no delete, matching the select overload that returns
      // an empty array.
      if (idsLies == null || idsLies.Count() == 0)
        return true;
      string lst = "";
      foreach (long id in idsLies)
        lst += "," + id.ToString();

      // Same comma list as the select overload, so ids 4 and 9 delete rows whose DC_ID is 4 or 9.
      return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrDonnees_prece_decl).ChampPourRequete("idDc"), lst.Substring(1)));
    }
    #endregion
    #region Outils
    public string GetDetailsEntite(DonneesPreceDecl entite)
    {
       return "";
    }
    public string GetDetailsEnr(BRIDATOEnrDonnees_prece_decl enr)
    {
        return "";
    }

    private BRIDATOEnrDonnees_prece_decl SelectUnEnregistrementParIndex(DonneesPreceDecl c, bool enCache)
    {
        return null;
    }
    #endregion
    #endregion
  }
}

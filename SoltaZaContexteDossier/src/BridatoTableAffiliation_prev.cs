using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;
using SoltaZa.Entites.Dossier;


namespace SoltaZa.Contexte.Dossier
{
  using AffiliationPrev = SoltaZa.Entites.Dossier.AffiliationPrev;

  public class BRIDATOTableAffiliation_prev : BRIDATOTable<BRIDATOEnrAffiliation_prev> 
  {

    /// <summary>
    /// constructeur pour une nouvelle connection ou une connection existante 
    /// </summary>
    /// <param name="bddcnx">Connection</param>
    public BRIDATOTableAffiliation_prev(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
    public BRIDATOTableAffiliation_prev(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

    /// <summary>
    /// retourne le type  d'enregistrement utilisé par la table
    /// </summary>
    protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrAffiliation_prev); }

    /// <summary>
    /// Enregistrements.
    /// </summary>
    public new BRIDATOEnrAffiliation_prev[] enregistrements
    {
      get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); }
    }

    /// <summary>
    ///  Sauvegarde plusieurs enregistrements.
    /// </summary>
    public new virtual BRIDATOEnrAffiliation_prev[] SauvegardeEnregistrements(BRIDATOEnrAffiliation_prev[] enrs)
    {
      return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
    }

    /// <summary>
    /// Récupère tous les enregistrements.
    /// </summary>
    private BRIDATOEnrAffiliation_prev[] RecupererTous()
    {
      recupAll();
      return enregistrements;
    }

    /// <summary>
    /// Récupère toutes les entités.
    /// </summary>
    public AffiliationPrev[] RecupererToutesEntites()
    {
      return EnrsToEntites(RecupererTous());
    }

    /// <summary>
    /// Entités.
    /// </summary>
    public AffiliationPrev[] Entites
    {
      get { return EnrsToEntites(enregistrements); }
    }

    /// <summary>
    /// Copie l'entité dans l'enregistrement
    /// </summary>
    private void CopieEntiteToEnr(AffiliationPrev entite, ref BRIDATOEnrAffiliation_prev enr)
    {
      if (entite.Id >= 0)
      {
        enr.idId = entite.Id;
      }
      enr.dDateFin = entite.DateFin;
      enr.dDateDeb = entite.DateDeb;
      enr.iNbEnfant = entite.NbEnfant;
      enr.iNbAdAdulte = entite.NbAdAdulte;
      enr.iNbAd = entite.NbAd;
      enr.iNbAdAutre = entite.NbAdAutre;
      enr.iNbAdEnfant = entite.NbAdEnfant;
      enr.sIdTech = entite.IdTech;
      enr.idDcc = entite.DeclarationContratCaisseId;
      enr.sOption = entite.Option;
      enr.sPopulation = entite.Population;
      enr.idDc = entite.DeclarationContratId;
    }

    /// <summary>
    /// Copie l'enregistrement dans l'entité
    /// </summary>
    private static void CopieEnrToEntite(BRIDATOEnrAffiliation_prev enr, ref AffiliationPrev entite)
    {
      entite.Id = enr.idId;
      entite.DateFin = enr.dDateFin;
      entite.DateDeb = enr.dDateDeb;
      entite.NbEnfant = enr.iNbEnfant;
      entite.NbAdAdulte = enr.iNbAdAdulte;
      entite.NbAd = enr.iNbAd;
      entite.NbAdAutre = enr.iNbAdAutre;
      entite.NbAdEnfant = enr.iNbAdEnfant;
      entite.IdTech = enr.sIdTech;
      entite.DeclarationContratCaisseId = enr.idDcc;
      entite.Option = enr.sOption;
      entite.Population = enr.sPopulation;
      entite.DeclarationContratId = enr.idDc;
      
    }

    /// <summary>
    /// Retourne un enregistrement similaire à l'entité.
    /// Retourne une nouvelle instance d'enregistrement si elle n'a pas été trouvée
    /// </summary>
    public BRIDATOEnrAffiliation_prev EntiteToEnr(AffiliationPrev entite)
    {
      if (entite == null) return null;
      BRIDATOEnrAffiliation_prev enr;
      if (entite.Id < 0)
      {
        // Id négatif. On renvoie l'enregistrement trouvé par ses index de recherche.
        enr = SelectUnEnregistrementParIndex(entite, false);  
        if (enr == null)
        {
          // Pas trouvé, on crée
          enr = new BRIDATOEnrAffiliation_prev()
          {
            idId = 0
          };
        }
      }
      else if (entite.Id == 0)
      {
        // Id nul, l'objet n'est pas sensé exister,
        // on vérifie qu'il n'existe pas malgré tout par ses index de recherche.
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr != null)
        {
          throw new Exception(string.Format("AffiliationPrev déjà existant(e) {0}{1}Impossible de créer un(e) AffiliationPrev avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
        }
        // On crée forcément car Id nul
        enr = new BRIDATOEnrAffiliation_prev()
        {
          idId = 0
        };
      }
      else // id>0
      {
        // Id positif, le(s) critère(s) d'index sont écrasés si contradictoires.
        // Si l'enregistrement n'existe pas en cache ni en bdd, echec.
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr != null)
        {
          if (enr.idId != entite.Id)
          {
            throw new Exception(string.Format("AffiliationPrev déjà existant(e) {0}{1}Impossible de créer un(e) AffiliationPrev avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
          }
        }
        else
        {
          // Sinon, on tente de récupérer l'enregistrement par sa clé primaire
          enr = SelectUnEnregistrement(entite.Id);
          if (enr == null)
          {
            throw new Exception(string.Format("AffiliationPrev inexistant(e) {0}{1}Impossible de créer un(e) AffiliationPrev avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
          }
        }
      }
      CopieEntiteToEnr(entite, ref enr);
      return enr;
    }

    /// <summary>
    /// Transforme plusieurs entités en  enregistrements.
    /// </summary>
    public BRIDATOEnrAffiliation_prev[] EntiteToEnr(IEnumerable<AffiliationPrev> entites)
    {
      recupAll();
      List<BRIDATOEnrAffiliation_prev> liste = new List<BRIDATOEnrAffiliation_prev>();
      foreach (AffiliationPrev entite in entites)
      {
        if (entite == null) continue;
        BRIDATOEnrAffiliation_prev enr;
        if (entite.Id < 0)
        {
          // Id négatif. On renvoie EnrAffiliation_prev en cache.
          enr = SelectUnEnregistrementParIndex(entite, true);
          if (enr == null)
          {
            // Pas trouvé, on crée
            enr = new BRIDATOEnrAffiliation_prev()
            {
              idId = 0
            };
          }
        }
        else if (entite.Id == 0)
        {
          // Id nul, l'objet n'est pas sensé exister,
          // on vérifie qu'il n'existe pas malgré tout par ses index de recherche.
          enr = SelectUnEnregistrementParIndex(entite, true);
          if (enr != null)
          {
            throw new Exception(string.Format("AffiliationPrev déjà existant(e) {0}{1}Impossible de créer un(e) AffiliationPrev avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
          }
          // On crée forcément car Id nul
          enr = new BRIDATOEnrAffiliation_prev()
          {
            idId = 0
          };
        }
        else   // id>0
        {
          // Id positif, le(s) critère(s) d'index sont écrasés si contradictoires.
          // Si l'enregistrement n'existe pas en cache ni en bdd, echec.
          enr = SelectUnEnregistrementParIndex(entite, true);
          if (enr != null)
          {
            if (enr.idId != entite.Id)
            {
              throw new Exception(string.Format("AffiliationPrev déjà existant(e) {0}{1}Impossible de créer un(e) AffiliationPrev avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
            }
          }
          else
          {
            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
            if (enr == null)
            {
              throw new Exception(string.Format("AffiliationPrev inexistant(e) {0}{1}Impossible de créer un(e) AffiliationPrev avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
            }
          }
        }
        CopieEntiteToEnr(entite, ref enr);
        liste.Add(enr);
      }
      return liste.ToArray();
    }

    /// <summary>
    /// Transforme un enregistrement en entités. Retourne null si l'enregistrement n'a pas été trouvé
    /// </summary>
    public static AffiliationPrev EnrToEntite(BRIDATOEnrAffiliation_prev enr)
    {
      if (enr == null) return null;
      AffiliationPrev entite = new AffiliationPrev();    
      CopieEnrToEntite(enr, ref entite);
      return entite;
    }

    /// <summary>
    /// Transforme les enregistrements en entités.
    /// </summary>
    public static AffiliationPrev[] EnrsToEntites(IEnumerable<BRIDATOEnrAffiliation_prev> enrs)
    {
      List<AffiliationPrev> liste = new List<AffiliationPrev>();
      foreach (BRIDATOEnrAffiliation_prev enr in enrs)
      {
        AffiliationPrev entite;
        if (enr == null)
        {
          entite = null;
        }
        else
        {
          entite = new AffiliationPrev();
          CopieEnrToEntite(enr, ref entite);
        }
        liste.Add(entite);
      }
      return liste.ToArray();
    }

    /// <summary>
    /// Ecrit l'entité en base, retourne l'entité mise à jour
    /// (et retourne null en cas d'erreur).
    /// </summary>
    public AffiliationPrev SauvegardeEnregistrement(AffiliationPrev entite)
    {
      if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
      return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
    }

    /// <summary>
    /// Ecrit les entités en base avec une transaction, retourne les entité mises à jour (retourne null en cas d'erreur).
    /// </summary>
    public AffiliationPrev[] SauvegardeEnregistrements(IEnumerable<AffiliationPrev> entites)
    {
      BRIDATOEnrAffiliation_prev[] enrs = EntiteToEnr(entites);
      return EnrsToEntites(SauvegardeEnregistrements(enrs));
    }

    /// <summary>
    /// Sélectionne un enregistrement.
    /// </summary>
    public AffiliationPrev SelectUneEntite(object clePrimaire)
    {
      return EnrToEntite(SelectUnEnregistrement(clePrimaire));
    }

    #region méthodes d'extensions pour les relations
    /// <summary>
    /// Requête sur la clé étrangère.
    /// </summary>
    public BRIDATOEnrAffiliation_prev[] SelectEnrsParDeclarationContratCaisseId(long declarationContratCaisseId)
    {
      SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDcc"), declarationContratCaisseId));
      return enregistrements;
    }

    /// <summary>
    /// Requête sur la clé étrangère.
    /// </summary>
    public BRIDATOEnrAffiliation_prev[] SelectEnrsParDeclarationContratCaisseId(IEnumerable<long> idsLies)
    {
      if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrAffiliation_prev[0];
      string sIds = string.Empty;
      foreach (long l in idsLies)
      {
        sIds = sIds + "," + l.ToString();
      }
      SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDcc"), sIds.Substring(1)));
      return enregistrements;
    }

    /// <summary>
    /// Requête sur la clé étrangère.
    /// </summary>
    public AffiliationPrev[] SelectEntitesParDeclarationContratCaisseId(IEnumerable<long> idsLies)
    {
      return EnrsToEntites(SelectEnrsParDeclarationContratCaisseId(idsLies));
    }
    
    /// <summary>
    /// Requête sur la clé étrangère.
    /// </summary>
    public AffiliationPrev[] SelectEntitesParDeclarationContratCaisseId(long declarationContratCaisseId)
    {
      return EnrsToEntites(SelectEnrsParDeclarationContratCaisseId(declarationContratCaisseId));
    }

    /// <summary>
    /// Requête sur la clé étrangère.
    /// </summary>
    public BRIDATOEnrAffiliation_prev[] SelectEnrsParDeclarationContratId(long declarationContratId)
    {
      SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDc"), declarationContratId));
      return enregistrements;
    }

    /// <summary>
    /// Requête sur la clé étrangère.
    /// </summary>
    public BRIDATOEnrAffiliation_prev[] SelectEnrsParDeclarationContratId(IEnumerable<long> idsLies)
    {
      if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrAffiliation_prev[0];
      string sIds = string.Empty;
      foreach (long l in idsLies)
      {
        sIds = sIds + "," + l.ToString();
      }
      SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDc"), sIds.Substring(1)));
      return enregistrements;
    }

    /// <summary>
    /// Requête sur la clé étrangère.
    /// </summary>
    public AffiliationPrev[] SelectEntitesParDeclarationContratId(IEnumerable<long> idsLies)
    {
      return EnrsToEntites(SelectEnrsParDeclarationContratId(idsLies));
    }
    
    /// <summary>
    /// Requête sur la clé étrangère.
    /// </summary>
    public AffiliationPrev[] SelectEntitesParDeclarationContratId(long declarationContratId)
    {
      return EnrsToEntites(SelectEnrsParDeclarationContratId(declarationContratId));
    }
    #endregion methodes d'extensions pour les relations

    /// <summary>
    /// Requête sur l'index primaire.
    /// </summary>
    public BRIDATOEnrAffiliation_prev SelectUnEnregistrement(long declarationContratCaisseId, string option, string population, long declarationContratId)
    {
      SQLSelectEnregistrements(string.Format("({0}={1}) AND ({2}=\"{3}\") AND ({4}=\"{5}\") AND ({6}={7})", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDcc"), declarationContratCaisseId, typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("sOption"), EchapperTexte(option), typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("sPopulation"), EchapperTexte(population), typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDc"), declarationContratId));
      if (enregistrements.Count() > 1)
      {
        throw new Exception("plusieurs AffiliationPrev trouvé(e)s.");
      }
      return enregistrements.FirstOrDefault();
    }

    /// <summary>
    /// Double les guillemets d'une valeur texte insérée dans une condition.
    /// </summary>
    private static string EchapperTexte(string valeur)
    {
      return valeur == null ? null : valeur.Replace("\"", "\"\"");
    }

    /// <summary>
    /// Requête sur l'index primaire. Renvoie une entité.
    /// </summary>
    public AffiliationPrev SelectUneEntite(long declarationContratCaisseId, string option, string population, long declarationContratId)
    {
      return EnrToEntite(SelectUnEnregistrement(declarationContratCaisseId, option, population, declarationContratId));
    }

    /// <summary>
    /// Requête sur tous les index sur l'enregistrement, renvoie null si non trouvé.
    /// </summary>
    private BRIDATOEnrAffiliation_prev SelectUnEnregistrementParIndex(AffiliationPrev entite, bool enCache)
    {
      if (enCache)
      {
        // On recherche dans le cache
        return enregistrements.FirstOrDefault(enr => 
            entite.DeclarationContratCaisseId == enr.idDcc
        &&  (entite.Option ?? "") == enr.sOption
        &&  (entite.Population ?? "") == enr.sPopulation
        &&  entite.DeclarationContratId == enr.idDc
        );
      }
      else
      {
        // On recherche dans la base
        return SelectUnEnregistrement(entite.DeclarationContratCaisseId, entite.Option, entite.Population, entite.DeclarationContratId);
      }
    }

    /// <summary>
    /// Supprime les enregistrements liés.
    /// </summary>
    private void SupprimerEnregistrementsLies(long id)
    {
      // Table liée : TABLE_BASE_ASSUJETTIE
      TableBaseAssujettieLiee.DeleteParAffiliationPrevId(id);
      // Table liée : AFFIL_RETRAITE_A_TORT
      TableAffilRetraiteATort.DeleteParAffiliationPrevId(id);
    }

    /// <summary>
    /// Supprime les enregistrements liés.
    /// </summary>
    private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
    {
      // Table liée : TABLE_BASE_ASSUJETTIE
      TableBaseAssujettieLiee.DeleteParAffiliationPrevId(ids);
      // Table liée : AFFIL_RETRAITE_A_TORT
      TableAffilRetraiteATort.DeleteParAffiliationPrevId(ids);
    }

    /// <summary>
    /// Supprime l'enregistrement en base
    /// </summary>
    public override bool DeleteEnregistrement(BRIDATOEnrAffiliation_prev enregistrement)
    {
      SupprimerEnregistrementsLies(enregistrement.idId);
      return base.DeleteEnregistrement(enregistrement);
    }

    /// <summary>
    /// Supprime l'enregistrement en base
    /// </summary>
    public override bool DeleteEnregistrement(object clePrimaire)
    {
      if (clePrimaire is long)
      {
        SupprimerEnregistrementsLies((long)clePrimaire);
      }
      else
      {
        BRIDATOEnrAffiliation_prev enr = SelectUnEnregistrement(clePrimaire);
        if (enr != null)
        {
          SupprimerEnregistrementsLies(enr.idId);
        }
      }
      return base.DeleteEnregistrement(clePrimaire);
    }
    

    /// <summary>
    /// Supprime les enregistrements en base
    /// </summary>
    public override bool DeleteEnregistrements(string condition)
    {
      if (SQLSelectEnregistrements(condition) > 0)
      {
        SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
      }
      return base.DeleteEnregistrements(condition);
    }

    /// <summary>
    /// Supprime les enregistrements en base
    /// </summary>
    public override bool DeleteEnregistrements(BRIDATOEnrAffiliation_prev[] enregistrements)
    {
      if (enregistrements == null || enregistrements.Count() == 0) return true;
      SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
      return base.DeleteEnregistrements(enregistrements);
    }

    /// <summary>
    /// Supprime les enregistrements en base
    /// </summary>
    public bool DeleteEnregistrement(AffiliationPrev entite)
    {
      return DeleteEnregistrement(entite.Id);
    }

    /// <summary>
    /// Supprime les enregistrements en base
    /// </summary>
    public bool DeleteEnregistrement(long id)
    {
      return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idId"), id));
    }

    /// <summary>
    /// Supprime les enregistrements en bdd par la clé étrangère.
    /// </summary>
    public bool DeleteParDeclarationContratCaisseId(long declarationContratCaisseId)
    {
      return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDcc"), declarationContratCaisseId));
    }

    /// <summary>
    /// Supprime les enregistrements en bdd par la clé étrangère.
    /// </summary>
    public bool DeleteParDeclarationContratCaisseId(IEnumerable<long> idsLies)
    {
      if (idsLies == null || idsLies.Count() == 0) return true;
      string sIds = string.Empty;
      foreach (long l in idsLies)
      {
        sIds = sIds + "," + l.ToString();
      }
      return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDcc"), sIds.Substring(1)));
    }

    /// <summary>
    /// Supprime les enregistrements en bdd par la clé étrangère.
    /// </summary>
    public bool DeleteParDeclarationContratId(long declarationContratId)
    {
      return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDc"), declarationContratId));
    }

    /// <summary>
    /// Supprime les enregistrements en bdd par la clé étrangère.
    /// </summary>
    public bool DeleteParDeclarationContratId(IEnumerable<long> idsLies)
    {
      if (idsLies == null || idsLies.Count() == 0) return true;
      string sIds = string.Empty;
      foreach (long l in idsLies)
      {
        sIds = sIds + "," + l.ToString();
      }
      return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrAffiliation_prev).ChampPourRequete("idDc"), sIds.Substring(1)));
    }
        
    

    /// <summary>
    /// Sortie un détail sur l'entité.
    /// </summary>
    public string GetDetailsEntite(AffiliationPrev entite)
    {
      return "";
    }

    /// <summary>
    /// Sortie un détail sur l'enregistrement.
    /// </summary>
    public string GetDetailsEnr(BRIDATOEnrAffiliation_prev enr)
    {
      return "";
    }

    #region Tables liées
    #region Table liée : TABLE_BASE_ASSUJETTIE
    private BRIDATOTableBase_assujettie tableBaseAssujettieLiee;
    private BRIDATOTableBase_assujettie TableBaseAssujettieLiee
    {
      get
      {
        if (tableBaseAssujettieLiee == null || tableBaseAssujettieLiee.getCnx() != cnx)
        {
          tableBaseAssujettieLiee = new BRIDATOTableBase_assujettie(cnx);
        }
        return tableBaseAssujettieLiee;
      }
    }
    #endregion Table liée : TABLE_BASE_ASSUJETTIE
    #region Table liée : AFFIL_RETRAITE_A_TORT
    private BRIDATOTableAffil_retraite_a_tort tableAffilRetraiteATort;
    private BRIDATOTableAffil_retraite_a_tort TableAffilRetraiteATort
    {
      get
      {
        if (tableAffilRetraiteATort == null || tableAffilRetraiteATort.getCnx() != cnx)
        {
          tableAffilRetraiteATort = new BRIDATOTableAffil_retraite_a_tort(cnx);
        }
        return tableAffilRetraiteATort;
      }
    }
    #endregion Table liée : AFFIL_RETRAITE_A_TORT
    #endregion Tables liées
  }
}

#pragma warning disable 1591 // Disable warning CS1591: commentaires sur les exports

using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
  /// <summary>
  /// Table of the service periods (LIGNE_SERVICE rows). Every delete path here first removes the
  /// linked pay records through BRIDATOTableRemuneration, then deletes its own rows, so child rows
  /// are never left pointing at a removed period.
  /// </summary>
  public class BRIDATOTableLigne_service : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrLigne_service>
  {
    /// <summary>
    /// Constructeur ne gerant pas l'archive
    /// </summary>
    /// <param name="bddcnx">connexion a la base de données</param>
    public BRIDATOTableLigne_service(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
    {
    }

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="bddcnx">Connexion a la base de données</param>
    /// <param name="barchive">Indication de archive</param>
    public BRIDATOTableLigne_service(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
    {
    }

    /// <summary>
    /// Tells the base table which record class to build for each row read.
    /// </summary>
    protected override System.Type getTypeEnregistrement()
    {
      return typeof(BRIDATOEnrLigne_service);
    }

    #region Fonction SelectUnEnregistrementParIndex

    /// <summary>
    /// Lookup by business index. As written it always returns null, so EntiteToEnr never finds a
    /// duplicate through this path and falls back to the primary key.
    /// </summary>
    private BRIDATOEnrLigne_service SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.LigneService entite, bool enCache)
    {
      return null;
    }

    #endregion

    #region "SelectUneTableLiee"

    /// <summary>
    /// Cached so that repeated cascades reuse one pay-record table instead of building a new one
    /// per delete.
    /// </summary>
    private BRIDATOTableRemuneration tableRemunerationLiee;

    private BRIDATOTableRemuneration TableRemunerationLiee
    {
      get
      {
        // Rebuilt whenever the connection of this table changes, so the linked deletes always run
        // on the same connection as the parent delete.
        if (tableRemunerationLiee == null || tableRemunerationLiee.getCnx() != cnx)
        {
          tableRemunerationLiee = new BRIDATOTableRemuneration(cnx);
        }
        return tableRemunerationLiee;
      }
    }

    #endregion

    #region "Generation des fonctions"

    /// <summary>
    /// Tous les enregistrements de la table, orderBy ligne_serviceId
    /// </summary>
    public new BRIDATOEnrLigne_service[] enregistrements
    {
      get
      {
        // Sorted by primary key on every read, so callers get a stable order whatever order the
        // base cache holds.
        return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
      }
    }

    /// <summary>
    /// Sauvegarde des enregistrements de la table
    /// </summary>
    public virtual new BRIDATOEnrLigne_service[] SauvegardeEnregistrements(BRIDATOEnrLigne_service[] enrs)
    {
      // Same ordering rule as enregistrements, applied to the saved records returned by the base
      // class.
      return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
    }

    private BRIDATOEnrLigne_service[] RecupererTous()
    {
      // Loads the whole table into the cache first; enregistrements only returns what is cached.
      this.recupAll();
      return enregistrements;
    }

    /// <summary>
    /// Tous les enregistrements de la table au format entité
    /// </summary>
    /// <returns>table de LigneService</returns>
    public SoltaZa.Entites.Dossier.LigneService[] RecupererToutesEntites()
    {
      return EnrsToEntites(this.RecupererTous());
    }

    /// <summary>
    /// Tous les enregistrements de la table au format entité
    /// </summary>
    public SoltaZa.Entites.Dossier.LigneService[] Entites
    {
      get
      {
        // Converts only the rows already cached, with no new query; call RecupererToutesEntites
        // for the full table.
        return EnrsToEntites(enregistrements);
      }
    }

    #region fonctions Transtypage Entites <--> Enregistrements

    #region fonctions privées

    /// <summary>
    /// Copie des champs de l'entité LigneService vers l'enregistrement
    /// </summary>
    /// <param name="entite">entité LigneService source</param>
    /// <param name="enr">enregistrement que l'on souhaite remplir</param>
    private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.LigneService entite, ref BRIDATOEnrLigne_service enr)
    {
      // A negative Id marks an entity with no key yet, so the record keeps its own key (0 for a
      // new one) instead of taking the negative value.
      if (entite.Id >= 0)
      {
        enr.idId = entite.Id;
      }
      enr.idDc = entite.DeclarationContratId;
      enr.dDateDebut = entite.DateDebut;
      enr.dDateFin = entite.DateFin;
      enr.sQuotTrav = entite.QuotTrav;
      enr.idLt = entite.LieuTravailId;
      enr.iCatClass = entite.CatClass;
      enr.sCatService = entite.CatService;
      enr.sLibEmploi = entite.LibEmploi;
      enr.sNumero = entite.Numero;
      enr.rCpNonPris = entite.CpNonPris;
      enr.sGenreNavigation = entite.GenreNavigation;
      enr.dDateFinPrev = entite.DateFinPrev;
      enr.rTpsTvlRef = entite.TpsTvlRef;
      enr.rTpsTvl = entite.TpsTvl;
      enr.sModalite = entite.Modalite;
    }

    /// <summary>
    ///  Copie des champs de l'enregistrement vers l'entité LigneService
    /// </summary>
    /// <param name="enr">enregistrement source</param>
    /// <param name="entite">entité LigneService que l'on souhaite remplir</param>
    private static void CopieEnrToEntite(BRIDATOEnrLigne_service enr, ref SoltaZa.Entites.Dossier.LigneService entite)
    {
      entite.Id = enr.idId;
      entite.DeclarationContratId = enr.idDc;
      entite.DateDebut = enr.dDateDebut;
      entite.DateFin = enr.dDateFin;
      entite.QuotTrav = enr.sQuotTrav;
      entite.LieuTravailId = enr.idLt;
      entite.CatClass = enr.iCatClass;
      entite.CatService = enr.sCatService;
      entite.LibEmploi = enr.sLibEmploi;
      entite.Numero = enr.sNumero;
      entite.CpNonPris = enr.rCpNonPris;
      entite.GenreNavigation = enr.sGenreNavigation;
      entite.DateFinPrev = enr.dDateFinPrev;
      entite.TpsTvlRef = enr.rTpsTvlRef;
      entite.TpsTvl = enr.rTpsTvl;
      entite.Modalite = enr.sModalite;
    }

    #endregion fonctions privées

    /// <summary>
    /// Crée un enregistrement à partir d'une entité.
    /// </summary>
    /// <param name="entite">LigneService</param>
    /// <returns>Enregistrement généré</returns>
    public BRIDATOEnrLigne_service EntiteToEnr(SoltaZa.Entites.Dossier.LigneService entite)
    {
      if (entite == null)
      {
        return null;
      }

      BRIDATOEnrLigne_service enr;

      // Id rule: below 0 means update the matching row if one exists, else create; 0 means always
      // create and refuse a duplicate; above 0 means update that exact row, which must exist.
      if (entite.Id < 0)
      {
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr == null)
        {
          enr = new BRIDATOEnrLigne_service();
          enr.idId = 0;
        }
      }
      else if (entite.Id == 0)
      {
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr != null)
        {
          // Creating with Id 0 is refused when the business index already matches a row.
          throw new Exception($"LigneService déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) LigneService avec ces valeurs");
        }

        enr = new BRIDATOEnrLigne_service();
        enr.idId = 0;
      }
      else
      {
        enr = SelectUnEnregistrementParIndex(entite, false);
        if (enr != null)
        {
          // The index matched a row with another key, so saving would make two rows share the same
          // business values.
          if (enr.idId != entite.Id)
          {
            throw new Exception($"LigneService déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) LigneService avec ces valeurs");
          }
        }
        else
        {
          // No index match: the key itself must exist, otherwise an update to a missing row is
          // refused.
          enr = SelectUnEnregistrement(entite.Id);
          if (enr == null)
          {
            throw new Exception($"LigneService inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) LigneService avec ces valeurs");
          }
        }
      }

      // on écrase ce qu'il y a en base par les nouvelles valeurs
      CopieEntiteToEnr(entite, ref enr);
      return enr;
    }

    /// <summary>
    /// Crée un enregistrement à partir d'une série d'entité.
    /// </summary>
    /// <param name="entites">Collection de LigneService</param>
    /// <returns>Collection des enregistrements générés</returns>
    public BRIDATOEnrLigne_service[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.LigneService> entites)
    {
      // Loads the full table once before the loop so the cached lookups below (enCache true) run
      // against memory, not one query per entity.
      recupAll();

      var enrs = new List<BRIDATOEnrLigne_service>();
      foreach (SoltaZa.Entites.Dossier.LigneService entite in entites)
      {
        // Null entities are skipped, so the result can be shorter than the input; there is no
        // position-by-position match with entites.
        if (entite != null)
        {
          BRIDATOEnrLigne_service enr;
          if (entite.Id < 0)
          {
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr == null)
            {
              enr = new BRIDATOEnrLigne_service();
              enr.idId = 0;
            }
          }
          else if (entite.Id == 0)
          {
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr != null)
            {
              throw new Exception($"LigneService déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) LigneService avec ces valeurs");
            }

            enr = new BRIDATOEnrLigne_service();
            enr.idId = 0;
          }
          else
          {
            enr = SelectUnEnregistrementParIndex(entite, true);
            if (enr != null)
            {
              if (enr.idId != entite.Id)
              {
                throw new Exception($"LigneService déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) LigneService avec ces valeurs");
              }
            }
            else
            {
              enr = SelectUnEnregistrement(entite.Id);
              if (enr == null)
              {
                throw new Exception($"LigneService inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) LigneService avec ces valeurs");
              }
            }
          }

          // on écrase ce qu'il y a en base par les nouvelles valeurs
          CopieEntiteToEnr(entite, ref enr);
          enrs.Add(enr);
        }
      }
      return enrs.ToArray();
    }

    /// <summary>
    /// Crée une entité à partir d'un enregistrement
    /// </summary>
    /// <param name="enr">enregistrement à transférer</param>
    /// <returns>Entité générée</returns>
    public static SoltaZa.Entites.Dossier.LigneService EnrToEntite(BRIDATOEnrLigne_service enr)
    {
      if (enr == null)
      {
        return null;
      }
      SoltaZa.Entites.Dossier.LigneService entite = new SoltaZa.Entites.Dossier.LigneService();
      CopieEnrToEntite(enr, ref entite);
      return entite;
    }
    
    /// <summary>
    /// Copie d'une série d'enregistrement en une série d'entité.
    /// </summary>
    /// <param name="enrs">Source des enregistrements</param>
    /// <returns>Table d'entité LigneService</returns>
    public static SoltaZa.Entites.Dossier.LigneService[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_service> enrs)
    {
      var entites = new List<SoltaZa.Entites.Dossier.LigneService>();
      foreach (BRIDATOEnrLigne_service enr in enrs)
      {
        SoltaZa.Entites.Dossier.LigneService entite;
        // Unlike EntiteToEnr, a null record is kept as a null entry, so the output has the same
        // length and order as the input.
        if (enr == null)
        {
          entite = null;
        }
        else
        {
          entite = new SoltaZa.Entites.Dossier.LigneService();
          CopieEnrToEntite(enr, ref entite);
        }
        entites.Add(entite);
      }
      return entites.ToArray();
    }

    #endregion

    #region fonctions de sauvegarde d'enregistrement

    /// <summary>
    /// Sauvegarde un enregistrement
    /// </summary>
    /// <param name="entite">LigneService à sauvegarder</param>
    /// <returns>Enregistrement sauvegardé</returns>
    public SoltaZa.Entites.Dossier.LigneService SauvegardeEnregistrement(SoltaZa.Entites.Dossier.LigneService entite)
    {
      if (entite == null)
      {
        // The single-entity save rejects null, while EntiteToEnr alone would return null for it.
        throw new Exception("Impossible de sauvegarder une entité nulle.");
      }
      return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
    }
    
    /// <summary>
    /// Sauvegarde d'une série d'entité
    /// </summary>
    /// <param name="entites">série d'entité à sauvegarder</param>
    /// <returns>Série des entités sauvegardées</returns>
    public SoltaZa.Entites.Dossier.LigneService[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.LigneService> entites)
    {
      BRIDATOEnrLigne_service[] enrs = EntiteToEnr(entites);
      return EnrsToEntites(SauvegardeEnregistrements(enrs));
    }

    #endregion

    #region SELECT

    /// <summary>
    /// Retourne une ligne_service correspondant à la clé primaire transmise.
    /// </summary>
    /// <param name="clePrimaire">Clé primaire de la LigneService souhaitée.</param>
    /// <returns>LigneService correspondant à la clé primaire</returns>
    public SoltaZa.Entites.Dossier.LigneService SelectUneEntite(object clePrimaire)
    {
      return EnrToEntite(SelectUnEnregistrement(clePrimaire));
    }

    /// <summary>
    /// Retourne dans une collection de BRIDATOEnrLigne_service en fonction de son key_ext_declaration_contratId
    /// </summary>
    /// <param name="declarationContratId">Identifiant externe</param>
    /// <returns>Collection de BRIDATOEnrLigne_service (Vide en cas d'échec)</returns>
    public BRIDATOEnrLigne_service[] SelectEnrsParDeclarationContratId(long declarationContratId)
    {
      //Exécution de la requête de sélection en cache
      SQLSelectEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_service), "idDc")}={declarationContratId})");
      return enregistrements;
    }

    /// <summary>
    /// Retourne dans une collection de BRIDATOEnrLigne_service en fonction de son key_ext_declaration_contratId
    /// </summary>
    /// <param name="idsLies">Identifiants externes sous forme de collection d'entier long</param>
    /// <returns>Collection de BRIDATOEnrLigne_service (Vide en cas d'échec)</returns>
    public BRIDATOEnrLigne_service[] SelectEnrsParDeclarationContratId(IEnumerable<long> idsLies)
    {
      // Empty or null list returns an empty array without a query, which also avoids building an
      // invalid "IN ()" clause.
      if (idsLies == null || idsLies.Count() == 0)
      {
        return new BRIDATOEnrLigne_service[] { };
      }

      // Builds a list with a leading comma that Substring(1) removes below; for ids 4, 9 the text
      // ",4,9" becomes "4,9".
      string idsPourRequete = "";
      foreach (long idLie in idsLies)
      {
        idsPourRequete += "," + idLie;
      }
      //Exécution de la requête de sélection en cache
      SQLSelectEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_service), "idDc")} IN ({idsPourRequete.Substring(1)}))");
      return enregistrements;
    }

    /// <summary>
    /// Retourne dans une collection d'SoltaZa.Entites.Dossier.LigneService en fonction de ses indentifiant externes.
    /// </summary>
    /// <param name="idsLies">Identifiants externes sous forme de collection d'entier long</param>
    /// <returns>Collection d'SoltaZa.Entites.Dossier.LigneService (Vide en cas d'échec)</returns>
    public SoltaZa.Entites.Dossier.LigneService[] SelectEntitesParDeclarationContratId(IEnumerable<long> idsLies)
    {
      return EnrsToEntites(SelectEnrsParDeclarationContratId(idsLies));
    }

    /// <summary>
    /// Retourne dans une collection d'SoltaZa.Entites.Dossier.LigneService en fonction de son identifiant externe.
    /// </summary>
    /// <param name="declarationContratId">Identifiant externe</param>
    /// <returns>Collection d'SoltaZa.Entites.Dossier.LigneService (Vide en cas d'échec)</returns>
    public SoltaZa.Entites.Dossier.LigneService[] SelectEntitesParDeclarationContratId(long declarationContratId)
    {
      return EnrsToEntites(SelectEnrsParDeclarationContratId(declarationContratId));
    }
    #endregion

    #region DELETE

    #region Fonctions privées

    /// <summary>
    /// Supprime les enregistrements en corrélations
    /// </summary>
    /// <param name="id">Id de la table courante sur lequel des enregistrements sont liés</param>
    private void SupprimerEnregistrementsLies(long id)
    {
      // Linked pay records go first; deleting the parent row before them would leave rows keyed to
      // a vanished period.
      TableRemunerationLiee.DeleteParLigneServiceId(id);
    }

    /// <summary>
    /// Supprime les enregistrements en corrélations
    /// </summary>
    /// <param name="ids">Ids de la table courante sur lequel des enregistrements sont liés</param>
    private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
    {
      TableRemunerationLiee.DeleteParLigneServiceId(ids);
    }
    #endregion


    /// <summary>
    /// Supprime l'enregistrement passé en paramètre
    /// </summary>
    /// <param name="enregistrement">BRIDATOEnrLigneService</param>
    /// <returns>true si la suppression s'est bien déroulée</returns>
    public override bool DeleteEnregistrement(BRIDATOEnrLigne_service enregistrement)
    {
      SupprimerEnregistrementsLies(enregistrement.idId);
      return base.DeleteEnregistrement(enregistrement);
    }
    
    /// <summary>
    /// Supprime un éregistrement dont on a passé la clé en paramètre
    /// </summary>
    /// <param name="clePrimaire">Clé primaire de l'enregistrement à supprimer</param>
    /// <returns>true. si la suppression s'est bien déroulée</returns>
    public override bool DeleteEnregistrement(object clePrimaire)
    {
      // With a long key the cascade uses it directly; any other key type is resolved to its record
      // first to get the numeric id.
      if (clePrimaire is long)
      {
        SupprimerEnregistrementsLies((long)clePrimaire);
      }
      else
      {
        BRIDATOEnrLigne_service enr = SelectUnEnregistrement(clePrimaire);
        if (enr != null)
        {
          SupprimerEnregistrementsLies(enr.idId);
        }
      }
      return base.DeleteEnregistrement(clePrimaire);
    }
    
    /// <summary>
    /// Supprime des enregistrements répondant à un Where SQL passé en paramètre
    /// </summary>
    /// <param name="condition">Where SQL sans le mot clé WHERE. Respecter la syntaxe du moteur SQL. Ne pas utiliser
    /// #, utiliser plutôt @.
    /// Ne pas mettre d'order by dans le Where.
    /// ATTENTION : les caractères qui permettent d'indiquer qu'InterBase est le moteur utilisé sont
    /// !=&lt;&gt; - " Où XX est un caractère d'espacement et YY un nom de champ. Ces caractères sont
    /// normalisés en =. Il faut donc tenir compte de ce point dans une utilisation sous ORACLE</param>
    /// <returns>true si la suppression s'est bien déroulée</returns>
    public override bool DeleteEnregistrements(string condition)
    {
      // Runs the same condition as a select first to learn which ids will be deleted, so their pay
      // records can be removed before the rows themselves.
      int nbEnr = SQLSelectEnregistrements(condition);
      if (nbEnr > 0)
      {
        // Ids come from the cache just filled by the select above, so this relies on
        // SQLSelectEnregistrements replacing the cached rows.
        this.SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
      }
      return base.DeleteEnregistrements(condition);
    }
    
    /// <summary>
    /// Supprime une série d'enregistrement
    /// </summary>
    /// <param name="enregistrements">Série d'enregistrement a supprimer</param>
    /// <returns></returns>
    public override bool DeleteEnregistrements(BRIDATOEnrLigne_service[] enregistrements)
    {
      // Nothing to delete counts as success.
      if (enregistrements == null || enregistrements.Count() == 0)
      {
        return true;
      }

      SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
      return base.DeleteEnregistrements(enregistrements);
    }
    
    /// <summary>
    /// Supprime un enregistrement à partir de son entité
    /// </summary>
    /// <param name="entite">SoltaZa.Entites.Dossier.LigneService</param>
    /// <returns>true si la suppression s'est bien déroulée</returns>
    public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.LigneService entite)
    {
      // Deletes by key only; other entity fields are ignored. The call goes through the long
      // overload, so the cascade runs through DeleteEnregistrements(string).
      return DeleteEnregistrement(entite.Id);
    }
    
    /// <summary>
    /// Supprime un enregistrement à partir de son identifiant
    /// </summary>
    /// <param name="id">Id</param>
    /// <returns>true si la suppression s'est bien déroulée</returns>
    public bool DeleteEnregistrement(long id)
    {
      return DeleteEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_service), "idId")}={id})");
    }
    
    /// <summary>
    /// Supprime des enregistrements de la table dont les valeurs du champ key_ext_declaration_contrat correspondent
    /// au paramètre
    /// </summary>
    /// <param name="declarationContratId">Clé externe de la table</param>
    /// <returns>true si la suppression s'est bien déroulée</returns>
    public bool DeleteParDeclarationContratId(long declarationContratId)
    {
      return DeleteEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_service), "idDc")}={declarationContratId})");
    }

    /// <summary>
    /// Supprime une série d'enregistrements de la table dont les valeurs du champ declaration_contrat correspondent
    /// au paramètre
    /// suppression en cascade activée
    /// </summary>
    /// <param name="idsLies">is externes de la table</param>
    /// <returns>true si la suppression s'est bien déroulée</returns>
    public bool DeleteParDeclarationContratId(IEnumerable<long> idsLies)
    {
      // Empty or null list returns true without a query, which avoids an "IN ()" clause.
      if (idsLies == null || idsLies.Count() == 0)
      {
        return true;
      }

      //Constitution de la liste des ids a supprimer
      string idsPourRequete = "";
      foreach (long idLie in idsLies)
      {
        idsPourRequete += "," + idLie;
      }

      return DeleteEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_service), "idDc")} IN ({idsPourRequete.Substring(1)}))");
    }

    #endregion

    #region GESTION de l'affichage

    /// <summary>
    /// Retourne une chaîne représentant une entité
    /// </summary>
    /// <param name="entite">Entité contenant le détail</param>
    /// <returns>Détail de l'entité voulue</returns>
    public string GetDetailsEntite(SoltaZa.Entites.Dossier.LigneService entite)
    {
      // Used in duplicate and missing-row error messages; returns an empty string, so those
      // messages carry no row details.
      return "";
    }
    
    /// <summary>
    /// Retourne une chaîne représentant un enregistrement
    /// </summary>
    /// <param name="enr">Enregistrement contenant le détail</param>
    /// <returns>Détail de l'enregistrement voulu</returns>
    public string GetDetailsEnr(BRIDATOEnrLigne_service enr)
    {
      return "";
    }
    #endregion

    #endregion
  }
}
#pragma warning restore 1591

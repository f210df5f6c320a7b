using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using CyriNix;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
/// Classe héritière pour la table ResAccess.COTISATION_ETABLISSEMENT.
/// </summary>
public class BRIDATOTableCotisation_etablissement : BRIDATOTable<BRIDATOEnrCotisation_etablissement>
{

        /// <summary>
        /// Constructeur pour connexion directe à la BDD.
        /// </summary>
/// <param name="bddcnx"></param>
public BRIDATOTableCotisation_etablissement(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        /// <summary>
        /// Constructeur pour connexion directe à la BDD.
        /// </summary>
/// <param name="bddcnx"></param>
/// <param name="barchive">Doit-on utiliser la base d'archive ?</param>
public BRIDATOTableCotisation_etablissement(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
                

        /// <summary>
        /// Renvoie le type de la table correspondante.
        /// </summary>
        /// <returns>Le type de l'BRIDATOAttributTable lié à l'BRIDATOAttributTableBdd</returns>
protected override System.Type getTypeEnregistrement() { return typeof(BRIDATOEnrCotisation_etablissement); }
/// <summary>
/// Liste ordonnée par ordre croissant sur le champs "idId" des enregistrements actuellement en mémoire.
/// Pas de requête en bdd.
/// </summary>
/// <returns></returns>
public BRIDATOEnrCotisation_etablissement[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }

        /// <summary>
        /// Sauvegarde les enregistements donnés en paramètres, ou les enregistrements valides
        /// actuellement en mémoire (ie. ceux qui ont été ajoutés pas encore enregistrés en bdd).
        /// </summary>
/// <param name="enrs">Si null ou vide, ce sont des enregistrements actuellement en mémoire</param>
/// <returns>Les enregistrements finalement sauvegardés</returns>
public virtual BRIDATOEnrCotisation_etablissement[] SauvegardeEnregistrements(BRIDATOEnrCotisation_etablissement[] enrs)
        {
            // The base result is re-sorted by idId, so callers always get saved records in
            // ascending key order.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }
    /// <summary>
    /// Récupérer tous les BRIDATOEnrCotisation_etablissement de la base.
    /// </summary>
    /// <returns></returns>
    private BRIDATOEnrCotisation_etablissement[] RecupererTous()
    {
        // Loads every row of the table into memory before returning the in-memory list.
        recupAll();
        return this.enregistrements;
    }


    /// <summary>
    /// Recupere tous les SoltaZa.Entites.Dossier.CotisationEtablissement
    /// </summary>
    /// <returns></returns>
    public SoltaZa.Entites.Dossier.CotisationEtablissement[] RecupererToutesEntites()
    {
        return EnrsToEntites(this.RecupererTous());
    }

    /// <summary>
    /// Les SoltaZa.Entites.Dossier.CotisationEtablissement liées aux enregistrements actuellement en mémoire.
    /// </summary>
    public SoltaZa.Entites.Dossier.CotisationEtablissement[] Entites { get { return EnrsToEntites(this.enregistrements); } }

    /// <summary>
    /// Copier une entité dans ce type d'enregistrement.
    /// </summary>
    /// <param name="entite"></param>
    /// <param name="enr"> out.</param>
    private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.CotisationEtablissement entite, ref BRIDATOEnrCotisation_etablissement enr, bool copiePropSaisie)
    {
        // A negative Id is never copied, so the record keeps the id it got from lookup or
        // creation.
        if (entite.Id >= 0)
        {
            enr.idId = entite.Id;
        }
        enr.bExclure = entite.Exclure;
        enr.rMontantCalc = entite.MontantCalc;
        // The saisi amount is kept only when it differs from the calculated one; equal or null
        // amounts are stored as null. For example, MontantCalc 100 and MontantSaisiEnr 100 gives
        // null, while 120 gives 120.
        if (copiePropSaisie) { enr.rMontantSaisi = (entite.MontantSaisiEnr != null && entite.MontantSaisiEnr != entite.MontantCalc ? entite.MontantSaisiEnr : null); }
        enr.idDcc = entite.DeclarationContratCaisseId;
        enr.sCode = entite.Code;
        enr.dDateDebRatt = entite.DateDebRatt;
        enr.dDateFinRatt = entite.DateFinRatt;
        enr.sIdCrmReg = entite.IdCrmReg;
    }

    /// <summary>
    /// Copier un enregistrement en entité.
    /// </summary>
    /// <param name="enr"></param>
    /// <param name="entite"> out.</param>
    private static void CopieEnrToEntite(BRIDATOEnrCotisation_etablissement enr, ref SoltaZa.Entites.Dossier.CotisationEtablissement entite)
    {
        entite.Id = enr.idId;
        entite.Exclure = enr.bExclure;
        entite.MontantCalc = enr.rMontantCalc;
        entite.MontantSaisiEnr = enr.rMontantSaisi;
        entite.DeclarationContratCaisseId = enr.idDcc;
        entite.Code = enr.sCode;
        entite.DateDebRatt = enr.dDateDebRatt;
        entite.DateFinRatt = enr.dDateFinRatt;
        entite.IdCrmReg = enr.sIdCrmReg;
    }

    /// <summary>
    /// Récupère l'BRIDATOEnrCotisation_etablissement correspondant à l'entité en cherchant d'abord dans les enregistrement en mémoire, puis éventuellement en base de données.
    /// Si pas d'enregistrement correspondant trouvé on renvoie un nouvelle BRIDATOEnrCotisation_etablissement avec Id = 0.
    /// Mets à jour l'BRIDATOEnrCotisation_etablissement avec l'entité.
    /// </summary>
    public BRIDATOEnrCotisation_etablissement EntiteToEnr(SoltaZa.Entites.Dossier.CotisationEtablissement entite, bool copiePropSaisie)
    {
        if (entite == null) { return null; }

        BRIDATOEnrCotisation_etablissement enr;
        // Negative Id means create or reuse: an existing row with the same declaration, code,
        // dates and identifier is updated, otherwise a new record is made.
        if (entite.Id < 0)
        {
            enr = this.SelectUnEnregistrementParIndex(entite, false);
            if (enr == null)
            {
                enr = new BRIDATOEnrCotisation_etablissement() {idId = 0};
            }
        }
        else if (entite.Id == 0)
        {
            enr = this.SelectUnEnregistrementParIndex(entite, false);
            if (enr != null)
            {
                throw new Exception(string.Format("{0}{1}{2}" + "Impossible de créer un(e) CotisationEtablissement avec ces valeurs", "CotisationEtablissement déjà existant(e) ", this.GetDetailsEnr(enr), Environment.NewLine));
            }
            enr = new BRIDATOEnrCotisation_etablissement() {idId = 0};
        }
        else
        {
            // Positive Id means update: the index must not point to another row, and the id must
            // exist in the database.
            enr = this.SelectUnEnregistrementParIndex(entite, false);
            if (enr != null)
            {
                if (enr.idId != entite.Id)
                {
                    throw new Exception(string.Format("{0}{1}{2}" + "Impossible de créer un(e) CotisationEtablissement avec ces valeurs", "CotisationEtablissement déjà existant(e) ", this.GetDetailsEnr(enr), Environment.NewLine));
                }
            }
            else
            {
                enr = this.SelectUnEnregistrement(entite.Id, null);
                if (enr == null)
                {
                    throw new Exception(string.Format("{0}{1}{2}" + "Impossible de créer un(e) CotisationEtablissement avec ces valeurs", "CotisationEtablissement inexistant(e) ", this.GetDetailsEntite(entite), Environment.NewLine));
                }
            }
        }

        this.CopieEntiteToEnr(entite, ref enr, copiePropSaisie);

        return enr;
    }

    /// <summary>
    /// Récupère l'BRIDATOEnrCotisation_etablissement correspondant à l'entité dans les enregistrement en mémoire.
    /// Si pas d'enregistrement correspondant trouvé on renvoie un nouvelle BRIDATOEnrCotisation_etablissement avec Id = 0.
    /// Mets à jour l'BRIDATOEnrCotisation_etablissement avec l'entité.
    /// </summary>
    public BRIDATOEnrCotisation_etablissement[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.CotisationEtablissement> entites, bool copiePropSaisie)
    {
        // Loads the whole table once so that each index lookup in the loop below reads from memory
        // instead of running a query per entity.
        this.recupAll();
        List<BRIDATOEnrCotisation_etablissement> enrs = new List<BRIDATOEnrCotisation_etablissement>();
        foreach (var entite in entites)
        {
            // Null entities are skipped, so the result can be shorter than the input.
            if (entite == null) { continue; }

            BRIDATOEnrCotisation_etablissement enr;
            if (entite.Id < 0)
            {
                // Lookups read only the in-memory list loaded above. Two new entities with the
                // same index in one batch are not detected, because the first one is not yet in
                // that list.
                enr = this.SelectUnEnregistrementParIndex(entite, true);
                if (enr == null)
                {
                    enr = new BRIDATOEnrCotisation_etablissement() {idId = 0};
                }
            }
            else if (entite.Id == 0)
            {
                enr = this.SelectUnEnregistrementParIndex(entite, true);
                if (enr != null)
                {
                    throw new Exception(string.Format("{0}{1}{2}" + "Impossible de créer un(e) CotisationEtablissement avec ces valeurs", "CotisationEtablissement déjà existant(e) ", this.GetDetailsEnr(enr), Environment.NewLine));
                }
                enr = new BRIDATOEnrCotisation_etablissement() {idId = 0};
            }
            else
            {
                enr = this.SelectUnEnregistrementParIndex(entite, true);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception(string.Format("{0}{1}{2}" + "Impossible de créer un(e) CotisationEtablissement avec ces valeurs", "CotisationEtablissement déjà existant(e) ", this.GetDetailsEnr(enr), Environment.NewLine));
                    }
                }
                else
                {
                    // Fallback by primary key when the index finds nothing, so an entity whose
                    // code or dates changed is still matched to its row.
                    enr = this.SelectUnEnregistrement(entite.Id, null);
                    if (enr == null)
                    {
                        throw new Exception(string.Format("{0}{1}{2}" + "Impossible de créer un(e) CotisationEtablissement avec ces valeurs", "CotisationEtablissement inexistant(e) ", this.GetDetailsEntite(entite), Environment.NewLine));
                    }
                }
            }

            this.CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
            enrs.Add(enr);
        }
        return enrs.ToArray();
    }

    /// <summary>
    /// Crée une SoltaZa.Entites.Dossier.CotisationEtablissement à partir d'un BRIDATOEnrCotisation_etablissement.
    /// </summary>
    /// <param name="enr"></param>
    public static SoltaZa.Entites.Dossier.CotisationEtablissement EnrToEntite(BRIDATOEnrCotisation_etablissement enr)
    {
        // A null record gives a null entity instead of throwing.
        if (enr == null) { return null; }

        SoltaZa.Entites.Dossier.CotisationEtablissement entite = new SoltaZa.Entites.Dossier.CotisationEtablissement();
        
        CopieEnrToEntite(enr, ref entite);

        return entite;
    }

    /// <summary>
    /// Crée une liste d'SoltaZa.Entites.Dossier.CotisationEtablissement à partir d'BRIDATOEnrCotisation_etablissement.
    /// Les CotisationEtablissement ne préexistent pas et sont crées à partir des BRIDATOEnrCotisation_etablissement donnés.
    /// </summary>
    /// <param name="enrs"></param>
    public static SoltaZa.Entites.Dossier.CotisationEtablissement[] EnrsToEntites(IEnumerable<BRIDATOEnrCotisation_etablissement> enrs)
    {
        List<SoltaZa.Entites.Dossier.CotisationEtablissement> entites = new List<SoltaZa.Entites.Dossier.CotisationEtablissement>();
        
        foreach (var enr in enrs)
        {
            // Null records stay null in the result, so output positions match input positions one
            // to one.
            SoltaZa.Entites.Dossier.CotisationEtablissement entite =
                enr == null
                ? null
                : new SoltaZa.Entites.Dossier.CotisationEtablissement();
            if (entite != null) { CopieEnrToEntite(enr, ref entite); }
            entites.Add(entite);
        }

        return entites.ToArray();
    }

    /// <summary>
    /// Sauvegarder un SoltaZa.Entites.Dossier.CotisationEtablissement en base de données.
    /// </summary>
    /// <param name="entite"></param>
    public SoltaZa.Entites.Dossier.CotisationEtablissement SauvegardeEnregistrement(SoltaZa.Entites.Dossier.CotisationEtablissement entite, bool copiePropSaisie)
    {
        // Checked here because EntiteToEnr would return null, and saving a null record would fail
        // further on.
        if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
        return EnrToEntite(this.SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
    }

    /// <summary>
    /// Sauvegarder des SoltaZa.Entites.Dossier.CotisationEtablissement en base de données.
    /// </summary>
    /// <param name="entites"></param>
    public SoltaZa.Entites.Dossier.CotisationEtablissement[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.CotisationEtablissement> entites, bool copiePropSaisie)
    {
        BRIDATOEnrCotisation_etablissement[] enrs = EntiteToEnr(entites, copiePropSaisie);
        return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
    }

    /// <summary>
    /// Récupère l'SoltaZa.Entites.Dossier.CotisationEtablissement qui a pour clé primaire clePrimaire.
    /// </summary>
    /// <param name="clePrimaire"></param>
    /// <returns>L'SoltaZa.Entites.Dossier.CotisationEtablissement qui a pour clé primaire clePrimaire ou null</returns>
    public SoltaZa.Entites.Dossier.CotisationEtablissement SelectUneEntite(object clePrimaire)
    {
        return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
    }

    /// <summary>
    /// Retourne les BRIDATOEnrCotisation_etablissement correspondants à declarationContratCaisseId
    /// Maintient à jour la liste des énregistements en mémoire
    /// </summary>
    /// <param name="declarationContratCaisseId"></param>
    public BRIDATOEnrCotisation_etablissement[] SelectEnrsParDeclarationContratCaisseId(long declarationContratCaisseId)
    {
        base.SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("idDcc"), declarationContratCaisseId), "", "");
        return this.enregistrements;
    }

    /// <summary>
    /// Retourne les BRIDATOEnrCotisation_etablissement correspondants aux declarationContratCaisseId donnés
    /// Maintient à jour la liste des énregistements en mémoire
    /// </summary>
    /// <param name="idsLies"></param>
    public BRIDATOEnrCotisation_etablissement[] SelectEnrsParDeclarationContratCaisseId(IEnumerable<long> idsLies)
    {
        // An empty list returns an empty array without a query; otherwise "IN ()" would be invalid
        // SQL.
        if (idsLies == null || idsLies.Count() == 0)
        { return new BRIDATOEnrCotisation_etablissement[] {}; }

        string condIdsLies = "";
        // Builds ",1,2,3"; the leading comma is removed by Substring(1) below, giving "1,2,3".
        foreach (var idLie in idsLies) { condIdsLies += "," + idLie.ToString(); }
        
        base.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("idDcc"), condIdsLies.Substring(1)), "", "");
        return this.enregistrements;
    }

    /// <summary>
    /// Retourne les SoltaZa.Entites.Dossier.CotisationEtablissement correspondants aux declarationContratCaisseId donnés
    /// </summary>
    /// <param name="idsLies"></param>
    /// <returns></returns>
    public SoltaZa.Entites.Dossier.CotisationEtablissement[] SelectEntitesParDeclarationContratCaisseId(IEnumerable<long> idsLies)
    {
        return SoltaZa.Contexte.Dossier.BRIDATOTableCotisation_etablissement.EnrsToEntites(this.SelectEnrsParDeclarationContratCaisseId(idsLies));
    }

    /// <summary>
    /// Retourne les SoltaZa.Entites.Dossier.CotisationEtablissement correspondants à declarationContratCaisseId
    /// </summary>
    /// <param name="declarationContratCaisseId"></param>
    public SoltaZa.Entites.Dossier.CotisationEtablissement[] SelectEntitesParDeclarationContratCaisseId(long declarationContratCaisseId)
    {
        return SoltaZa.Contexte.Dossier.BRIDATOTableCotisation_etablissement.EnrsToEntites(this.SelectEnrsParDeclarationContratCaisseId(declarationContratCaisseId));
    }

    /// <summary>
    /// Retourne le premier enregistrement de l'index en fonction des paramètres donnés. Maintient à jour la liste des énregistements en mémoire.
    /// </summary>
    /// <param name="declarationContratCaisseId"></param>
    /// <param name="code"></param>
    /// <param name="dateDebRatt"></param>
    /// <param name="dateFinRatt"></param>
    /// <param name="idCrmReg"></param>
    public BRIDATOEnrCotisation_etablissement SelectUnEnregistrement(long declarationContratCaisseId, string code, string dateDebRatt, string dateFinRatt, string idCrmReg)
    {
        // String values are quoted with double quotes and escaped by doubling them. A null
        // argument is inserted as an empty string by string.Format.
        base.SQLSelectEnregistrements(string.Format("({0}={1}) AND ({2}=\"{3}\") AND ({4}=\"{5}\") AND ({6}=\"{7}\") AND ({8}=\"{9}\")", typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("idDcc"), declarationContratCaisseId, typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("sCode"), EchappeChaine(code), typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("dDateDebRatt"), EchappeChaine(dateDebRatt), typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("dDateFinRatt"), EchappeChaine(dateFinRatt), typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("sIdCrmReg"), EchappeChaine(idCrmReg)), "", "");
        // The index is expected to be unique, so more than one matching row is treated as an error
        // rather than picking one.
        if (this.enregistrements.Count() > 1) { throw new Exception("plusieurs CotisationEtablissement trouvé(e)s."); }
        return this.enregistrements.FirstOrDefault();
    }

    /// <summary>
    /// Double les guillemets d'une valeur insérée dans une chaîne de requête.
    /// </summary>
    private static string EchappeChaine(string valeur)
    {
        // Doubling quotes keeps a value such as a"b inside its quoted literal: it becomes a""b.
        return valeur == null ? null : valeur.Replace("\"", "\"\"");
    }

    /// <summary>
    /// Récupère l'SoltaZa.Entites.Dossier.CotisationEtablissement correspondant à l'index constitué des paramètres donnés.
    /// </summary>
    /// <param name="declarationContratCaisseId"></param>
    /// <param name="code"></param>
    /// <param name="dateDebRatt"></param>
    /// <param name="dateFinRatt"></param>
    /// <param name="idCrmReg"></param>
    /// <returns>L'SoltaZa.Entites.Dossier.CotisationEtablissement correspondant à l'index constitué des paramètres donnés ou null</returns>
    public SoltaZa.Entites.Dossier.CotisationEtablissement SelectUneEntite(long declarationContratCaisseId, string code, string dateDebRatt, string dateFinRatt, string idCrmReg)
    {
        return EnrToEntite(this.SelectUnEnregistrement(declarationContratCaisseId, code, dateDebRatt, dateFinRatt, idCrmReg));
    }

    /// <summary>
    /// Retourne le premier enregistrement de l'index en fonction de l'entité donnée en paramètre.
    /// </summary>
    private BRIDATOEnrCotisation_etablissement SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.CotisationEtablissement entite, bool enCache)
    {
        // Without cache a query is run, which also replaces the in-memory list; with cache only
        // the records already loaded are searched.
        if (!enCache)
        {
            return this.SelectUnEnregistrement(entite.DeclarationContratCaisseId, entite.Code, entite.DateDebRatt, entite.DateFinRatt, entite.IdCrmReg);
        }
        return this.enregistrements.FirstOrDefault(enr => entite.DeclarationContratCaisseId == enr.idDcc && (entite.Code ?? "") == enr.sCode && (entite.DateDebRatt ?? "") == enr.dDateDebRatt && (entite.DateFinRatt ?? "") == enr.dDateFinRatt && (entite.IdCrmReg ?? "") == enr.sIdCrmReg);
    }

    /// <summary>
    /// Supprime l'BRIDATOEnrCotisation_etablissement donné en base de donnés et des énregistrements actuellement en mémoire.
    /// </summary>
    public override bool DeleteEnregistrement(BRIDATOEnrCotisation_etablissement enregistrement)
    {
        return base.DeleteEnregistrement(enregistrement);
    }

        /// <summary>
        /// Supprime l'BRIDATOEnrCotisation_etablissement qui a pour clé primaire clePrimaire en base de données et de la liste des enregistrements en mémoire.
        /// </summary>
public override bool DeleteEnregistrement(object clePrimaire)
{
    // A key that is not a long is first loaded through a select before the base delete is called.
    if (!(clePrimaire is long)) { this.SelectUnEnregistrement(clePrimaire); }
    return base.DeleteEnregistrement(clePrimaire);
}

        /// <summary>
        /// Supprimer en base de données et des énregistements en mémoire les
        /// enregistements correspondant à la condition donnée.
        /// </summary>
public override bool DeleteEnregistrements(string condition)
{
    // Loads the matching rows first so they are removed from the in-memory list as well as from
    // the database.
    base.SQLSelectEnregistrements(condition, "", "");
    return base.DeleteEnregistrements(condition);
}

        /// <summary>
        /// Supprime les BRIDATOEnrCotisation_etablissement sur la BDD et les enregistrements mémoire.
        /// </summary>
public override bool DeleteEnregistrements(BRIDATOEnrCotisation_etablissement[] enregistrements)
{
    // Null or empty input is a success without calling the base delete.
    if (enregistrements == null || enregistrements.Count() == 0) { return true; }
    return base.DeleteEnregistrements(enregistrements);
}

    /// <summary>
    /// Supprime l'enregistrement correspondant et l'enregistrement en mémoire.
    /// </summary>
    /// <param name="entite"></param>
    public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.CotisationEtablissement entite) { return this.DeleteEnregistrement(entite.Id); }

    /// <summary>
    /// Supprime l'enregistrement avec l'id donné en paramètre ainsi que l'enregistrement en mémoire.
    /// </summary>
    public bool DeleteEnregistrement(long id)
    {
        return this.DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("idId"), id));
    }

    /// <summary>
    /// Supprime les enregistrements dont l'idDcc est donné et les enregistrements en mémoire.
    /// </summary>
    /// <param name="declarationContratCaisseId"></param>
    public bool DeleteParDeclarationContratCaisseId(long declarationContratCaisseId)
    {
        return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("idDcc"), declarationContratCaisseId));
    }

    /// <summary>
    /// Supprime les enregistrements de la liste donnée et les enregistrements en mémoire.
    /// </summary>
    /// <param name="idsLies"></param>
    public bool DeleteParDeclarationContratCaisseId(IEnumerable<long> idsLies)
    {
        // An empty list returns true without a query, so "IN ()" is never sent to the database.
        if (idsLies == null || idsLies.Count() == 0)
        { return true; }

        string condIdsLies = "";
        foreach (var idLie in idsLies) { condIdsLies += "," + idLie.ToString(); }

        return this.DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrCotisation_etablissement).ChampPourRequete("idDcc"), condIdsLies.Substring(1)));
    }

    /// <summary>
    /// Retour les caractéristiques sous la forme d'un string.
    /// </summary>
    /// <returns></returns>
    public string GetDetailsEntite(SoltaZa.Entites.Dossier.CotisationEtablissement entite)
    {
        // Dates are read in AAAAMMJJ format and shown as dd/MM/yyyy; for example 20240131 becomes
        // 31/01/2024.
        return string.Format("{0}- Code : {1}{0}- Date de début {2}{0}- Date de fin {3}", 
                            Environment.NewLine, entite.Code, BRIDATODate.DateChaineVersDateTime(entite.DateDebRatt, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy"), BRIDATODate.DateChaineVersDateTime(entite.DateFinRatt, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy"));
    }

    /// <summary>
    /// Same layout as GetDetailsEntite, used in duplicate error messages to describe the existing
    /// row.
    /// </summary>
    public string GetDetailsEnr(BRIDATOEnrCotisation_etablissement enr)
    {
        return string.Format("{0}- Code : {1}{0}- Date de début {2}{0}- Date de fin {3}",
                            Environment.NewLine, enr.sCode, BRIDATODate.DateChaineVersDateTime(enr.dDateDebRatt, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy"), BRIDATODate.DateChaineVersDateTime(enr.dDateFinRatt, BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy"));
    }
}
}

/*
 * Loads, looks up, saves and deletes ASSUJETTISSEMENT_FISCAL records, and converts them to and
 * from AssujettissementFiscal entities. When an entity is saved, EntiteToEnr first picks the
 * record it belongs to: by its Id, or by its (Code, DsnId) pair through
 * SelectUnEnregistrementParIndex. CopieEntiteToEnr then fills that record, the base class saves
 * it, and EnrToEntite converts the result back. The SQL select helpers leave their rows in
 * enregistrements, and each caller reads the rows from there, which this class always returns
 * sorted by idId. Deletes by condition or by id select the matching rows before handing the
 * condition to the base delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;


//
// Table : ASSUJETTISSEMENT_FISCAL
// Date de génération : 03/12/2022 17:58:42
//
namespace SoltaZa.Contexte.Dossier
{
public class BRIDATOTableAssujettissement_fiscal : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrAssujettissement_fiscal>
{
    /// <summary>
    /// A call with only a connection binds to this overload, so it reads from the non-archive
    /// table, the same as passing false to the other overload.
    /// </summary>
    public BRIDATOTableAssujettissement_fiscal(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
    {
    }

    public BRIDATOTableAssujettissement_fiscal(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
    {
    }

    protected override Type getTypeEnregistrement()
    {
        return typeof(BRIDATOEnrAssujettissement_fiscal);
    }

    /// <summary>
    /// Builds a new array sorted by ascending idId on each read, so the order never depends on the
    /// order in which rows were loaded.
    /// </summary>
    public new BRIDATOEnrAssujettissement_fiscal[] enregistrements
    {
        get
        {
            return base.enregistrements.OrderBy<BRIDATOEnrAssujettissement_fiscal, long>((BRIDATOEnrAssujettissement_fiscal enr) => { return enr.idId; }).ToArray<BRIDATOEnrAssujettissement_fiscal>();
        }
    }

    /// <summary>
    /// Saves through the base class, then sorts what it returns by idId, the same order as
    /// enregistrements.
    /// </summary>
    public new virtual BRIDATOEnrAssujettissement_fiscal[] SauvegardeEnregistrements(BRIDATOEnrAssujettissement_fiscal[] enrs)
    {
        return base.SauvegardeEnregistrements(enrs).OrderBy<BRIDATOEnrAssujettissement_fiscal, long>((BRIDATOEnrAssujettissement_fiscal enr) => { return enr.idId; }).ToArray<BRIDATOEnrAssujettissement_fiscal>();
    }

    #region Requêtes spécifiques
    /// <summary>
    /// Loads every row with recupAll, then returns them as a sorted copy.
    /// </summary>
    private BRIDATOEnrAssujettissement_fiscal[] RecupererTous()
    {
        this.recupAll();
        return enregistrements;
    }

    public SoltaZa.Entites.Dossier.AssujettissementFiscal[] RecupererToutesEntites()
    {
        return EnrsToEntites(RecupererTous());
    }

    /// <summary>
    /// Converts only the rows already loaded and does not query the database.
    /// </summary>
    public SoltaZa.Entites.Dossier.AssujettissementFiscal[] Entites
    {
        get { return EnrsToEntites(this.enregistrements); }
    }

    /// <summary>
    /// Copies the entity's values onto an existing or new record. The record's setters then log
    /// each field that actually changes.
    /// </summary>
    void CopieEntiteToEnr(SoltaZa.Entites.Dossier.AssujettissementFiscal entite, ref BRIDATOEnrAssujettissement_fiscal enr, bool copiePropSaisie)
    {
        // A negative Id is not copied, so the record keeps the id it was matched with, or 0 for a
        // new record.
        if (entite.Id >= 0)
        {
            enr.idId = entite.Id;
        }
        enr.rMontantCalc = entite.MontantCalc;
        if (copiePropSaisie)
        {
            // Runs only when copiePropSaisie is true. With a calculated amount of 100, an entered
            // amount of 100 is stored as null and 120 is stored as 120.
            enr.rMontantSaisi = entite.MontantSaisiEnr != entite.MontantCalc ? entite.MontantSaisiEnr : null;
        }
        enr.bExclure = entite.Exclure;
        enr.iMillesime = entite.Millesime;
        enr.sMotifNonAssuj = entite.MotifNonAssuj;
        enr.sCode = entite.Code;
        enr.idDsn = entite.DsnId;
    }

    /// <summary>
    /// Copies all eight values back without any rule, so a null rMontantSaisi reaches
    /// MontantSaisiEnr as null.
    /// </summary>
    static void CopieEnrToEntite(BRIDATOEnrAssujettissement_fiscal enr, ref SoltaZa.Entites.Dossier.AssujettissementFiscal entite)
    {
        entite.Id = enr.idId;
        entite.MontantCalc = enr.rMontantCalc;
        entite.MontantSaisiEnr = enr.rMontantSaisi;
        entite.Exclure = enr.bExclure;
        entite.Millesime = enr.iMillesime;
        entite.MotifNonAssuj = enr.sMotifNonAssuj;
        entite.Code = enr.sCode;
        entite.DsnId = enr.idDsn;
    }

    /// <summary>
    /// Picks a record by the sign of entite.Id. A negative Id reuses the row with the same (Code,
    /// DsnId), or else a new record. Zero must not match an existing row. A positive Id must agree
    /// with any index match, or else exist by primary key. Every lookup queries the database.
    /// </summary>
    public BRIDATOEnrAssujettissement_fiscal EntiteToEnr(SoltaZa.Entites.Dossier.AssujettissementFiscal entite, bool copiePropSaisie)
    {
        // Returns null for a null entity, whereas SauvegardeEnregistrement throws instead.
        if (entite == null) return null;

        BRIDATOEnrAssujettissement_fiscal enr;
        if (entite.Id < 0)
        {
            enr = SelectUnEnregistrementParIndex(entite, false);
            if (enr == null)
            {
                enr = new BRIDATOEnrAssujettissement_fiscal() { idId = 0 };
            }
        }
        else if (entite.Id == 0)
        {
            // Zero always means a creation, so a row already holding this Code and DsnId is an
            // error rather than a match.
            enr = SelectUnEnregistrementParIndex(entite, false);
            if (enr != null)
            {
                throw new Exception($"AssujettissementFiscal déjà existant(e) {this.GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) AssujettissementFiscal avec ces valeurs");
            }
            else
            {
                enr = new BRIDATOEnrAssujettissement_fiscal() { idId = 0 };
            }
        }
        else
        {
            enr = SelectUnEnregistrementParIndex(entite, false);
            if (enr != null)
            {
                // The pair belongs to a different row, so saving would create a duplicate (Code,
                // DsnId).
                if (enr.idId != entite.Id)
                {
                    throw new Exception($"AssujettissementFiscal déjà existant(e) {this.GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) AssujettissementFiscal avec ces valeurs");
                }
            }
            else
            {
                // No row holds the pair, which means the code or DsnId is changing, so the record
                // is loaded by its id.
                enr = SelectUnEnregistrement(entite.Id);
                if (enr == null)
                {
                    throw new Exception($"AssujettissementFiscal inexistant(e) {this.GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) AssujettissementFiscal avec ces valeurs");
                }
            }
        }
        CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
        return enr;
    }

    /// <summary>
    /// Same rules as the single-entity overload, but it loads the table once with recupAll and then
    /// matches in memory. Null entities are skipped, so the output can be shorter than the input.
    /// </summary>
    public BRIDATOEnrAssujettissement_fiscal[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.AssujettissementFiscal> entites, bool copiePropSaisie)
    {
        recupAll();
        List<BRIDATOEnrAssujettissement_fiscal> enrsSortie = new List<BRIDATOEnrAssujettissement_fiscal>();
        foreach (SoltaZa.Entites.Dossier.AssujettissementFiscal entite in entites)
        {
            if (entite == null) continue;

            BRIDATOEnrAssujettissement_fiscal enr;
            if (entite.Id < 0)
            {
                // The cached match cannot see records built earlier in this loop, so two new
                // entities with the same pair both pass.
                enr = SelectUnEnregistrementParIndex(entite, true);
                if (enr == null)
                {
                    enr = new BRIDATOEnrAssujettissement_fiscal() { idId = 0 };
                }
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, true);
                if (enr != null)
                {
                    throw new Exception($"AssujettissementFiscal déjà existant(e) {this.GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) AssujettissementFiscal avec ces valeurs");
                }
                else
                {
                    enr = new BRIDATOEnrAssujettissement_fiscal() { idId = 0 };
                }
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, true);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception($"AssujettissementFiscal déjà existant(e) {this.GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) AssujettissementFiscal avec ces valeurs");
                    }
                }
                else
                {
                    // This lookup reads the cached rows by id, so later iterations keep using the
                    // same cache.
                    enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                    if (enr == null)
                    {
                        throw new Exception($"AssujettissementFiscal inexistant(e) {this.GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) AssujettissementFiscal avec ces valeurs");
                    }
                }
            }
            CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
            enrsSortie.Add(enr);
        }
        return enrsSortie.ToArray();
    }

    /// <summary>
    /// Returns null for null, or else a new entity filled from the record.
    /// </summary>
    public static SoltaZa.Entites.Dossier.AssujettissementFiscal EnrToEntite(BRIDATOEnrAssujettissement_fiscal enr)
    {
        if (enr == null) return null;

        SoltaZa.Entites.Dossier.AssujettissementFiscal entite = new SoltaZa.Entites.Dossier.AssujettissementFiscal();
        CopieEnrToEntite(enr, ref entite);

        return entite;
    }

    public static SoltaZa.Entites.Dossier.AssujettissementFiscal[] EnrsToEntites(IEnumerable<BRIDATOEnrAssujettissement_fiscal> enrs)
    {
        List<SoltaZa.Entites.Dossier.AssujettissementFiscal> entites = new List<SoltaZa.Entites.Dossier.AssujettissementFiscal>();
        foreach (BRIDATOEnrAssujettissement_fiscal enr in enrs)
        {
            // A null record gives a null entry at the same position, so the output always has as
            // many entries as the input.
            SoltaZa.Entites.Dossier.AssujettissementFiscal entite = enr == null ? null : new SoltaZa.Entites.Dossier.AssujettissementFiscal();
            if (enr != null)
            {
                CopieEnrToEntite(enr, ref entite);
            }
            entites.Add(entite);
        }

        return entites.ToArray();
    }

    /// <summary>
    /// Converts, saves and converts back, so the returned entity carries the values the base save
    /// left in the record.
    /// </summary>
    public SoltaZa.Entites.Dossier.AssujettissementFiscal SauvegardeEnregistrement(SoltaZa.Entites.Dossier.AssujettissementFiscal entite, bool copiePropSaisie)
    {
        if (entite == null)
        {
            throw new Exception("Impossible de sauvegarder une entité nulle.");
        }
        return EnrToEntite(SauvegardeEnregistrement(this.EntiteToEnr(entite, copiePropSaisie)));
    }

    /// <summary>
    /// The result follows idId order, not the order of the input entities.
    /// </summary>
    public SoltaZa.Entites.Dossier.AssujettissementFiscal[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.AssujettissementFiscal> entites, bool copiePropSaisie)
    {
        BRIDATOEnrAssujettissement_fiscal[] enrs = this.EntiteToEnr(entites, copiePropSaisie);
        return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
    }

    public new SoltaZa.Entites.Dossier.AssujettissementFiscal SelectUneEntite(object clePrimaire)
    {
        return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
    }

    /// <summary>
    /// Filters on the column mapped to idDsn, then returns the rows the query left in
    /// enregistrements.
    /// </summary>
    public BRIDATOEnrAssujettissement_fiscal[] SelectEnrsParDsnId(long dsnId)
    {
        this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAssujettissement_fiscal), nameof(BRIDATOEnrAssujettissement_fiscal.idDsn))}={dsnId})", "", "");
        return enregistrements;
    }

    public BRIDATOEnrAssujettissement_fiscal[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
    {
        // A null or empty list returns an empty array and runs no query.
        if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrAssujettissement_fiscal[0];

        string ids = "";
        foreach (long id in idsLies)
        {
            // Each id gets a leading comma, and Substring(1) drops the first one, so ids {5, 9}
            // give ",5,9" and then "IN (5,9)".
            ids += "," + id.ToString();
        }

        this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAssujettissement_fiscal), nameof(BRIDATOEnrAssujettissement_fiscal.idDsn))} IN ({ids.Substring(1)}))", "", "");
        return enregistrements;
    }

    public new SoltaZa.Entites.Dossier.AssujettissementFiscal[] SelectEntitesParDsnId(IEnumerable<long> idsLies)
    {
        return EnrsToEntites(SelectEnrsParDsnId(idsLies));
    }

    public new SoltaZa.Entites.Dossier.AssujettissementFiscal[] SelectEntitesParDsnId(long dsnId)
    {
        return EnrsToEntites(SelectEnrsParDsnId(dsnId));
    }

    public BRIDATOEnrAssujettissement_fiscal SelectUnEnregistrement(string code, long dsnId)
    {
        // Doubles each double quote so that the code stays inside the quoted literal: a"b becomes
        // a""b.
        string codeEchappe = code?.Replace("\"", "\"\"");
        this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAssujettissement_fiscal), nameof(BRIDATOEnrAssujettissement_fiscal.sCode))}=\"{codeEchappe}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAssujettissement_fiscal), nameof(BRIDATOEnrAssujettissement_fiscal.idDsn))}={dsnId})", "", "");
        // More than one row for a pair throws, and no row at all returns null.
        if (enregistrements.Count() > 1)
        {
            throw new Exception("plusieurs AssujettissementFiscal trouvé(e)s.");
        }
        return enregistrements.FirstOrDefault();
    }

    public SoltaZa.Entites.Dossier.AssujettissementFiscal SelectUneEntite(string code, long dsnId)
    {
        return EnrToEntite(this.SelectUnEnregistrement(code, dsnId));
    }

    /// <summary>
    /// With enCache false this queries the database; with true it searches the loaded rows.
    /// </summary>
    private BRIDATOEnrAssujettissement_fiscal SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.AssujettissementFiscal entite, bool enCache)
    {
        if (!enCache)
        {
            return SelectUnEnregistrement(entite.Code, entite.DsnId);
        }
        else
        {
            // Treats a null Code as "", which matches how the sCode setter stores null.
            return enregistrements.FirstOrDefault(enr => (entite.Code ?? "") == enr.sCode && entite.DsnId == enr.idDsn);
        }
    }

    #endregion

    #region suppression
    // Fonction de suppression limitée à la clé primaire.
    // Pour utiliser cette fonction il est préférable de lire l'enregistrement auparavant
    public override bool DeleteEnregistrement(BRIDATOEnrAssujettissement_fiscal enregistrement)
    {
        return base.DeleteEnregistrement(enregistrement);
    }

    // Fonction de suppression limitée à la clé primaire.
    // Pour utiliser cette fonction il est préférable de lire l'enregistrement auparavant
    public override bool DeleteEnregistrement(object clePrimaire)
    {
        // A key that is not a long is used to select its record before the base delete.
        if (!(clePrimaire is long))
        {
            SelectUnEnregistrement(clePrimaire);
        }
        return base.DeleteEnregistrement( clePrimaire);
    }

    public override bool DeleteEnregistrements(string condition)
    {
        // Loads the rows that match the condition before the base delete runs with that same
        // condition.
        this.SQLSelectEnregistrements(condition, "", "");
        return base.DeleteEnregistrements(condition);
    }

    public override bool DeleteEnregistrements(BRIDATOEnrAssujettissement_fiscal[] enregistrements)
    {
        // pas de délétion nécessaire
        if (enregistrements == null || enregistrements.Count() == 0) return true;

        return base.DeleteEnregistrements(enregistrements);
    }

    public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.AssujettissementFiscal entite)
    {
        // entite.Id is a long, so this binds to the long overload below and deletes through the id
        // condition.
        return DeleteEnregistrement(entite.Id);
    }

    public bool DeleteEnregistrement(long id)
    {
        // Goes through the condition overload, so the matching row is selected before the base
        // delete.
        return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAssujettissement_fiscal), nameof(BRIDATOEnrAssujettissement_fiscal.idId))}={id})");
    }

    public bool DeleteParDsnId(long dsnId)
    {
        return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAssujettissement_fiscal), nameof(BRIDATOEnrAssujettissement_fiscal.idDsn))}={dsnId})");
    }

    public bool DeleteParDsnId(IEnumerable<long> idsLies)
    {
        // A null or empty list counts as a successful delete with nothing to remove.
        if (idsLies == null || idsLies.Count() == 0) return true;

        string ids = "";
        foreach (long id in idsLies)
        {
            // Builds the list the same way as SelectEnrsParDsnId, with the leading comma dropped
            // by Substring(1).
            ids += "," + id.ToString();
        }

        return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAssujettissement_fiscal), nameof(BRIDATOEnrAssujettissement_fiscal.idDsn))} IN ({ids.Substring(1)}))");
    }

    /// <summary>
    /// Gives the detail text used in the "does not exist" error, as a new line followed by "- Code
    /// : " and the code.
    /// </summary>
    public new string GetDetailsEntite(SoltaZa.Entites.Dossier.AssujettissementFiscal entite)
    {
        return
$@"{Environment.NewLine}- Code : {entite.Code}";
    }

    /// <summary>
    /// Gives the detail text used in the "already exists" errors, taken from the conflicting
    /// record's sCode.
    /// </summary>
    public string GetDetailsEnr(BRIDATOEnrAssujettissement_fiscal enr)
    {
        return
$@"{Environment.NewLine}- Code : {enr.sCode}";
    }
    #endregion
}
}

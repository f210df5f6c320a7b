/*
 * Manages the ETABLISSEMENT records and converts them to and from Etablissement entities, using
 * Code as the business key that identifies an entity. Saving maps each entity to a record by Id
 * and Code, refusing duplicate codes, and then hands the record to the base table. Deleting first
 * removes dependent rows from six linked tables by establishment id, then deletes the records
 * themselves. The linked tables are created lazily and rebuilt whenever the base connection cnx
 * has changed. Record lists exposed here are re-sorted by idId.
 */
using System;
using System.Collections.Generic;
using BRIDATO.SQL;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableEtablissement : BRIDATOTable<BRIDATOEnrEtablissement>
    {
        /// <summary>
        /// Cached linked tables, each reached only through its property below so that it is bound
        /// to the current connection.
        /// </summary>
        BRIDATOTableEtablissement_periode tableEtablissementPeriodeLiee;
        BRIDATOTableEtablissement_adresse tableEtablissementAdresseLiee;
        BRIDATOTableDsn tableDsnLiee;
        BRIDATOTableParametrage_ops tableParamOps;
        BRIDATOTableContrat tableContrat;
        BRIDATOTableEtablissement_millesime tableEtablissementMillesime;

        /// <summary>
        /// A one-argument call binds to this constructor rather than the next, because C# prefers
        /// the overload that needs no default argument.
        /// </summary>
        public BRIDATOTableEtablissement(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        public BRIDATOTableEtablissement(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEtablissement);
        }

        BRIDATOTableEtablissement_periode TableEtablissementPeriodeLiee
        {
            get
            {
                // A cached table is replaced when the connection has changed since it was created,
                // so linked deletes run on the same connection as this table.
                if (tableEtablissementPeriodeLiee == null || tableEtablissementPeriodeLiee.getCnx() != cnx)
                {
                    tableEtablissementPeriodeLiee = new BRIDATOTableEtablissement_periode(cnx);
                }
                return tableEtablissementPeriodeLiee;
            }
        }

        BRIDATOTableEtablissement_adresse TableEtablissementAdresseLiee
        {
            get
            {
                if (tableEtablissementAdresseLiee == null || tableEtablissementAdresseLiee.getCnx() != cnx)
                {
                    tableEtablissementAdresseLiee = new BRIDATOTableEtablissement_adresse(cnx);
                }
                return tableEtablissementAdresseLiee;
            }
        }

        BRIDATOTableDsn TableDsnLiee
        {
            get
            {
                if (tableDsnLiee == null || tableDsnLiee.getCnx() != cnx)
                {
                    tableDsnLiee = new BRIDATOTableDsn(cnx);
                }
                return tableDsnLiee;
            }
        }

        BRIDATOTableParametrage_ops TableParamOps
        {
            get
            {
                if (tableParamOps == null || tableParamOps.getCnx() != cnx)
                {
                    tableParamOps = new BRIDATOTableParametrage_ops(cnx);
                }
                return tableParamOps;
            }
        }

        BRIDATOTableContrat TableContrat
        {
            get
            {
                if (tableContrat == null || tableContrat.getCnx() != cnx)
                {
                    tableContrat = new BRIDATOTableContrat(cnx);
                }
                return tableContrat;
            }
        }

        /// <summary>
        /// Of the linked tables, only this one is exposed publicly; it uses the same lazy,
        /// connection-checked creation.
        /// </summary>
        public BRIDATOTableEtablissement_millesime TableEtablissementMillesime
        {
            get
            {
                if (tableEtablissementMillesime == null || tableEtablissementMillesime.getCnx() != cnx)
                {
                    tableEtablissementMillesime = new BRIDATOTableEtablissement_millesime(cnx);
                }
                return tableEtablissementMillesime;
            }
        }

        /// <summary>
        /// Hides the base property with a copy sorted by idId. Each read sorts again and returns a
        /// new array, and code that reaches the property through the base type sees the base order.
        /// </summary>
        new public BRIDATOEnrEtablissement[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// The saved records come back ordered by idId, not in input order, so callers must not
        /// match results to inputs by position.
        /// </summary>
        new public virtual BRIDATOEnrEtablissement[] SauvegardeEnregistrements(BRIDATOEnrEtablissement[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        BRIDATOEnrEtablissement[] RecupererTous()
        {
            // Loads every row before reading the sorted list.
            recupAll();
            return enregistrements;
        }

        /// <summary>
        /// Permet d'optimiser les perfs et d'éviter des appels trop nombreux à recupAll
        /// </summary>
        public SoltaZa.Entites.Dossier.Etablissement[] RecupererToutesEntites()
        {
            // Loads all rows in a single call and converts them.
            return EnrsToEntites(RecupererTous());
        }

        public SoltaZa.Entites.Dossier.Etablissement[] Entites
        {
            get
            {
                // Converts only what is already loaded; it does not query again.
                return EnrsToEntites(enregistrements);
            }
        }

        void CopieEntiteToEnr(SoltaZa.Entites.Dossier.Etablissement entite, ref BRIDATOEnrEtablissement enr)
        {
            // A negative Id leaves the record's id as found: 0 for a new record, or the id of the
            // record that matched by code.
            if (entite.Id >= 0)
            {
                enr.idId = entite.Id;
            }
            enr.sNic = entite.Nic;
            enr.sApe = entite.Ape;
            enr.sRemAgsExp = entite.RemAgsExp;
            enr.sRs = entite.Rs;
            enr.sNatureJur = entite.NatureJur;
            enr.sCodeConv = entite.CodeConv;
            enr.sOpcoCode = entite.OpcoCode;
            enr.sDemandeSortieDsn = entite.DemandeSortieDsn;
            enr.sCode = entite.Code;
        }

        /// <summary>
        /// Copies the same set of fields as CopieEntiteToEnr, in the opposite direction.
        /// </summary>
        static void CopieEnrToEntite(BRIDATOEnrEtablissement enr, ref SoltaZa.Entites.Dossier.Etablissement entite)
        {
            entite.Id = enr.idId;
            entite.Nic = enr.sNic;
            entite.Ape = enr.sApe;
            entite.RemAgsExp = enr.sRemAgsExp;
            entite.Rs = enr.sRs;
            entite.NatureJur = enr.sNatureJur;
            entite.CodeConv = enr.sCodeConv;
            entite.OpcoCode = enr.sOpcoCode;
            entite.DemandeSortieDsn = enr.sDemandeSortieDsn;
            entite.Code = enr.sCode;
        }

        /// <param name="entite">l'entité à convertir</param>
        public BRIDATOEnrEtablissement EntiteToEnr(SoltaZa.Entites.Dossier.Etablissement entite)
        {
            // Null in gives null out, while SauvegardeEnregistrement rejects null before it gets
            // here.
            if (entite == null)
            {
                return null;
            }

            BRIDATOEnrEtablissement enr;
            // The Id sign picks the mode. Negative: reuse the record with the same Code, or create
            // one. Zero: create, and throw if the Code is taken. Positive: update, and throw if
            // the Code belongs to another id or the id does not exist. Example: an entity with Id
            // 5 and Code "A", while "A" is stored on id 7, throws.
            if (entite.Id < 0)
            {
                // Without the cache flag, this queries the database by code through
                // SelectUnEnregistrement(string).
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr == null)
                {
                    enr = new BRIDATOEnrEtablissement { idId = 0 };
                }
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null)
                {
                    throw new Exception($"Etablissement déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Etablissement avec ces valeurs");
                }
                enr = new BRIDATOEnrEtablissement { idId = 0 };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null)
                {
                    if(enr.idId != entite.Id)
                    {
                        throw new Exception($"Etablissement déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Etablissement avec ces valeurs");
                    }
                }
                else
                {
                    // A long is not a string, so this resolves to the primary-key lookup that
                    // takes an object, not to the code lookup.
                    enr = SelectUnEnregistrement(entite.Id);
                    if(enr == null)
                    {
                        throw new Exception($"Etablissement inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) Etablissement avec ces valeurs");
                    }
                }
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <param name="entites">les entités à convertir</param>
        public BRIDATOEnrEtablissement[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.Etablissement> entites)
        {
            // Loads every row once, so that every lookup in the loop can use the cached list
            // (enCache true) instead of one query per entity.
            recupAll();
            List<BRIDATOEnrEtablissement> lst = new List<BRIDATOEnrEtablissement>();
            // Codes of new entities are checked against rows already stored and against the rows
            // built earlier in the same batch.
            foreach (var entite in entites)
            {
                if (entite != null)
                {
                    BRIDATOEnrEtablissement enr;
                    if (entite.Id < 0)
                    {
                        // Two entities in the batch with a negative Id and the same Code resolve
                        // to one record, and the later entity's values overwrite the earlier's.
                        enr = SelectUnEnregistrementParIndex(entite, true) ?? lst.FirstOrDefault(e => e.sCode == (entite.Code ?? ""));
                        if (enr == null)
                        {
                            enr = new BRIDATOEnrEtablissement { idId = 0 };
                        }
                    }
                    else if (entite.Id == 0)
                    {
                        // A second new entity with a Code already used earlier in the batch
                        // throws, just like a clash with a stored row.
                        enr = SelectUnEnregistrementParIndex(entite, true) ?? lst.FirstOrDefault(e => e.sCode == (entite.Code ?? ""));
                        if (enr != null)
                        {
                            throw new Exception($"Etablissement déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Etablissement avec ces valeurs");
                        }
                        enr = new BRIDATOEnrEtablissement { idId = 0 };
                    }
                    else
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null)
                        {
                            if (enr.idId != entite.Id)
                            {
                                throw new Exception($"Etablissement déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Etablissement avec ces valeurs");
                            }
                        }
                        else
                        {
                            // Searches the loaded records by id rather than querying the database.
                            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                            if (enr == null)
                            {
                                throw new Exception($"Etablissement inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) Etablissement avec ces valeurs");
                            }
                        }
                    }

                    CopieEntiteToEnr(entite, ref enr);

                    // Reference comparison keeps a record that several entities resolved to from
                    // being added twice.
                    if (!lst.Contains(enr)) lst.Add(enr);
                }
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Builds a new entity, so later changes to the returned entity do not touch the record.
        /// </summary>
        public static SoltaZa.Entites.Dossier.Etablissement EnrToEntite(BRIDATOEnrEtablissement enr)
        {
            if (enr == null)
            {
                return null;
            }

            SoltaZa.Entites.Dossier.Etablissement entite = new SoltaZa.Entites.Dossier.Etablissement();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        public static SoltaZa.Entites.Dossier.Etablissement[] EnrsToEntites(IEnumerable<BRIDATOEnrEtablissement> enrs)
        {
            List<SoltaZa.Entites.Dossier.Etablissement> lst = new List<SoltaZa.Entites.Dossier.Etablissement>();
            foreach (var enr in enrs)
            {
                // Null entries stay null in the output, so the result keeps the length and order
                // of the input.
                SoltaZa.Entites.Dossier.Etablissement entite = enr == null ? null : new SoltaZa.Entites.Dossier.Etablissement();
                if (enr != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                lst.Add(entite);
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Permet de sauvegarder l'enregistrement si existant ou créé, renvoie l'entité sauvegardée
        /// Attention si l'entité est new et qu'il existe un enregistrement avec le même code, une erreur sera retournée.
        /// </summary>
        public SoltaZa.Entites.Dossier.Etablissement SauvegardeEnregistrement(SoltaZa.Entites.Dossier.Etablissement entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // Maps to a record (possibly throwing on a duplicate or missing record), saves it
            // through the base, and converts the saved record back.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public SoltaZa.Entites.Dossier.Etablissement[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.Etablissement> entites)
        {
            BRIDATOEnrEtablissement[] enrs = EntiteToEnr(entites);
            // These records are passed to the hiding overload above, so the entities come back
            // ordered by idId.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <param name="clePrimaire">la clé Primaire de l'enregistrement</param>
        /// <returns>renvoie la valeur de l'enregistrement correspondant à clePrimaire</returns>
        public SoltaZa.Entites.Dossier.Etablissement SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrEtablissement SelectUnEnregistrement(string code)
        {
            // Builds the condition with the code in double quotes and doubles any quote inside it,
            // so ab"c becomes "ab""c". A null code is inserted as nothing, giving an empty
            // literal. The query loads the matches into enregistrements.
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrEtablissement).ChampPourRequete(nameof(BRIDATOEnrEtablissement.sCode))}=\"{code?.Replace("\"", "\"\"")}\")", "", "");
            // More than one row with the same code throws, because Code is treated as unique.
            if (enregistrements.Count() > 1)
            {
                throw new Exception($"plusieurs Etablissement trouvé(e)s.");
            }
            return enregistrements.FirstOrDefault();
        }

        /// <summary>
        /// Renvoie l'entité trouvée 
        /// </summary>
        public SoltaZa.Entites.Dossier.Etablissement SelectUneEntite(string code)
        {
            return EnrToEntite(SelectUnEnregistrement(code));
        }

        BRIDATOEnrEtablissement SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.Etablissement entite, bool enCache = false)
        {
            // The non-cached path runs a query by code; the cached path only searches the rows
            // already loaded.
            if (!enCache)
                return SelectUnEnregistrement(entite.Code);

            // Null Code is compared as "", which is what the record setters store for null, so a
            // null code matches a stored empty code.
            return enregistrements.FirstOrDefault(enr => (entite.Code ?? "") == enr.sCode);
        }

        /// <summary>
        /// Removes the dependent rows in all six linked tables for one establishment id; the delete
        /// methods below call it before the main delete.
        /// </summary>
        void SupprimerEnregistrementsLies(long id)
        {
            TableEtablissementPeriodeLiee.DeleteParEtablissementId(id);
            TableEtablissementAdresseLiee.DeleteParEtablissementId(id);
            TableDsnLiee.DeleteParEtablissementId(id);
            TableParamOps.DeleteParEtablissementId(id);
            TableContrat.DeleteParEtablissementId(id);
            TableEtablissementMillesime.DeleteParEtablissementId(id);
        }

        void SupprimerEnregistrementsLies(IEnumerable<long> ids)
        {
            TableEtablissementPeriodeLiee.DeleteParEtablissementId(ids);
            TableEtablissementAdresseLiee.DeleteParEtablissementId(ids);
            TableDsnLiee.DeleteParEtablissementId(ids);
            TableParamOps.DeleteParEtablissementId(ids);
            TableContrat.DeleteParEtablissementId(ids);
            TableEtablissementMillesime.DeleteParEtablissementId(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrEtablissement enregistrement)
        {
            // Linked rows are removed first, then the record itself.
            SupprimerEnregistrementsLies(enregistrement.idId);

            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A long key is used directly; any other key type is first resolved to a record so
            // that its idId can be used.
            if (clePrimaire is long l)
            {
                SupprimerEnregistrementsLies(l);
            }
            else
            {
                // Passing an object selects the primary-key lookup, not the code overload.
                BRIDATOEnrEtablissement enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                {
                    SupprimerEnregistrementsLies(enr.idId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The query loads the matching rows into enregistrements and returns their count;
            // linked rows are deleted only when at least one row matched.
            var lgtotal = SQLSelectEnregistrements(condition, "", "");

            if (lgtotal > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            }

            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrEtablissement[] enregistrements)
        {
            // A null or empty array returns true without deleting anything.
            if (enregistrements == null || enregistrements.Count() == 0) return true;

            SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));

            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.Etablissement entite)
        {
            // entite.Id is a long, so this calls the long overload below, which deletes through a
            // condition on idId.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            // Builds the condition idId = id and goes through DeleteEnregistrements(string), which
            // also removes the linked rows.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrEtablissement).ChampPourRequete(nameof(BRIDATOEnrEtablissement.idId))}={id})");
        }

        /// <summary>
        /// Supplies the Code line used in the "inexistant" error messages.
        /// </summary>
        public string GetDetailsEntite(SoltaZa.Entites.Dossier.Etablissement entite)
        {
            return $"{Environment.NewLine}- Code : {entite.Code}";
        }
        /// <summary>
        /// Supplies the Code line used in the "déjà existant" error messages.
        /// </summary>
        public string GetDetailsEnr(BRIDATOEnrEtablissement enr)
        {
            return $"{Environment.NewLine}- Code : {enr.sCode}";
        }
    }
}

/*
 * Converts between DeclarationDestinataire entities and their table records and runs the queries
 * on that table. Entities go through EntiteToEnr, which uses the (Code, DsnId) pair and the Id
 * sign to decide whether to reuse an existing row, create one or throw, then copies the values
 * across; saved records come back through EnrsToEntites. Lookups and deletes build SQL conditions
 * from column names given by ChampPourRequete and leave the result in the inherited record set,
 * which the enregistrements property returns sorted by idId. The batch conversion loads the whole
 * table once with recupAll and then matches entities in memory instead of querying each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableDeclaration_destinataire : BRIDATOTable<BRIDATOEnrDeclaration_destinataire>
    {
        public BRIDATOTableDeclaration_destinataire(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        /// <summary>
        /// With barchive left out, a one-argument call resolves to the constructor above, so both
        /// forms reach the base with the same connection.
        /// </summary>
        public BRIDATOTableDeclaration_destinataire(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDeclaration_destinataire); }

        /// <summary>
        /// Hides the base list with a copy ordered by idId, so every method here that returns
        /// enregistrements gives rows in ascending id order.
        /// </summary>
        public new BRIDATOEnrDeclaration_destinataire[] enregistrements
        {
            get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); }
        }

        /// <summary>
        /// Saves through the base and re-sorts the returned records by idId, e.g. saved ids 9, 3, 5
        /// come back as 3, 5, 9.
        /// </summary>
        public virtual new BRIDATOEnrDeclaration_destinataire[] SauvegardeEnregistrements(BRIDATOEnrDeclaration_destinataire[] enrs)
        {
            BRIDATOEnrDeclaration_destinataire[] enrsResult = base.SauvegardeEnregistrements(enrs);
            return enrsResult.OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Loads every row before reading the record set, so the result covers the whole table and
        /// not just the last query.
        /// </summary>
        private BRIDATOEnrDeclaration_destinataire[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }
        public DeclarationDestinataire[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Converts only the records already held, without running a query.
        /// </summary>
        public DeclarationDestinataire[] Entites => EnrsToEntites(enregistrements);

        /// <summary>
        /// A negative entity Id is not copied, so the record keeps the id it already has: that of
        /// the row found by index, or 0 for a new one.
        /// </summary>
        private void CopieEntiteToEnr(DeclarationDestinataire entite, ref BRIDATOEnrDeclaration_destinataire enr)
        {
            if (entite.Id >= 0) enr.idId = entite.Id;
            enr.sCode = entite.Code;
            enr.idDsn = entite.DsnId;
        }

        private static void CopieEnrToEntite(BRIDATOEnrDeclaration_destinataire enr, ref DeclarationDestinataire entite)
        {
            entite.Id = enr.idId;
            entite.Code = enr.sCode;
            entite.DsnId = enr.idDsn;
        }

        /// <summary>
        /// The Id sign selects the case: below 0 reuses the row found by (Code, DsnId) or starts a
        /// new one; 0 must find no such row; above 0 must either match its own row by index or
        /// exist by primary key. E.g. Id 5 with a code and DsnId already used by row 9 throws,
        /// because the index hit has a different id.
        /// </summary>
        public BRIDATOEnrDeclaration_destinataire EntiteToEnr(DeclarationDestinataire entite)
        {
            if (entite == null) return null;
            BRIDATOEnrDeclaration_destinataire enr;
            if (entite.Id < 0)
            {
                // Without enCache the index lookup runs a query through
                // SelectUnEnregistrement(code, dsnId).
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr == null) enr = new BRIDATOEnrDeclaration_destinataire { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null) throw new Exception($"DeclarationDestinataire déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DeclarationDestinataire avec ces valeurs");
                enr = new BRIDATOEnrDeclaration_destinataire { idId = 0 };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception($"DeclarationDestinataire déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DeclarationDestinataire avec ces valeurs");
                    }
                }
                else
                {
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null) throw new Exception($"DeclarationDestinataire inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) DeclarationDestinataire avec ces valeurs");
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        /// <summary>
        /// Same rules as the single-entity version, but the table is loaded once and every lookup
        /// searches that loaded set; null entities are skipped, so the result can be shorter than
        /// the input.
        /// </summary>
        public BRIDATOEnrDeclaration_destinataire[] EntiteToEnr(IEnumerable<DeclarationDestinataire> entites)
        {
            recupAll();
            List<BRIDATOEnrDeclaration_destinataire> lstenrs = new List<BRIDATOEnrDeclaration_destinataire>();
            foreach (DeclarationDestinataire entite in entites)
            {
                BRIDATOEnrDeclaration_destinataire enr;
                if (entite != null)
                {
                    if (entite.Id < 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr == null) enr = new BRIDATOEnrDeclaration_destinataire { idId = 0 };
                    }
                    else if (entite.Id == 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);
						if (enr != null) throw new Exception($"DeclarationDestinataire déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DeclarationDestinataire avec ces valeurs");
						enr = new BRIDATOEnrDeclaration_destinataire { idId = 0 };
                    }
                    else
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null)
                        {
                            if (enr.idId != entite.Id)
                            {
                                throw new Exception($"DeclarationDestinataire déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) DeclarationDestinataire avec ces valeurs");
                            }
                        }
                        else
                        {
                            // The row is taken from the records loaded by recupAll, so later
                            // in-memory lookups in the loop search the same set.
                            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                            if (enr == null) throw new Exception($"DeclarationDestinataire inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) DeclarationDestinataire avec ces valeurs");
                        }
                    }
                    CopieEntiteToEnr(entite, ref enr);
                    lstenrs.Add(enr);
                }
            }
            return lstenrs.ToArray();
        }
        public static DeclarationDestinataire EnrToEntite(BRIDATOEnrDeclaration_destinataire enr)
        {
            // A null record gives a null entity, so a failed lookup reaches callers as null rather
            // than an exception.
            if (enr == null) return null;
            DeclarationDestinataire retour = new DeclarationDestinataire();
            CopieEnrToEntite(enr, ref retour);
            return retour;
        }

        public static DeclarationDestinataire[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_destinataire> enrs)
        {
            List<DeclarationDestinataire> lstretour = new List<DeclarationDestinataire>();
            foreach (BRIDATOEnrDeclaration_destinataire enr in enrs)
            {
                // A null record adds a null entry, so the output keeps the same length and order
                // as the input.
                DeclarationDestinataire entite = (enr == null) ? null : new DeclarationDestinataire();
                if (enr != null) CopieEnrToEntite(enr, ref entite);
                lstretour.Add(entite);
            }
            return lstretour.ToArray();
        }

        public DeclarationDestinataire SauvegardeEnregistrement(DeclarationDestinataire entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            BRIDATOEnrDeclaration_destinataire enr = EntiteToEnr(entite);
            // The base save receives the converted record, and what it returns is turned back into
            // an entity, so ids given on saving appear in the result.
            return EnrToEntite(base.SauvegardeEnregistrement(enr));
        }
        public DeclarationDestinataire[] SauvegardeEnregistrements(IEnumerable<DeclarationDestinataire> entites)
        {
            BRIDATOEnrDeclaration_destinataire[] enrs = EntiteToEnr(entites);
            // The converted array resolves to the record-array overload above, so the saved
            // records come back sorted by idId before conversion.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public DeclarationDestinataire SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrDeclaration_destinataire enr = SelectUnEnregistrement(clePrimaire);
            return EnrToEntite(enr);
        }

        public BRIDATOEnrDeclaration_destinataire[] SelectEnrsParDsnId(long dsnId)
        {
            // The DsnId is written into the condition as a number, e.g. 7 gives the idDsn column
            // compared with 7.
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrDeclaration_destinataire).ChampPourRequete(nameof(BRIDATOEnrDeclaration_destinataire.idDsn))}={dsnId})");
            return enregistrements;
        }
        public BRIDATOEnrDeclaration_destinataire[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
        {
            // A null or empty id list returns an empty array without querying, which also keeps
            // Substring(1) below from running on an empty string.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrDeclaration_destinataire[] { };
            string ids = "";
            // Each id is prefixed with a comma and the first one is then dropped: ids 3 and 8 give
            // ",3,8", then "3,8", inside IN (...).
            foreach (long idLie in idsLies) ids = $"{ids},{idLie.ToString()}";
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrDeclaration_destinataire).ChampPourRequete(nameof(BRIDATOEnrDeclaration_destinataire.idDsn))} IN ({ids.Substring(1)}))");
            return enregistrements;
        }
        public DeclarationDestinataire[] SelectEntitesParDsnId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParDsnId(idsLies));
        }
        public DeclarationDestinataire[] SelectEntitesParDsnId(long dsnId)
        {
            return EnrsToEntites(SelectEnrsParDsnId(dsnId));
        }

        public BRIDATOEnrDeclaration_destinataire SelectUnEnregistrement(string code, long dsnId)
        {
            // Double quotes in the code are doubled so it can sit inside the quoted literal, e.g.
            // ab"c is written as ab""c; a null code searches for an empty one.
            string codeSql = (code ?? "").Replace("\"", "\"\"");
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrDeclaration_destinataire).ChampPourRequete(nameof(BRIDATOEnrDeclaration_destinataire.sCode))}=\"{codeSql}\") AND ({typeof(BRIDATOEnrDeclaration_destinataire).ChampPourRequete(nameof(BRIDATOEnrDeclaration_destinataire.idDsn))}={dsnId})");
            // The (Code, DsnId) pair is expected to be unique; more than one match throws instead
            // of picking one.
            if (enregistrements.Count() > 1) throw new Exception("plusieurs DeclarationDestinataire trouvé(e)s.");
            return enregistrements.FirstOrDefault();
        }

        public DeclarationDestinataire SelectUneEntite(string code, long dsnId)
        {
            BRIDATOEnrDeclaration_destinataire enr = SelectUnEnregistrement(code, dsnId);
            return EnrToEntite(enr);
        }

        private BRIDATOEnrDeclaration_destinataire SelectUnEnregistrementParIndex(DeclarationDestinataire entite, bool enCache = false)
        {
            if (!enCache) return SelectUnEnregistrement(entite.Code, entite.DsnId);
            // Null codes are compared as empty, the same way the record setter stores them.
            return enregistrements.FirstOrDefault(enr => (entite.Code ?? "") == enr.sCode && entite.DsnId == enr.idDsn);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_destinataire enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not Int64 is first passed to SelectUnEnregistrement before the base
            // delete; a long key goes straight to the base.
            if (!(clePrimaire is Int64)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // The rows matching the condition are selected first, then the base delete runs with
            // the same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_destinataire[] enregistrements)
        {
            // A null or empty array returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.DeclarationDestinataire entite)
        {
            // The entity is deleted by its Id only; its Code and DsnId are not used.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            // The idId condition goes through the DeleteEnregistrements(string) override above, so
            // the matching rows are selected before deletion.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrDeclaration_destinataire).ChampPourRequete(nameof(BRIDATOEnrDeclaration_destinataire.idId))}={id})");
        }

        public bool DeleteParDsnId(long dsnId)
        {
            return DeleteEnregistrements($"({typeof(BRIDATOEnrDeclaration_destinataire).ChampPourRequete(nameof(BRIDATOEnrDeclaration_destinataire.idDsn))}={dsnId})");
        }
        public bool DeleteParDsnId(IEnumerable<long> idsLies)
        {
            // As with the select by list, no ids means true without any query, and the same comma
            // joining builds the IN list.
            if (idsLies == null || idsLies.Count() == 0) return true;
            string ids = "";
            foreach (long idLie in idsLies) ids = $"{ids},{idLie.ToString()}";
            return DeleteEnregistrements($"({typeof(BRIDATOEnrDeclaration_destinataire).ChampPourRequete(nameof(BRIDATOEnrDeclaration_destinataire.idDsn))} IN ({ids.Substring(1)}))");
        }
        
        public string GetDetailsEntite(DeclarationDestinataire entite)
        {
            // Only the code is listed, so the messages thrown by EntiteToEnr show the code but not
            // the DsnId; the text starts on a new line to follow the first sentence of the
            // message.
            return Environment.NewLine +
                   "- Code : " + entite.Code;
        }

        public string GetDetailsEnr(BRIDATOEnrDeclaration_destinataire enr)
        {
            return Environment.NewLine +
                   "- Code : " + enr.sCode;
        }
    }
}

/*
 * Converts between ValidationVersementOps entities and BRIDATOEnrValidation_versement_ops records
 * on top of the generic BRIDATOTable base. Reads come from the base, are sorted by idId through
 * the hidden enregistrements property, and are copied field by field into new entities. Writes run
 * the other way: EntiteToEnr chooses or creates the record to fill based on the sign of the
 * entity's Id, copies the fields in, and the base save's results are converted back into entities.
 * Deletes by entity or id become a condition on the id field, handled by
 * DeleteEnregistrements(string), which selects with the condition before passing it to the base.
 */
using System;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableValidation_versement_ops : BRIDATOTable<BRIDATOEnrValidation_versement_ops>
    {
        /// <summary>
        /// A one-argument call binds here rather than to the next constructor, because C# prefers
        /// the overload that needs no default value. Both constructors pass false for the archive
        /// flag in that case.
        /// </summary>
        public BRIDATOTableValidation_versement_ops(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableValidation_versement_ops(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrValidation_versement_ops);
        }
        private BRIDATOEnrValidation_versement_ops SelectUnEnregistrementParIndex(ValidationVersementOps entite, bool enCache)
        {
            return null;
        }
        /// <summary>
        /// Hides the base property rather than overriding it. Only code that holds this class type
        /// gets the list sorted by idId; access through the base type sees the base order.
        /// </summary>
        public new BRIDATOEnrValidation_versement_ops[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }
        /// <summary>
        /// The results come back sorted by idId, not in input order. If the base returns ids 7 and
        /// 3, the caller receives 3 then 7.
        /// </summary>
        public virtual new BRIDATOEnrValidation_versement_ops[] SauvegardeEnregistrements(BRIDATOEnrValidation_versement_ops[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }
        /// <summary>
        /// recupAll runs first so that the sorted list reflects a full load rather than whatever
        /// was loaded earlier.
        /// </summary>
        private BRIDATOEnrValidation_versement_ops[] RecupererTous()
        {
            this.recupAll();
            return enregistrements;
        }
        public ValidationVersementOps[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }
        /// <summary>
        /// Unlike RecupererToutesEntites, this does not reload. It converts only the records
        /// already held.
        /// </summary>
        public ValidationVersementOps[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }
        private void CopieEntiteToEnr(ValidationVersementOps entite, ref BRIDATOEnrValidation_versement_ops enr)
        {
            // A negative entity Id is not copied, so the record keeps the id it already has: 0 for
            // a newly created record.
            if (entite.Id >= 0L)
                enr.idId = entite.Id;
            // Every string goes through the record setters. A null becomes "", and text longer
            // than the column cap is cut, so copying the record back can yield values that differ
            // from the entity's.
            enr.sCollaborateur = entite.Collaborateur;
            enr.sPoste = entite.Poste;
            enr.dhDateheureValidation = entite.DateheureValidation;
            enr.bAutomatique = entite.Automatique;
            enr.sVersionLogiciel = entite.VersionLogiciel;
            enr.sTypeDecl = entite.TypeDecl;
            enr.sFraction = entite.Fraction;
            enr.sNumeroOrdre = entite.NumeroOrdre;
            enr.sMoisPrincipal = entite.MoisPrincipal;
            enr.sChamp = entite.Champ;
            enr.sMetier = entite.Metier;
            enr.sOps = entite.Ops;
            enr.sEntite = entite.Entite;
            enr.sBic = entite.Bic;
            enr.sIban = entite.Iban;
            enr.rMontant = entite.Montant;
            enr.sDelegataire = entite.Delegataire;
            enr.sModePaiement = entite.ModePaiement;
            enr.sDatePaiement = entite.DatePaiement;
            enr.sEtaSiren = entite.EtaSiren;
            enr.sEtaNic = entite.EtaNic;

        }
        /// <summary>
        /// Pure field copy in the opposite direction. The values arrive already normalised, so no
        /// string here is null.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrValidation_versement_ops enr, ref ValidationVersementOps entite)
        {
            entite.Id = enr.idId;
            entite.Collaborateur = enr.sCollaborateur;
            entite.Poste = enr.sPoste;
            entite.DateheureValidation = enr.dhDateheureValidation;
            entite.Automatique = enr.bAutomatique;
            entite.VersionLogiciel = enr.sVersionLogiciel;
            entite.TypeDecl = enr.sTypeDecl;
            entite.Fraction = enr.sFraction;
            entite.NumeroOrdre = enr.sNumeroOrdre;
            entite.MoisPrincipal = enr.sMoisPrincipal;
            entite.Champ = enr.sChamp;
            entite.Metier = enr.sMetier;
            entite.Ops = enr.sOps;
            entite.Entite = enr.sEntite;
            entite.Bic = enr.sBic;
            entite.Iban = enr.sIban;
            entite.Montant = enr.rMontant;
            entite.Delegataire = enr.sDelegataire;
            entite.ModePaiement = enr.sModePaiement;
            entite.DatePaiement = enr.sDatePaiement;
            entite.EtaSiren = enr.sEtaSiren;
            entite.EtaNic = enr.sEtaNic;
        }
        /// <summary>
        /// Picks the record to fill from the entity's Id. A negative Id reuses an index match or
        /// creates a new record with id 0. An Id of 0 always creates a new record and throws if an
        /// index match exists. A positive Id accepts an index match only if the match has the same
        /// id; otherwise it loads the record by key and throws if none exists.
        /// </summary>
        public BRIDATOEnrValidation_versement_ops EntiteToEnr(ValidationVersementOps entite)
        {
            if (entite == null)
                return null;
            BRIDATOEnrValidation_versement_ops enr;
            if (entite.Id < 0L)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null) enr = new BRIDATOEnrValidation_versement_ops
                {
                    idId = 0L

                };
            }
            else if (entite.Id == 0L)
            {
                // An Id of 0 means the entity is new, so finding an existing record by index
                // counts as a duplicate.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    throw new Exception($"ValidationVersementOps déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) ValidationVersementOps avec ces valeurs");
                }

                enr = new BRIDATOEnrValidation_versement_ops
                {
                    idId = 0L

                };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    // The index match belongs to a different row from the one this Id names, so
                    // saving would clash with it.
                    if (enr.idId != entite.Id) throw new Exception($"ValidationVersementOps déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) ValidationVersementOps avec ces valeurs");
                }
                else
                {
                    // There is no index match, so the positive Id must point at a stored row. If
                    // it does not, an exception is thrown instead of a record being created.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                    {
                        throw new Exception($"ValidationVersementOps inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) ValidationVersementOps avec ces valeurs");
                    }
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Same rules as the single-entity overload. It loads all rows once with recupAll and then
        /// looks up with the cache flag set.
        /// </summary>
        public BRIDATOEnrValidation_versement_ops[] EntiteToEnr(System.Collections.Generic.IEnumerable<ValidationVersementOps> entites)
        {
            recupAll();
            var lst = new System.Collections.Generic.List<BRIDATOEnrValidation_versement_ops>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input: three
                // entities with one null give two records.
                if (entite == null) continue;
                BRIDATOEnrValidation_versement_ops enr;
                if (entite.Id < 0L)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null) enr = new BRIDATOEnrValidation_versement_ops
                    {
                        idId = 0L

                    };
                }
                else if (entite.Id == 0L)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        throw new Exception($"ValidationVersementOps déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) ValidationVersementOps avec ces valeurs");
                    }

                    enr = new BRIDATOEnrValidation_versement_ops
                    {
                        idId = 0L

                    };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id) throw new Exception($"ValidationVersementOps déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) ValidationVersementOps avec ces valeurs");
                    }
                    else
                    {
                        enr = SelectUnEnregistrement(entite.Id);
                        if (enr == null)
                        {
                            throw new Exception($"ValidationVersementOps inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) ValidationVersementOps avec ces valeurs");
                        }
                    }
                }
                CopieEntiteToEnr(entite, ref enr);
                lst.Add(enr);
            }
            return lst.ToArray();
        }
        public static ValidationVersementOps EnrToEntite(BRIDATOEnrValidation_versement_ops enr)
        {
            if (enr == null)
                return null;
            var entite = new ValidationVersementOps();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static ValidationVersementOps[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrValidation_versement_ops> enrs)
        {
            var lst = new System.Collections.Generic.List<ValidationVersementOps>();
            foreach (var enr in enrs)
            {
                ValidationVersementOps entite;
                // Unlike EntiteToEnr, this keeps null entries, so the output has the same length
                // and order as the input.
                if (enr == null)
                    entite = null;
                else
                {
                    entite = new ValidationVersementOps();
                    CopieEnrToEntite(enr, ref entite);
                }
                lst.Add(entite);
            }
            return lst.ToArray();
        }
        public ValidationVersementOps SauvegardeEnregistrement(ValidationVersementOps entite)
        {
            // The null check comes first, so a null entity fails with this message instead of
            // reaching EntiteToEnr, which would return null.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public ValidationVersementOps[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<ValidationVersementOps> entites)
        {
            var enrs = EntiteToEnr(entites);
            // enrs is an array, so this call binds to the array overload above. The entities
            // returned are therefore ordered by idId, not by input order.
            enrs = SauvegardeEnregistrements(enrs);
            return EnrsToEntites(enrs);
        }
        public ValidationVersementOps SelectUneEntite(object clePrimaire)
        {
            // A key that selects nothing gives null, since EnrToEntite maps a null record to null.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        public override bool DeleteEnregistrement(BRIDATOEnrValidation_versement_ops enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is long))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // The select runs before the base delete, using the same condition string.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrValidation_versement_ops[] enregistrements)
        {
            // A null or empty array returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(ValidationVersementOps entite)
        {
            // Id is a long, so this binds to DeleteEnregistrement(long) and not to the object
            // overload. A null entity throws NullReferenceException when Id is read.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(long id)
        {
            // Builds a condition such as "(<field>=42)" for id 42, where the field text comes from
            // ChampPourRequete for idId. The delete then goes through
            // DeleteEnregistrements(string).
            return DeleteEnregistrements($"({typeof(BRIDATOEnrValidation_versement_ops).ChampPourRequete(nameof(BRIDATOEnrValidation_versement_ops.idId))}={id})");
        }

        public string GetDetailsEntite(ValidationVersementOps entite)
        {
            string result = "";

            return result;
        }

        public string GetDetailsEnr(BRIDATOEnrValidation_versement_ops enr)
        {
            var result = "";

            return result;
        }
    }
}

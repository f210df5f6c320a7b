/*
 * Maps declaration rows (BRIDATOEnrDeclaration_arret_travail) to DeclarationArretTravail entities
 * and back, and wraps the base table's select, save and delete calls with id-based conditions.
 * Select methods run a query through SQLSelectEnregistrements and then return the loaded rows
 * through the enregistrements property, which hands back a new array sorted by idId. A save goes
 * from entity to EntiteToEnr, then to the base save, then back to an entity. EntiteToEnr chooses
 * between insert and update using the (idDsn, idAt) pair and the primary key. The delete overrides
 * first remove the linked rows in the temps-partiel table, keyed by this table's idId, before the
 * base delete runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyriNix;
using SoltaZa.Entites.Dossier;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableDeclaration_arret_travail : BRIDATOTable<BRIDATOEnrDeclaration_arret_travail>
    {
        /// <summary>
        /// Companion table used for cascading deletes; the property below builds it lazily.
        /// </summary>
        private BRIDATOTableTemps_partiel_thera tableTempsPartielTheraLiee;
        private BRIDATOTableTemps_partiel_thera TableTempsPartielTheraLiee
        {
            get
            {
                // Rebuilt on first use, or when the connection it holds is no longer this table's
                // cnx, so cascaded deletes run on the same connection as this table.
                if (tableTempsPartielTheraLiee == null || tableTempsPartielTheraLiee.getCnx() != cnx)
                {
                    tableTempsPartielTheraLiee = new BRIDATOTableTemps_partiel_thera(cnx);
                }
                return tableTempsPartielTheraLiee;
            }
        }

        #region constructeurs

        /// <summary>
        /// A call with only a connection binds to this overload rather than the next one, since C#
        /// prefers the candidate that needs no default value; this one fixes the archive flag to
        /// false.
        /// </summary>
        public BRIDATOTableDeclaration_arret_travail(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        public BRIDATOTableDeclaration_arret_travail(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

        #region methodes surchargeables
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDeclaration_arret_travail);
        }

        #endregion

        #region requetes personnalisées

        /// <summary>
        /// Filters on idDsn equal to dsnId, e.g. dsnId 12 gives "(&lt;idDsn field&gt;=12)". The
        /// result is read back through the sorted enregistrements property after the query call,
        /// not taken from that call's return value.
        /// </summary>
        public BRIDATOEnrDeclaration_arret_travail[] SelectEnrsParDsnId(long dsnId)
        {
            SQLSelectEnregistrements($@"({typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idDsn")}={dsnId})", "", "");

            return enregistrements;
        }

        public DeclarationArretTravail[] SelectEntitesParDsnId(long dsnId)
        {
            return EnrsToEntites(SelectEnrsParDsnId(dsnId));
        }

        /// <summary>
        /// Runs through the DeleteEnregistrements(string) override below, so the linked
        /// temps-partiel rows of the matched declarations are deleted first.
        /// </summary>
        public bool DeleteParDsnId(long dsnId)
        {
            return DeleteEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idDsn") + "=" + dsnId + ")");
        }

        /// <summary>
        /// Null or empty input counts as success without touching the database. Except both drops
        /// the 0 id and removes duplicates, e.g. {3, 0, 3, 8} becomes {3, 8} and the condition
        /// "(&lt;idDsn field&gt; IN (3,8))". Input made only of zeros returns false and deletes
        /// nothing.
        /// </summary>
        public bool DeleteParDsnId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            List<long> luSet = idsLies.Except(new long[] { 0 }).ToList();
            if (luSet.Count() == 0)
            {
                return false;
            }
            // Each id is prefixed with a comma and Substring(1) strips the first one; luSet is
            // non-empty at this point, so Substring always has at least one id to keep.
            string condition = "";
            foreach (long i in luSet)
            {
                condition += "," + i.ToString();
            }

            return DeleteEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idDsn") + " IN (" + condition.Substring(1) + "))");
        }

        #endregion

        #region GetBy/Select.../Find...

        /// <summary>
        /// Looks a record up by the pair (DsnId, ArretTravailId) rather than by primary key. An
        /// ArretTravailId of 0 returns null at once, so such entities never match by pair and fall
        /// through to the primary-key or insert branches of EntiteToEnr.
        /// </summary>
        private BRIDATOEnrDeclaration_arret_travail SelectUnEnregistrementParIndex(DeclarationArretTravail entite, bool enCache)
        {
            if (entite.ArretTravailId == 0)
            {
                return null;
            }
            if (enCache)
            {
                // The cached search runs over rows already loaded (the batch EntiteToEnr calls
                // recupAll first) and takes the first match in idId order, without checking for a
                // second match.
                return this.enregistrements.FirstOrDefault((enr) =>
                    entite.DsnId == enr.idDsn && entite.ArretTravailId == enr.idAt);
            }

            // The uncached path runs a query and reads the loaded rows afterwards; more than one
            // row with the same pair is treated as an error.
            SQLSelectEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idDsn") + "=" + entite.DsnId +
                ") AND (" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idAt") + "=" + entite.ArretTravailId + ")", "", "");

            if (this.enregistrements.Count() > 1)
            {
                throw new Exception("plusieurs DeclarationArretTravail trouvé(e)s.");
            }
            return this.enregistrements.FirstOrDefault();
        }

        #endregion

        #region methodes pratiques
        /// <summary>
        /// Hides the base property, so every read sorts the loaded rows by idId into a new array;
        /// the select methods depend on it to return their results in idId order.
        /// </summary>
        public new BRIDATOEnrDeclaration_arret_travail[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy((enr) => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// The saved rows come back sorted by idId, not in the order they were passed in.
        /// </summary>
        public virtual BRIDATOEnrDeclaration_arret_travail[] SauvegardeEnregistrements(BRIDATOEnrDeclaration_arret_travail[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy((enr) => enr.idId).ToArray();
        }

        /// <summary>
        /// recupAll loads the whole table before the sorted read.
        /// </summary>
        private BRIDATOEnrDeclaration_arret_travail[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }

        public DeclarationArretTravail[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Converts whatever is currently loaded, so the content depends on the last select,
        /// recupAll or condition delete that ran on this table.
        /// </summary>
        public DeclarationArretTravail[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        #endregion
        #region conversions


        /// <summary>
        /// A negative entity Id leaves enr.idId untouched, so a row found by (DsnId,
        /// ArretTravailId) keeps its key and a new record keeps 0; zero or positive Ids are copied
        /// over.
        /// </summary>
        private void CopieEntiteToEnr(DeclarationArretTravail entite, ref BRIDATOEnrDeclaration_arret_travail enr)
        {
            if (entite.Id >= 0)
            {
                enr.idId = entite.Id;
            }
            enr.sMotifDeb = entite.MotifDeb;
            enr.dDateFinPrev = entite.DateFinPrev;
            enr.bSubrogation = entite.Subrogation;
            enr.dDateDebSub = entite.DateDebSub;
            enr.dDateFinSub = entite.DateFinSub;
            enr.dDateFin = entite.DateFin;
            enr.sMotifFin = entite.MotifFin;
            enr.dDateAccident = entite.DateAccident;
            enr.dDateDjtp = entite.DateDjtp;
            enr.idBqe = entite.BanqueId;
            enr.sSiretCent = entite.SiretCent;
            enr.idSal = entite.SalarieId;
            enr.idDsn = entite.DsnId;
            enr.idAt = entite.ArretTravailId;
        }

        private static void CopieEnrToEntite(BRIDATOEnrDeclaration_arret_travail enr, ref DeclarationArretTravail entite)
        {
            entite.Id = enr.idId;
            entite.MotifDeb = enr.sMotifDeb;
            entite.DateFinPrev = enr.dDateFinPrev;
            entite.Subrogation = enr.bSubrogation;
            entite.DateDebSub = enr.dDateDebSub;
            entite.DateFinSub = enr.dDateFinSub;
            entite.DateFin = enr.dDateFin;
            entite.MotifFin = enr.sMotifFin;
            entite.DateAccident = enr.dDateAccident;
            entite.DateDjtp = enr.dDateDjtp;
            entite.BanqueId = enr.idBqe;
            entite.SiretCent = enr.sSiretCent;
            entite.SalarieId = enr.idSal;
            entite.DsnId = enr.idDsn;
            entite.ArretTravailId = enr.idAt;
        }

        /// <summary>
        /// Chooses the target row from the entity Id. A negative Id upserts on the (DsnId,
        /// ArretTravailId) pair: Id -1 with DsnId 5 and ArretTravailId 7, matching row idId 42,
        /// yields a record with idId 42 (update); with no match the record has idId 0 (insert).
        /// Zero inserts and throws if the pair exists. A positive Id updates, throwing if the pair
        /// belongs to another idId or if no row has that key.
        /// </summary>
        public BRIDATOEnrDeclaration_arret_travail EntiteToEnr(DeclarationArretTravail entite)
        {
            if (entite == null)
            {
                return null;
            }
            BRIDATOEnrDeclaration_arret_travail enr;
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    enr = new BRIDATOEnrDeclaration_arret_travail() { idId = 0 };
                }
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    throw new Exception($"DeclarationArretTravail déjà existant(e) {GetDetailsEnr(enr)}" + Environment.NewLine +
                        "Impossible de créer un(e) DeclarationArretTravail avec ces valeurs");
                }
                enr = new BRIDATOEnrDeclaration_arret_travail() { idId = 0 };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    // The pair already sits on a different row, so updating this Id would give two
                    // rows the same pair.
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception($"DeclarationArretTravail déjà existant(e) {GetDetailsEnr(enr)}" + Environment.NewLine +
                            "Impossible de créer un(e) DeclarationArretTravail avec ces valeurs");
                    }
                }
                else
                {
                    // No pair match, for instance because ArretTravailId is 0, so the row is found
                    // by primary key instead.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                    {
                        throw new Exception($"DeclarationArretTravail inexistant(e) {GetDetailsEntite(entite)}" + Environment.NewLine +
                            "Impossible de créer un(e) DeclarationArretTravail avec ces valeurs");
                    }
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Same decision rules as the single-entity overload, but the whole table is loaded once by
        /// recupAll and every lookup searches those rows in memory. Null entities are skipped, so
        /// the result can be shorter than the input. Entities of the same batch are not compared
        /// with each other.
        /// </summary>
        public BRIDATOEnrDeclaration_arret_travail[] EntiteToEnr(IEnumerable<DeclarationArretTravail> entites)
        {
            recupAll();
            List<BRIDATOEnrDeclaration_arret_travail> enrs = new List<BRIDATOEnrDeclaration_arret_travail>();
            foreach (var entite in entites)
            {
                if (entite == null)
                {
                    continue;
                }
                BRIDATOEnrDeclaration_arret_travail enr;
                if (entite.Id < 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                    {
                        enr = new BRIDATOEnrDeclaration_arret_travail() { idId = 0 };
                    }
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        throw new Exception($"DeclarationArretTravail déjà existant(e) {GetDetailsEnr(enr)}" + Environment.NewLine +
                            "Impossible de créer un(e) DeclarationArretTravail avec ces valeurs");
                    }
                    enr = new BRIDATOEnrDeclaration_arret_travail() { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                        {
                            throw new Exception($"DeclarationArretTravail déjà existant(e) {GetDetailsEnr(enr)}" + Environment.NewLine +
                                "Impossible de créer un(e) DeclarationArretTravail avec ces valeurs");
                        }
                    }
                    else
                    {
                        // The primary key is looked up in the rows loaded above, so later entities
                        // are still matched against the full table.
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null)
                        {
                            throw new Exception($"DeclarationArretTravail inexistant(e) {GetDetailsEntite(entite)}" + Environment.NewLine +
                                "Impossible de créer un(e) DeclarationArretTravail avec ces valeurs");
                        }
                    }
                }
                CopieEntiteToEnr(entite, ref enr);
                enrs.Add(enr);
            }
            return enrs.ToArray();
        }

        public static DeclarationArretTravail EnrToEntite(BRIDATOEnrDeclaration_arret_travail enr)
        {
            if (enr == null)
            {
                return null;
            }
            DeclarationArretTravail entite = new DeclarationArretTravail();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Null records become null entries at the same position, so the output keeps the input's
        /// length and order.
        /// </summary>
        public static DeclarationArretTravail[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_arret_travail> enrs)
        {
            List<DeclarationArretTravail> entites = new List<DeclarationArretTravail>();
            foreach (var enr in enrs)
            {
                DeclarationArretTravail entite = (enr == null ? null : new DeclarationArretTravail());

                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        /// <summary>
        /// A null entity throws here instead of reaching EntiteToEnr, which would return null. The
        /// returned entity is rebuilt from the record that the base save returns, so it carries
        /// that record's idId.
        /// </summary>
        public DeclarationArretTravail SauvegardeEnregistrement(DeclarationArretTravail entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            BRIDATOEnrDeclaration_arret_travail val = EntiteToEnr(entite);
            return EnrToEntite(base.SauvegardeEnregistrement(val));
        }

        /// <summary>
        /// enrs is a record array, so this binds to the array overload above; the entities come
        /// back sorted by idId, and null input entities are left out.
        /// </summary>
        public DeclarationArretTravail[] SauvegardeEnregistrements(IEnumerable<DeclarationArretTravail> entites)
        {
            var enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Retourne une entité selon la clé primaire.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire.</param>
        public DeclarationArretTravail SelectUneEntite(object clePrimaire)
        {
            // A null record from the base lookup gives a null entity.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }


        public BRIDATOEnrDeclaration_arret_travail[] SelectEnrsParBanqueId(long banqueId)
        {
            SQLSelectEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idBqe") + "=" + banqueId + ")", "", "");

            return enregistrements;
        }

        /// <summary>
        /// Unlike DeleteParDsnId, the ids are used as given, so zeros and duplicates stay in the IN
        /// list. Null or empty input returns an empty array without running a query.
        /// </summary>
        public BRIDATOEnrDeclaration_arret_travail[] SelectEnrsParBanqueId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrDeclaration_arret_travail[0];
            }
            string condition = "";
            foreach (long i in idsLies)
            {
                condition += "," + i.ToString();
            }

            SQLSelectEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idBqe") + " IN (" + condition.Substring(1) + "))", "", "");

            return enregistrements;
        }

        public DeclarationArretTravail[] SelectEntitesParBanqueId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParBanqueId(idsLies));
        }

        public DeclarationArretTravail[] SelectEntitesParBanqueId(long banqueId)
        {
            return EnrsToEntites(SelectEnrsParBanqueId(banqueId));
        }

        /// <summary>
        /// A row must match both idSal and idDsn.
        /// </summary>
        public BRIDATOEnrDeclaration_arret_travail[] SelectEnrsParDeclarationSalarieId(long salarieId, long dsnId)
        {
            SQLSelectEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idSal") + "=" + salarieId +
                ") AND (" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idDsn") + "=" + dsnId + ")", "", "");

            return enregistrements;
        }

        public DeclarationArretTravail[] SelectEntitesParDeclarationSalarieId(long salarieId, long dsnId)
        {
            return EnrsToEntites(SelectEnrsParDeclarationSalarieId(salarieId, dsnId));
        }

        public BRIDATOEnrDeclaration_arret_travail[] SelectEnrsParArretTravailId(long arretTravailId)
        {
            SQLSelectEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idAt") + "=" + arretTravailId + ")", "", "");

            return enregistrements;
        }

        /// <summary>
        /// Builds the IN list the same way as the bank-id overload. Null or empty input returns an
        /// empty array without a query and leaves the loaded rows as they were.
        /// </summary>
        public BRIDATOEnrDeclaration_arret_travail[] SelectEnrsParArretTravailId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrDeclaration_arret_travail[0];
            }
            string condition = "";
            foreach (long i in idsLies)
            {
                condition += "," + i.ToString();
            }

            SQLSelectEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idAt") + " IN (" + condition.Substring(1) + "))", "", "");

            return enregistrements;
        }

        public DeclarationArretTravail[] SelectEntitesParArretTravailId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParArretTravailId(idsLies));
        }

        public DeclarationArretTravail[] SelectEntitesParArretTravailId(long arretTravailId)
        {
            return EnrsToEntites(SelectEnrsParArretTravailId(arretTravailId));
        }


        #endregion

        #region methodes implementables
        /// <summary>
        /// Passes the idId to the linked table's DeleteParDeclarationArretTravailId; each delete
        /// override below calls this before its base delete.
        /// </summary>
        private void SupprimerEnregistrementsLies(long id)
        {
            TableTempsPartielTheraLiee.DeleteParDeclarationArretTravailId(id);
        }

        private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
        {
            TableTempsPartielTheraLiee.DeleteParDeclarationArretTravailId(ids);
        }

        /// <summary>
        /// Linked rows go first, then the record itself; the record must not be null, since its
        /// idId is read.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_arret_travail enregistrement)
        {
            SupprimerEnregistrementsLies(enregistrement.idId);
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Supprime l'enregistrement ciblé par la clé primaire.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire.</param>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A long key is used directly as the idId. Any other key type is first resolved to a
            // record, and a key with no record skips the cascade.
            if (clePrimaire is long)
            {
                SupprimerEnregistrementsLies((long)clePrimaire);
            }
            else
            {
                BRIDATOEnrDeclaration_arret_travail enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                {
                    SupprimerEnregistrementsLies(enr.idId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the matching rows first to learn their idId values, which replaces the loaded
            // rows with those matches. With no match only the base delete runs.
            if (SQLSelectEnregistrements(condition, "", "") > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select((e) => e.idId));
            }
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_arret_travail[] enregistrements)
        {
            // A null or empty array counts as success and the base is not called.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            SupprimerEnregistrementsLies(enregistrements.Select((e) => e.idId));
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Deletes by the entity's Id alone; the other fields play no part.
        /// </summary>
        public bool DeleteEnregistrement(DeclarationArretTravail entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Goes through the condition override, so the row is selected by idId, its linked rows are
        /// deleted, and then the row itself.
        /// </summary>
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idId") + "=" + id + ")");
        }

        public bool DeleteParBanqueId(long banqueId)
        {
            return DeleteEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idBqe") + "=" + banqueId + ")");
        }

        /// <summary>
        /// The ids are used as given. Null or empty input returns true and deletes nothing.
        /// </summary>
        public bool DeleteParBanqueId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string condition = "";
            foreach (long i in idsLies)
            {
                condition += "," + i.ToString();
            }

            return DeleteEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idBqe") + " IN (" + condition.Substring(1) + "))");
        }

        /// <summary>
        /// Deletes only the rows that match both salarieId and dsnId.
        /// </summary>
        public bool DeleteParDeclarationSalarieId(long salarieId, long dsnId)
        {
            return DeleteEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idSal") + "=" + salarieId +
                ") AND (" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idDsn") + "=" + dsnId + ")");
        }

        public bool DeleteParArretTravailId(long arretTravailId)
        {
            return DeleteEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idAt") + "=" + arretTravailId + ")");
        }

        /// <summary>
        /// Works like the DeleteParBanqueId list overload, but on idAt: zeros and duplicates stay
        /// in the list, and empty input returns true.
        /// </summary>
        public bool DeleteParArretTravailId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string condition = "";
            foreach (long i in idsLies)
            {
                condition += "," + i.ToString();
            }

            return DeleteEnregistrements(@"(" + typeof(BRIDATOEnrDeclaration_arret_travail).ChampPourRequete("idAt") + " IN (" + condition.Substring(1) + "))");
        }


        #endregion

        #region Details
        public string GetDetailsEntite(DeclarationArretTravail entite)
        {
            return "";
        }

        public string GetDetailsEnr(BRIDATOEnrDeclaration_arret_travail enr)
        {
            return "";
        }
        #endregion
    }
}

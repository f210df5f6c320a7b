/*
 * Reads and writes REVENU_BRUT records and converts them to and from RevenuBrut entities. Reads
 * run a SQL condition or a full load, then return the loaded rows through enregistrements, sorted
 * by idId. A save goes entity → EntiteToEnr, which picks or creates the record from the entity's
 * Id and its natural key (type, both dates, versement id) → base save → back to entities.
 * Deletions first load the matching rows, then hand off to the base table. SQL conditions are
 * built by string concatenation, with EchapperChaine doubling quotes in text values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using System.Data;
using BRIDATO.Util;
using SoltaZa.Entites.Dossier;


namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableRevenu_brut : BRIDATOTable<BRIDATOEnrRevenu_brut>
    {
        public BRIDATOTableRevenu_brut(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// A call with one argument binds to the constructor above, since C# prefers the overload
        /// that leaves no optional parameter out.
        /// </summary>
        public BRIDATOTableRevenu_brut(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrRevenu_brut);
        }
        
        /// <summary>
        /// Each read re-sorts the base's loaded records by idId into a new array, so callers see
        /// key order, not load order.
        /// </summary>
        public BRIDATOEnrRevenu_brut[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// The result comes back in idId order, not in the order of enrs, and the entity overload
        /// below inherits that order.
        /// </summary>
        public virtual BRIDATOEnrRevenu_brut[] SauvegardeEnregistrements(BRIDATOEnrRevenu_brut[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        #region [Entités]

        /// <summary>
        /// Loads every row with recupAll before reading, unlike Entites, which converts only what
        /// is already loaded.
        /// </summary>
        private BRIDATOEnrRevenu_brut[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }

        public RevenuBrut[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        public RevenuBrut[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        /// <summary>
        /// Changes the given record in place. A negative entity Id only marks a natural-key lookup
        /// and is never copied. When copiePropSaisie is false, the record's entered amount is kept.
        /// Fields are set in order, so if a date setter throws, the fields before it are already
        /// changed.
        /// </summary>
        private void CopieEntiteToEnr(RevenuBrut entite, ref BRIDATOEnrRevenu_brut enr, bool copiePropSaisie)
        {
            if (entite.Id >= 0)
                enr.idId = entite.Id;

            enr.rMontantCalc = entite.MontantCalc;
            if (copiePropSaisie)
                enr.rMontantSaisi = entite.MontantSaisiEnr != null && entite.MontantSaisiEnr != entite.MontantCalc ? entite.MontantSaisiEnr : null;

            enr.bExclure = entite.Exclure;
            enr.sType = entite.TypeRevenu;
            enr.dDateDebRatt = entite.DateDebRatt;
            enr.dDateFinRatt = entite.DateFinRatt;
            enr.idVer = entite.VersementId;
        }


        private static void CopieEnrToEntite(BRIDATOEnrRevenu_brut enr, ref RevenuBrut entite)
        {
            entite.Id = enr.idId;
            entite.MontantCalc = enr.rMontantCalc;
            entite.MontantSaisiEnr = enr.rMontantSaisi;
            entite.Exclure = enr.bExclure;
            entite.TypeRevenu = enr.sType;
            entite.DateDebRatt = enr.dDateDebRatt;
            entite.DateFinRatt = enr.dDateFinRatt;
            entite.VersementId = enr.idVer;
        }

        /// <summary>
        /// Picks the record by the sign of entite.Id, querying the database each time (enCache
        /// false). Negative: reuse a natural-key match or start a new record. Zero: a creation, so
        /// any natural-key match throws. Positive: a natural-key match must carry the same key or
        /// it throws; with no match, the row is fetched by key and its absence throws. Example: Id
        /// 5 whose type, dates and versement match row 9 throws "déjà existant(e)".
        /// </summary>
        public BRIDATOEnrRevenu_brut EntiteToEnr(RevenuBrut entite, bool copiePropSaisie)
        {
            if (entite == null)
                return null;

            BRIDATOEnrRevenu_brut enr;
            if (entite.Id < 0)//identification sur autre chose que l'id
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                    enr = new BRIDATOEnrRevenu_brut { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception("RevenuBrut déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) RevenuBrut avec ces valeurs");

                enr = new BRIDATOEnrRevenu_brut { idId = 0 };
            }
            else//identification sur l'id
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception("RevenuBrut déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) RevenuBrut avec ces valeurs");
                }
                else
                {
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                        throw new Exception("RevenuBrut inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) RevenuBrut avec ces valeurs");
                }
            }

            CopieEntiteToEnr(entite, ref enr, copiePropSaisie);

            return enr;
        }

        /// <summary>
        /// Uses the same rules as the single overload, but loads every row once with recupAll and
        /// then matches in memory (enCache true), instead of running one query per entity. Null
        /// entities are skipped, so the result can be shorter than the input.
        /// </summary>
        public BRIDATOEnrRevenu_brut[] EntiteToEnr(IEnumerable<RevenuBrut> entites, bool copiePropSaisie)
        {
            recupAll();
            List<BRIDATOEnrRevenu_brut> enrs = new List<BRIDATOEnrRevenu_brut>();
            foreach (RevenuBrut entite in entites)
            {
                if (entite == null)
                    continue;

                BRIDATOEnrRevenu_brut enr;
                if (entite.Id < 0)//identification sur autre chose que l'id
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                        enr = new BRIDATOEnrRevenu_brut { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                        throw new Exception("RevenuBrut déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) RevenuBrut avec ces valeurs");

                    enr = new BRIDATOEnrRevenu_brut { idId = 0 };
                }
                else//identification sur l'id
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                            throw new Exception("RevenuBrut déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) RevenuBrut avec ces valeurs");
                    }
                    else
                    {
                        // Searches the loaded set rather than querying by key, because recupAll
                        // already brought every row in.
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null)
                            throw new Exception("RevenuBrut inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) RevenuBrut avec ces valeurs");
                    }
                }

                CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
                enrs.Add(enr);
            }

            return enrs.ToArray();
        }

        public static RevenuBrut EnrToEntite(BRIDATOEnrRevenu_brut enr)
        {
            if (enr == null)
                return null;

            RevenuBrut entite = new RevenuBrut();

            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps positions: a null record gives a null entity at the same index.
        /// </summary>
        public static RevenuBrut[] EnrsToEntites(IEnumerable<BRIDATOEnrRevenu_brut> enrs)
        {
            List<RevenuBrut> entites = new List<RevenuBrut>();
            foreach (BRIDATOEnrRevenu_brut enr in enrs)
            {
                if (enr == null)
                    entites.Add(null);
                else
                {
                    RevenuBrut entite = new RevenuBrut();
                    CopieEnrToEntite(enr, ref entite);
                    entites.Add(entite);
                }
            }

            return entites.ToArray();
        }



        public RevenuBrut SauvegardeEnregistrement(RevenuBrut entite, bool copiePropSaisie)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            // Null is rejected here, since EntiteToEnr would otherwise return null and pass it on
            // to the save.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
        }

        public RevenuBrut[] SauvegardeEnregistrements(IEnumerable<RevenuBrut> entites, bool copiePropSaisie)
        {
            BRIDATOEnrRevenu_brut[] enrs = EntiteToEnr(entites, copiePropSaisie);
            // Binds to this class's record overload, so the entities come back in idId order.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }


        public RevenuBrut SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }


        public BRIDATOEnrRevenu_brut[] SelectEnrsParVersementId(long versementId)
        {
            // The id is concatenated as a number; the loaded rows are then read back, sorted,
            // through enregistrements.
            SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "idVer") + "=" + versementId + ")", "", "");
            return enregistrements;
        }

        public BRIDATOEnrRevenu_brut[] SelectEnrsParVersementId(IEnumerable<long> idsLies)
        {
            // A null or empty list returns an empty array without a query. The Substring(1) below
            // would fail on an empty string.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrRevenu_brut[] { };

            string ids = "";
            foreach (long idEnr in idsLies)
                ids += ("," + idEnr.ToString());

            // Ids are joined with a leading comma that Substring(1) drops: {5, 7} gives ",5,7",
            // then "IN (5,7)".
            SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "idVer") + " IN (" + ids.Substring(1) + "))", "", "");
            return enregistrements;
        }

        public RevenuBrut[] SelectEntitesParVersementId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParVersementId(idsLies));
        }

        public RevenuBrut[] SelectEntitesParVersementId(long versementId)
        {
            return EnrsToEntites(SelectEnrsParVersementId(versementId));
        }

        public BRIDATOEnrRevenu_brut SelectUnEnregistrement(string typeRevenu, string dateDebRatt, string dateFinRatt, long versementId)
        {
            // Text values go inside double quotes, with any embedded quote doubled by
            // EchapperChaine.
            SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "sType") + "=\"" + EchapperChaine(typeRevenu) + "\") AND (" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "dDateDebRatt") + "=\"" + EchapperChaine(dateDebRatt) + "\") AND (" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "dDateFinRatt") + "=\"" + EchapperChaine(dateFinRatt) + "\") AND (" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "idVer") + "=" + versementId + ")", "", "");
            // The four columns act as a unique key: more than one match throws, and no match
            // returns null.
            if (enregistrements.Count()>1)
                throw new Exception("plusieurs RevenuBrut trouvé(e)s.");
            return enregistrements.FirstOrDefault();
        }

        public RevenuBrut SelectUneEntite(string typeRevenu, string dateDebRatt, string dateFinRatt, long versementId)
        {
            return EnrToEntite(SelectUnEnregistrement(typeRevenu, dateDebRatt, dateFinRatt, versementId));
        }

        private BRIDATOEnrRevenu_brut SelectUnEnregistrementParIndex(RevenuBrut entite, bool enCache)
        {
            if (!enCache)
                return SelectUnEnregistrement(entite.TypeRevenu, entite.DateDebRatt, entite.DateFinRatt, entite.VersementId);
            else
                return enregistrements.FirstOrDefault(enr => (entite.TypeRevenu ?? "") == enr.sType && (entite.DateDebRatt ?? "") == enr.dDateDebRatt && (entite.DateFinRatt ?? "") == enr.dDateFinRatt && entite.VersementId == enr.idVer);
        }

        #endregion

        #region Suppression

        public override bool DeleteEnregistrement(BRIDATOEnrRevenu_brut enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not a long is first selected before the base delete; a long key goes
            // straight to the base.
            if (!(clePrimaire is long))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the rows that match the condition before the base deletes on that same
            // condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrRevenu_brut[] enregistrements)
        {
            // Nothing to delete counts as success, and the base is not called.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(RevenuBrut entite)
        {
            // entite.Id binds to the long overload below, which deletes by an idId condition. A
            // null entity throws NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "idId") + "=" + id + ")");
        }

        public bool DeleteParVersementId(long versementId)
        {
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "idVer") + "=" + versementId + ")");
        }

        public bool DeleteParVersementId(IEnumerable<long> idsLies)
        {
            // Null or empty returns true without deleting, which also keeps Substring(1) away from
            // an empty string.
            if (idsLies == null || idsLies.Count() == 0)
                return true;

            string ids = "";
            foreach (long idEnr in idsLies)
                ids += ("," + idEnr.ToString());

            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRevenu_brut), "idVer") + " IN (" + ids.Substring(1) + "))");
        }

        #endregion

        #region Outils

        public string GetDetailsEntite(RevenuBrut entite)
        {
            // Builds the multi-line detail used in the exception messages above. The versement id
            // is not included.
            return Environment.NewLine + "- Type : " + entite.TypeRevenu +
                Environment.NewLine + "- Date de début " + BRIDATODate.DateChaineVersDateTime(entite.DateDebRatt, BRIDATODate.Format.JJMMAAAA).ToString("dd/MM/yyyy") +
                Environment.NewLine + "- Date de fin " + BRIDATODate.DateChaineVersDateTime(entite.DateFinRatt, BRIDATODate.Format.JJMMAAAA).ToString("dd/MM/yyyy");
        }

        public string GetDetailsEnr(BRIDATOEnrRevenu_brut enr)
        {
            return Environment.NewLine + "- Type : " + enr.sType +
                Environment.NewLine + "- Date de début " + BRIDATODate.DateChaineVersDateTime(enr.dDateDebRatt, BRIDATODate.Format.JJMMAAAA).ToString("dd/MM/yyyy") +
                Environment.NewLine + "- Date de fin " + BRIDATODate.DateChaineVersDateTime(enr.dDateFinRatt, BRIDATODate.Format.JJMMAAAA).ToString("dd/MM/yyyy");
        }

        private static string EchapperChaine(string valeur)
        {
            // Doubles each double quote so the value stays inside its quoted literal: a"b becomes
            // a""b, and null becomes "".
            return (valeur ?? "").Replace("\"", "\"\"");
        }
        #endregion
    }
}

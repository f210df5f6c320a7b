/*
 * Bridges ELT_REVENU_NET records and EltRevenuNet entities on top of the generic BRIDATOTable.
 * Reads go through recupAll or SQLSelectEnregistrements, which fill the table's loaded records;
 * EnrsToEntites then turns the view sorted by idId into entities. Writes run the other way:
 * EntiteToEnr picks or creates the record for each entity according to the sign of its Id,
 * CopieEntiteToEnr fills it through the record's change-tracking setters, and the base save stores
 * it before the result is converted back. Deletions by record id or VersementId build a SQL
 * condition from the mapped column name and load the matching rows before the base delete runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableElt_revenu_net : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrElt_revenu_net>
    {
        #region constructeurs
        /// <summary>
        /// contructeur de la table d'initialisation
        /// </summary>
        public BRIDATOTableElt_revenu_net(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }
        /// <summary>
        /// Constructeur de référence
        /// </summary>
        public BRIDATOTableElt_revenu_net(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        /// <summary>
        /// Supplies the record type used by the generic base table.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrElt_revenu_net);
        }
        #endregion
        #region RECHERCHE/SauvegardeDansBddCentraleAvecMaj Enregistrements
        private BRIDATOEnrElt_revenu_net SelectUnEnregistrementParIndex(EltRevenuNet c, bool enCache)
        {
            return null;
        }
        /// <summary>
        /// liste des enregistrements de la table, triés par id
        /// </summary>
        public new BRIDATOEnrElt_revenu_net[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }
        /// <summary>
        /// sauvegarde les enregistrements dans la base associée en effectuant un update ou un insert selon que idId == 0 ou pas
        /// </summary>
        public virtual new BRIDATOEnrElt_revenu_net[] SauvegardeEnregistrements(BRIDATOEnrElt_revenu_net[] enrs)
        {
            // Re-sorts the base result by idId, so saved records come back in the same order as
            // the enregistrements view.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }
        #endregion
        #region MANIP Entites
        private BRIDATOEnrElt_revenu_net[] RecupererTous()
        {
            // Loads every row before reading the view, unlike the Entites property, which converts
            // only the rows already loaded.
            recupAll();
            return enregistrements;
        }
        public EltRevenuNet[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }
        /// <summary>
        /// Renvoie toutes les entites de cette table.
        /// </summary>
        public EltRevenuNet[] Entites { get { return EnrsToEntites(enregistrements); } }
        /// <summary>
        /// Copies entity values onto a record through its setters, so only fields whose values
        /// actually change are logged as modified.
        /// </summary>
        private void CopieEntiteToEnr(EltRevenuNet entite, ref BRIDATOEnrElt_revenu_net enr, bool copiePropSaisie)
        {
            // A negative entity Id is never copied: the record keeps its own idId, which is 0 for
            // a freshly created one.
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.dDateDeb = entite.DateDeb;
            enr.dDateFin = entite.DateFin;
            enr.sType = entite.TypeEltRevenuNet;
            enr.rMttCalc = entite.MttCalc;
            // When copiePropSaisie is false, the record's entered amount is left as it was. When
            // true, an entered amount equal to the computed one is stored as null: MttCalc 1200
            // with MttSaisiEnr 1200 gives null, while MttSaisiEnr 1150 gives 1150.
            if(copiePropSaisie)
                enr.rMttSaisi = entite.MttSaisiEnr == entite.MttCalc ? null : entite.MttSaisiEnr;
            enr.bExclure = entite.Exclure;
            enr.idVer = entite.VersementId;
        }
        /// <summary>
        /// Copies every mapped field back, including a null rMttSaisi, into the entity the caller
        /// supplies.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrElt_revenu_net enr, ref EltRevenuNet entite)
        {
            entite.Id = enr.idId;
            entite.DateDeb = enr.dDateDeb;
            entite.DateFin = enr.dDateFin;
            entite.TypeEltRevenuNet = enr.sType;
            entite.MttCalc = enr.rMttCalc;
            entite.MttSaisiEnr = enr.rMttSaisi;
            entite.Exclure = enr.bExclure;
            entite.VersementId = enr.idVer;
        }
        /// <summary>
        /// Resolves the record for one entity by its Id. A negative Id reuses the record found by
        /// index or starts a new one. Zero means create, and fails if the index already matches a
        /// record. A positive Id updates the record with that id, and fails if the index match
        /// carries a different id.
        /// </summary>
        public BRIDATOEnrElt_revenu_net EntiteToEnr(EltRevenuNet entite, bool copiePropSaisie)
        {
            if (entite == null)
                return null;
            BRIDATOEnrElt_revenu_net enr;
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                    enr = new BRIDATOEnrElt_revenu_net() { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception($"EltRevenuNet déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                        $"Impossible de créer un(e) EltRevenuNet avec ces valeurs");
                enr = new BRIDATOEnrElt_revenu_net() { idId = 0 };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception($"EltRevenuNet déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) EltRevenuNet avec ces valeurs");
                }
                else
                {
                    // With no index match, this falls back to a primary-key select and throws if
                    // no record has this id.
                    enr = SelectUnEnregistrement(entite.Id);

                    if (enr == null)
                        throw new Exception($"EltRevenuNet inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) EltRevenuNet avec ces valeurs");
                }
            }
            // Copying happens only after the record is resolved, so an exception above leaves no
            // record modified.
            CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
            return enr;
        }
        public BRIDATOEnrElt_revenu_net[] EntiteToEnr(IEnumerable<EltRevenuNet> entites, bool copiePropSaisie)
        {
            // Loads all rows once, so the per-entity index lookups below can work from the cache
            // (enCache true).
            recupAll();
            var lstEnrs = new List<BRIDATOEnrElt_revenu_net>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and
                // positions need not line up.
                if (entite == null)
                    continue;
                BRIDATOEnrElt_revenu_net enr;
                if (entite.Id < 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                        enr = new BRIDATOEnrElt_revenu_net() { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                        throw new Exception($"EltRevenuNet déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) EltRevenuNet avec ces valeurs");
                    enr = new BRIDATOEnrElt_revenu_net() { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                            throw new Exception($"EltRevenuNet déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                                $"Impossible de créer un(e) EltRevenuNet avec ces valeurs");
                    }
                    else
                    {
                        // Unlike the cached index lookup, this fallback selects by primary key.
                        enr = SelectUnEnregistrement(entite.Id);

                        if (enr == null)
                            throw new Exception($"EltRevenuNet inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}" +
                                                $"Impossible de créer un(e) EltRevenuNet avec ces valeurs");
                    }
                }
                // An exception for one entity aborts the whole call. Records already copied for
                // earlier entities keep their new values, but none of them are returned.
                CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
                lstEnrs.Add(enr);
            }
            return lstEnrs.ToArray();
        }
        public static EltRevenuNet EnrToEntite(BRIDATOEnrElt_revenu_net enr)
        {
            if (enr == null)
                return null;

            EltRevenuNet entite = new EltRevenuNet();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        /// <summary>
        /// Null records map to null entities, so positions match the input one for one.
        /// </summary>
        public static EltRevenuNet[] EnrsToEntites(IEnumerable<BRIDATOEnrElt_revenu_net> enrs)
        {
            var lstEntites = new List<EltRevenuNet>();
            foreach (var enr in enrs)
            {
                EltRevenuNet entite;
                if (enr == null)
                    entite = null;
                else
                {
                    entite = new EltRevenuNet();
                    CopieEnrToEntite(enr, ref entite);
                }
                lstEntites.Add(entite);
            }
            return lstEntites.ToArray();
        }
        /// <summary>
        /// Rejects null up front, because EntiteToEnr would return null for it.
        /// </summary>
        public EltRevenuNet SauvegardeEnregistrement(EltRevenuNet entite, bool copiePropSaisie)
        {
            if (entite == null)
                throw new Exception($"Impossible de sauvegarder une entité nulle.");

            // The single-record SauvegardeEnregistrement overload comes from the base table; the
            // record it returns is converted into a new entity.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
        }
        public EltRevenuNet[] SauvegardeEnregistrements(IEnumerable<EltRevenuNet> entites, bool copiePropSaisie)
        {
            var enrs = EntiteToEnr(entites, copiePropSaisie);
            // Calls this class's record-array overload, so saved entities come back sorted by idId
            // rather than in input order.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        public EltRevenuNet SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        /// <summary>
        /// Loads the rows whose idVer equals versementId, then returns the sorted view of the
        /// table's loaded records.
        /// </summary>
        public BRIDATOEnrElt_revenu_net[] SelectEnrsParVersementId(long versementId)
        {
            SQLSelectEnregistrements(string.Format("({0}={1})", BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrElt_revenu_net), nameof(BRIDATOEnrElt_revenu_net.idVer)), versementId));
            return enregistrements;
        }
        public BRIDATOEnrElt_revenu_net[] SelectEnrsParVersementId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrElt_revenu_net[0];
            // Builds the id list with a leading comma that Substring(1) drops: ids 3 and 7 give
            // ",3,7", then "3,7", producing the condition (column IN (3,7)). The empty check above
            // keeps Substring from running on "".
            string strIds = "";
            foreach (long idLie in idsLies)
                strIds += $",{idLie}";
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrElt_revenu_net), nameof(BRIDATOEnrElt_revenu_net.idVer)), strIds.Substring(1)));
            return enregistrements;
        }
        public EltRevenuNet[] SelectEntitesParVersementId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParVersementId(idsLies));
        }
        public EltRevenuNet[] SelectEntitesParVersementId(long versementId)
        {
            return EnrsToEntites(SelectEnrsParVersementId(versementId));
        }
        /// <summary>
        /// Efface dans la bdd centrale l'enregistrement défini par son index.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrElt_revenu_net enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Efface dans la bdd centrale l'enregistrement défini par sa clé primaire.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not a long is first selected into the table, before the base delete
            // runs.
            if (!(clePrimaire is long))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>
        /// Efface dans la bdd centrale les enregistrements sélectionnés par une condition d'un requete LMD.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the matching rows first, then hands the same condition to the base delete.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>
        /// Efface dans la bdd centrale les enregistrements sélectionnés.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrElt_revenu_net[] enregistrements)
        {
            // Having nothing to delete counts as success, and the base is not called.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(EltRevenuNet entite)
        {
            // Only the entity's Id is used, and a null entity throws on the property access.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(long id)
        {
            // The condition text is (column=id), using the column name ChampPourRequete maps to
            // idId; id 42 gives (column=42).
            return DeleteEnregistrements(string.Format("({0}={1})",
                    BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrElt_revenu_net), nameof(BRIDATOEnrElt_revenu_net.idId)),
                id));
        }
        public bool DeleteParVersementId(long versementId)
        {
            // Same pattern on idVer: every row for this VersementId is selected, then deleted.
            return DeleteEnregistrements(string.Format("({0}={1})",
                    BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrElt_revenu_net), nameof(BRIDATOEnrElt_revenu_net.idVer)),
                   versementId));
        }
        public bool DeleteParVersementId(IEnumerable<long> idsLies)
        {
            // Null or empty input returns true without touching the database; otherwise the ids
            // are joined as in SelectEnrsParVersementId.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string strIds = "";
            foreach (long idLie in idsLies)
                strIds += $",{idLie}";
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrElt_revenu_net), nameof(BRIDATOEnrElt_revenu_net.idVer)), strIds.Substring(1)));
        }
        public string GetDetailsEntite(EltRevenuNet entite)
        {
            string details = "";           
            return details;
        }
        public string GetDetailsEnr(BRIDATOEnrElt_revenu_net enr)
        {
            string details = "";           
            return details;
        }
        #endregion
    }
}

/*
 * Bridges BRIDATOEnrEntreprise records and Entreprise entities in the same way as the revenue
 * table. Rows are loaded by recupAll or SQLSelectEnregistrements, exposed sorted by idId, and
 * converted in either direction by the copy helpers. Saving resolves each entity to a record by
 * the sign of its Id, copies Siren, Implantation, EtablissementId and CodeConv onto it, and then
 * lets the base table store it. The index lookup ignores the entity and returns the lowest-id
 * loaded row, so every entity is checked against that one row. Deletions build SQL conditions on
 * idId or idEta.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableEntreprise : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrEntreprise>
    {
        #region constructeurs
        /// <summary>
        /// contructeur de la table d'initialisation
        /// </summary>
        public BRIDATOTableEntreprise(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }
        /// <summary>
        /// Constructeur de référence
        /// </summary>
        public BRIDATOTableEntreprise(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEntreprise);
        }
        #endregion
        #region RECHERCHE/SauvegardeDansBddCentraleAvecMaj Enregistrements
        private BRIDATOEnrEntreprise SelectUnEnregistrementParIndex(Entreprise c, bool enCache)
        {
            // Outside a batch (enCache false), this reloads every row first. In either case it
            // returns the first record of the sorted view, the one with the lowest idId, or null
            // when no row is loaded.
            if(!enCache)
                recupAll();
            return enregistrements.FirstOrDefault();
        }
        /// <summary>
        /// liste des enregistrements de la table, triés par id
        /// </summary>
        public new BRIDATOEnrEntreprise[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }
        /// <summary>
        /// sauvegarde les enregistrements dans la base associée en effectuant un update ou un insert selon que idId == 0 ou pas
        /// </summary>
        public virtual new BRIDATOEnrEntreprise[] SauvegardeEnregistrements(BRIDATOEnrEntreprise[] enrs)
        {
            // Returns the saved records sorted by idId, matching the enregistrements view.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }
        #endregion
        #region MANIP Entites
        private BRIDATOEnrEntreprise[] RecupererTous()
        {
            // Reloads all rows before converting, whereas Entites converts only the rows already
            // loaded.
            recupAll();
            return enregistrements;
        }
        public Entreprise[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }
        /// <summary>
        /// Renvoie toutes les entites de cette table.
        /// </summary>
        public Entreprise[] Entites { get { return EnrsToEntites(enregistrements); } }
        private void CopieEntiteToEnr(Entreprise entite, ref BRIDATOEnrEntreprise enr)
        {
            // Negative Ids are not copied, so a record found by index keeps its id and a new one
            // keeps 0.
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.sSiren = entite.Siren;
            enr.sImplantation = entite.Implantation;
            enr.idEta = entite.EtablissementId;
            enr.sCodeConv = entite.CodeConv;
        }
        /// <summary>
        /// Overwrites the Id and all four mapped fields of the entity passed in.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrEntreprise enr, ref Entreprise entite)
        {
            entite.Id = enr.idId;
            entite.Siren = enr.sSiren;
            entite.Implantation = enr.sImplantation;
            entite.EtablissementId = enr.idEta;
            entite.CodeConv = enr.sCodeConv;
        }
        /// <summary>
        /// Picks the record for one entity. Because the index match is the lowest-id row, a
        /// negative Id updates that row, or starts a new record on an empty table. Id 0 throws as
        /// soon as any row exists. A positive Id throws unless it equals that row's id: with rows 3
        /// and 8, entity Id 8 matches row 3 and throws.
        /// </summary>
        public BRIDATOEnrEntreprise EntiteToEnr(Entreprise entite)
        {
            if (entite == null)
                return null;
            BRIDATOEnrEntreprise enr;
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                    enr = new BRIDATOEnrEntreprise() { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception($"Entreprise déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                        $"Impossible de créer un(e) Entreprise avec ces valeurs");
                enr = new BRIDATOEnrEntreprise() { idId = 0 };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception($"Entreprise déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) Entreprise avec ces valeurs");
                }
                else
                {
                    // Reached only when the index lookup found nothing; the primary-key select
                    // must then find the id, or the call throws.
                    enr = SelectUnEnregistrement(entite.Id);

                    if (enr == null)
                        throw new Exception($"Entreprise inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) Entreprise avec ces valeurs");
                }
            }
            // Fields are copied only once the record is resolved, so a throw above leaves it
            // untouched.
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        public BRIDATOEnrEntreprise[] EntiteToEnr(IEnumerable<Entreprise> entites)
        {
            // One full load serves every entity; the index lookups below pass enCache true and so
            // do not reload.
            recupAll();
            var lstEnrs = new List<BRIDATOEnrEntreprise>();
            foreach (var entite in entites)
            {
                // Null entities are dropped from the result.
                if (entite == null)
                    continue;
                BRIDATOEnrEntreprise enr;
                if (entite.Id < 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                        enr = new BRIDATOEnrEntreprise() { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                        throw new Exception($"Entreprise déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                            $"Impossible de créer un(e) Entreprise avec ces valeurs");
                    enr = new BRIDATOEnrEntreprise() { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                            throw new Exception($"Entreprise déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}" +
                                                $"Impossible de créer un(e) Entreprise avec ces valeurs");
                    }
                    else
                    {
                        // Looks the id up among the rows loaded at the start, instead of querying
                        // the database for each entity.
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);

                        if (enr == null)
                            throw new Exception($"Entreprise inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}" +
                                                $"Impossible de créer un(e) Entreprise avec ces valeurs");
                    }
                }
                // A throw for a later entity abandons the batch after earlier records have already
                // been modified in memory.
                CopieEntiteToEnr(entite, ref enr);
                lstEnrs.Add(enr);
            }
            return lstEnrs.ToArray();
        }
        public static Entreprise EnrToEntite(BRIDATOEnrEntreprise enr)
        {
            if (enr == null)
                return null;

            Entreprise entite = new Entreprise();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static Entreprise[] EnrsToEntites(IEnumerable<BRIDATOEnrEntreprise> enrs)
        {
            var lstEntites = new List<Entreprise>();
            foreach (var enr in enrs)
            {
                Entreprise entite;
                // Keeps nulls in place, so the output lines up with the input.
                if (enr == null)
                    entite = null;
                else
                {
                    entite = new Entreprise();
                    CopieEnrToEntite(enr, ref entite);
                }
                lstEntites.Add(entite);
            }
            return lstEntites.ToArray();
        }
        public Entreprise SauvegardeEnregistrement(Entreprise entite)
        {
            // Null is refused here, since EntiteToEnr would turn it into a null record.
            if (entite == null)
                throw new Exception($"Impossible de sauvegarder une entité nulle.");

            // Calls the base single-record save explicitly, then converts the returned record into
            // a new entity.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public Entreprise[] SauvegardeEnregistrements(IEnumerable<Entreprise> entites)
        {
            var enrs = EntiteToEnr(entites);
            // Resolves to the record-array overload declared above, which returns the saved
            // records sorted by idId.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        public Entreprise SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        public BRIDATOEnrEntreprise[] SelectEnrsParEtablissementId(long etablissementId)
        {
            // Loads the rows whose idEta equals etablissementId (12 gives the condition
            // (column=12)), then returns the sorted view.
            SQLSelectEnregistrements(string.Format("({0}={1})", BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise), nameof(BRIDATOEnrEntreprise.idEta)), etablissementId));
            return enregistrements;
        }
        public BRIDATOEnrEntreprise[] SelectEnrsParEtablissementId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrEntreprise[0];
            // Joins the ids with a leading comma and strips it, so 4 and 9 give "4,9" inside IN
            // (...). The empty check keeps Substring(1) from running on an empty string.
            string strIds = "";
            foreach (long idLie in idsLies)
                strIds += $",{idLie}";
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise), nameof(BRIDATOEnrEntreprise.idEta)), strIds.Substring(1)));
            return enregistrements;
        }
        public Entreprise[] SelectEntitesParEtablissementId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(idsLies));
        }
        public Entreprise[] SelectEntitesParEtablissementId(long etablissementId)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(etablissementId));
        }
        /// <summary>
        /// Efface dans la bdd centrale l'enregistrement défini par son index.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrEntreprise enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Efface dans la bdd centrale l'enregistrement défini par sa clé primaire.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not an Int64 is selected into the table before the base delete.
            if (!(clePrimaire is Int64))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>
        /// Efface dans la bdd centrale les enregistrements sélectionnés par une condition d'un requete LMD.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the rows matching the condition, then passes that same condition to the base
            // delete.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>
        /// Efface dans la bdd centrale les enregistrements sélectionnés.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrEntreprise[] enregistrements)
        {
            // An empty or null array counts as a successful delete, and the base is not called.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(Entreprise entite)
        {
            // Only the entity's Id is used, and a null entity throws on the property access.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements(string.Format("({0}={1})",
                    BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise), nameof(BRIDATOEnrEntreprise.idId)),
                    id));
        }
        public bool DeleteParEtablissementId(long etablissementId)
        {
            // Deletes every row linked to this EtablissementId through a (column=id) condition.
            return DeleteEnregistrements(string.Format("({0}={1})",
                    BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise), nameof(BRIDATOEnrEntreprise.idEta)),
                   etablissementId));
        }
        public bool DeleteParEtablissementId(IEnumerable<long> idsLies)
        {
            // Null or empty input returns true with no database call; otherwise the ids are joined
            // as in SelectEnrsParEtablissementId.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string strIds = "";
            foreach (long idLie in idsLies)
                strIds += $",{idLie}";
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEntreprise), nameof(BRIDATOEnrEntreprise.idEta)), strIds.Substring(1)));
        }
        public string GetDetailsEntite(Entreprise entite)
        {
            string details = "";           
            return details;
        }
        public string GetDetailsEnr(BRIDATOEnrEntreprise enr)
        {
            string details = "";           
            return details;
        }
        #endregion
    }
}

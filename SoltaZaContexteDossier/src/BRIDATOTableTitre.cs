/*
 * Loads, converts, saves and deletes TITRE rows, moving data between BRIDATOEnrTitre records and
 * Titre entities. Reads go through the base class's select methods, which fill the in-memory
 * record set; the enregistrements property returns that set ordered by idId, and EnrToEntite and
 * EnrsToEntites copy each record field by field into a new Titre. Writes go the other way:
 * EntiteToEnr chooses a new, existing or refused record from the entity's Id, CopieEntiteToEnr
 * copies the values in, and the base save runs before the result is converted back. Deletes by
 * record id or declaration id build a condition on the idId or idDs column and pass it to the
 * condition-based delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;
using SoltaZa.Contexte;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// All record-level work is inherited from the generic base typed on BRIDATOEnrTitre; this
    /// class adds sorting, entity conversion and declaration-based queries.
    /// </summary>
    public class BRIDATOTableTitre : BRIDATOTable<BRIDATOEnrTitre>
    {
        #region constructeur

        public BRIDATOTableTitre(BRIDATOBddCnx bddcnx)
            : base(bddcnx)
        {
        }

        /// <summary>
        /// The barchive flag is passed to the base; a call with only a connection binds to the
        /// previous constructor rather than to this one with its default.
        /// </summary>
        public BRIDATOTableTitre(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }
        #endregion

        /// <summary>
        /// Pairs with BRIDATOEnrTitre.getTypeBRIDATOTable so the record and table types point at
        /// each other.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTitre);
        }

        public BRIDATOEnrTitre SelectUnEnregistrementParIndex(Titre t, bool b)
        {
            return null;
        }
 
        /// <summary>
        /// Declared with new, so it hides the base property: ordering by idId (e.g. ids 7, 3, 5
        /// come back as 3, 5, 7) applies only when the table is used through this type.
        /// </summary>
        public new BRIDATOEnrTitre[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// Also hides the base method; the saved records come back sorted by idId, not in the order
        /// they were passed.
        /// </summary>
        public virtual new BRIDATOEnrTitre[] SauvegardeEnregistrements(BRIDATOEnrTitre[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// recupAll loads every row first; the result is then read through the sorted property.
        /// </summary>
        private BRIDATOEnrTitre[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }

        #region conversions

        /// <summary>
        /// Récupère tous les titres de la table et renvoie la liste des entité associées
        /// </summary>
        /// <returns>Tableau des entité correspondant aux enregistrements de la table</returns>
        public Titre[] RecupererToutesEntites()
        {
            // Queries the whole table on every call, unlike the Entites property.
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Retourne la liste des entité associées aux enregistrements déjà récupérés en mémoire
        /// </summary>
        /// <returns>Tableau des entité correspondant aux enregistrements</returns>
        public Titre[] Entites
        {
            get
            {
                // Runs no query; it converts whatever the last select or load put in memory.
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// An entity Id below zero leaves enr.idId as it was; zero or above overwrites it. Every
        /// other value goes through the record's setters, so codes are cut to two characters, nulls
        /// become "" and an invalid date throws here.
        /// </summary>
        private void CopieEntiteToEnr(Titre entite, ref BRIDATOEnrTitre enr)
        {
            if (entite.Id >= 0)
            {
                enr.idId = entite.Id;
            }
            enr.sCodeCtx = entite.CodeCtx;
            enr.iNombre = entite.Nombre;
            enr.rMontantUnitaire = entite.MontantUnitaire;
            enr.rFractionGain = entite.FractionGain;
            enr.dDateAttribution = entite.DateAttribution;
            enr.dDateAcquisition = entite.DateAcquisition;
            enr.rPrixSouscription = entite.PrixSouscription;
            enr.iDureeExercice = entite.DureeExercice;
            enr.sType = entite.TypeTitre;
            enr.idDs = entite.DeclarationSalarieId;

        }

        /// <summary>
        /// A plain copy with no checks; it is static so EnrToEntite and EnrsToEntites need no table
        /// instance.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrTitre enr, ref Titre entite)
        {
            entite.Id = enr.idId;
            entite.CodeCtx = enr.sCodeCtx;
            entite.Nombre = enr.iNombre;
            entite.MontantUnitaire = enr.rMontantUnitaire;
            entite.FractionGain = enr.rFractionGain;
            entite.DateAttribution = enr.dDateAttribution;
            entite.DateAcquisition = enr.dDateAcquisition;
            entite.PrixSouscription = enr.rPrixSouscription;
            entite.DureeExercice = enr.iDureeExercice;
            entite.TypeTitre = enr.sType;
            entite.DeclarationSalarieId = enr.idDs;
        }

        /// <summary>
        /// The entity Id picks the path: below zero reuses the record the index lookup finds, or
        /// else starts a new one with id 0; zero means create and refuses if the lookup finds a
        /// match; above zero refuses a match with a different id, and otherwise loads by primary
        /// key and refuses if no row exists. For example, Id 12 with no lookup match and no row 12
        /// throws "Titre inexistant(e)".
        /// </summary>
        public BRIDATOEnrTitre EntiteToEnr(Titre entite)
        {
            if (entite == null) return null;


            BRIDATOEnrTitre enr;
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    enr = new BRIDATOEnrTitre();
                    enr.idId = 0;
                }
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception(
                        string.Format(
                            "Titre déjà existant(e) {0}" + System.Environment.NewLine + "Impossible de créer un(e) {1} avec ces valeurs"
                            , GetDetailsEnr(enr), "Titre"));
                enr = new BRIDATOEnrTitre(); enr.idId = 0;
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception(
                            string.Format(
                                "Titre déjà existant(e) {0}" + System.Environment.NewLine + "Impossible de créer un(e) {1} avec ces valeurs"
                                , GetDetailsEnr(enr), "Titre"));
                }
                else
                {
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                        throw new Exception(
                            string.Format("Titre inexistant(e) {0}" + System.Environment.NewLine + "Impossible de créer un(e) {1} avec ces valeurs",
                            GetDetailsEntite(entite), "Titre"));
                }
            }
            // The copy runs after the record is chosen, so truncation and date checks apply on all
            // three paths, and a bad date throws only after the lookups have run.
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Makes the same per-entity choice as the single overload, except that recupAll loads
        /// every row once before the loop and the lookup gets true instead of false. Null entities
        /// are skipped, so the result can be shorter than the input; an exception on any entity
        /// stops the whole conversion and returns nothing.
        /// </summary>
        public BRIDATOEnrTitre[] EntiteToEnr(IEnumerable<Titre> entites)
        {
            recupAll();
            List<BRIDATOEnrTitre> lenr = new List<BRIDATOEnrTitre>();
            foreach (Titre entite in entites)
            {
                if (entite != null)
                {
                    BRIDATOEnrTitre enr;
                    if (entite.Id < 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);

                        if (enr == null)
                        {
                            enr = new BRIDATOEnrTitre();
                            enr.idId = 0;
                        }
                    }
                    else if (entite.Id == 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);

                        if (enr != null)
                            throw new Exception(
                                string.Format(
                                    "Titre déjà existant(e) {0}" + System.Environment.NewLine + "Impossible de créer un(e) {1} avec ces valeurs"
                                    , GetDetailsEnr(enr), "Titre"));
                        enr = new BRIDATOEnrTitre(); enr.idId = 0;
                    }
                    else
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);

                        if (enr != null)
                        {
                            if (enr.idId != entite.Id)
                                throw new Exception(
                                    string.Format(
                                        "Titre déjà existant(e) {0}" + System.Environment.NewLine + "Impossible de créer un(e) {1} avec ces valeurs"
                                        , GetDetailsEnr(enr), "Titre"));
                        }
                        else
                        {
                            // Falls back to the primary key; with no row for that Id the
                            // conversion stops with an exception.
                            enr = SelectUnEnregistrement(entite.Id);
                            if (enr == null)
                                throw new Exception(
                                    string.Format("Titre inexistant(e) {0}" + System.Environment.NewLine + "Impossible de créer un(e) {1} avec ces valeurs",
                                    GetDetailsEntite(entite), "Titre"));
                        }
                    }
                    CopieEntiteToEnr(entite, ref enr);
                    lenr.Add(enr);
                }
            }
            return lenr.ToArray();
        }

        /// <summary>
        /// Converit un enregistrement en une entité sans accéder à la base de données
        /// </summary>
        /// <param name="enr">Enregistrement à convertir</param>
        /// <returns>Entité correspondant à l'enregistrement</returns>
        public static Titre EnrToEntite(BRIDATOEnrTitre enr)
        {
            // Returns null for a null record, without touching the database.
            if (enr == null) return null;

            Titre entite = new Titre();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Convertie une liste d'enregistrements en une liste d'entités
        /// </summary>
        /// <param name="enrs">Enregistrements à convertir</param>
        /// <returns>Entités correspondant aux enregistrements</returns>
        public static Titre[] EnrsToEntites(IEnumerable<BRIDATOEnrTitre> enrs)
        {
            // Null records become null entries in place, so length and order match the input: [r1,
            // null, r2] gives [t1, null, t2]. A null collection throws in the foreach.
            List<Titre> lentit = new List<Titre>();
            foreach (BRIDATOEnrTitre enr in enrs)
            {
                Titre entit;
                if (enr == null)
                {
                    entit = null;
                }
                else
                {
                    entit = new Titre();
                    CopieEnrToEntite(enr, ref entit);
                }
                lentit.Add(entit);
            }
            return lentit.ToArray();
        }


        #endregion

        #region sauvegarde d'entité
        /// <summary>
        /// Sauvegarde une entité dans la table et la retourne mise à jour
        /// </summary>
        /// <param name="entite">Entité à sauvegarder</param>
        /// <returns>Entité mise à jour</returns>
        public Titre SauvegardeEnregistrement(Titre entite)
        {
            // Null is refused here with a message; EntiteToEnr would otherwise return null and
            // hand it to the base save.
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            BRIDATOEnrTitre enr = EntiteToEnr(entite);
            // The record returned by the base save is converted into a new Titre; the caller's
            // entity object is not changed.
            enr = SauvegardeEnregistrement(enr);
            return EnrToEntite(enr);
        }

        public Titre[] SauvegardeEnregistrements(IEnumerable<Titre> entites)
        {
            BRIDATOEnrTitre[] enrs = EntiteToEnr(entites);
            // Goes through the sorted SauvegardeEnregistrements override, so entities come back
            // ordered by id, not in input order, and null inputs dropped by EntiteToEnr are
            // absent.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        #endregion

        #region SELECT une entité

        /// <summary>
        /// Sélectionne une entité dans la table par sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement dans la table</param>
        /// <returns>Entité correspondant au résultat de la sélection, si l'enregistrement est inexistant ou archivé ou en double -> null</returns>
        public Titre SelectUneEntite(object clePrimaire)
        {
            // Returns null whenever SelectUnEnregistrement yields null.
            BRIDATOEnrTitre enr = SelectUnEnregistrement(clePrimaire);
            return EnrToEntite(enr);
        }
        #endregion

        #region SELECT plusieurs enregistrements/entités

        public BRIDATOEnrTitre[] SelectEnrsParDeclarationSalarieId(long declarationSalarieId)
        {
            // Declaration 15 gives the condition "(<idDs column>=15)", with the column name taken
            // from ChampPourRequete. The result is the table's loaded set read through the sorted
            // property, not a separate list.
            SQLSelectEnregistrements(
                 string.Format("({0}={1})"
                 , typeof(BRIDATOEnrTitre).ChampPourRequete("idDs")
                 , declarationSalarieId)
                 , "", "");
            return enregistrements;

        }

        public BRIDATOEnrTitre[] SelectEnrsParDeclarationSalarieId(IEnumerable<long> idsLies)
        {
            // A null or empty list returns an empty array without querying, which also keeps the
            // IN list below from being empty. The list is enumerated twice, by Count and by the
            // loop.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrTitre[0];
            }
            string sInclude = "";
            foreach (long id in idsLies)
            {
                // Each id is prefixed with a comma and Substring(1) drops the first one: ids 3 and
                // 7 give ",3,7", then "3,7", then "(<idDs column> IN (3,7))".
                sInclude += "," + id.ToString();
            }
            SQLSelectEnregistrements(
                 string.Format("({0} IN ({1}))"
                 , typeof(BRIDATOEnrTitre).ChampPourRequete("idDs")
                 , sInclude.Substring(1))
                 , "", "");
            return enregistrements;

        }

        public Titre[] SelectEntitesParDeclarationSalarieId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParDeclarationSalarieId(idsLies));
        }

        public Titre[] SelectEntitesParDeclarationSalarieId(long declarationSalarieId)
        {
            return EnrsToEntites(SelectEnrsParDeclarationSalarieId(declarationSalarieId));
        }



        #endregion

        #region DELETE
        override public bool DeleteEnregistrement(BRIDATOEnrTitre enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        override public bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not a long is first used to select the record, then passed to the base
            // delete; a long key goes straight to the base.
            if (!(clePrimaire is Int64)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        override public bool DeleteEnregistrements(string condition)
        {
            // The matching rows are selected into the table before the same condition goes to the
            // base delete.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }
        override public bool DeleteEnregistrements(BRIDATOEnrTitre[] enregistrements)
        {
            // A null or empty array counts as success and skips the base call.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Titre entite)
        {
            // Deletes by the entity's Id through the id overload below; a null entity throws on
            // the Id access.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            // Id 9 gives "(<idId column>=9)", which goes through the condition delete, so the
            // matching row is selected first.
            return DeleteEnregistrements(string.Format("({0}={1})"
                , typeof(BRIDATOEnrTitre).ChampPourRequete("idId")
                , id));
        }
        
        /// <summary>
        /// Removes every title of one declaration through the same condition delete.
        /// </summary>
        public bool DeleteParDeclarationSalarieId(long declarationSalarieId)
        {
            return DeleteEnregistrements(string.Format
                 ("({0}={1})"
                 , typeof(BRIDATOEnrTitre).ChampPourRequete("idDs")
                 , declarationSalarieId));
        }

        public bool DeleteParDeclarationSalarieId(IEnumerable<long> idsLies)
        {
            // An empty or null list returns true without deleting; otherwise the ids form the same
            // comma-joined IN list as in SelectEnrsParDeclarationSalarieId.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string sInclude = "";
            foreach (long id in idsLies)
                {
                    sInclude += "," + id.ToString();
                }
            return DeleteEnregistrements(string.Format
                    ("({0} IN ({1}))"
                    , typeof(BRIDATOEnrTitre).ChampPourRequete("idDs")
                    , sInclude.Substring(1)));
        }
        #endregion

        #region details

        public string GetDetailsEntite(Titre entite)
        {
            if (entite == null) return "";
            return "";
        }

        public string GetDetailsEnr(BRIDATOEnrTitre enr)
        {
            if (enr == null) return "";
            return "";
        }
        #endregion
    }
}

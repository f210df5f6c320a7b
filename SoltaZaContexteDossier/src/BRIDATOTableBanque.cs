using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SoltaZa.Entites.Dossier;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableBanque:BRIDATOTable<BRIDATOEnrBanque>
    {
        /// <summary>
        /// Accède à cette table.
        /// </summary>
        /// <param name="bddcnx">Connexion Bdd à utiliser.</param>
        public BRIDATOTableBanque(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableBanque(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Retourne le Type Enr de cette table.
        /// </summary>
        /// <returns>Le Type Enr associé.</returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBanque);
        }

        #region Override

        /// <summary>
        /// Retourne les enregistrements contenu dans la table physique.
        /// </summary>
        public new BRIDATOEnrBanque[] enregistrements
        {
            get
            {
                // Hides the base property so that reads through this type come back ordered by
                // idId. Code holding the base type still sees the base order.
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// Enregistre des enregistrements en base et les retourne triés par id.
        /// </summary>
        /// <param name="enrs">Enregistrements a sauvegarder.</param>
        public new virtual BRIDATOEnrBanque[] SauvegardeEnregistrements(BRIDATOEnrBanque[] enrs)
        {
            // The saved records come back ordered by idId, the same order as the enregistrements
            // property.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Retourne tous les enregistrements.
        /// </summary>
        /// <returns></returns>
        private BRIDATOEnrBanque[] RecupererTous()
        {
            // Loads the whole table first, so the enregistrements property returns every row and
            // not just the last selection.
            recupAll(); 
            return enregistrements;
        }

        /// <summary>
        /// Retourne la liste de toutes les entités en Banque.
        /// </summary>
        /// <returns> liste de toutes les entités.</returns>
        public Banque[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Retourne la liste des entités contenu dans la table physique.
        /// </summary>
        public Banque[] Entites { get { return EnrsToEntites(enregistrements); } }

        #endregion

        #region Conception entité / enregistrement

        /// <summary>
        /// Copie d'une entité en enregistrement.
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enr"></param>
        private void CopieEntiteToEnr(Banque entite, ref BRIDATOEnrBanque enr)
        {
            // A negative Id is not copied. The record keeps its own idId: 0 for a new record, or
            // the id of the row found by IBAN and BIC.
            if (entite.Id >= 0) 
            { enr.idId = entite.Id; }

            enr.sLib = entite.Lib;
            enr.bActive = entite.Active; 
            enr.sIban = entite.Iban; 
            enr.sBic = entite.Bic; 
        }

        /// <summary>
        /// Copie d'un enregistrement en entité.
        /// </summary>
        /// <param name="enr"></param>
        /// <param name="entite"></param>
        private static void CopieEnrToEntite(BRIDATOEnrBanque enr, ref Banque entite)
        {
            entite.Id = enr.idId; 
            entite.Lib = enr.sLib;
            entite.Active = enr.bActive; 
            entite.Iban = enr.sIban; 
            entite.Bic = enr.sBic; 
        }

        /// <summary>
        /// Conversion d'un entité en enregistrement.
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public BRIDATOEnrBanque EntiteToEnr(Banque entite)
        {
            if (entite == null) { return null; }
            BRIDATOEnrBanque enr;

            // The sign of Id sets the meaning. Negative finds the row by IBAN and BIC, or creates
            // one if none matches. Zero always creates a row and rejects an existing pair.
            // Positive updates that id, and the pair must not belong to another row.
            if (entite.Id < 0) // 1er cas , si id negatif -> on cherche l'enregistrement par ses valeurs.
            {
                // false queries the database directly. It does not search the rows already in
                // memory.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                { enr = new BRIDATOEnrBanque() { idId = 0 }; }
            }
            else if (entite.Id == 0) // 2eme cas , si id = 0 ( enregistrement fantome )
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null) // verifie qu'aucun enregistrement n'existe déjà avec ces valeurs.
                { throw new Exception(string.Format("Banque déjà existant(e) {0}\r\nImpossible de créer un(e) Banque avec ces valeurs", GetDetailsEnr(enr))); }
                enr = new BRIDATOEnrBanque() { idId = 0 }; // création de l'enregistrement.
            }
            else // 3eme cas , si id positif 
            {
                // For example, an entity with Id 5 whose IBAN and BIC already belong to row 8 is
                // rejected, so two rows can never share one pair.
                enr = SelectUnEnregistrementParIndex(entite, false); // recherche par index si il existe dans la table.
                if (enr != null) // s'il existe verifie que l'id soit le même.
                {
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception(string.Format("Banque déjà existant(e) {0}\r\nImpossible de créer un(e) Banque avec ces valeurs", GetDetailsEnr(enr)));
                    }
                }
                else
                {
                    // on cherche l'enregistrement correspondant à l'entité. ( réécriture pour reprendre les autres valeurs)
                    enr = SelectUnEnregistrement(entite.Id);
                    // If no row has this IBAN and BIC, the row is reloaded by its id so that
                    // columns the entity doesn't carry keep their stored values. An id that
                    // doesn't exist is an error.
                    if (enr == null)  // sinon il n'existe pas alors erreur.
                    {
                        throw new Exception(string.Format("Banque inexistant(e) {0}\r\nImpossible de créer un(e) Banque avec ces valeurs", GetDetailsEntite(entite)));
                    }
                }
            }
            // Entity values overwrite the record here, after every check has passed.
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <summary>
        /// Convertion d'entité en enregistrement -> enregistrement listes.
        /// </summary>
        /// <param name="entites"></param>
        /// <returns></returns>
        public BRIDATOEnrBanque[] EntiteToEnr(IEnumerable<Banque> entites)
        {
            // Loads the table once before the loop. The lookups below pass true and search these
            // rows in memory, so there is one query instead of one per entity.
            recupAll(); 
            List<BRIDATOEnrBanque> enrs = new List<BRIDATOEnrBanque>();
            foreach (Banque entite in entites)
            {
                // Null entities are skipped, so the returned array can be shorter than the input
                // and its positions may not match.
                if (entite == null) { continue; }
                BRIDATOEnrBanque enr;

                if (entite.Id < 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                    { enr = new BRIDATOEnrBanque() { idId = 0 }; }
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    { throw new Exception(string.Format("Banque déjà existant(e) {0}\r\nImpossible de créer un(e) Banque avec ces valeurs", GetDetailsEnr(enr))); }
                    enr = new BRIDATOEnrBanque() { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                        {
                            throw new Exception(string.Format("Banque déjà existant(e) {0}\r\nImpossible de créer un(e) Banque avec ces valeurs", GetDetailsEnr(enr)));
                        }
                    }
                    else
                    {
                        // on cherche l'enregistrement correspondant à l'entité. ( réécriture pour reprendre les autres valeurs)
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null)
                        {
                            throw new Exception(string.Format("Banque inexistant(e) {0}\r\nImpossible de créer un(e) Banque avec ces valeurs", GetDetailsEntite(entite)));
                        }
                    }
                }
                CopieEntiteToEnr(entite, ref enr);
                enrs.Add(enr);
            }
            return enrs.ToArray();
        }

        /// <summary>
        /// Convertion d'enregistrement en entité.
        /// </summary>
        /// <param name="enr"></param>
        /// <returns></returns>
        public static Banque EnrToEntite(BRIDATOEnrBanque enr)
        {
            // A null record gives a null entity.
            if (enr == null) { return null; }
            Banque entite = new Banque();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Convertion d'enregistrement en entité - énumération.
        /// </summary>
        /// <param name="enrs"></param>
        /// <returns></returns>
        public static Banque[] EnrsToEntites(IEnumerable<BRIDATOEnrBanque> enrs)
        {
            List<Banque> entites = new List<Banque>();
            foreach (BRIDATOEnrBanque enr in enrs)
            {
                // Here a null record is kept as a null entry, so the output lines up index for
                // index with the input.
                Banque entite = enr != null ? new Banque() : null;
                if (enr != null) { CopieEnrToEntite(enr, ref entite); }
                entites.Add(entite);
            }
            return entites.ToArray();
        }
        #endregion

        #region Sauvegarde

        /// <summary>
        /// Sauvegarde en base une entité.
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public Banque SauvegardeEnregistrement(Banque entite)
        {
            // This overload rejects null with an exception. EntiteToEnr, by contrast, returns null
            // for a null entity.
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The entity is turned into a record through the three Id cases, saved, and then
            // rebuilt, so the caller gets the values as they stand after the save.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde en base toutes une collection d'entités.
        /// </summary>
        /// <param name="entites"></param>
        /// <returns></returns>
        public Banque[] SauvegardeEnregistrements(IEnumerable<Banque> entites)
        {
            // All entities are checked and converted before anything is saved. A rejected entity
            // throws before any row in the batch is written.
            BRIDATOEnrBanque[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        #endregion

        #region Select

        /// <summary>
        /// Selection et retourne une entité correspondant à la clé primaire.
        /// </summary>
        /// <param name="clePrimaire"></param>
        /// <returns></returns>
        public Banque SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Selection et retourne un Banque correspondant aux paramèttres par l'Iban et Bic.
        /// </summary>
        /// <param name="iban"></param>
        /// <param name="bic"></param>
        /// <returns></returns>
        public BRIDATOEnrBanque SelectUnEnregistrement(string iban, string bic)
        {
            // The condition is built as text. Values go inside double quotes after EchapperValeur
            // has doubled any quote they contain.
            SQLSelectEnregistrements(string.Format("({0}=\"{1}\") AND ({2}=\"{3}\")",
                                                typeof(BRIDATOEnrBanque).ChampPourRequete("sIban"), EchapperValeur(iban),
                                                typeof(BRIDATOEnrBanque).ChampPourRequete("sBic"), EchapperValeur(bic)));
        
            // No match returns null. More than one match throws, because IBAN and BIC are meant to
            // identify a single row.
            if (enregistrements.Count() > 1)
            { throw new Exception("plusieurs Banque trouvé(e)s."); }

            return enregistrements.FirstOrDefault();
        }

        /// <summary>
        /// Double les guillemets d'une valeur insérée dans une condition.
        /// </summary>
        /// <param name="valeur"></param>
        /// <returns></returns>
        private static string EchapperValeur(string valeur)
        {
            // Null becomes an empty string. For example, AB"C becomes AB""C, so the value cannot
            // close the quoted literal early.
            return (valeur ?? "").Replace("\"", "\"\"");
        }

        /// <summary>
        /// Selection et retourne une entité correspondant à l'Iban et Bic.
        /// </summary>
        /// <param name="iban"></param>
        /// <param name="bic"></param>
        /// <returns></returns>
        public Banque SelectUneEntite(string iban,string bic)
        {
            return EnrToEntite(SelectUnEnregistrement(iban, bic));
        }

        /// <summary>
        /// Sélectionne et retourne les enregistrements selon les valeurs de l'entité donné en paramètre.
        /// </summary>
        /// <param name="entite">Entité a sélectionner.</param>
        /// <param name="enCache">Cherche les enregistrements deja present en mémoire.</param>
        /// <returns>Enregistrement correspondant.</returns>
        private BRIDATOEnrBanque SelectUnEnregistrementParIndex(Banque entite, bool enCache)
        {
            // The in-memory search only sees rows that have already been loaded. It is reliable
            // only after recupAll.
            if (!enCache)
            { return SelectUnEnregistrement(entite.Iban, entite.Bic); }
            else
            { return enregistrements.FirstOrDefault(enr => { return ((entite.Iban ?? "") == enr.sIban) && ((entite.Bic ?? "") == enr.sBic); }); }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Supprime l'enregistrement donné en paramètres.
        /// </summary>
        /// <param name="enregistrement"></param>
        /// <returns></returns>
        public override bool DeleteEnregistrement(BRIDATOEnrBanque enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime l'enregistrement possèdant la clé primaire donnée.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire.</param>
        /// <returns></returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A long key goes straight to the base delete. Any other key type is selected first.
            if (!(clePrimaire is long))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime les enregistrements donné par la condition.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the matching rows before the base delete runs with the same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime les enregistrements donné en paramètres.
        /// </summary>
        /// <param name="enregistrements"></param>
        /// <returns></returns>
        public override bool DeleteEnregistrements(BRIDATOEnrBanque[] enregistrements)
        {
            // A null or empty array counts as success and never reaches the base.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'entité donnée en paramètres.
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public bool DeleteEnregistrement(Banque entite)
        {
            // Resolves to the long overload, so the delete goes through the idId condition.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime l'entité possèdant l'Id donné en paramètres.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteEnregistrement(long id)
        {
            // For example, id 12 gives "(<column of idId>=12)". The number is formatted straight
            // into the condition.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBanque).ChampPourRequete("idId"), id));
        }
        #endregion

        #region Détails

        /// <summary>
        /// Retourne les détails concernant l'entité donnée.
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public string GetDetailsEntite(Banque entite)
        {
            StringBuilder sb = new StringBuilder();
            return sb.ToString();
        }

        /// <summary>
        /// Retourne les détails concernant l'enregistrement donné.
        /// </summary>
        /// <param name="enr"></param>
        /// <returns></returns>
        public string GetDetailsEnr(BRIDATOEnrBanque enr)
        {
            StringBuilder sb = new StringBuilder();
            return sb.ToString();
        }
        #endregion
    }
}

using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Table PENIBILITE : accès aux enregistrements BRIDATOEnrPenibilite
    /// </summary>
    public class BRIDATOTablePenibilite : BRIDATOTable<BRIDATOEnrPenibilite>
    {
        /// <summary>
        /// Instancie une nouvelle BRIDATOTablePenibilite
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de donnée</param>
        public BRIDATOTablePenibilite(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// instancie ue nouvelle BRIDATOTablePenibilite
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de donnée</param>
        /// <param name="barchive">Archivage ou non</param>
        public BRIDATOTablePenibilite(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        /// <summary>
        /// Retourne le type d'enregistrements associé à la table
        /// </summary>
        /// <returns>BRIDATOEnrPenibilite</returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPenibilite);
        }

        /// <summary>
        /// Retourne les enregistrements chargés triés par IdId
        /// </summary>
        public BRIDATOEnrPenibilite[] enregistrements
        {
            get
            {
                // Sorts by id so that every caller gets the loaded rows in a stable order.
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// Sauvegarde des enregistrements dans la base de données
        /// </summary>
        /// <param name="enrs">Enregistrements à sauvegarder</param>
        /// <returns>Les enregistrements sauvegardés</returns>
        public virtual BRIDATOEnrPenibilite[] SauvegardeEnregistrements(BRIDATOEnrPenibilite[] enrs)
        {
            // Returns the saved rows sorted by id like the enregistrements property, not in the
            // order given.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        private BRIDATOEnrPenibilite[] RecupererTous()
        {
            // Refreshes the loaded set from the database before reading it.
            recupAll();
            return enregistrements;
        }

        /// <summary>
        /// Retourne tous les enregistrements sauvegardés en base de données au format entité
        /// </summary>
        /// <returns></returns>
        public Penibilite[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Retourne tous les enregistrements chargés au format entité
        /// </summary>
        public Penibilite[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        /// <summary>
        /// Copie les champs de la classe Penibilite vers les champs de la classe BRIDATOEnrPenibilite
        /// </summary>
        /// <param name="entite">Classe modèle</param>
        /// <param name="enr">Classe clonée (modifiée)</param>
        private void CopieEntiteToEnr(Penibilite entite, ref BRIDATOEnrPenibilite enr)
        {
            // A negative id keeps the row's own id, found by unique key or 0 for a new row; 0 and
            // positive ids are copied as they stand.
            if (entite.Id >= 0)
            { enr.idId = entite.Id; }
            enr.sFacteur = entite.Facteur;
            enr.iAnneeRatt = entite.AnneeRatt;
            enr.idDc = entite.DeclarationContratId;
        }

        /// <summary>
        /// Copie les champs de la classe BRIDATOEnrPenibilite vers les champs de la classe Penibilite
        /// </summary>
        /// <param name="enr">Classe modèle</param>
        /// <param name="entite">Classe clonée (modifié)</param>
        private static void CopieEnrToEntite(BRIDATOEnrPenibilite enr, ref Penibilite entite)
        {
            entite.Id = enr.idId;
            entite.Facteur = enr.sFacteur;
            entite.AnneeRatt = enr.iAnneeRatt;
            entite.DeclarationContratId = enr.idDc;
        }

        /// <summary>
        /// Convertit une entité en enregistrement
        /// </summary>
        /// <param name="entite">Entité à convertir</param>
        /// <returns>Enregistrement</returns>
        public BRIDATOEnrPenibilite EntiteToEnr(Penibilite entite)
        {
            if (entite == null) return null;
            BRIDATOEnrPenibilite enr;
            // A negative id means "insert or update by unique key": the row with the same factor,
            // year and contract is reused, otherwise a new one with id 0 is created.
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr == null) enr = new BRIDATOEnrPenibilite { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null) throw new Exception(string.Format("Penibilite déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Penibilite avec ces valeurs", GetDetailsEnr(enr)));
                enr = new BRIDATOEnrPenibilite { idId = 0 };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null)
                {
                    // Accepts a row found by the unique key only if it is this same row; another
                    // id holding the same factor, year and contract is a duplicate and is
                    // rejected.
                    if (enr.idId != entite.Id) throw new Exception(string.Format(
                        "Penibilite déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Penibilite avec ces valeurs", GetDetailsEnr(enr)));
                }
                else
                {
                    // No row holds this factor, year and contract combination, so this is an
                    // update of an existing id whose key fields change; an unknown id is an error.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null) throw new Exception(string.Format(
                        "Penibilite inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Penibilite avec ces valeurs", GetDetailsEntite(entite)));
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Convertit une collection d'entités en collection d'enregistrements
        /// </summary>
        /// <param name="entites">collection d'entités à convertir</param>
        /// <returns>Collection d'enregistrements</returns>
        public BRIDATOEnrPenibilite[] EntiteToEnr(IEnumerable<Penibilite> entites)
        {
            // Loads the whole table once, so each entity below is matched against the cache rather
            // than by one query per item.
            recupAll();
            List<BRIDATOEnrPenibilite> enrs = new List<BRIDATOEnrPenibilite>();
            foreach (var entite in entites)
            {
                if (entite == null) continue;
                BRIDATOEnrPenibilite enr;
                if (entite.Id < 0)
                {
                    // Matches rows loaded by recupAll above, then rows already added to enrs in
                    // this loop, so two entities with the same key in one call share one row.
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                    {
                        enr = enrs.FirstOrDefault(e => (entite.Facteur ?? "") == e.sFacteur && entite.AnneeRatt == e.iAnneeRatt && entite.DeclarationContratId == e.idDc);
                        if (enr != null)
                        {
                            CopieEntiteToEnr(entite, ref enr);
                            continue;
                        }
                        enr = new BRIDATOEnrPenibilite { idId = 0 };
                    }
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true) ?? enrs.FirstOrDefault(e => (entite.Facteur ?? "") == e.sFacteur && entite.AnneeRatt == e.iAnneeRatt && entite.DeclarationContratId == e.idDc);
                    if (enr != null) throw new Exception(string.Format("Penibilite déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Penibilite avec ces valeurs", GetDetailsEnr(enr)));
                    enr = new BRIDATOEnrPenibilite { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id) throw new Exception(string.Format(
                            "Penibilite déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Penibilite avec ces valeurs", GetDetailsEnr(enr)));
                    }
                    else
                    {
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null) throw new Exception(string.Format(
                            "Penibilite inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Penibilite avec ces valeurs", GetDetailsEntite(entite)));
                    }
                }
                CopieEntiteToEnr(entite, ref enr);
                enrs.Add(enr);
            }
            return enrs.ToArray();
        }
        /// <summary>
        /// Convertit un enregistrement en entité
        /// </summary>
        /// <param name="enr">Enregistrement à convertir</param>
        /// <returns>Entité</returns>
        public static Penibilite EnrToEntite(BRIDATOEnrPenibilite enr)
        {
            if (enr == null) return null;
            Penibilite entite = new Penibilite();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Convertit une collection d'enregistrements en collection d'entité
        /// </summary>
        /// <param name="enrs">Collection d'enregistrements à convertir</param>
        /// <returns>Collection d'entités</returns>
        public static Penibilite[] EnrsToEntites(IEnumerable<BRIDATOEnrPenibilite> enrs)
        {
            List<Penibilite> entites = new List<Penibilite>();
            foreach (var enr in enrs)
            {
                // A null row gives a null entity at the same position, so the output has the same
                // length and order as the input.
                Penibilite entite = null;
                if (enr != null)
                {
                    entite = new Penibilite();
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        /// <summary>
        /// Sauvegarde d'une entité dans la base de données en écrasant les données existantes
        /// </summary>
        /// <param name="entite">Entité à sauvegarder</param>
        /// <returns>Les données sauvegardées</returns>
        public Penibilite SauvegardeEnregistrement(Penibilite entite)
        {
            // Throws rather than returning null, unlike EntiteToEnr, which returns null for a null
            // entity.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde d'une colection d'entités dans la base de données en écrasant les données existantes
        /// </summary>
        /// <param name="entites">Collection d'entités à sauvegarder</param>
        /// <returns>Les données sauvegardées</returns>
        public Penibilite[] SauvegardeEnregistrements(IEnumerable<Penibilite> entites)
        {
            BRIDATOEnrPenibilite[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Retourne une entité en fonction d'une clé primaire
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        /// <returns>L'entité correspondante</returns>
        public Penibilite SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Sélection d'enregistrements par idDc
        /// </summary>
        /// <param name="declarationContratId">Valeur recherchée</param>
        /// <returns>Enregistrements trouvés</returns>
        public BRIDATOEnrPenibilite[] SelectEnrsParDeclarationContratId(long declarationContratId)
        {
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrPenibilite).ChampPourRequete("idDc"), declarationContratId));
            return enregistrements;
        }
        /// <summary>
        /// Sélection d'enregistrements par idDc
        /// </summary>
        /// <param name="idsLies">Valeur recherchée</param>
        /// <returns>Enregistrements trouvés</returns>
        public BRIDATOEnrPenibilite[] SelectEnrsParDeclarationContratId(IEnumerable<long> idsLies)
        {
            // An empty list returns at once, because "IN ()" would not be valid SQL.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrPenibilite[] { };
            string seg = "";
            // Builds ",5,8" then drops the leading comma with Substring(1), giving "5,8"; ids are
            // longs, so nothing else enters the query text.
            foreach (var id in idsLies) seg += "," + id.ToString();
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrPenibilite).ChampPourRequete("idDc"), seg.Substring(1)));
            return enregistrements;
        }
        /// <summary>
        /// Sélection d'enregistrements par idDc
        /// </summary>
        /// <param name="idsLies">Valeur recherchée</param>
        /// <returns>Entités trouvées</returns>
        public Penibilite[] SelectEntitesParDeclarationContratId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParDeclarationContratId(idsLies));
        }
        /// <summary>
        /// Sélection d'enregistrements par idDc
        /// </summary>
        /// <param name="declarationContratId">Valeur recherchée</param>
        /// <returns>Entités trouvées</returns>
        public Penibilite[] SelectEntitesParDeclarationContratId(long declarationContratId)
        {
            return EnrsToEntites(SelectEnrsParDeclarationContratId(declarationContratId));
        }

        /// <summary>
        /// Sélection en fonction de la clé unique
        /// </summary>
        /// <param name="facteur">Valeur recherchée</param>
        /// <param name="anneeRatt">Valeur recherchée</param>
        /// <param name="declarationContratId">Valeur recherchée</param>
        /// <returns>Enregistrement trouvé</returns>
        public BRIDATOEnrPenibilite SelectUnEnregistrement(string facteur, int anneeRatt, long declarationContratId)
        {
            // Doubles each double quote so the factor stays inside the quoted SQL literal built
            // below; null is searched as the empty string, the value the row stores.
            string facteurEchappe = (facteur ?? "").Replace("\"", "\"\"");
            SQLSelectEnregistrements(string.Format("({0}=\"{1}\") AND ({2}={3}) AND ({4}={5})", typeof(BRIDATOEnrPenibilite).ChampPourRequete("sFacteur"), facteurEchappe, typeof(BRIDATOEnrPenibilite).ChampPourRequete("iAnneeRatt"), anneeRatt, typeof(BRIDATOEnrPenibilite).ChampPourRequete("idDc"), declarationContratId));
            // The factor, year and contract triple is treated as unique; more than one match is an
            // error rather than an arbitrary pick.
            if (enregistrements.Count() > 1) throw new Exception("plusieurs Penibilite trouvé(e)s.");
            return enregistrements.FirstOrDefault();
        }
        /// <summary>
        /// Sélection en fonction de la clé unique
        /// </summary>
        /// <param name="facteur">Valeur recherchée</param>
        /// <param name="anneeRatt">Valeur recherchée</param>
        /// <param name="declarationContratId">Valeur recherchée</param>
        /// <returns>Entité trouvée</returns>
        public Penibilite SelectUneEntite(string facteur, int anneeRatt, long declarationContratId)
        {
            return EnrToEntite(SelectUnEnregistrement(facteur, anneeRatt, declarationContratId));
        }

        /// <summary>
        /// Sélectionne un enregistrement en fonction de la clé unique d'une entité.
        /// </summary>
        /// <param name="entite">entité de référence</param>
        /// <param name="enCache">True : Entités en cache, False : Entités en Base</param>
        /// <returns>l'enregistrement trouvé sinon NULL</returns>
        private BRIDATOEnrPenibilite SelectUnEnregistrementParIndex(Penibilite entite, bool enCache = false)
        {
            if (!enCache)
            { return SelectUnEnregistrement(entite.Facteur, entite.AnneeRatt, entite.DeclarationContratId); }
            // Compares with the factor as given, while stored factors are cut to two characters,
            // so a longer factor never matches here.
            return enregistrements.FirstOrDefault(enr => { return (entite.Facteur ?? "") == enr.sFacteur && entite.AnneeRatt == enr.iAnneeRatt && entite.DeclarationContratId == enr.idDc; });
        }
        #region Delete

        /// <summary>
        /// Supprime l'enregistrement passé en paramètre.
        /// Retourne True en cas de succès de la supression.
        /// Retourne False si l'BRIDATOEnregistrement n'existe pas
        /// Génère une BRIDATOException en cas d'erreur d'exécution de la requête
        /// </summary>
        /// <param name="enregistrement">BRIDATOEnregistrement à supprimer</param>
        /// <returns>Succès ou non de la suppression</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrPenibilite enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime l'enregistrement identifié par la clé primaire -> priorité sur les clé d'unicité
        /// Renvoie True si pas d'erreur pendant la génération de la requête
        /// Renvoie False si BRIDATOEnregistrement non trouvé
        /// </summary>
        /// <param name="clePrimaire">Object : valeur de la clé primaire de l'enregistrement à supprimer</param>
        /// <returns>Succès ou non de la suppression</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not a long is first looked up through the base select before deleting.
            if (!(clePrimaire is long)) { SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime les enregistrements répondant à la condition.
        /// Renvoie True si succès
        /// </summary>
        /// <param name="condition">Expression sql de sélection des enregistrements à supprimer exemple : "ChampX=valeurX AND ChampY=valeurY"</param>
        /// <returns>Succès ou non de la suppression</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the targeted rows first so they are loaded before the base class deletes
            // them.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrPenibilite[] enregistrements)
        {
            // A null or empty array counts as a successful delete of nothing.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'enregistrement correspondant à l'entité passée en paramètre.
        /// Retourne True en cas de succès de la supression.
        /// Retourne False si l'BRIDATOEnregistrement n'existe pas
        /// Génère une BRIDATOException en cas d'erreur d'exécution de la requête
        /// </summary>
        /// <param name="entite">entité à supprimer</param>
        /// <returns>Succès ou non de la suppression</returns>
        public bool DeleteEnregistrement(Penibilite entite)
        {
            // Deletes by id only; the factor, year and contract of the entity are ignored.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime l'enregistrement correspondant à l'id passé en paramètre.
        /// Retourne True en cas de succès de la supression.
        /// Retourne False si l'BRIDATOEnregistrement n'existe pas
        /// Génère une BRIDATOException en cas d'erreur d'exécution de la requête
        /// </summary>
        /// <param name="id">id de l'enregistrement à supprimer</param>
        /// <returns>Succès ou non de la suppression</returns>
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrPenibilite).ChampPourRequete("idId"), id));
        }

        /// <summary>
        /// delete par idDc
        /// </summary>
        /// <param name="declarationContratId">Valeur recherchée</param>
        /// <returns>True si réussi</returns>
        public bool DeleteParDeclarationContratId(long declarationContratId)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrPenibilite).ChampPourRequete("idDc"), declarationContratId));
        }
        /// <summary>
        /// delete par idDc
        /// </summary>
        /// <param name="idsLies">Valeurs ciblées</param>
        /// <returns>True si réussi</returns>
        public bool DeleteParDeclarationContratId(IEnumerable<long> idsLies)
        {
            // Nothing to delete counts as success; this also avoids an empty "IN ()" clause.
            if (idsLies == null || idsLies.Count() == 0) return true;
            string seg = "";
            foreach (var id in idsLies) seg += "," + id.ToString();
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrPenibilite).ChampPourRequete("idDc"), seg.Substring(1)));
        }

        #endregion
        #region Get Details


        /// <summary>
        /// Retourne les détails d'une entité
        /// </summary>
        /// <param name="entite">Entité concernée</param>
        /// <returns>Chaîne vide</returns>
        public string GetDetailsEntite(Penibilite entite)
        {
            // Always empty, so the error messages that use it carry no details.
            return "";
        }

        /// <summary>
        /// Retourne les détails d'un enregistrement
        /// </summary>
        /// <param name="enr">Enregistrement concerné</param>
        /// <returns>Chaîne vide</returns>
        public string GetDetailsEnr(BRIDATOEnrPenibilite enr)
        {
            return "";
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Table contenant les enregistrements de type BRIDATOEnrActivite
    /// </summary>
    public class BRIDATOTableActivite : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrActivite>
    {
        /// <summary>
        /// Constructeur d'une nouvelle instance de la classe.
        /// </summary>
        /// <param name="bddcnx">Connection à une base de données.</param>
        public BRIDATOTableActivite(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false) { }

        /// <summary>
        /// Constructeur d'une nouvelle instance de la classe.
        /// </summary>
        /// <param name="bddcnx">Connection à une base de données.</param>
        /// <param name="barchive">Indique si l'on travaille sur la table des archives ou la table courante.</param>
        public BRIDATOTableActivite(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive) { }

        /// <summary>
        /// Récupération du type du type d'enregistrement associé à la table.
        /// </summary>
        /// <returns>Le type d'enregistrement associé à la table.</returns>
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrActivite); }

        /// <summary>
        /// Liste de tous les enregistrements récupérés et stockés en mémoire.
        /// </summary>
        public new BRIDATOEnrActivite[] enregistrements
        {
            // Sorted by id so callers get a stable order whatever order the base table holds.
            get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); }
        }

        public new virtual BRIDATOEnrActivite[] SauvegardeEnregistrements(BRIDATOEnrActivite[] enrs)
        {
            // Saved records come back sorted by id, not in the order they were passed.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Permet de récupérer l'ensembles des enregistrements de la table.
        /// </summary>
        private BRIDATOEnrActivite[] RecupererTous()
        {
            this.recupAll();
            return enregistrements;
        }


        public SoltaZa.Entites.Dossier.Activite[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        public SoltaZa.Entites.Dossier.Activite[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }


        /// <summary>
        /// Renseigne les premières propriétés de l'enregistrement à partir des propriétés de l'entité.
        /// </summary>
        /// <param name="entite">Entité source.</param>
        /// <param name="enr">Enregistrement en destination.</param>
        /// <param name="copiePropSaisie">La copie des propriétés sous saisie.</param>
        private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.Activite entite, ref BRIDATOEnrActivite enr, bool copiePropSaisie)
        {
            // Only non-negative ids are copied, so a record found by its values keeps its own id
            // when the entity's id is negative.
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.rMesureCalc = entite.MesureCalc;
            // When copiePropSaisie is false the stored manual measure is left untouched.
            if (copiePropSaisie)
                enr.rMesureSaisi = (entite.MesureSaisiEnr.HasValue && entite.MesureSaisiEnr.Value != entite.MesureCalc) ? entite.MesureSaisiEnr : null;
            enr.bExclure = entite.Exclure;
            enr.sType = entite.TypeAct;
            enr.idRem = entite.RemunerationId;
            enr.sUnite = entite.Unite;

        }
        /// <summary>
        /// Renseigne les propriétés de l'entité à partir des propriétés de l'enregistrement.
        /// </summary>
        /// <param name="enr">Enregistrement source.</param>
        /// <param name="entite">Entité en destination.</param>
        private static void CopieEnrToEntite(BRIDATOEnrActivite enr, ref SoltaZa.Entites.Dossier.Activite entite)
        {
            entite.Id = enr.idId;
            entite.MesureCalc = enr.rMesureCalc;
            entite.MesureSaisiEnr = enr.rMesureSaisi;
            entite.Exclure = enr.bExclure; 
            entite.TypeAct = enr.sType; 
            entite.RemunerationId = enr.idRem;
            entite.Unite = enr.sUnite;

        }

        /// <summary>
        /// Permet de récupérer l'enregistrement correspondant à l'entité.
        /// </summary>
        /// <param name="entite">Entité à convertir en enregistrement.</param>
        /// <param name="copiePropSaisie">Active ou non la copie des propriétés saisies manuellement.</param>
        /// <returns>L'enregistrement associé à l'entité.</returns>
        public BRIDATOEnrActivite EntiteToEnr(SoltaZa.Entites.Dossier.Activite entite, bool copiePropSaisie)
        {
            if (entite == null) { return null; }

            BRIDATOEnrActivite enr;
            if (entite.Id < 0L)
            {
                // A negative id means "find by the type, remuneration and unit, else create": a
                // match is reused and updated instead of duplicated, otherwise a new record with
                // id 0 is built.
                enr = SelectUnEnregistrementParIndex(entite, false) ?? new BRIDATOEnrActivite() { idId = 0 };
            }
            else
            {
                if (entite.Id == 0L)
                {
                    // An id of 0 demands a fresh record; an existing line with the same type,
                    // remuneration and unit is a conflict and throws.
                    enr = SelectUnEnregistrementParIndex(entite, false);
                    if (enr != null) { throw new Exception(String.Format("Activite déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Activite avec ces valeurs", GetDetailsEnr(enr))); }
                    enr = new BRIDATOEnrActivite() { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, false);
                    if (enr != null)
                    {
                        // A positive id may keep its own type, remuneration and unit, but taking
                        // over those of another record throws.
                        if (enr.idId != entite.Id)
                            throw new Exception(String.Format("Activite déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Activite avec ces valeurs", GetDetailsEnr(enr)));
                    }
                    else
                    {
                        // No line has these values, so the id must point to an existing record; a
                        // missing one throws instead of silently creating.
                        enr = SelectUnEnregistrement(entite.Id);
                        if (enr == null) { throw new Exception(String.Format("Activite inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Activite avec ces valeurs", GetDetailsEntite(entite))); }
                    }

                }

            }

            /* Copie des propriétés non index de l'entité dans l'enregistrement*/
            CopieEntiteToEnr(entite, ref enr, copiePropSaisie);

            return enr;
        }
        /// <summary>
        /// Permet de récupérer les enregistrements correspondant aux différentes entités.
        /// </summary>
        /// <param name="entites">Entités à convertir en enregistrements.</param>
        /// <param name="copiePropSaisie">Active ou non la copie des propriétés saisies manuellement.</param>
        /// <returns>LEs enregistrements associés aux entités.</returns>
        public BRIDATOEnrActivite[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.Activite> entites, bool copiePropSaisie)
        {
            // Loads the whole table first because every lookup below searches the cache in memory,
            // not the database.
            recupAll();

            List<BRIDATOEnrActivite> enrs = new List<BRIDATOEnrActivite>();
            foreach (SoltaZa.Entites.Dossier.Activite entite in entites)
            {
                if (entite != null)
                {
                    BRIDATOEnrActivite enr;
                    if (entite.Id < 0L)
                    {
                        // Matches are sought only among loaded records; entities added earlier in
                        // this same loop are not in the cache, so two entities with equal values
                        // each yield a separate record.
                        enr = SelectUnEnregistrementParIndex(entite, true) ?? new BRIDATOEnrActivite() { idId = 0 };
                    }
                    else
                    {
                        if (entite.Id == 0L)
                        {
                            enr = SelectUnEnregistrementParIndex(entite, true);
                            if (enr != null) { throw new Exception(String.Format("Activite déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Activite avec ces valeurs", GetDetailsEnr(enr))); }
                            enr = new BRIDATOEnrActivite() { idId = 0 };
                        }
                        else
                        {
                            enr = SelectUnEnregistrementParIndex(entite, true);
                            if (enr != null)
                            {
                                if (enr.idId != entite.Id)
                                    throw new Exception(String.Format("Activite déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Activite avec ces valeurs", GetDetailsEnr(enr)));
                            }
                            else
                            {
                                enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                                if (enr == null) { throw new Exception(String.Format("Activite inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) Activite avec ces valeurs", GetDetailsEntite(entite))); }
                            }
                        }
                    }
                    /* Copie des propriétés non index de l'entité dans l'enregistrement*/
                    CopieEntiteToEnr(entite, ref enr, copiePropSaisie);

                    enrs.Add(enr);
                }

            }
            return enrs.ToArray();
        }
        /// <summary>
        /// Permet de récupérer l'entité correspondant à l'enregistrement.
        /// </summary>
        /// <param name="enr">Enregistrement à convertir en entité.</param>
        /// <returns>L'entité associée à l'enregistrement.</returns>
        public static SoltaZa.Entites.Dossier.Activite EnrToEntite(BRIDATOEnrActivite enr)
        {
            if (enr == null) { return null; }

            SoltaZa.Entites.Dossier.Activite entite = new SoltaZa.Entites.Dossier.Activite();

            /* Copie des propriétés de l'enregistrement dans l'entité */
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }
        /// <summary>
        /// Permet de récupérer la liste des entités correspondant à la liste des enregistrements.
        /// </summary>
        /// <param name="enrs">Enregistrements à convertir en entités.</param>
        /// <returns>La liste des entités associées aux enregistrements.</returns>
        public static SoltaZa.Entites.Dossier.Activite[] EnrsToEntites(IEnumerable<BRIDATOEnrActivite> enrs)
        {
            List<SoltaZa.Entites.Dossier.Activite> entites = new List<SoltaZa.Entites.Dossier.Activite>();
            foreach (BRIDATOEnrActivite enr in enrs)
            {
                // A null record gives a null entity at the same position, so the output keeps the
                // input's length and order.
                SoltaZa.Entites.Dossier.Activite entite = null;
                if (enr != null)
                {
                    entite = new SoltaZa.Entites.Dossier.Activite();
                    /* Copie des propriétés de l'enregistrement dans l'entité */
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public SoltaZa.Entites.Dossier.Activite SauvegardeEnregistrement(SoltaZa.Entites.Dossier.Activite entite, bool copiePropSaisie)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // Returns a new entity built from the saved record, carrying the id the save assigned.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
        }

        public SoltaZa.Entites.Dossier.Activite[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.Activite> entites, bool copiePropSaisie)
        {
            BRIDATOEnrActivite[] enrs = this.EntiteToEnr(entites, copiePropSaisie);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }


        /// <summary>
        /// Sélectionne l'entité dont la clé primaire correspond à la valeur saisie.
        /// </summary>
        /// <param name="cleprimaire">Index de l'entité recherchée.</param>
        /// <returns>L'entité associée avec l'index ou null si non trouvée.</returns>
        public SoltaZa.Entites.Dossier.Activite SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));

        }
        public BRIDATOEnrActivite[] SelectEnrsParRemunerationId(Int64 remunerationId)
        {
            SQLSelectEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrActivite), "idRem"), remunerationId));
            // Returns what the select just loaded, sorted by id.
            return enregistrements;
        }

        public BRIDATOEnrActivite[] SelectEnrsParRemunerationId(IEnumerable<Int64> idsLies)
        {
            // Empty or null input returns an empty array without querying, since "IN ()" would be
            // an invalid condition.
            if (idsLies == null || idsLies.Count() == 0) { return new BRIDATOEnrActivite[0]; }
            string sIdsLies = "";
            // Builds a comma list with a leading comma, removed by Substring(1); e.g. ids 4 and 9
            // give ",4,9" then "4,9".
            foreach (Int64 idLie in idsLies) sIdsLies += "," + idLie.ToString();
            SQLSelectEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrActivite), "idRem"), sIdsLies.Substring(1)));
            return enregistrements;
        }

        public SoltaZa.Entites.Dossier.Activite[] SelectEntitesParRemunerationId(IEnumerable<Int64> idsLies)
        {
            return EnrsToEntites(SelectEnrsParRemunerationId(idsLies));
        }

        public SoltaZa.Entites.Dossier.Activite[] SelectEntitesParRemunerationId(Int64 remunerationId)
        {
            return EnrsToEntites(SelectEnrsParRemunerationId(remunerationId));
        }
        /// <summary>
        /// Sélectionne l'enregistrement dont les propriétés correspondent aux valeurs saisies.
        /// </summary>
        /// <param name="typeact">typeact associé à l'enregistrement recherché.</param>
        /// <param name="remunerationid">remunerationid associé à l'enregistrement recherché.</param>
        /// <param name="unite">unite associé à l'enregistrement recherché.</param>
        /// <returns>L'enregistrement associé avec les valeurs saisies, null si non trouvé.</returns>
        public BRIDATOEnrActivite SelectUnEnregistrement(String typeAct, long remunerationId, String unite)
        {
            SQLSelectEnregistrements(String.Format("({0}=\"{1}\") AND ({2}={3}) AND ({4}=\"{5}\")", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrActivite), "sType"), EchapperValeur(typeAct), BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrActivite), "idRem"), remunerationId, BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrActivite), "sUnite"), EchapperValeur(unite)));
            // The type, remuneration and unit triple is expected to be unique; more than one match
            // throws rather than picking one arbitrarily.
            if (enregistrements.Count(enr => true) > 1) { throw new Exception("plusieurs Activite trouvé(e)s."); }
            // Returns null when nothing matches.
            return enregistrements.FirstOrDefault();
        }

        /// <summary>
        /// Échappe les guillemets d'une valeur insérée dans une requête.
        /// </summary>
        private static string EchapperValeur(String valeur)
        {
            // Doubles quote marks so a value cannot close the quoted literal in the condition;
            // null is treated as an empty string.
            return (valeur ?? "").Replace("\"", "\"\"");
        }

        /// <summary>
        /// Sélectionne l'entité dont les propriétés correspondent aux valeurs saisies.
        /// </summary>
        /// <param name="typeact">typeact associé à l'entité recherchée.</param>
        /// <param name="remunerationid">remunerationid associé à l'entité recherchée.</param>
        /// <param name="unite">unite associé à l'entité recherchée.</param>
        /// <returns>L'entité associée avec les valeurs saisies, null si non trouvée.</returns>
        public SoltaZa.Entites.Dossier.Activite SelectUneEntite(String typeAct, long remunerationId, String unite)
        {
            return EnrToEntite(SelectUnEnregistrement(typeAct, remunerationId, unite));

        }

        /// <summary>
        /// Sélectionne l'enregistrement dont les propriétés correspondent aux propriétés de l'entité associée.
        /// </summary>
        /// <param name="entite">Entité.</param>
        /// <param name="enCache">Indique si la recherche est à effectuer dans la table ou dans le cache.</param>
        /// <returns>Le premier enregistrement trouvé.</returns>
        private BRIDATOEnrActivite SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.Activite entite, bool enCache)
        {
            if (!enCache)
            {
                return SelectUnEnregistrement(entite.TypeAct, entite.RemunerationId, entite.Unite);
            }
            else
            {
                // Compares with the entity's raw strings, while stored type and unit are cut to
                // two characters and null becomes empty, so a longer entity value never
                // matches here.
                return enregistrements.FirstOrDefault(enr => (entite.TypeAct ?? "") == enr.sType && entite.RemunerationId == enr.idRem && (entite.Unite ?? "") == enr.sUnite);
            }
        }


        /// <summary>
        /// Supprime un enregistrement donné de la table.
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer</param>
        /// <returns>Une valeur booléenne indiquant si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrActivite enregistrement)
        {

            return base.DeleteEnregistrement(enregistrement);
        }
	
		/// <summary>
        /// Supprime un enregistrement de la table à partir de sa clé primaire.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement à supprimer</param>
        /// <returns>Une valeur booléenne indiquant si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Keys that are not Int64 are first looked up, loading the record before deletion.
            if (!(clePrimaire is Int64)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime les enregistrements répondant à une condition.
        /// </summary>
        /// <param name="condition">Condition à respecter pour supprimer les enregistrements</param>
        /// <returns>Une valeur booléenne indiquant si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrements(String condition)
        {
            // Loads the matching records before deleting them with the same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrActivite[] enregistrements)
        {
            // Deleting nothing counts as success without calling the base.
            if (enregistrements == null || enregistrements.Count(e => true) == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.Activite entite)
        {
            // Deletes by id only; the entity's other values are ignored.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(Int64 id)
        {
            return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrActivite), "idId"), id));
        }
        public bool DeleteParRemunerationId(Int64 remunerationId)
        {
            return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrActivite), "idRem"), remunerationId));
        }
        public bool DeleteParRemunerationId(IEnumerable<Int64> idsLies)
        {
            // Empty or null list counts as success and deletes nothing, avoiding an empty "IN ()".
            if (idsLies == null || idsLies.Count() == 0) return true;
            string sIdsLies = "";
            foreach (Int64 idLie in idsLies) sIdsLies += "," + idLie.ToString();
            return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrActivite), "idRem"), sIdsLies.Substring(1)));
        }
       
        public string GetDetailsEntite(SoltaZa.Entites.Dossier.Activite entite)
        {
            // Only the type is shown in error messages, not the remuneration or unit.
            return Environment.NewLine + "- Type : " + entite.TypeAct;
        }

        public string GetDetailsEnr(BRIDATOEnrActivite enr)
        {
            return Environment.NewLine + "- Type : " + enr.sType;
        }
       
    }
}

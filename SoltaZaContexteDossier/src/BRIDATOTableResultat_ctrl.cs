using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Classe de gestion des enregistrements de la table sql RESULTAT_CTRL
    /// </summary>
    public class BRIDATOTableResultat_ctrl : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrResultat_ctrl>
    {
        /// <summary>
        /// Opens the table on the current data, not the archive.
        /// </summary>
        public BRIDATOTableResultat_ctrl(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Passing barchive true makes the same table class work on archived data.
        /// </summary>
        public BRIDATOTableResultat_ctrl(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrResultat_ctrl);
        }

        /// <summary>
        /// Always returns null, so every lookup "by same values" in EntiteToEnr finds nothing and
        /// those branches go on to create or fetch by primary key.
        /// </summary>
        private BRIDATOEnrResultat_ctrl SelectUnEnregistrementParIndex(ResultatCtrl c, bool enCache)
        {
            return null;
        }

        #region Enregistrements

        /// <summary>
        /// Recupere tous les enregistrements de la table sql
        /// </summary>
        public new BRIDATOEnrResultat_ctrl[] enregistrements => (from enr in base.enregistrements select enr).OrderBy(enr => enr.idId).ToArray();

        /// <summary>
        /// Sauvegarde une suite d'enregistrement dans la table sql
        /// </summary>
        /// <param name="enrs">Enregistrements à sauvegarder</param>
        public new virtual BRIDATOEnrResultat_ctrl[] SauvegardeEnregistrements(BRIDATOEnrResultat_ctrl[] enrs)
        {
            // The saved records come back sorted by id, not in the order they were passed in.
            return (from enr in base.SauvegardeEnregistrements(enrs) select enr).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Renvoi TOUT les enregistrements de la table sql, et met en cache les enregistrements
        /// </summary>
        private BRIDATOEnrResultat_ctrl[] RecupererTous()
        {
            // recupAll loads every row into the cache first; the sorted cache is then returned.
            recupAll();
            return enregistrements;
        }

        /// <summary>
        /// Renvoi TOUTES les entités de la table sql, et met en cache les enregistrements associés
        /// </summary>
        public ResultatCtrl[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        #endregion

        /// <summary>
        /// Retourne toutes les entités conservées en cache
        /// </summary>
        public ResultatCtrl[] Entites
        {
            // Built only from what is already cached, with no database read; it is empty until
            // some select or RecupererTous has run.
            get { return EnrsToEntites(enregistrements); }
        }

        #region Fonctions de transformation Entite <-> Enregistrement

        /// <summary>
        /// Met à jour un enregistrement à partir d'une entité
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enr"></param>
        private void CopieEntiteToEnr(ResultatCtrl entite, ref BRIDATOEnrResultat_ctrl enr)
        {
            // A negative entity Id is never copied, so the record keeps the id it already has,
            // which is 0 for a new record.
            if (entite.Id >= 0) enr.idId = entite.Id;
            enr.idCible = entite.CibleId;
            enr.sSegment = entite.Segment;
            enr.sMsg = entite.Msg;
            enr.iTypeMsg = entite.TypeMsg;
            enr.idDsn = entite.DsnId;
            enr.sSegmentCdc = entite.SegmentCdc;
        }

        /// <summary>
        /// Met à jour une entité à partir d'un enregistrement
        /// </summary>
        /// <param name="enr"></param>
        /// <param name="entite"></param>
        private static void CopieEnrToEntite(BRIDATOEnrResultat_ctrl enr, ref ResultatCtrl entite)
        {
            entite.Id = enr.idId;
            entite.CibleId = enr.idCible;
            entite.Segment = enr.sSegment;
            entite.Msg = enr.sMsg;
            entite.TypeMsg = enr.iTypeMsg;
            entite.DsnId = enr.idDsn;
            entite.SegmentCdc = enr.sSegmentCdc;
        }

        /// <summary>
        /// Convertit une entité en l'enregistrement associé SANS Metre à jour la base de données
        /// </summary>
        /// <param name="entite"></param>
        public BRIDATOEnrResultat_ctrl EntiteToEnr(ResultatCtrl entite)
        {
            // A null entity gives a null record instead of an exception.
            if (entite == null) return null;

            BRIDATOEnrResultat_ctrl enr;
            // A negative Id means reuse a matching record if there is one, otherwise create a new
            // one with id 0.
            if (entite.Id < 0)
            {
                // Recherche d'un enregistrement possédant les mêmes valeurs qu'une entité
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    enr = new BRIDATOEnrResultat_ctrl
                    {
                        idId = 0
                    };
                }
            }
            else if (entite.Id == 0)
            {
                // Recherche d'un enregistrement possédant les mêmes valeurs qu'une entité
                enr = SelectUnEnregistrementParIndex(entite, false);
                // Il ne faut pas créer un nouvel enregistrement
                if (enr != null)
                    throw new Exception($"ResultatCtrl déjà existant(e) {GetDetailsEnr(enr)}\r\nImpossible de créer un(e) ResultatCtrl avec ces valeurs");
                enr = new BRIDATOEnrResultat_ctrl
                {
                    idId = 0
                };
            }
            else
            {
                // A positive Id must point to an existing row: a values match with another id
                // throws, and if nothing matches the record is fetched by primary key, throwing
                // when it does not exist.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception($"ResultatCtrl déjà existant(e) {GetDetailsEnr(enr)}\r\nImpossible de créer un(e) ResultatCtrl avec ces valeurs");
                }
                else
                {
                    // Recherche d'un enregistrement via la clé primaire
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                        throw new Exception($"ResultatCtrl inexistant(e) {GetDetailsEntite(entite)}\r\nImpossible de créer un(e) ResultatCtrl avec ces valeurs");
                }
            }
            // Values are copied only once the target record is settled, so a failed lookup leaves
            // no record partly changed.
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Convertit une suite d'entités en suite d'enregistrements SANS Metre à jour la base de données
        /// </summary>
        /// <param name="entites"></param>
        public BRIDATOEnrResultat_ctrl[] EntiteToEnr(IEnumerable<ResultatCtrl> entites)
        {
            // Loads every row into the cache before the loop, so the lookups below with enCache
            // set to true can work from memory.
            recupAll();
            var lRes = new List<BRIDATOEnrResultat_ctrl>();
            foreach (ResultatCtrl c in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input.
                if (c == null) continue;
                BRIDATOEnrResultat_ctrl enr;
                if (c.Id < 0)
                {
                    // Recherche d'un enregistrement possédant les mêmes valeurs qu'une entité
                    enr = SelectUnEnregistrementParIndex(c, true);
                    if (enr == null)
                    {
                        enr = new BRIDATOEnrResultat_ctrl
                        {
                            idId = 0
                        };
                    }
                }
                else if (c.Id == 0)
                {
                    // Recherche d'un enregistrement possédant les mêmes valeurs qu'une entité
                    enr = SelectUnEnregistrementParIndex(c, true);
                    // Il ne faut pas créer un nouvel enregistrement
                    if (enr != null)
                        throw new Exception($"ResultatCtrl déjà existant(e) {GetDetailsEnr(enr)}\r\nImpossible de créer un(e) ResultatCtrl avec ces valeurs");
                    enr = new BRIDATOEnrResultat_ctrl
                    {
                        idId = 0
                    };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(c, true);
                    if (enr != null)
                    {
                        if (enr.idId != c.Id)
                            throw new Exception($"ResultatCtrl déjà existant(e) {GetDetailsEnr(enr)}\r\nImpossible de créer un(e) ResultatCtrl avec ces valeurs");
                    }
                    else
                    {
                        // Recherche d'un enregistrement via la clé primaire
                        enr = SelectUnEnregistrement(c.Id);
                        if (enr == null)
                            throw new Exception($"ResultatCtrl inexistant(e) {GetDetailsEntite(c)}\r\nImpossible de créer un(e) ResultatCtrl avec ces valeurs");
                    }
                }
                CopieEntiteToEnr(c, ref enr);
                // Nothing is written to the database here; the caller saves the returned records.
                lRes.Add(enr);
            }
            return lRes.ToArray();
        }

        /// <summary>
        /// Convertit un enregistrement en l'entité associée
        /// </summary>
        /// <param name="enr"></param>
        public static ResultatCtrl EnrToEntite(BRIDATOEnrResultat_ctrl enr)
        {
            if (enr == null) return null;
            ResultatCtrl entite = new ResultatCtrl();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Convertit une suite d'enregistrements en la suite des entites associées
        /// </summary>
        /// <param name="enrs"></param>
        public static ResultatCtrl[] EnrsToEntites(IEnumerable<BRIDATOEnrResultat_ctrl> enrs)
        {
            var lRes = new List<ResultatCtrl>();
            foreach (BRIDATOEnrResultat_ctrl enr in enrs)
            {
                // Null records stay as null entries, so the output keeps the same length and
                // positions as the input.
                lRes.Add(enr != null ? EnrToEntite(enr) : null);
            }
            return lRes.ToArray();
        }

        #endregion

        #region Sauvegarde, Select

        /// <summary>
        /// Sauvegarde un enregistrement dans la table ResultatCtrls
        /// </summary>
        /// <param name="entite"></param>
        public ResultatCtrl SauvegardeEnregistrement(ResultatCtrl entite)
        {
            // Throws on null here, whereas EntiteToEnr itself would have returned null.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The entity returned is rebuilt from the saved record, so it carries the id assigned
            // on insert.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde une suite d'enregistrements dans la table ResultatCtrls
        /// </summary>
        /// <param name="entites"></param>
        public ResultatCtrl[] SauvegardeEnregistrements(IEnumerable<ResultatCtrl> entites)
        {
            BRIDATOEnrResultat_ctrl[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Selectionne l'entite d'identifiant passé en paramètre
        /// </summary>
        /// <param name="clePrimaire"></param>
        /// <returns></returns>
        public ResultatCtrl SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Selectionne les enregistrements des lignes associées à ceux passés en paramètre
        /// </summary>
        /// <param name="dsnId"></param>
        public BRIDATOEnrResultat_ctrl[] SelectEnrsParDsnId(long dsnId)
        {
            // The select fills the cache with the matching rows, then returns that cache sorted by
            // id.
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrResultat_ctrl).ChampPourRequete(nameof(BRIDATOEnrResultat_ctrl.idDsn))}={dsnId})");
            return enregistrements;
        }

        /// <summary>
        /// Selectionne les enregistrements des lignes associées à ceux passés en paramètre
        /// </summary>
        /// <param name="idsLies"></param>
        public BRIDATOEnrResultat_ctrl[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
        {
            // An empty or null list returns at once, because "IN ()" would be invalid SQL.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrResultat_ctrl[] { };
            string s = "";
            // Builds a list such as ",4,7" and drops the leading comma below, giving "IN (4,7)".
            // The values are longs, so the text holds only digits and signs.
            foreach (var l in idsLies) { s += "," + l.ToString(); }
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrResultat_ctrl).ChampPourRequete(nameof(BRIDATOEnrResultat_ctrl.idDsn))} IN ({s.Substring(1)}))");
            return enregistrements;
        }

        /// <summary>
        /// Selectionne les entités des lignes associées à ceux passés en paramètre
        /// </summary>
        /// <param name="idsLies"></param>
        public ResultatCtrl[] SelectEntitesParDsnId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParDsnId(idsLies));
        }

        /// <summary>
        /// Selectionne les entités des lignes associées à ceux passés en paramètre
        /// </summary>
        /// <param name="dsnId"></param>
        public ResultatCtrl[] SelectEntitesParDsnId(long dsnId)
        {
            return EnrsToEntites(SelectEnrsParDsnId(dsnId));
        }

        #endregion

        #region Delete

        public override bool DeleteEnregistrement(BRIDATOEnrResultat_ctrl enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Keys that are not longs are first loaded through a select before the base delete is
            // called.
            if (!(clePrimaire is long)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The rows matching the condition are selected before they are deleted, so the base
            // class can find them in the cache.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrResultat_ctrl[] enregistrements)
        {
            // Deleting an empty or null set counts as success and reaches no database.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'enregistrement correspondant à l'entité passée en paramètre
        /// </summary>        
        public bool DeleteEnregistrement(ResultatCtrl entite)
        {
            // The entity must not be null, since its Id is read here without a check.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime la(les) ligne(s) correspondant(es) à l'identifiant passé en paramètre
        /// </summary>        
        public bool DeleteEnregistrement(long id)
        {
            // Deletes through a condition on the id column instead of through the primary-key
            // overload.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrResultat_ctrl).ChampPourRequete(nameof(BRIDATOEnrResultat_ctrl.idId))}={id})");
        }

        /// <summary>
        /// Supprime la(les) ligne(s) correspondant(es) à l'identifiant passé en paramètre
        /// </summary>        
        public bool DeleteParDsnId(long dsnId)
        {
            return DeleteEnregistrements($"({typeof(BRIDATOEnrResultat_ctrl).ChampPourRequete(nameof(BRIDATOEnrResultat_ctrl.idDsn))}={dsnId})");
        }

        /// <summary>
        /// Supprime les lignes correspondant aux identifiants passés en paramètre
        /// </summary>        
        public bool DeleteParDsnId(IEnumerable<long> idsLies)
        {
            // Same empty-list guard as the select: returns true at once instead of sending "IN
            // ()".
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string s = "";
            foreach (long l in idsLies) { s += "," + l.ToString(); }
            return DeleteEnregistrements($"({typeof(BRIDATOEnrResultat_ctrl).ChampPourRequete(nameof(BRIDATOEnrResultat_ctrl.idDsn))} IN ({s.Substring(1)}))");
        }

        #endregion

        /// <summary>
        /// Retourne une chaîne de caractère décrivant l'entité passée en paramètre
        /// </summary>
        /// <param name="entite"></param>
        public string GetDetailsEntite(ResultatCtrl entite)
        {
            // Always returns the empty string, so the error messages above carry no details about
            // the entity.
            return "";
        }

        /// <summary>
        /// Retourne une chaîne de caractère décrivant l'enregistrement passée en paramètre
        /// </summary>
        /// <param name="enr"></param>
        /// <returns></returns>
        public string GetDetailsEnr(BRIDATOEnrResultat_ctrl enr)
        {
            return "";

        }

    }
}

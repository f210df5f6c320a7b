/*
 * Converts LISTE_DSN rows to ListeDsn entities and back, and saves entities through the base
 * table's record methods. A write turns the entity into a new or fetched row with EntiteToEnr,
 * saves it, then builds a fresh entity from the record returned; a read converts rows with
 * EnrToEntite, after recupAll when all rows are wanted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Table of the DSN value lists (LISTE_DSN) of the common standard database.
    /// </summary>
    public class BRIDATOTableListe_dsn : BRIDATOTable<BRIDATOEnrListe_dsn>
    {
        #region constructeurs

        public BRIDATOTableListe_dsn(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrListe_dsn);
        }

        public ListeDsn[] RecupererToutesEntites()
        {
            recupAll();
            return Entites;
        }

        /// <summary>Rows already loaded (loaded on first use), as entities in ascending id order.</summary>
        public ListeDsn[] Entites { get { return enregistrements.OrderBy(enr => enr.idId).Select(EnrToEntite).ToArray(); } }

        #endregion

        #region Conversion Enregistrement <-> Entité

        /// <summary>
        /// A positive id updates that row, which must exist; any other id creates a new row.
        /// </summary>
        public BRIDATOEnrListe_dsn EntiteToEnr(ListeDsn entite)
        {
            if (entite == null) { return null; }
            // An id of 0 or a negative one, e.g. -1, keeps this fresh row with id 0; only a
            // positive id looks up an existing row.
            BRIDATOEnrListe_dsn enr = new BRIDATOEnrListe_dsn { idId = 0 };
            if (entite.Id > 0)
            {
                enr = SelectUnEnregistrement(entite.Id);
                if (enr == null)
                {
                    throw new Exception(string.Format("ListeDsn inexistant(e) {0}" + Environment.NewLine + "Impossible de modifier un(e) ListeDsn avec ces valeurs", entite.Id));
                }
            }
            // The four fields are overwritten on a fetched row as well, so an update replaces them
            // all rather than merging.
            enr.sLib = entite.Lib;
            enr.sDatatype = entite.Datatype;
            enr.sValeur = entite.Valeur;
            enr.iPhase = entite.Phase;
            return enr;
        }

        public static ListeDsn EnrToEntite(BRIDATOEnrListe_dsn enr)
        {
            if (enr == null) { return null; }
            return new ListeDsn
            {
                Id = enr.idId,
                Lib = enr.sLib,
                Datatype = enr.sDatatype,
                Valeur = enr.sValeur,
                Phase = enr.iPhase
            };
        }

        #endregion

        #region Sauvegarde et sélection

        public ListeDsn SauvegardeEnregistrement(ListeDsn entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public ListeDsn[] SauvegardeEnregistrements(IEnumerable<ListeDsn> entites)
        {
            // Null entries are dropped, and ToArray converts every entity before the base save
            // runs, so one positive id with no row throws before anything is saved.
            return SauvegardeEnregistrements(entites.Where(e => e != null).Select(EntiteToEnr).ToArray()).Select(EnrToEntite).ToArray();
        }

        public ListeDsn SelectUneEntite(Int64 id)
        {
            // When SelectUnEnregistrement finds nothing and returns null, the result is null too;
            // no exception is thrown here.
            return EnrToEntite(SelectUnEnregistrement(id));
        }

        #endregion
    }
}

/*
 * Converts DSN_CONTROLE rows to DsnControle entities and back, and saves entities through the base
 * table's record methods. Reads go from a row through EnrToEntite; writes go entity to row with
 * EntiteToEnr, through the base save, then back to a fresh entity. Each entity returned is a new
 * object, so edits to it reach the database only through a save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Table of the DSN rubric controls (DSN_CONTROLE) of the common standard database.
    /// </summary>
    public class BRIDATOTableDsn_controle : BRIDATOTable<BRIDATOEnrDsn_controle>
    {
        #region constructeurs

        public BRIDATOTableDsn_controle(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDsn_controle);
        }

        public DsnControle[] RecupererToutesEntites()
        {
            // recupAll must run first because Entites only reads the rows the table already holds.
            recupAll();
            return Entites;
        }

        /// <summary>Rows already loaded (loaded on first use), as entities in ascending id order.</summary>
        public DsnControle[] Entites { get { return enregistrements.OrderBy(enr => enr.idId).Select(EnrToEntite).ToArray(); } }

        #endregion

        #region Conversion Enregistrement <-> Entité

        /// <summary>
        /// A positive id updates that row, which must exist; any other id creates a new row.
        /// </summary>
        public BRIDATOEnrDsn_controle EntiteToEnr(DsnControle entite)
        {
            if (entite == null) { return null; }
            // An id of 0 or a negative one, e.g. -7, keeps this fresh row with id 0; a positive id
            // swaps it for the stored row, and the entity's id is never copied.
            BRIDATOEnrDsn_controle enr = new BRIDATOEnrDsn_controle { idId = 0 };
            if (entite.Id > 0)
            {
                enr = SelectUnEnregistrement(entite.Id);
                if (enr == null)
                {
                    throw new Exception(string.Format("DsnControle inexistant(e) {0}" + Environment.NewLine + "Impossible de modifier un(e) DsnControle avec ces valeurs", entite.Id));
                }
            }
            // All nine fields but the id are overwritten, Usage letters and Phase as given; no
            // length or usage check runs here.
            enr.sLib = entite.Lib;
            enr.iLgMax = entite.LgMax;
            enr.iLgMin = entite.LgMin;
            enr.sUsage = entite.Usage;
            enr.sNature = entite.Nature;
            enr.iPageCdc = entite.PageCdc;
            enr.sDatatype = entite.Datatype;
            enr.sSegment = entite.Segment;
            enr.iPhase = entite.Phase;
            return enr;
        }

        public static DsnControle EnrToEntite(BRIDATOEnrDsn_controle enr)
        {
            if (enr == null) { return null; }
            return new DsnControle
            {
                Id = enr.idId,
                Lib = enr.sLib,
                LgMax = enr.iLgMax,
                LgMin = enr.iLgMin,
                Usage = enr.sUsage,
                Nature = enr.sNature,
                PageCdc = enr.iPageCdc,
                Datatype = enr.sDatatype,
                Segment = enr.sSegment,
                Phase = enr.iPhase
            };
        }

        #endregion

        #region Sauvegarde et sélection

        public DsnControle SauvegardeEnregistrement(DsnControle entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // Null is refused with an exception here, whereas EntiteToEnr alone returns null for
            // it.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public DsnControle[] SauvegardeEnregistrements(IEnumerable<DsnControle> entites)
        {
            // Null entries are dropped, and ToArray converts every entity before the base save
            // runs, so one positive id with no row throws before anything is saved.
            return SauvegardeEnregistrements(entites.Where(e => e != null).Select(EntiteToEnr).ToArray()).Select(EnrToEntite).ToArray();
        }

        public DsnControle SelectUneEntite(Int64 id)
        {
            return EnrToEntite(SelectUnEnregistrement(id));
        }

        #endregion
    }
}

/*
 * Converts CODE_TYPE_PERS rows to CodeTypePers entities and back, and saves entities through the
 * base table's record methods. A read goes through SelectUnEnregistrement or the loaded rows, then
 * EnrToEntite; a write goes from entity to row with EntiteToEnr, through the base save, then back
 * to a fresh entity. Each entity handed out is a new object, so changing it affects no row until
 * it is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Table of the contribution type codes (CODE_TYPE_PERS) of the common standard database.
    /// </summary>
    public class BRIDATOTableCode_type_pers : BRIDATOTable<BRIDATOEnrCode_type_pers>
    {
        #region constructeurs

        public BRIDATOTableCode_type_pers(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCode_type_pers);
        }

        public CodeTypePers[] RecupererToutesEntites()
        {
            // recupAll must run first because Entites only reads the rows the table already holds.
            recupAll();
            return Entites;
        }

        /// <summary>Rows already loaded (loaded on first use), as entities in ascending id order.</summary>
        public CodeTypePers[] Entites { get { return enregistrements.OrderBy(enr => enr.idId).Select(EnrToEntite).ToArray(); } }

        #endregion

        #region Conversion Enregistrement <-> Entité

        /// <summary>
        /// A positive id updates that row, which must exist; any other id creates a new row.
        /// </summary>
        public BRIDATOEnrCode_type_pers EntiteToEnr(CodeTypePers entite)
        {
            if (entite == null) { return null; }
            // An id of 0 or a negative one, e.g. -3, keeps this fresh row with id 0; the entity's
            // own id is never copied onto a row.
            BRIDATOEnrCode_type_pers enr = new BRIDATOEnrCode_type_pers { idId = 0 };
            if (entite.Id > 0)
            {
                enr = SelectUnEnregistrement(entite.Id);
                if (enr == null)
                {
                    throw new Exception(string.Format("CodeTypePers inexistant(e) {0}" + Environment.NewLine + "Impossible de modifier un(e) CodeTypePers avec ces valeurs", entite.Id));
                }
            }
            enr.sCode = entite.Code;
            enr.sLibelle = entite.Libelle;
            enr.sFormat = entite.Format;
            return enr;
        }

        public static CodeTypePers EnrToEntite(BRIDATOEnrCode_type_pers enr)
        {
            if (enr == null) { return null; }
            return new CodeTypePers
            {
                Id = enr.idId,
                Code = enr.sCode,
                Libelle = enr.sLibelle,
                Format = enr.sFormat
            };
        }

        #endregion

        #region Sauvegarde et sélection

        public CodeTypePers SauvegardeEnregistrement(CodeTypePers entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The result is rebuilt from the record the base overload returns, not from the entity
            // passed in.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public CodeTypePers[] SauvegardeEnregistrements(IEnumerable<CodeTypePers> entites)
        {
            // Null entries are dropped, and ToArray builds every row before the base save runs, so
            // a single positive id with no row throws before any entity is saved.
            return SauvegardeEnregistrements(entites.Where(e => e != null).Select(EntiteToEnr).ToArray()).Select(EnrToEntite).ToArray();
        }

        public CodeTypePers SelectUneEntite(Int64 id)
        {
            return EnrToEntite(SelectUnEnregistrement(id));
        }

        #endregion
    }
}

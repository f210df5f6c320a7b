/*
 * Maps ComposantVersement entities onto COMPOSANT_VERSEMENT records and back, on top of the
 * generic BRIDATOTable base, which selects, saves and deletes rows. Entity-level calls convert
 * with EntiteToEnr, hand the records to the base, then build fresh entities with EnrToEntite or
 * EnrsToEntites, so callers get new objects rather than the ones they passed. Selects by
 * VersementOpsId and deletes by condition build their SQL condition from the column name that
 * ChampPourRequete gives for a property. Several methods first fill the loaded records with
 * recupAll or SQLSelectEnregistrements and only then read enregistrements, so that order matters.
 */
using SoltaZa.Entites.Dossier;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableComposant_versement:BRIDATOTable<BRIDATOEnrComposant_versement>
	{
        /// <summary>
        /// A one-argument call binds here rather than to the overload with the optional flag,
        /// because C# prefers the candidate that omits no optional parameter; the archive flag is
        /// then false.
        /// </summary>
        public BRIDATOTableComposant_versement(BRIDATOBddCnx bddcnx)
            : base(bddcnx,false)
        {
        }
        /// <summary>
        /// In practice this constructor is reached only with an explicit flag, for example to open
        /// the table with barchive true.
        /// </summary>
        public BRIDATOTableComposant_versement(BRIDATOBddCnx bddcnx,bool barchive=false)
			: base(bddcnx,barchive)
		{
		}

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrComposant_versement);
        }

        #region  SelectUnEnregistrementParIndex
        private BRIDATOEnrComposant_versement SelectUnEnregistrementParIndex(ComposantVersement c, bool enCache)
        {
            return null;
        }

        #endregion

        #region SelectEnregistrements
        /// <summary>
        /// Hides the base property with a copy sorted by ascending idId, so each method here that
        /// returns this.enregistrements gives ids 12, 3, 7 back as 3, 7, 12.
        /// </summary>
        public BRIDATOEnrComposant_versement[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// The saved records come back in idId order, not in the order they were passed.
        /// </summary>
        public virtual BRIDATOEnrComposant_versement[] SauvegardeEnregistrements(BRIDATOEnrComposant_versement[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }    
        
        private BRIDATOEnrComposant_versement[] RecupererTous()
        {
            // recupAll runs first so that enregistrements holds every row before it is read.
            recupAll();
            return enregistrements;
        }

        public ComposantVersement[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        public ComposantVersement[] Entites
        {
            get
            {
                // Converts whatever records the table currently holds, without fetching anything.
                return EnrsToEntites(this.enregistrements);
            }
        }
        #endregion

        #region
        private void CopieEntiteToEnr(ComposantVersement entite, ref BRIDATOEnrComposant_versement enr, bool copiePropSaisie)
        {
            // A negative id is not copied, so the record keeps its existing idId, which is 0 when
            // EntiteToEnr has just created it.
            if(entite.Id >=0)
				enr.idId = entite.Id; 
			enr.rMontantCalc = entite.MontantCalc; 
            // When copiePropSaisie is false, rMontantSaisi keeps its old value. Otherwise an
            // entered amount equal to MontantCalc is stored as null: 100 against 100 gives null,
            // and 120 against 100 gives 120.
            if (copiePropSaisie)
                enr.rMontantSaisi = entite.MontantSaisiEnr != entite.MontantCalc ? entite.MontantSaisiEnr : null; 
			enr.sTypePop = entite.TypePop; 
			enr.sCodeAff = entite.CodeAff; 
			enr.sPerAffectation = entite.PerAffectation; 
			enr.idVo = entite.VersementOpsId; 
			enr.sIdCrmReg = entite.IdCrmReg;
		}

        private static void CopieEnrToEntite(BRIDATOEnrComposant_versement enr, ref ComposantVersement entite)
        {
			entite.Id = enr.idId; 
			entite.MontantCalc = enr.rMontantCalc; 
			entite.MontantSaisiEnr = enr.rMontantSaisi; 
			entite.TypePop = enr.sTypePop; 
			entite.CodeAff = enr.sCodeAff; 
			entite.PerAffectation = enr.sPerAffectation; 
			entite.VersementOpsId = enr.idVo; 
			entite.IdCrmReg = enr.sIdCrmReg;
		}

		public BRIDATOEnrComposant_versement EntiteToEnr(ComposantVersement entite, bool copiePropSaisie)
		{
			// A null entity gives null rather than an exception; SauvegardeEnregistrement rejects
			// null before calling this.
			if (entite == null) return null;
			BRIDATOEnrComposant_versement enr;
            // For Id < 0, reuse the index match or start a new record. For Id == 0, an index match
            // throws, otherwise a new record. For Id > 0, an index match must carry the same id,
            // otherwise the row is loaded by primary key and must exist.
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                    enr = new BRIDATOEnrComposant_versement() { idId = 0 };                
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception("ComposantVersement déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) ComposantVersement avec ces valeurs");                
                enr = new BRIDATOEnrComposant_versement() { idId = 0};                
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if(enr!=null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception("ComposantVersement déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) ComposantVersement avec ces valeurs");
                }             
                else
                {
                    // Nothing was found by index, so the positive id must name an existing row;
                    // for example, Id 42 with no row 42 throws.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                        throw new Exception("ComposantVersement inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) ComposantVersement avec ces valeurs");
                }
            }
            // The copy runs only after every check has passed, so an exception leaves a found
            // record unchanged.
            CopieEntiteToEnr(entite, ref enr, copiePropSaisie); 
            return enr;
		}

        public BRIDATOEnrComposant_versement[] EntiteToEnr(IEnumerable<ComposantVersement> entites, bool copiePropSaisie)
        {            
            // Loads all rows once before the loop; the lookups below pass enCache true, where the
            // single-entity version passes false.
            recupAll();
            List<BRIDATOEnrComposant_versement> lstEnrs = new List<BRIDATOEnrComposant_versement>();
            foreach (ComposantVersement entite in entites)
            {
                // Null entries are skipped, so the result can be shorter than the input and its
                // positions need not match.
                if (entite == null)
                    continue;
                BRIDATOEnrComposant_versement enr;
                if (entite.Id < 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite,true);
                    if (enr == null)
                        enr = new BRIDATOEnrComposant_versement() { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                        throw new Exception("ComposantVersement déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) ComposantVersement avec ces valeurs");
                    enr = new BRIDATOEnrComposant_versement() { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                            throw new Exception("ComposantVersement déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) ComposantVersement avec ces valeurs");
                    }
                    else
                    {
                        enr = SelectUnEnregistrement(entite.Id);
                        if (enr == null)
                            throw new Exception("ComposantVersement inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) ComposantVersement avec ces valeurs");
                    }
                }
                CopieEntiteToEnr(entite,ref enr, copiePropSaisie);
                lstEnrs.Add(enr);
            }
            return lstEnrs.ToArray();
        }
        public static ComposantVersement EnrToEntite(BRIDATOEnrComposant_versement enr)
        {
             if (enr == null) return null;
             ComposantVersement entite = new ComposantVersement();
             CopieEnrToEntite(enr,ref entite);
             return entite;
        }
        public static ComposantVersement[] EnrsToEntites(IEnumerable<BRIDATOEnrComposant_versement> enrs)
        {
            List<ComposantVersement> entites = new List<ComposantVersement>();
            foreach (BRIDATOEnrComposant_versement enr in enrs)
            {
                // A null record keeps its slot as a null entity, so the output keeps the input's
                // length and order, unlike the bulk EntiteToEnr.
                ComposantVersement entite = enr==null?null:new ComposantVersement();
                if(enr!=null)
                    CopieEnrToEntite(enr, ref entite);
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public ComposantVersement SauvegardeEnregistrement(ComposantVersement entite, bool copiePropSaisie)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The result is a new entity built from the record that the base save returns.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
        }

        public ComposantVersement[] SauvegardeEnregistrements(IEnumerable<ComposantVersement> entites, bool copiePropSaisie)
        {
            // Null entities are dropped during conversion, so the result can have fewer items than
            // entites.
            BRIDATOEnrComposant_versement[] enrs = EntiteToEnr(entites, copiePropSaisie);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public ComposantVersement SelectUneEntite(object clePrimaire)
        {
            // If SelectUnEnregistrement yields null, the result is null too, because EnrToEntite
            // maps null to null.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        #region  SelectEnregistrementsParIndex

        public  BRIDATOEnrComposant_versement[] SelectEnrsParVersementOpsId(long versementOpsId)
        {
            // Builds a condition such as (column=5) on the column mapped to idVo, runs the select,
            // and returns the table's records sorted by idId.
            SQLSelectEnregistrements(string.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrComposant_versement),"idVo"),versementOpsId),"","");
            return this.enregistrements;
        }

        public  BRIDATOEnrComposant_versement[] SelectEnrsParVersementOpsId(IEnumerable<long> idsLies)
        {
            // Null or empty input returns an empty array without running any query.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrComposant_versement[] { };
            string chaineIds = "";
            foreach (long idLi in idsLies)
            {
                // Each id is prefixed with a comma and Substring(1) drops the first one. Ids 3 and
                // 7 give ",3,7", then "3,7", so the condition reads IN (3,7).
                chaineIds += "," + idLi.ToString();
            }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrComposant_versement), "idVo"), chaineIds.Substring(1)), "", "");
            return this.enregistrements;
        }

        public ComposantVersement[] SelectEntitesParVersementOpsId(IEnumerable<long> idsLies)
        {           
            return EnrsToEntites(SelectEnrsParVersementOpsId(idsLies));
        }


        public ComposantVersement[] SelectEntitesParVersementOpsId(long versementOpsId)
        {
            return EnrsToEntites(SelectEnrsParVersementOpsId(versementOpsId));          
        }
        #endregion

        #endregion

        #region  DeleteEnregistrement
        public override bool DeleteEnregistrement(BRIDATOEnrComposant_versement enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Only a key that is not an Int64 triggers a select before the base delete; a long key
            // goes straight to the base.
            if (!(clePrimaire is Int64))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The same condition is selected first, so every condition-based delete in this class
            // loads its matching rows before deleting.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrComposant_versement[] enregistrements)
        {
            // Null or empty input counts as success and skips the base call.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(ComposantVersement entite)
        {
            // entite.Id is a long, so this binds to the long overload below rather than the
            // object-key override; a null entity throws when Id is read.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            // For example, id 42 gives (column=42) on the idId column, which then passes through
            // DeleteEnregistrements(string) and its select.
            return DeleteEnregistrements(string.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrComposant_versement),"idId"),id));
        }


        public bool DeleteParVersementOpsId(long versementOpsId)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrComposant_versement), "idVo"), versementOpsId));
        }

        public bool DeleteParVersementOpsId(IEnumerable<long> idsLies)
        {
            // Nothing to delete returns true. Otherwise the id list is built as in
            // SelectEnrsParVersementOpsId.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string chaineIds = "";
            foreach (long idLi in idsLies)
            {
                chaineIds += "," + idLi.ToString();
            }
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrComposant_versement), "idVo"), chaineIds.Substring(1)));
        }
        #endregion


        public string GetDetailsEntite(ComposantVersement entite)
        {
            return "";
        }
        public string GetDetailsEnr(BRIDATOEnrComposant_versement enr)
        {
            return "";
        }
	}
}

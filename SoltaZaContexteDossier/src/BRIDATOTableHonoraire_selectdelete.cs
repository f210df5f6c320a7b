using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    #region TABLE Honoraire
    /// <summary>
    /// Cette classe gère l'accés aux enregistrements de la table soltaZa Honoraire
    /// </summary>
    public partial class BRIDATOTableHonoraire : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrHonoraire>
    {
		#region SELECT

        /// <summary>
        /// Cette méthode réalise un select sur la table et récupère l'enregistrement correspondant aux valeurs des paramètres donnés (s'il existe)
        /// </summary>
        /// <param name="typeHonoraire"></param>
        /// <param name="code"></param>
        /// <param name="beneficiaireHonoraireId"></param>
        /// <returns></returns>
        public BRIDATOEnrHonoraire SelectUnEnregistrement(string typeHonoraire, string code, Int64 beneficiaireHonoraireId)
        {
            // Double quotes inside the strings are doubled so they stay inside the literal; null
            // arguments are treated as empty strings, which matches how the record properties
            // store null.
            string conditionSQL = "(" + typeof(BRIDATOEnrHonoraire).ChampPourRequete("sType") + "=\"" + (typeHonoraire ?? "").Replace("\"", "\"\"") + "\") AND (" + typeof(BRIDATOEnrHonoraire).ChampPourRequete("sCode") + "=\"" + (code ?? "").Replace("\"", "\"\"") + "\") AND (" + typeof(BRIDATOEnrHonoraire).ChampPourRequete("idBh") + "=" + beneficiaireHonoraireId.ToString() + ")";
            SQLSelectEnregistrements(conditionSQL);
            // Type, code and beneficiary are expected to identify at most one fee; more than one
            // match is treated as an error rather than choosing one.
            if (enregistrements.Count() > 1) throw (new Exception("plusieurs Honoraire trouvé(e)s."));
            return enregistrements.FirstOrDefault();
        }

        /// <summary>
        /// Cette méthode réalise un select sur la table et récupère l'enregistrement correspondant aux valeurs des paramètres donnés (s'il existe) sous forme d'Entités
        /// </summary>
        /// <param name="typeHonoraire"></param>
        /// <param name="code"></param>
        /// <param name="beneficiaireHonoraireId"></param>
        /// <returns></returns>
        public Entites.Dossier.Honoraire SelectUneEntite(string typeHonoraire, string code, Int64 beneficiaireHonoraireId)
        {
            return EnrToEntite(SelectUnEnregistrement(typeHonoraire, code, beneficiaireHonoraireId));
        }

        /// <summary>
        /// Cette méthode récupère l'enregistrement ayant le type, le code et le bénéficiaire de l'entité donnée, en base ou parmi les enregistrements déjà chargés
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enCache"></param>
        /// <returns></returns>
        private BRIDATOEnrHonoraire SelectUnEnregistrementParIndex(Entites.Dossier.Honoraire entite, bool enCache)
        {
            if (!enCache) return SelectUnEnregistrement(entite.TypeHonoraire, entite.Code, entite.BeneficiaireHonoraireId);
            // The in-memory search compares the untruncated entity values, so a type or code
            // longer than two characters never finds its stored record here.
            return enregistrements.FirstOrDefault(enr => (entite.TypeHonoraire ?? "") == enr.sType && (entite.Code ?? "") == enr.sCode && entite.BeneficiaireHonoraireId == enr.idBh);
        }

		/// <summary>
        /// Cette méthode réalise un select sur la table et récupère les enregistrements ayant le champ beneficiaireHonoraireId=beneficiaireHonoraireId donné
        /// </summary>
        /// <param name="beneficiaireHonoraireId"></param>
        /// <returns></returns>
        public BRIDATOEnrHonoraire[] SelectEnrsParBeneficiaireHonoraireId(Int64 beneficiaireHonoraireId)
        {
            string conditionSQL = "(" + typeof(BRIDATOEnrHonoraire).ChampPourRequete("idBh") + "=" + beneficiaireHonoraireId + ")";
            SQLSelectEnregistrements(conditionSQL);
            return enregistrements;
        }

        /// <summary>
        /// Cette méthode réalise un select sur la table et récupère les enregistrements ayant le champ beneficiaireHonoraireId contenu dans idsLies
        /// </summary>
        /// <param name="idsLies"></param>
        /// <returns></returns>
        public BRIDATOEnrHonoraire[] SelectEnrsParBeneficiaireHonoraireId(IEnumerable<Int64> idsLies)
        {
            // An empty IN () list would not be valid SQL, so an empty or null list returns no
            // records without querying.
            if(idsLies==null || idsLies.Count()==0)return new BRIDATOEnrHonoraire[] {};
            string idss = "";
            // Builds ",1,2,3" for ids 1, 2 and 3; Substring(1) below drops the leading comma to
            // give "1,2,3".
            foreach (Int64 i in idsLies) idss += "," + i.ToString();
            string conditionSQL = "(" + typeof(BRIDATOEnrHonoraire).ChampPourRequete("idBh") + " IN (" + idss.Substring(1) + "))";
            SQLSelectEnregistrements(conditionSQL);
            return enregistrements;
        }

        /// <summary>
        /// Cette méthode réalise un select sur la table et récupère les entités ayant le champ beneficiaireHonoraireId contenu dans idsLies
        /// </summary>
        /// <param name="idsLies"></param>
        /// <returns></returns>
        public Entites.Dossier.Honoraire[] SelectEntitesParBeneficiaireHonoraireId(IEnumerable<Int64> idsLies)
        {
            return EnrsToEntites(SelectEnrsParBeneficiaireHonoraireId(idsLies));
        }

        public Entites.Dossier.Honoraire[] SelectEntitesParBeneficiaireHonoraireId(Int64 beneficiaireHonoraireId)
        {
            return EnrsToEntites(SelectEnrsParBeneficiaireHonoraireId(beneficiaireHonoraireId));
        }

        #endregion
        #region DELETE


        public override bool DeleteEnregistrement(BRIDATOEnrHonoraire enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is Int64))
            {
                // Any key that is not an Int64 is selected first so that the record is loaded
                // before the base deletion runs.
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The matching records are loaded before deletion so the base class works on the rows
            // the condition will remove.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrHonoraire[] enregistrements)
        {
            // Nothing to delete counts as success.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Cette méthode supprime l'enregistrement correspondant à l'entité donnée, en fonction de sa propriété "Id"
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public bool DeleteEnregistrement(Entites.Dossier.Honoraire entite)
        {
            // Goes through the Int64 overload below, which deletes by a condition on the
            // identifier column.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Cette méthode supprime l'enregistrement ayant l'identifiant donné
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteEnregistrement(Int64 id)
        {
            return DeleteEnregistrements("(" + typeof(BRIDATOEnrHonoraire).ChampPourRequete("idId") + "=" + id + ")");
        }

        /// <summary>
        /// Cette méthode réalise un select sur la table et supprime les enregistrements ayant le champ beneficiaireHonoraireId=beneficiaireHonoraireId donné
        /// </summary>
        /// <param name="beneficiaireHonoraireId"></param>
        /// <returns></returns>
        public bool DeleteParBeneficiaireHonoraireId(Int64 beneficiaireHonoraireId)
        {
            return DeleteEnregistrements("(" + typeof(BRIDATOEnrHonoraire).ChampPourRequete("idBh") + "=" + beneficiaireHonoraireId + ")");
        }

        /// <summary>
        /// Cette méthode réalise un select sur la table et supprime les enregistrements ayant le champ beneficiaireHonoraireId contenu dans idsLies
        /// </summary>
        /// <param name="idsLies"></param>
        /// <returns></returns>
        public bool DeleteParBeneficiaireHonoraireId(IEnumerable<Int64> idsLies)
        {
            // Same reasoning as the select by list: an empty IN () is avoided and an empty request
            // reports success.
            if (idsLies == null || idsLies.Count() == 0) return true;
            string idss = "";
            foreach (Int64 i in idsLies) idss += "," + i.ToString();
            string conditionSQL = "(" + typeof(BRIDATOEnrHonoraire).ChampPourRequete("idBh") + " IN (" + idss.Substring(1) + "))";
            return DeleteEnregistrements(conditionSQL);
        }


        #endregion
    }
    #endregion
}

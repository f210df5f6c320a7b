using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Conditions sur les critères des documents : un document passe s'il a, pour chaque
    /// condition, le critère de ce code avec cette valeur.
    /// </summary>
    [Serializable]
    public class BRIDATOGedFiltreCritere
    {
        public BRIDATOGedConditionCritere[] criteres = new BRIDATOGedConditionCritere[0];

        public BRIDATOGedFiltreCritere() { }

        /// <summary>Une condition : le critère sCodeCritere vaut sValeur.</summary>
        [Serializable]
        public class BRIDATOGedConditionCritere
        {
            public string sCodeCritere = "";
            public string sValeur = "";

            public BRIDATOGedConditionCritere() { }
        }
    }
}

using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe pour écrire en base une table COEFFICIENT
    /// </summary>
    class BRIDATOTableCoefficient : BRIDATOTable<BRIDATOEnrCoefficient>
    {
        /// <summary>
        /// Constructeur pour table Coefficient
        /// </summary>
        /// <param name="bddcnx">connexion à la BDD</param>
        public BRIDATOTableCoefficient(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Constructeur pour table COEFFICIENT
        /// </summary>
        /// <param name="bddcnx">connexion à la BDD</param>
        /// <param name="barchive">vrai si archive, faux sinon</param>
        internal BRIDATOTableCoefficient(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// retourne le type d'enregistrement de la table COEFFICIENT
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // Rows of COEFFICIENT are built as BRIDATOEnrCoefficient records.
            return typeof(BRIDATOEnrCoefficient);
        }
    }
}

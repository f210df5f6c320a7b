using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe de pour la table CONDITION_EMPLOI
    /// </summary>
    class BRIDATOTableCondition_emploi : BRIDATOTable<BRIDATOEnrCondition_emploi>
    {
        /// <summary>
        /// Constructeur pour table Condition_emploi
        /// </summary>
        /// <param name="bddcnx">connexion à la BDD</param>
        public BRIDATOTableCondition_emploi(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Constructeur pour table CONDITION_EMPLOI
        /// </summary>
        /// <param name="bddcnx">connexion à la BDD</param>
        /// <param name="barchive">vrai si archive, faux sinon</param>
        internal BRIDATOTableCondition_emploi(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// retourne le type d'enregistrement de la table CONDITION_EMPLOI
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // Rows of CONDITION_EMPLOI are built as BRIDATOEnrCondition_emploi records.
            return typeof(BRIDATOEnrCondition_emploi);
        }
    }
}

using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe de pour la table CATEG_EMPLOI
    /// </summary>
    class BRIDATOTableCateg_emploi : BRIDATOTable<BRIDATOEnrCateg_emploi>
    {
        /// <summary>
        /// Constructeur pour table Categ_emploi
        /// </summary>
        /// <param name="bddcnx">connexion à la BDD</param>
        public BRIDATOTableCateg_emploi(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Constructeur pour table CATEG_EMPLOI
        /// </summary>
        /// <param name="bddcnx">connexion à la BDD</param>
        /// <param name="barchive">vrai si archive, faux sinon</param>
        internal BRIDATOTableCateg_emploi(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// retourne le type d'enregistrement de la table CATEG_EMPLOI
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // Rows of this table are built as BRIDATOEnrCateg_emploi records.
            return typeof(BRIDATOEnrCateg_emploi);
        }
    }
}

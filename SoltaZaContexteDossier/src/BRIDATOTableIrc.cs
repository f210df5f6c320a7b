using System;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    #region TABLE Irc
    /// <summary>
    /// Cette classe gère l'accés aux enregistrements de la table soltaZa Irc
    /// </summary>
    public partial class BRIDATOTableIrc : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrIrc>
    {
        /// <summary>
        /// constructeur de la classe
        /// </summary>
        /// <param name="bddcnx">Connexion à la base SQL soltaZa</param>
        public BRIDATOTableIrc(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        /// <summary>
        /// Like the Honoraire table, this overload is reached only when barchive is given
        /// explicitly.
        /// </summary>
        public BRIDATOTableIrc(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrIrc);
        }

        /// <summary>
        /// une table liée
        /// </summary>
        public BRIDATOEnrContrat[] contrats { get { return getArrayTableLie("contrats").Cast<BRIDATOEnrContrat>().ToArray(); } }

        /// <summary>
        /// une table liée
        /// </summary>
        public BRIDATOEnrDsn[] dsns { get { return getArrayTableLie("dsns").Cast<BRIDATOEnrDsn>().ToArray(); } }
    }
    #endregion
}

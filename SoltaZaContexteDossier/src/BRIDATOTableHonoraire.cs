using System;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
    #region TABLE Honoraire
    /// <summary>
    /// Cette classe gère l'accés aux enregistrements de la table soltaZa Honoraire
    /// </summary>
    public partial class BRIDATOTableHonoraire : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrHonoraire>
    {
        /// <summary>
        /// constructeur de la classe
        /// </summary>
        /// <param name="bddcnx">Connexion à la base SQL soltaZa</param>
        public BRIDATOTableHonoraire(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        /// <summary>
        /// With the default argument, a call with only the connection binds to the one-parameter
        /// constructor above, so this one is reached only when barchive is passed explicitly.
        /// </summary>
        public BRIDATOTableHonoraire(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrHonoraire);
        }
		#region GESTION DES ENREGISTREMENTS

        /// <summary>
        /// Get all the BRIDATOEnrHonoraire of the table
        /// </summary>
        public new BRIDATOEnrHonoraire[] enregistrements{get{return base.enregistrements.OrderBy(enr=>enr.idId).ToArray();}}

        /// <summary>
        /// Save all changed Entities in database
        /// </summary>
        /// <param name="enrs">BRIDATOEnrHonoraire</param>
        public virtual new BRIDATOEnrHonoraire[] SauvegardeEnregistrements(BRIDATOEnrHonoraire[] enrs)
        {
            // The saved records come back sorted by identifier, so callers see the same order as
            // the enregistrements property whatever order they were passed in.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }


        #endregion
        #region RECUPERE ENTITES

        /// <summary>
        /// Get all BRIDATOEnrHonoraire
        /// </summary>
        /// <returns></returns>
        private BRIDATOEnrHonoraire[] RecupererTous()
        {
            // recupAll loads every row first, so the array returned below reflects the whole table
            // rather than whatever a previous select left loaded.
            recupAll();
            return enregistrements;
        }

        /// <summary>
        /// Cette méthode réalise un select sur la table et récupère tous les enrs et les retourne sous forme d'entités
        /// </summary>
        /// <returns></returns>
        public Entites.Dossier.Honoraire[] RecupererToutesEntites()
        {
            // Each call runs a full select on the table; use Entites to convert what is already
            // loaded without a database round trip.
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Get all BRIDATOEnrHonoraire and return them as parsed Entities
        /// </summary>
        public Entites.Dossier.Honoraire[] Entites { get { return EnrsToEntites(enregistrements); } }



        #endregion
        #region INFOS GENERALES

        /// <summary>
        /// Retourne le détail (type et code) de l'entité donnée
        /// </summary>
        /// <param name="entite">Honoraire</param>
        /// <returns></returns>
        public string GetDetailsEntite(Entites.Dossier.Honoraire entite)
        {
            // Used in exception messages, so each detail starts on its own line after the caller's
            // text.
            return Environment.NewLine + "- Type : " + entite.TypeHonoraire + Environment.NewLine + "- Code : " + entite.Code;
        }

        /// <summary>
        /// Retourne le détail (type et code) de l'enregistrement donné
        /// </summary>
        /// <param name="enr">BRIDATOEnrHonoraire</param>
        /// <returns></returns>
        public string GetDetailsEnr(BRIDATOEnrHonoraire enr)
        {
            // Same layout as GetDetailsEntite but reads the truncated stored values, so it shows
            // what is actually in the database.
            return Environment.NewLine + "- Type : " + enr.sType + Environment.NewLine + "- Code : " + enr.sCode;
        }

        #endregion
    }
    #endregion
}

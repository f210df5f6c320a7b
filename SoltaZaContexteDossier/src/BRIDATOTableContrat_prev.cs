using System;
using System.Linq;
using BRIDATO.SQL;


namespace SoltaZa.Contexte.Dossier
{

    /// <summary>
	/// Classe encapsulant la table Contrat_prev pour le stockage en base de donnees SQL
	/// </summary>
	public class BRIDATOTableContrat_prev : BRIDATOTable<BRIDATOEnrContrat_prev>
    {
        public BRIDATOTableContrat_prev(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        public BRIDATOTableContrat_prev(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrContrat_prev);
        }

        /// <summary>
        /// Enregistrements d'etablissement lies, lus par le nom de lien "etablissements", qui doit
        /// correspondre a celui de l'attribut de cle externe de BRIDATOEnrContrat_prev.
        /// </summary>
        public BRIDATOEnrEtablissement[] etablissements
        {
            get { return getArrayTableLie("etablissements").Cast<BRIDATOEnrEtablissement>().ToArray(); }
        }
    }
}

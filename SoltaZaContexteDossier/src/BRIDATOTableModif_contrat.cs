#pragma warning disable 1591 // Disable warning CS1591: commentaires sur les exports

using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
  /// <summary>
  /// Table of contract changes; it adds read access to rows of linked tables.
  /// </summary>
  public class BRIDATOTableModif_contrat : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrModif_contrat>
  {
    /// <summary>
    /// Constructeur ne gerant pas l'archive
    /// </summary>
    /// <param name="bddcnx">connexion a la base de données</param>
    public BRIDATOTableModif_contrat(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
    {
    }

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="bddcnx">Connexion a la base de données</param>
    /// <param name="barchive">Indication de archive</param>
    public BRIDATOTableModif_contrat(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
    {
    }

    protected override System.Type getTypeEnregistrement()
    {
      return typeof(BRIDATOEnrModif_contrat);
    }

    /// <summary>
    /// retourne le resultat de la table lié : ETABLISSEMENT
    /// </summary>
    public new BRIDATOEnrEtablissement[] etablissements
    {
      get
      {
        // Returns the linked rows already loaded under the key "etablissements", cast to their
        // record type; a row of another type would make Cast throw.
        return this.getArrayTableLie("etablissements").Cast<BRIDATOEnrEtablissement>().ToArray();
      }
    }

    /// <summary>
    /// retourne le resultat de la table lié : CONTRAT
    /// </summary>
    public new BRIDATOEnrContrat[] contrats
    {
      get
      {
        // Same access for the linked CONTRAT rows under "contrats".
        return this.getArrayTableLie("contrats").Cast<BRIDATOEnrContrat>().ToArray();
      }
    }

    /// <summary>
    /// retourne le resultat de la table lié : LIEU_TRAVAIL
    /// </summary>
    public new BRIDATOEnrLieu_travail[] lieu_travails
    {
      get
      {
        // Same access for the linked LIEU_TRAVAIL rows under "lieu_travails".
        return this.getArrayTableLie("lieu_travails").Cast<BRIDATOEnrLieu_travail>().ToArray();
      }
    }
  }
}
#pragma warning restore 1591

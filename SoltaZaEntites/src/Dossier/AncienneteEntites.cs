/*
 * Holds one seniority entry of DSN block S21.G00.86, keeping the unit as a raw numeric string and
 * converting it to an enum through the extension class below. Id and DeclarationContratId carry no
 * DSN tag and travel only through the data contract, where they link the entry to other rows.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

#region

using SoltaZa.Entites.Autres.Dsn;

#endregion

namespace SoltaZa.Entites.Dossier
{
  [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
  [ClassInterface(ClassInterfaceType.None)]
  public class Anciennete : IAnciennete
  {
    #region Types d'Unites (DSN: S21.G00.86.002)

    /// <summary>
    /// Liste des types d'Unites d'ancienneté
    /// </summary>
    [ComVisible(false)]
    public enum UniteAnciennete
    {
      /// <summary>
      /// Only the numbers matter to the conversion, because the Unite string is parsed and cast.
      /// Renumbering these values changes how stored units are read.
      /// </summary>
      Jours = 1,
      Mois = 2,
      Annees = 3
    }

    #endregion // Types d'Unites (DSN: S21.G00.86.002)

    #region Proprietes

    /// <summary>
    /// Recomputed from Unite on each read, so it throws whenever Unite is null or non-numeric. It
    /// has no DataMember, so it is not serialized.
    /// </summary>
    [ComVisible(false)]
    public UniteAnciennete UniteEnum
    {
      get { return Unite.ToTypeAnciennete(); }
    }

    [DataMember(Name = "id")]
    public long Id
    {
      get { return _Id; }
      set
      {
        if (_Id == value)
          return;
        _Id = value;
      }
    }
    private long _Id;

    ///<summary>DSN:S21.G00.86.002 Unité de l'ancienneté. Valeurs possibles : 1 - jour(s) 2 - mois 3 - année(s)</summary>
    [RubriqueDsn("S21.G00.86.002", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "unite")]
    public string Unite
    {
      get { return _Unite; }
      set
      {
        if (_Unite == value)
          return;
        _Unite = value;
      }
    }
    private string _Unite;

    ///<summary>DSN:S21.G00.86.003 Valeur de l'ancienneté</summary>
    [RubriqueDsn("S21.G00.86.003", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "valeur")]
    public int Valeur
    {
      get { return _Valeur; }
      set
      {
        if (_Valeur == value)
          return;
        _Valeur = value;
      }
    }
    private int _Valeur;

    ///<summary>DSN:S21.G00.86.001 Nature de l'ancienneté détenue</summary>
    [RubriqueDsn("S21.G00.86.001", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "typeAnc")]
    public string TypeAnc
    {
      get { return _TypeAnc; }
      set
      {
        if (_TypeAnc == value)
          return;
        _TypeAnc = value;
      }
    }
    private string _TypeAnc;

    [DataMember(Name = "declarationContratId")]
    public long DeclarationContratId
    {
      get { return _DeclarationContratId; }
      set
      {
        if (_DeclarationContratId == value)
          return;
        _DeclarationContratId = value;
      }
    }
    private long _DeclarationContratId;

    #endregion  // Proprietes

    #region Constructeurs

    public Anciennete()
    {

    }

    #endregion // Constructeurs
  }

  [ComVisible(false)]
  public static class UniteAncienneteExtension
  {
    /// <summary>
    /// Example: Annees gives "03", a form that ToTypeAnciennete parses back to the same value.
    /// </summary>
    public static string ToString(this Anciennete.UniteAnciennete t)
    {
      // Formats the number of the enum value as a two-digit code.
      return string.Format("{0:00}", (int)t);
    }

    public static Anciennete.UniteAnciennete ToTypeAnciennete(this string typestr)
    {
      // int.Parse accepts leading zeros, so "02" gives Mois. A number outside 1 to 3 is cast
      // without a check into an unnamed enum value.
      return (Anciennete.UniteAnciennete) int.Parse(typestr);
    }
  }

}

/*
 * Holds one tax-liability entry of DSN block S21.G00.44, where the amount comes either from a
 * calculated value or from an entered override. MontantCalc and Montant share rubric 002, tagged
 * for writing and for reading respectively. Montant returns the entered amount when one exists and
 * the calculated one otherwise. The entered amount is stored as a nullable double but serialized
 * as the string MontantSaisi.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;

#region

using SoltaZa.Entites.Autres.Dsn;

#endregion

namespace SoltaZa.Entites.Dossier
{
  [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
  [ClassInterface(ClassInterfaceType.None)]
  public class AssujettissementFiscal : IAssujettissementFiscal
  {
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

    #region Properties

    ///<summary>DSN:S21.G00.44.002 Montant</summary>
    [RubriqueDsn("S21.G00.44.002", RubriqueDsnOption.Ecriture)]
    [DataMember(Name = "montantCalc")]
    public double MontantCalc
    {
      get { return _MontantCalc; }
      set
      {
        if (_MontantCalc == value)
          return;
        _MontantCalc = value;
      }
    }
    private double _MontantCalc;

    /// <summary>
    /// No DataMember, so this value reaches serialized form only through MontantSaisi. Null means
    /// there is no override.
    /// </summary>
    public double? MontantSaisiEnr
    {
      get { return _MontantSaisiEnr; }
      set
      {
        if (_MontantSaisiEnr == value)
          return;
        _MontantSaisiEnr = value;
      }
    }
    private double? _MontantSaisiEnr;

    [DataMember(Name = "montantSaisi")]
    public string MontantSaisi
    {
      // Formats with the current culture, so under a French culture 12.5 comes out as "12,5". An
      // absent override becomes an empty string, not null.
      get { return (MontantSaisiEnr.HasValue) ? MontantSaisiEnr.Value.ToString() : ""; }
      // Null or empty text clears the override. Otherwise commas become dots and the text is
      // parsed invariantly, so "12,5" and "12.5" both give 12.5, while grouped text such as "1
      // 234,5" throws FormatException.
      set { MontantSaisiEnr = string.IsNullOrEmpty(value) ? (double?)null : double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture); }
    }

    [RubriqueDsn("S21.G00.44.002", RubriqueDsnOption.Lecture)]
    public double Montant
    {
      // Example: MontantCalc 100 with an override of 80 reads 80. After MontantSaisi is set to an
      // empty string, it reads 100 again.
      get { return (MontantSaisiEnr.HasValue) ? MontantSaisiEnr.Value : MontantCalc; }
    }

    [DataMember(Name = "exclure")]
    public bool Exclure
    {
      get { return _Exclure; }
      set
      {
        if (_Exclure == value)
          return;
        _Exclure = value;
      }
    }
    private bool _Exclure;

    ///<summary>DSN:S21.G00.44.003 Millésime de l'assujettissement de la rémunération</summary>
    [RubriqueDsn("S21.G00.44.003", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "millesime")]
    public int Millesime
    {
      get { return _Millesime; }
      set
      {
        if (_Millesime == value)
          return;
        _Millesime = value;
      }
    }
    private int _Millesime;

    ///<summary>DSN:S21.G00.44.004 Motif de non assujettissement</summary>
    [RubriqueDsn("S21.G00.44.004", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "motifNonAssuj")]
    public string MotifNonAssuj
    {
      get { return _MotifNonAssuj; }
      set
      {
        if (_MotifNonAssuj == value)
          return;
        _MotifNonAssuj = value;
      }
    }
    private string _MotifNonAssuj;

    ///<summary>DSN:S21.G00.44.001 Code assujettissement</summary>
    [RubriqueDsn("S21.G00.44.001", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "code")]
    public string Code
    {
      get { return _Code; }
      set
      {
        if (_Code == value)
          return;
        _Code = value;
      }
    }
    private string _Code;

    [DataMember(Name = "dsnId")]
    public long DsnId
    {
      get { return _DsnId; }
      set
      {
        if (_DsnId == value)
          return;
        _DsnId = value;
      }
    }
    private long _DsnId;

    #endregion  // Proprietes
  }
}

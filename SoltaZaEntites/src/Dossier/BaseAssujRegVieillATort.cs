/*
 * Holds one entry of DSN block S21.G00.95, tagging rubrics 001 to 005 for both reading and
 * writing, and links it to a payment row through VersementId. Dates are kept as strings and the
 * amount as a double, so no format or range is checked when values are assigned.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
  /// <summary>
  /// COM clients see only IBaseAssujRegVieillATort, because no class interface is generated.
  /// </summary>
  [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
  [ClassInterface(ClassInterfaceType.None)]
  public class BaseAssujRegVieillATort : IBaseAssujRegVieillATort
  {
    #region Proprietes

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

    /// <summary>
    /// VersementId has no DSN tag. It exists for the data contract and defaults to 0 when never
    /// assigned.
    /// </summary>
    [DataMember(Name = "versementId")]
    public long VersementId
    {
      get { return _VersementId; }
      set
      {
        if (_VersementId == value)
          return;
        _VersementId = value;
      }
    }
    private long _VersementId;

    ///<summary>DSN:S21.G00.95.001 Code du dispositif de rémunération</summary>
    [RubriqueDsn("S21.G00.95.001", RubriqueDsnOption.LectureEcriture)]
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

    ///<summary>DSN:S21.G00.95.002 Date de début de rattachement au dispositif de rémunération mentionné à S21.G00.95.001</summary>
    [RubriqueDsn("S21.G00.95.002", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "dateDebRatt")]
    public string DateDebRatt
    {
      // Stored as given. Nothing here checks the format or that this date comes before
      // DateFinRatt.
      get { return _DateDebRatt; }
      set
      {
        if (_DateDebRatt == value)
          return;
        _DateDebRatt = value;
      }
    }
    private string _DateDebRatt;

    ///<summary>DSN:S21.G00.95.003 Date de fin de rattachement au dispositif de rémunération mentionné à S21.G00.95.001</summary>
    [RubriqueDsn("S21.G00.95.003", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "dateFinRatt")]
    public string DateFinRatt
    {
      get { return _DateFinRatt; }
      set
      {
        if (_DateFinRatt == value)
          return;
        _DateFinRatt = value;
      }
    }
    private string _DateFinRatt;

    ///<summary>DSN:S21.G00.95.004 Montant annuel charges du contrat</summary>
    [RubriqueDsn("S21.G00.95.004", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "montant")]
    public double Montant
    {
      get { return _Montant; }
      // Each setter only skips a write when the new value equals the old one, so these properties
      // behave as plain fields with no change notification.
      set
      {
        if (_Montant == value)
          return;
        _Montant = value;
      }
    }
    private double _Montant;

    ///<summary>DSN:S21.G00.95.005 Numéro de contrat de rattachement</summary>
    [RubriqueDsn("S21.G00.95.005", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "numeroContratRatt")]
    public string NumeroContratRatt
    {
      // Kept as a string, so any leading zeros in the contract number survive.
      get { return _NumeroContratRatt; }
      set
      {
        if (_NumeroContratRatt == value)
          return;
        _NumeroContratRatt = value;
      }
    }
    private string _NumeroContratRatt;

    #endregion  // Proprietes
  }
}

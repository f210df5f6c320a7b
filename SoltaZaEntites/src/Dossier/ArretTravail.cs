/*
 * Describes one work stoppage as a flat data contract. Motives, the expected and actual end dates,
 * the subrogation period, the accident date and the Djtp date are all stored as strings, with
 * BanqueId and SalarieId as numeric links and SiretCent as text. Two read-only properties turn the
 * Djtp and end dates into nullable DateTime values through the Parse string extension from
 * Bridato.UtilsDivers with the pattern yyyyMMdd. Every other date stays a string.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Bridato.UtilsDivers;

namespace SoltaZa.Entites.Dossier
{
  /// <summary>
  /// COM clients reach this object only through IArretTravail's members, since
  /// ClassInterfaceType.None generates no class interface.
  /// </summary>
  [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ArretTravail : IArretTravail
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

    #region Proprietes

    [DataMember(Name = "motifDeb")]
    public string MotifDeb
    {
      get { return _MotifDeb; }
      set
      {
        if (_MotifDeb == value)
          return;
        _MotifDeb = value;
      }
    }
    private string _MotifDeb;

    [DataMember(Name = "dateFinPrev")]
    public string DateFinPrev
    {
      get { return _DateFinPrev; }
      set
      {
        if (_DateFinPrev == value)
          return;
        _DateFinPrev = value;
      }
    }
    private string _DateFinPrev;

    /// <summary>
    /// Subrogation is a plain flag. Nothing here ties it to DateDebSub and DateFinSub, so a false
    /// flag can coexist with filled subrogation dates.
    /// </summary>
    [DataMember(Name = "subrogation")]
    public bool Subrogation
    {
      get { return _Subrogation; }
      set
      {
        if (_Subrogation == value)
          return;
        _Subrogation = value;
      }
    }
    private bool _Subrogation;

    [DataMember(Name = "dateDebSub")]
    public string DateDebSub
    {
      get { return _DateDebSub; }
      set
      {
        if (_DateDebSub == value)
          return;
        _DateDebSub = value;
      }
    }
    private string _DateDebSub;

    [DataMember(Name = "dateFinSub")]
    public string DateFinSub
    {
      get { return _DateFinSub; }
      set
      {
        if (_DateFinSub == value)
          return;
        _DateFinSub = value;
      }
    }
    private string _DateFinSub;

    [DataMember(Name = "dateFin")]
    public string DateFin
    {
      get { return _DateFin; }
      set
      {
        if (_DateFin == value)
          return;
        _DateFin = value;
      }
    }
    private string _DateFin;

    [DataMember(Name = "motifFin")]
    public string MotifFin
    {
      get { return _MotifFin; }
      set
      {
        if (_MotifFin == value)
          return;
        _MotifFin = value;
      }
    }
    private string _MotifFin;

    [DataMember(Name = "dateAccident")]
    public string DateAccident
    {
      get { return _DateAccident; }
      set
      {
        if (_DateAccident == value)
          return;
        _DateAccident = value;
      }
    }
    private string _DateAccident;

    [DataMember(Name = "banqueId")]
    public long BanqueId
    {
      get { return _BanqueId; }
      set
      {
        if (_BanqueId == value)
          return;
        _BanqueId = value;
      }
    }
    private long _BanqueId;

    [DataMember(Name = "dateDjtp")]
    public string DateDjtp
    {
      get { return _DateDjtp; }
      set
      {
        if (_DateDjtp == value)
          return;
        _DateDjtp = value;
      }
    }
    private string _DateDjtp;

    /// <summary>
    /// Numeric links default to 0 when never set, and that 0 is serialized like any other value.
    /// </summary>
    [DataMember(Name = "salarieId")]
    public long SalarieId
    {
      get { return _SalarieId; }
      set
      {
        if (_SalarieId == value)
          return;
        _SalarieId = value;
      }
    }
    private long _SalarieId;

    [DataMember(Name = "siretCent")]
    public string SiretCent
    {
      get { return _SiretCent; }
      set
      {
        if (_SiretCent == value)
          return;
        _SiretCent = value;
      }
    }
    private string _SiretCent;

    #endregion

    /// <summary>
    /// Not a DataMember and hidden from COM, so only .NET callers see it. The pattern passed
    /// expects an eight-digit string in year, month, day order.
    /// </summary>
    [ComVisible(false)]
    public DateTime? DateDjtpDate { get { return DateDjtp.Parse("yyyyMMdd"); } }

    /// <summary>
    /// Same conversion, applied to DateFin. DateFinPrev and the subrogation dates have no parsed
    /// counterpart.
    /// </summary>
    [ComVisible(false)]
    public DateTime? DateFinDate { get { return DateFin.Parse("yyyyMMdd"); } }
  }
}

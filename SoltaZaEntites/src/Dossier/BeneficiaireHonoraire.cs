/*
 * Holds one fee-beneficiary entry of DSN block S89.G00.32, with each rubric from 001 to 017 mapped
 * once to a property tagged for reading and writing. Identity comes from Qualite, Nom, Prenom,
 * RaisonSociale, Siren and Nic. The address is split into complement, street, INSEE commune code,
 * distribution service, postal code, locality, country and Cedex or BP code. A VAT code, a VAT
 * rate on author rights and a year complete the rubrics, while the untagged DsnId links the entry
 * to another row.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
  /// <summary>
  /// Property order does not follow rubric numbers, so RaisonSociale (006) comes before Nom (002).
  /// Each rubric is identified by the number in its RubriqueDsn tag, not by its position.
  /// </summary>
  [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
  [ClassInterface(ClassInterfaceType.None)]
  public class BeneficiaireHonoraire : IBeneficiaireHonoraire
  {
    #region Proprietes

    /// <summary>
    /// Id and DsnId are the only untagged properties, and they are serialized only through the data
    /// contract.
    /// </summary>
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

    ///<summary>DSN:S89.G00.32.001 Qualité du bénéficiaire</summary>
    [RubriqueDsn("S89.G00.32.001", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "qualite")]
    public string Qualite
    {
      // Qualite is kept as a code string, and no allowed values are checked here.
      get { return _Qualite; }
      set
      {
        if (_Qualite == value)
          return;
        _Qualite = value;
      }
    }
    private string _Qualite;

    ///<summary>DSN:S89.G00.32.006 Raison sociale du bénéficiaire</summary>
    [RubriqueDsn("S89.G00.32.006", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "raisonSociale")]
    public string RaisonSociale
    {
      // Nothing enforces a choice between RaisonSociale and Nom or Prenom, so all three can be
      // filled or empty at once.
      get { return _RaisonSociale; }
      set
      {
        if (_RaisonSociale == value)
          return;
        _RaisonSociale = value;
      }
    }
    private string _RaisonSociale;

    ///<summary>DSN:S89.G00.32.007 Complément de localisation du bénéficiaire</summary>
    [RubriqueDsn("S89.G00.32.007", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "cpltLoc")]
    public string CpltLoc
    {
      get { return _CpltLoc; }
      set
      {
        if (_CpltLoc == value)
          return;
        // Address parts are independent strings with no length or format check, so any combination
        // may be serialized.
        _CpltLoc = value;
      }
    }
    private string _CpltLoc;

    ///<summary>DSN:S89.G00.32.008 Libellé de la voie</summary>
    [RubriqueDsn("S89.G00.32.008", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "libVoie")]
    public string LibVoie
    {
      get { return _LibVoie; }
      set
      {
        if (_LibVoie == value)
          return;
        _LibVoie = value;
      }
    }
    private string _LibVoie;

    ///<summary>DSN:S89.G00.32.009 Code Insee de la commune de localisation</summary>
    [RubriqueDsn("S89.G00.32.009", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "insee")]
    public string Insee
    {
      // Kept as text, so leading zeros in the commune code are preserved.
      get { return _Insee; }
      set
      {
        if (_Insee == value)
          return;
        _Insee = value;
      }
    }
    private string _Insee;

    ///<summary>DSN:S89.G00.32.010 Service de distribution ou lieu-dit BP ou cédex</summary>
    [RubriqueDsn("S89.G00.32.010", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "serviceDistrib")]
    public string ServiceDistrib
    {
      get { return _ServiceDistrib; }
      set
      {
        if (_ServiceDistrib == value)
          return;
        _ServiceDistrib = value;
      }
    }
    private string _ServiceDistrib;

    ///<summary>DSN:S89.G00.32.011 Code postal</summary>
    [RubriqueDsn("S89.G00.32.011", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "codePostal")]
    public string CodePostal
    {
      // Stored as text like the commune code, which keeps leading zeros and allows non-numeric
      // postal formats.
      get { return _CodePostal; }
      set
      {
        if (_CodePostal == value)
          return;
        _CodePostal = value;
      }
    }
    private string _CodePostal;

    ///<summary>DSN:S89.G00.32.012 Localité acheminement</summary>
    [RubriqueDsn("S89.G00.32.012", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "localite")]
    public string Localite
    {
      get { return _Localite; }
      set
      {
        if (_Localite == value)
          return;
        _Localite = value;
      }
    }
    private string _Localite;

    ///<summary>DSN:S89.G00.32.013 Pays</summary>
    [RubriqueDsn("S89.G00.32.013", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "pays")]
    public string Pays
    {
      // Pays accepts any string, and no country list is checked.
      get { return _Pays; }
      set
      {
        if (_Pays == value)
          return;
        _Pays = value;
      }
    }
    private string _Pays;

    ///<summary>DSN:S89.G00.32.014 Code de distribution Cedex ou BP</summary>
    [RubriqueDsn("S89.G00.32.014", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "codeDistribution")]
    public string CodeDistribution
    {
      get { return _CodeDistribution; }
      set
      {
        if (_CodeDistribution == value)
          return;
        _CodeDistribution = value;
      }
    }
    private string _CodeDistribution;

    ///<summary>DSN:S89.G00.32.015 Code taux TVA</summary>
    [RubriqueDsn("S89.G00.32.015", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "codeTaux")]
    public string CodeTaux
    {
      // CodeTaux and TvaDroitAuteur are independent: setting the code neither fills nor checks the
      // rate.
      get { return _CodeTaux; }
      set
      {
        if (_CodeTaux == value)
          return;
        _CodeTaux = value;
      }
    }
    private string _CodeTaux;

    ///<summary>DSN:S89.G00.32.016 Taux TVA sur droits d'auteur</summary>
    [RubriqueDsn("S89.G00.32.016", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "tvaDroitAuteur")]
    public double TvaDroitAuteur
    {
      // Stored as a double, so an unset rate reads 0.0, which cannot be told apart from a zero
      // rate.
      get { return _TvaDroitAuteur; }
      set
      {
        if (_TvaDroitAuteur == value)
          return;
        _TvaDroitAuteur = value;
      }
    }
    private double _TvaDroitAuteur;

    ///<summary>DSN:S89.G00.32.017 Millésime de l'assujettissement de la rémunération</summary>
    [RubriqueDsn("S89.G00.32.017", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "millesime")]
    public int Millesime
    {
      // The year defaults to 0 when never assigned, and that 0 is serialized.
      get { return _Millesime; }
      set
      {
        if (_Millesime == value)
          return;
        _Millesime = value;
      }
    }
    private int _Millesime;

    ///<summary>DSN:S89.G00.32.002 Nom de l'agent ou organisme bénéficiaire</summary>
    [RubriqueDsn("S89.G00.32.002", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "nom")]
    public string Nom
    {
      get { return _Nom; }
      set
      {
        if (_Nom == value)
          return;
        _Nom = value;
      }
    }
    private string _Nom;

    ///<summary>DSN:S89.G00.32.003 Prénom de l'agent bénéficiaire</summary>
    [RubriqueDsn("S89.G00.32.003", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "prenom")]
    public string Prenom
    {
      get { return _Prenom; }
      set
      {
        if (_Prenom == value)
          return;
        _Prenom = value;
      }
    }
    private string _Prenom;

    ///<summary>DSN:S89.G00.32.004 SIREN du bénéficiaire</summary>
    [RubriqueDsn("S89.G00.32.004", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "siren")]
    public string Siren
    {
      // Siren and Nic are kept apart. Together they form the 14-character SIRET, but this class
      // has no combined property.
      get { return _Siren; }
      set
      {
        if (_Siren == value)
          return;
        _Siren = value;
      }
    }
    private string _Siren;

    ///<summary>DSN:S89.G00.32.005 NIC du bénéficiaire</summary>
    [RubriqueDsn("S89.G00.32.005", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "nic")]
    public string Nic
    {
      // Stored as a string, so a NIC with leading zeros keeps all its digits.
      get { return _Nic; }
      set
      {
        if (_Nic == value)
          return;
        _Nic = value;
      }
    }
    private string _Nic;

    /// <summary>
    /// DsnId carries no DSN tag and defaults to 0 until assigned.
    /// </summary>
    [DataMember(Name = "dsnId")]
    public long DsnId
    {
      get { return _DsnId; }
      // Setters only skip equal values and notify nothing, so the class is a passive carrier.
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

/*
 * Describes one bank account by label, active flag, IBAN and BIC. The IBAN and the BIC each carry
 * two RubriqueDsn tags, so the same stored value is tied to both block S21.G00.20 and block
 * S21.G00.60.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
  [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
  [ClassInterface(ClassInterfaceType.None)]
  public class Banque : IBanque
  {
    #region Proprietes

    /// <summary>
    /// Id has no DSN tag and is carried only through the data contract.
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

    [DataMember(Name = "lib")]
    public string Lib
    {
      get { return _Lib; }
      set
      {
        if (_Lib == value)
          return;
        _Lib = value;
      }
    }
    private string _Lib;

    [DataMember(Name = "active")]
    public bool Active
    {
      get { return _Active; }
      set
      {
        if (_Active == value)
          return;
        _Active = value;
      }
    }
    private bool _Active;

    ///<summary>DSN:S21.G00.20.004 Code IBAN de la banque versant la rémunération de l'étudiant ou du stagiaire</summary>
    [RubriqueDsn("S21.G00.20.004", RubriqueDsnOption.LectureEcriture)]
    [RubriqueDsn("S21.G00.60.007", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "iban")]
    public string Iban
    {
      // Both rubric tags point at this one property, so the two rubrics cannot hold different
      // IBANs for the same Banque.
      get { return _Iban; }
      set
      {
        if (_Iban == value)
          return;
        _Iban = value;
      }
    }
    private string _Iban;

    ///<summary>DSN:S21.G00.20.003 Code BIC de la banque versant la rémunération de l'étudiant ou du stagiaire</summary>
    [RubriqueDsn("S21.G00.20.003", RubriqueDsnOption.LectureEcriture)]
    [RubriqueDsn("S21.G00.60.008", RubriqueDsnOption.LectureEcriture)]
    [DataMember(Name = "bic")]
    public string Bic
    {
      // Likewise, rubrics 003 and 008 share one BIC value per instance.
      get { return _Bic; }
      set
      {
        if (_Bic == value)
          return;
        _Bic = value;
      }
    }
    private string _Bic;

    #endregion  // Proprietes
  }
}

/*
 * Describes one fund as four strings plus a numeric Id, all carried through the data contract.
 * Unlike the other classes here, it has no RubriqueDsn tags.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace SoltaZa.Entites.Dossier
{
  [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
  [ClassInterface(ClassInterfaceType.None)]
  public class Caisse : ICaisse
  {
    /// <summary>
    /// Id defaults to 0 for a new instance.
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

    #region Proprietes

    /// <summary>
    /// TypeCaisse is free text, and no enum or check restricts its values.
    /// </summary>
    [DataMember(Name = "typeCaisse")]
    public string TypeCaisse
    {
      get { return _TypeCaisse; }
      set
      {
        if (_TypeCaisse == value)
          return;
        _TypeCaisse = value;
      }
    }
    private string _TypeCaisse;

    [DataMember(Name = "libelle")]
    public string Libelle
    {
      get { return _Libelle; }
      set
      {
        if (_Libelle == value)
          return;
        _Libelle = value;
      }
    }
    private string _Libelle;

    /// <summary>
    /// OpsId is a string despite its suffix, so it cannot be compared with the numeric Id fields
    /// without conversion.
    /// </summary>
    [DataMember(Name = "opsId")]
    public string OpsId
    {
      get { return _OpsId; }
      set
      {
        if (_OpsId == value)
          return;
        _OpsId = value;
      }
    }
    private string _OpsId;

    [DataMember(Name = "delegataire")]
    public string Delegataire
    {
      get { return _Delegataire; }
      set
      {
        if (_Delegataire == value)
          return;
        _Delegataire = value;
      }
    }
    private string _Delegataire;

    #endregion  // Proprietes
  }
}

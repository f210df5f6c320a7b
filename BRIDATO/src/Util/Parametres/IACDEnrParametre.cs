/*
 * A stored parameter record: section, entry and value, plus sSocCode and sColCode.
 */
namespace BRIDATO.Util.Parametres
{
    public interface IACDEnrParametre
    {
        string sSection { get; set; }
        string sEntree { get; set; }
        string sValeur { get; set; }
        string sSocCode { get; set; }
        string sColCode { get; set; }
    }
}

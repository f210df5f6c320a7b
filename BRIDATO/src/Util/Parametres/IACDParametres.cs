/*
 * Reads all parameter records, or writes one value under a section and key.
 */
namespace BRIDATO.Util.Parametres
{
    public interface IACDParametres
    {
        IACDEnrParametre[] recupParametres();
        void setParam(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur);
    }
}

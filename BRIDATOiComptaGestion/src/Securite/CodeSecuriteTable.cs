/*
 * Lists the kinds of rights stored in WUSERDRT_I_TYPE.
 */
namespace BRIDATO.iCompta.Gestion.Securite
{
    public enum CodeSecuriteTable
    {
        Fonctions = 1,
    }
}

/*
 * Contract for one allowed value of a data type, tagged with a phase.
 */
namespace SoltaZa.Entites.Standard
{
    public interface IListeDsn
    {
        long Id { get; set; }
        string Lib { get; set; }
        string Datatype { get; set; }
        string Valeur { get; set; }
        int Phase { get; set; }
    }
}

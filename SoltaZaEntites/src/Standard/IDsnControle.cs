/*
 * Contract for a field control rule: length bounds, usage, nature, data type, segment and phase.
 */
namespace SoltaZa.Entites.Standard
{
    public interface IDsnControle
    {
        long Id { get; set; }
        string Lib { get; set; }
        /// <summary>
        /// Both bounds are ints, and the interface does not enforce LgMin ≤ LgMax.
        /// </summary>
        int LgMax { get; set; }
        int LgMin { get; set; }
        string Usage { get; set; }
        string Nature { get; set; }
        int PageCdc { get; set; }
        string Datatype { get; set; }
        string Segment { get; set; }
        int Phase { get; set; }
    }
}

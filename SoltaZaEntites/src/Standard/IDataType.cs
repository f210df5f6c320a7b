/*
 * Contract for a named data type carrying a format string.
 */
namespace SoltaZa.Entites.Standard
{
    public interface IDataType
    {
        long Id { get; set; }
        string Format { get; set; }
        string Nom { get; set; }
    }
}

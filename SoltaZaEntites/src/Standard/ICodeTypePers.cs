/*
 * Contract for a coded type with a label and a format string.
 */
namespace SoltaZa.Entites.Standard
{
    public interface ICodeTypePers
    {
        long Id { get; set; }  
        string Libelle { get; set; }
        string Format { get; set; }
        string Code { get; set; }
    }
}

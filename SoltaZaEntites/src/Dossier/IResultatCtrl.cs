/*
 * Contract for a control result: a message with an integer type, linked by ids to a target and a
 * Dsn.
 */
namespace SoltaZa.Entites.Dossier
{
    public interface IResultatCtrl
    {
        long Id { get; set; }
        long CibleId { get; set; }  
        string Segment { get; set; }
        string Msg { get; set; }
        int TypeMsg { get; set; }
        long DsnId { get; set; }
        string SegmentCdc { get; set; }
    }
}

// Stand-in for the ADODB COM types (Microsoft ActiveX Data Objects), which exist only on Windows.
// The Jet connection (009 BRIDATOBddJet/BRIDATOBddJetCnx) names these types in a field and in two
// event handlers; this lets that code compile. Jet itself runs only on Windows.
namespace ADODB
{
    public interface Connection
    {
        void Close();
    }

    public interface Command { }

    public interface Recordset { }

    public enum EventStatusEnum
    {
        adStatusOK = 1,
        adStatusErrorsOccurred = 2,
        adStatusCantDeny = 3,
        adStatusCancel = 4,
        adStatusUnwantedEvent = 5
    }

    public enum EventReasonEnum
    {
        adRsnAddNew = 1,
        adRsnDelete = 2,
        adRsnUpdate = 3,
        adRsnUndoUpdate = 4,
        adRsnUndoAddNew = 5,
        adRsnUndoDelete = 6,
        adRsnRequery = 7,
        adRsnResynch = 8,
        adRsnClose = 9,
        adRsnMove = 10,
        adRsnFirstChange = 11,
        adRsnMoveFirst = 12,
        adRsnMoveNext = 13,
        adRsnMovePrevious = 14,
        adRsnMoveLast = 15
    }
}

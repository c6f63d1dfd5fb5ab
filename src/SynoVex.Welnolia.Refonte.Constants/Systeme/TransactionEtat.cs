/*
 * Outcome codes 1 to 8: seven named after exception types, then Success; the default 0 names none.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Systeme
{
    public enum TransactionEtat
    {
        CalipseException = 1,
        TransactionAbortedException = 2,
        SqlException = 3,
        TimeoutException = 4,
        CommunicationException = 5,
        ChangeConflictException = 6,
        Exception = 7,
        Success = 8
    }
}

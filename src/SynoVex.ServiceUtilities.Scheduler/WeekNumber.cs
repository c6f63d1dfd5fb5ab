namespace SynoVex.ServiceUtilities.Scheduler
{
    /// <summary>Week of the month a MonthlyDayOfWeek trigger runs in; Last is the month's final seven days.</summary>
    public enum WeekNumber
    {
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Last = 5,
    }
}

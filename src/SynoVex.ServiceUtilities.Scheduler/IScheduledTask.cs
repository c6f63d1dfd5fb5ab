namespace SynoVex.ServiceUtilities.Scheduler
{
    /// <summary>A job the Scheduler runs on its own thread.</summary>
    public interface IScheduledTask
    {
        string LastAction { get; }

        void Run();

        void Stop();
    }
}

using System;

namespace SynoVex.Utility.ViewModels
{
    /// <summary>Event data carrying one value and whether the operation completed.</summary>
    public class EventsArgs<T> : EventArgs
    {
        public EventsArgs(T value, bool completed)
        {
            Value = value;
            Completed = completed;
        }

        public T Value { get; private set; }

        public bool Completed { get; private set; }
    }
}

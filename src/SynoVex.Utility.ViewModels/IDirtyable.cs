namespace SynoVex.Utility.ViewModels
{
    /// <summary>
    /// Interface that provides a mechanism for declaring an object to be "dirty" or not.
    /// </summary>
    public interface IDirtyable
    {
        /// <summary>
        /// Write-only: callers can set the flag but never read it back.
        /// </summary>
        bool IsDirty { set; }
    }
}

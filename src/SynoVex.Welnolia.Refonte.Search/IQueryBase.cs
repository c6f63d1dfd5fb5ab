namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Query config for sql operations
    /// </summary>
    public interface IQueryBase
    {
        /// <summary>
        /// Returns an IQueryBase, so callers must cast to recover the concrete query type.
        /// </summary>
        IQueryBase Clone();
    }
}

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>
    /// Base pour touts les LINQ
    /// </summary>
    public class EntityBase
    {
    }
}

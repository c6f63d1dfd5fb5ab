namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Sorts facet entries either by their count or by their label.
    /// </summary>
    public enum VentilateOrderBy
    {
        Count,
        Label,
        Pays, // Lot/LotListWithVentilator orders by country with it; no data service reads it
    }
}

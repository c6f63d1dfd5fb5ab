namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Sorts facet entries either by their count or by their label.
    /// </summary>
    public enum VentilateOrderBy
    {
        Count,
        Label,
        Pays, // added for Lot/LotListWithVentilator (order by country); no data service reads it
    }
}

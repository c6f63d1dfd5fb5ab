/*
 * Grid-level control of check-all, expand-all and the sort column and direction.
 */
namespace SynoVex.Welnolia.Refonte.UIControls.ResultList
{
    public interface IResultList
    {
        bool CheckAll { get; set; }
        bool ExpandAll { get; set; }

        bool GetSortInfo(out string sortColumnField);
        void SetSortInfo(string sortColumnField, bool sortDescending);
    }
}

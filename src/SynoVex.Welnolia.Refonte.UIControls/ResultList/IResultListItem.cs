/*
 * Expanded and checked state of one row in a result list.
 */
namespace SynoVex.Welnolia.Refonte.UIControls.ResultList
{
    public interface IResultListItem
    {
        bool IsExpanded { get; set; }
        bool IsChecked { get; set; }
    }
}

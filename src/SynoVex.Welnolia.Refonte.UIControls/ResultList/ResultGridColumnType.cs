/*
 * Kinds of columns a result grid can show: normal, check and summary toggle.
 */
namespace SynoVex.Welnolia.Refonte.UIControls.ResultList
{

    public enum ResultGridColumnType
    {
        Normal,
        Check,
        ToggleSummary
    }
}

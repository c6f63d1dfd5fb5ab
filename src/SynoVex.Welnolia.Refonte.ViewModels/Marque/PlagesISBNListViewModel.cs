/*
 * Keeps a ranked list of ISBN range items, rebuilt from a segment's ranges on each Reload, with
 * every item wrapped together with a reference back to this list.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    /// <summary>
    /// Ranges of ISBN numbers assigned within one VELRALOR segment of a brand.
    /// </summary>
    public class PlagesISBNListViewModel : RankedListViewModel<RankedListItemViewModel<PlagesISBNListViewModel, PlageISBNData>>
    {
        public PlagesISBNListViewModel(int idMarque)
        {
            m_IdMarque = idMarque;
        }

        public void Reload(SegmentISBNData segment)
        {
            // Clearing first makes a reload replace the items rather than append to them, so a
            // segment with no ranges leaves the list empty.
            List.Clear();
            foreach (PlageISBNData plage in segment.PlagesISBN)
                List.Add(new RankedListItemViewModel<PlagesISBNListViewModel, PlageISBNData>(this, plage));
        }

        private readonly int m_IdMarque;
    }
}

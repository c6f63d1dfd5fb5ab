/*
 * Holds the series view model for the fiche header. SerieEditViewModel builds a new one on each
 * reload.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SerieHeaderViewModel : ViewModelBase
    {
        public SerieViewModel SerieViewModel { get; private set; }

        public SerieHeaderViewModel(SerieViewModel serieViewModel)
        {
            SerieViewModel = serieViewModel;
        }

    }
}

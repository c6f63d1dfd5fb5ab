/*
 * Loads the scan synthesis through ILotService at construction and on each Reload, and exposes its
 * panier list as List. A successful fetch raises the change for List. Any exception is shown in
 * the exception dialog and leaves the previously loaded synthesis in place.
 */
using System;
using System.Collections.Generic;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ClientLayer.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ViewModels.Lot;
using SynoVex.Welnolia.Refonte.Search.Lot;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class ScanHeaderViewModel : ViewModelBase
    {
        private DataContracts.Data.Lot.ScanSyntheseData m_Data;

        public ScanHeaderViewModel()
        {
            Reload();
        }

        public void Reload()
        {
            try
            {
                using (var srv = ClientLayer.Services.ServiceFactory.CreateService<ServiceContracts.ILotService>())
                {
                    m_Data = srv.Proxy.GetScanSynthese();
                }
                // Raised only after the service call returns, so bindings re-read List from the
                // new synthesis.
                OnPropertyChanged(nameof(List));
            }
            catch (Exception ex)
            {
                // Shows the error to the user; m_Data keeps its previous value, with no
                // notification raised.
                SynoVex.Welnolia.Refonte.ViewModels.ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        public IList<PanierListData> List
        {
            get
            {
                // Returns the Paniers collection of the last synthesis loaded.
                return m_Data.Paniers;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts.Model.Shared;
using SynoVex.Welnolia.Refonte.ClientLayer.Lot;
using SynoVex.Utility.ViewModels.Tabs;
using SynoVex.Welnolia.Refonte.Models.Shared;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Shared.UI;
using SynoVex.Welnolia.Refonte.ClientLayer.Lot.Panier;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ViewModels.Flux;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Flux;
using SynoVex.Welnolia.Refonte.ViewModels.Document;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Document;
using SynoVex.Welnolia.Refonte.UIControls.Document.MotCle;
using SynoVex.Welnolia.Refonte.ViewModels.Search.Common;
using SynoVex.Welnolia.Refonte.ViewModels.Lot;
using SynoVex.Welnolia.Refonte.Search.Lot;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Scan summary header; its data is loaded in the constructor.
    /// </summary>
    public class ScanHeaderViewModel : ViewModelBase
    {
        private DataContracts.Data.Lot.ScanSyntheseData m_Data;

        public ScanHeaderViewModel()
        {
            Reload();
        }

        /// <summary>
        /// On a service failure the error dialog is shown and the previous data is kept. No list
        /// change is raised in that case.
        /// </summary>
        public void Reload()
        {
            try
            {
                using (var srv = ClientLayer.Services.ServiceFactory.CreateService<ServiceContracts.ILotService>())
                {
                    m_Data = srv.Proxy.GetScanSynthese();
                }
                OnPropertyChanged(nameof(List));
            }
            catch (Exception ex)
            {
                SynoVex.Welnolia.Refonte.Shared.UI.ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Reads the loaded summary. If no load has succeeded yet, m_Data is null and this getter
        /// throws.
        /// </summary>
        public IList<PanierListData> List
        {
            get
            {
                return m_Data.Paniers;
            }
        }
    }
}

/*
 * Panel listing the most recent web-service requests, either all of them or only those for one
 * IdCalipse. Both constructors create the list and the background process, then call Construct.
 * Construct sets the title, collapses the expander and starts Reload. Reload gives
 * BackgroundProcessViewModel.Run the Load query and InitializeList to receive its result.
 * InitializeList refills the bound List with at most 100 items and colours each one by its
 * response status.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Ws
{
    public class WsRequestAccesViewModel : AccessPanelViewModel
    {
        private readonly ObservableCollection<WsRequestData> m_List;

        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        /// <summary>
        /// Null selects every request; otherwise only the requests tied to this id are loaded.
        /// </summary>
        private string IdCalipse { get; set; }

        private bool _ExpanderOn;
        public bool ExpanderOn
        {
            get
            {
                return _ExpanderOn;
            }
            set
            {
                if (value != _ExpanderOn)
                {
                    _ExpanderOn = value;
                    OnPropertyChanged("ExpanderOn");
                }
            }
        }


        public WsRequestAccesViewModel()
        {
            m_List = new ObservableCollection<WsRequestData>();
            m_BackgroundProcess = new BackgroundProcessViewModel();
            Construct();
        }

        public WsRequestAccesViewModel(string pIdCalipse)
        {
            m_List = new ObservableCollection<WsRequestData>();
            m_BackgroundProcess = new BackgroundProcessViewModel();
            // Must be set before Construct, because Construct triggers the load that reads it.
            IdCalipse = pIdCalipse;
            Construct();
        }

        private void Construct()
        {
            Title = "Demande/Appel (Top 100)";
            // Collapsed by default; InitializeList opens it when few requests come back.
            ExpanderOn = false;

            Reload();
        }

        private void Reload()
        {
            m_BackgroundProcess.Run(Load, InitializeList);
        }

        private ICollection<WsRequestData> Load()
        {
            using (var serviceHolder = ServiceFactory.CreateService<IWsRequestService>())
            {
                if (IdCalipse != null)
                    // On selectionne en fonction d'une entité
                    return serviceHolder.Proxy.GetWsRequestInfosFromIdCalipse(IdCalipse);
                else
                    // On selectionne toute les entité
                    return serviceHolder.Proxy.GetWsRequestInfos();
            }
        }

        private void InitializeList(ICollection<WsRequestData> list)
        {
            m_List.Clear();

            // With 0, 1 or 2 requests the expander is opened; longer lists do not close it again
            // here.
            if (list.Count < 3)
            {
                ExpanderOn = true;
            }

            // Afficher en premier les dernier appel ou requete reçue
            foreach (var item in list.OrderByDescending(i => i.IdRequest).Take(100))
            {
                // The status is compared as text. For example, 200 or 204 become "200" or "204"
                // and show green, while 404 or 500 show red. The text colour is white either way.
                if (item.ResponseStatut.ToString().StartsWith("20"))
                {
                    item.StatutBackgroundColor = "Green";
                    item.StatutColor = "White";
                }
                else
                {
                    item.StatutBackgroundColor = "Red";
                    item.StatutColor = "White";
                }
                m_List.Add(item);
            }
        }

        //Liste
        public ObservableCollection<WsRequestData> List
        {
            // The same collection instance is kept for the panel's lifetime; a reload clears and
            // refills it rather than replacing it.
            get { return m_List; }
        }

        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }
    }
}

/*
 * Shows and edits the description lines (ISUs) of one lot. The constructor loads the lot's ISU
 * list through the lot domain service and wraps it in a DescriptionListViewModel that receives
 * this object, which also implements IBoundLotDescription with Save, Delete and Search for the
 * lines. Each save or delete goes to the service, then raises FicheChanged with a
 * LotChangedExtraInfo carrying the lot state and whether any lines exist, and refreshes the
 * element count. A search box selects the line whose native EAN matches the typed value.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotDescriptionViewModel : ViewModelBase, INotifyFicheChanged, IDescriptionViewModel, IBoundLotDescription
    {
        #region Fields
        

        public LotDescription m_Model;
        public LotData m_Data;

        private DescriptionListViewModel m_Isus;
        private string m_EANRecherche;

        #endregion

        #region Properties

        /// <summary>
        /// True for lots of the panier type or on circuit "G"; computed once in the constructor.
        /// </summary>
        public bool ShowFluxColumn { get; set; }

        /// <summary>
        /// Duplication temporaire du comportement qui permet de décider à l'intérieur du viewmodel de la liste de se synchroniser ou non sur l'élément sélectionné.
        /// 
        /// Ce comportement ne devrait pas continuer à exister dans le fonctionnement de la liste a la base (mais a été conserve le temps de finaliser le remplacement des controles datagrid EMF par des EditDatagrid WPF)
        /// Query list et descriptionsIsus utilisaient ff à true. FTE non.
        /// </summary>
        public bool ScrollToSelected
        {
            // Forwards to the list, reading false and ignoring writes while no list is loaded.
            get { return Isus != null ? Isus.ScrollToSelected : false; }
            set { if (Isus != null) Isus.ScrollToSelected = value; }
        }

        public ICommand RechercherEANCommand { get; private set; }

        public LotData LotData { get { return m_Data; } }
        #endregion

        #region Events
        /// <summary>
        /// Starts with an empty handler so SignalFicheChanged can raise the event without a null
        /// check.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (a, b) => { };
        #endregion

        #region Constructor
        public LotDescriptionViewModel(LotData data)
        {
            RechercherEANCommand = new DelegateCommand(RechercherEAN, () => true);

            m_Data = data;
            ShowFluxColumn = m_Data.Type.Id == Constants.Lot.Type.IdLotPanier || m_Data.Circuit == "G";
            Reload();
        }
        #endregion

        #region Lifecycle management
        public DescriptionListViewModel Isus
        {
            get { return m_Isus; }
            set
            {
                if (value != m_Isus)
                {
                    m_Isus = value;
                    OnPropertyChanged("Isus");
                }
            }
        }

        /// <summary>
        /// Counts the list rows but leaves out the first row when its EanNatif is empty; for
        /// example, four rows with an empty first EAN display "Nombre d'éléments : 3". Only the
        /// first row is checked.
        /// </summary>
        public string TotalCountString
        {
            get
            {
                var nb = this.Isus.List.Count;
                if (nb > 0 && this.Isus.List[0].EanNatif == string.Empty)
                {
                    nb--;
                }
                return string.Format("Nombre d'éléments : {0}", nb);
            }
        }

        /// <summary>
        /// Replaces both m_Model and the list; Save, Delete and Search read the lot id and state
        /// from m_Model, not from m_Data.
        /// </summary>
        private void Reload()
        {
            using (var service = ServiceFactory.CreateService<ILotDomainService>())
            {
                m_Model = service.Proxy.GetLotIsuList(m_Data.IdLot);
            }
            this.Isus = new DescriptionListViewModel(this, m_Model.Isus, m_Data.Type.Id);
        }
        #endregion

        public string EANRecherche
        {
            get { return m_EANRecherche; }
            set
            {
                if (m_EANRecherche != value)
                {
                    m_EANRecherche = value;
                    OnPropertyChanged("EANRecherche");
                }
            }
        }

        

        /// <summary>
        /// The typed value is trimmed and its hyphens removed, so " 123-456 " looks for "123456".
        /// Every row is scanned, and when several rows match, the last one stays selected;
        /// ScrollToSelected is forced on so the list scrolls to it.
        /// </summary>
        private void RechercherEAN()
        {
            string modif = m_EANRecherche;
            if (!String.IsNullOrEmpty(modif))
                modif = modif.Trim().Replace("-", "");

            for (int i = 0; i < this.Isus.List.Count; i++)
            {
                if (this.Isus.List[i].EanNatif == modif)
                {
                    this.Isus.ScrollToSelected = true;
                    this.Isus.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Raises FicheChanged with any event args; it is protected so subclasses can send their
        /// own change info.
        /// </summary>
        protected void SignalFicheChanged(EventArgs eventArgs)
        {
            this.FicheChanged(this, eventArgs);
        }
        /// <summary>
        /// HasDescription reflects the list size at the moment this runs, and TotalCountString is
        /// re-notified because the count may have changed.
        /// </summary>
        private void SignalFicheChanged()
        {
            SignalFicheChanged(new LotChangedExtraInfo { Change = LotChangedExtraInfo.ChangeType.Description, IdEtat = m_Model.IdEtat, HasDescription = m_Isus.List.Count > 0 });
            OnPropertyChanged("TotalCountString");
        }

        

        #region Implementation of IBoundLotDescription
        /// <summary>
        /// The service returns the line's ISU id, which is stored back on the item so that a new
        /// line gets its id.
        /// </summary>
        public void Save(DescriptionListViewModel.ItemViewModel lotIsu)
        {
            using (var service = ServiceFactory.CreateService<ILotDomainService>())
            {
                lotIsu.IdIsu = service.Proxy.UpdateLotIsu(m_Model.IdLot, lotIsu.Model);
            }
            SignalFicheChanged();
        }



        /// <summary>
        /// A line with no IdIsu was never saved, so nothing is sent and FicheChanged is not raised.
        /// </summary>
        public void Delete(DataContracts.Domain.Lot.DescriptionListData isu)
        {
            if (isu.IdIsu == null)
                return; // rien a supprimer

            using (var service = ServiceFactory.CreateService<ILotDomainService>())
            {
                service.Proxy.DeleteLotIsu(m_Model.IdLot, isu.IdIsu.Value);
            }
            SignalFicheChanged();
        }

        /// <summary>
        /// Looks up an EAN within this lot through the lot service; the result is the LotEANData
        /// type that EnregistrementMarqueSelectorViewModel takes.
        /// </summary>
        public LotEANData Search(string ean)
        {
            using (var service = ServiceFactory.CreateService<ILotService>())
                return service.Proxy.SearchEANLot(ean, m_Model.IdLot);
        }
        #endregion

    }
}

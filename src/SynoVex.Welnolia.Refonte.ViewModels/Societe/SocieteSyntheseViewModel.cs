/*
 * Works out what the summary panel for one entity held by a SocieteViewModel shows: whether
 * commercialisation links appear, whether a commercial department is present, and the label of
 * that department's activity. The constructor subscribes to property changes on the wrapped view
 * model and recomputes everything on each change. The parameterless Reload first reloads the
 * wrapped view model and then recomputes. Each recompute resets every flag to hidden or empty,
 * stops there for a deleted entity, and otherwise hands off to one Prepare method per entity type;
 * those methods can only switch flags on.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.ClientLayer;


using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using System.Windows;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ClientLayer.Societe;
using SynoVex.Welnolia.Refonte.Constants.Global;
using Act = SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class SocieteSyntheseViewModel : ViewModelBase, IReloadable
    {
        #region Private Fields

        /// <summary>
        /// The wrapped view model. The parameterless Reload needs it to refresh the source before
        /// recomputing.
        /// </summary>
        private SocieteViewModel m_SocieteViewModel;
        /// <summary>
        /// Holds the subscription that sends each property change of the wrapped view model to
        /// Reload(SocieteViewModel, string).
        /// </summary>
        private readonly PropertyObserver<SocieteViewModel> m_Observer;
        private Visibility m_LiensDeCommercialisationVisibility;
        private CommonData m_Data;
        private Visibility m_AuteursVisibility;
        private bool m_HasVisibleDepartementCommercial;
        private string m_ActivitéDépartementCommercialLibelle;

        #endregion

        #region Public Properties

        public Visibility LiensDeCommercialisationVisibility
        {
            get { return m_LiensDeCommercialisationVisibility; }
            // This setter and the others below raise a notification only when the value actually
            // changes, so a recompute that lands on the same result causes no UI refresh.
            private set { if (value == m_LiensDeCommercialisationVisibility) return; m_LiensDeCommercialisationVisibility = value; OnPropertyChanged("LiensDeCommercialisationVisibility"); }
        }

        public CommonData Data
        {
            get { return m_Data; }
            set
            {
                // Compares with ==, so assigning the same instance again raises no notification.
                if (value == m_Data) return;
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        public Visibility AuteursVisibility
        {
            get { return m_AuteursVisibility; }
            private set { if (value == m_AuteursVisibility) return; m_AuteursVisibility = value; OnPropertyChanged("AuteursVisibility"); }
        }

        public bool HasVisibleDepartementCommercial
        {
            get { return m_HasVisibleDepartementCommercial; }
            set { if (value == m_HasVisibleDepartementCommercial) return; m_HasVisibleDepartementCommercial = value; OnPropertyChanged("HasVisibleDepartementCommercial"); }
        }
        public string ActivitéDépartementCommercialLibelle
        {
            get { return m_ActivitéDépartementCommercialLibelle; }
            private set { if (value == m_ActivitéDépartementCommercialLibelle) return; m_ActivitéDépartementCommercialLibelle = value; OnPropertyChanged("ActivitéDépartementCommercialLibelle"); }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// The property name is ignored: any change on the source, and the null passed by the
        /// constructor and by Reload(), triggers a full recompute.
        /// </summary>
        private void Reload(SocieteViewModel societeViewModel, string propertyName)
        {
            // Data is assigned before the deletion check, so a deleted entity still exposes its
            // data while every section stays hidden.
            Data = societeViewModel.Data;
            // The reset must come first because the Prepare methods only turn sections on. Without
            // it, a section shown for an earlier state would stay visible.
            LiensDeCommercialisationVisibility = Visibility.Collapsed;
            AuteursVisibility = Visibility.Collapsed;
            HasVisibleDepartementCommercial = false;
            ActivitéDépartementCommercialLibelle = "";
            if (societeViewModel.IsDeleted)
                return;

            // Any type id not listed throws NotSupportedException, out of the constructor or out
            // of the change handler.
            switch (societeViewModel.Data.EntiteReferenceLibelle.EntiteReference.IdTypeEntite)
            {
                case Constants.Global.TypeEntite.IdActeurJuridique:
                    PrepareActeurJuridique(societeViewModel);
                    break;
                case Constants.Global.TypeEntite.IdDepartementCommercial:
                    PrepareDepartementCommercial(societeViewModel);
                    break;
                case Constants.Global.TypeEntite.IdDepartementEditorial:
                    PrepareDepartementEditorial(societeViewModel);
                    break;
                case Constants.Global.TypeEntite.IdMarque:
                    PrepareMarque(societeViewModel);
                    break;
                case Constants.Global.TypeEntite.IdContact:
                    PrepareContact(societeViewModel);
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        #endregion

        /// <summary>
        /// Registers for changes first, then runs one recompute so that the properties are filled
        /// as soon as the object exists.
        /// </summary>
        public SocieteSyntheseViewModel(SocieteViewModel societeViewModel)
        {
            m_SocieteViewModel = societeViewModel;
            m_Observer = new PropertyObserver<SocieteViewModel>(societeViewModel);
            m_Observer.RegisterHandler(Reload);
            Reload(societeViewModel, null);
        }

        #region IReloadable Members

        public void Reload()
        {
            // The source is refreshed first so that the recompute below reads its new Data.
            m_SocieteViewModel.Reload();
            Reload(m_SocieteViewModel, null);
        }

        #endregion

        private void PrepareActeurJuridique(SocieteViewModel societeViewModel)
        {
            // The cast relies on the type id matching the concrete data class. A mismatch throws
            // InvalidCastException.
            var data = ((ActeurJuridiqueData)societeViewModel.Data);
            // For a legal actor, both commercialisation blocks may be null. Links become visible
            // if any of the three lists of CommercialisationParData, or the Liens of
            // CommercialisationData, is non-empty.
            if (data.CommercialisationParData != null)
            {
                if (data.CommercialisationParData.LiensPropres.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
                if (data.CommercialisationParData.LiensHerites.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
                if (data.CommercialisationParData.LiensConsolides.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
            }

            if (data.CommercialisationData != null && data.CommercialisationData.Liens.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;

            if (data.DepartementCommercial != null) HasVisibleDepartementCommercial = true;
        }

        private void PrepareDepartementCommercial(SocieteViewModel societeViewModel)
        {
            var data = ((DepartementCommercialData)societeViewModel.Data);
            // Unlike the legal actor case, CommercialisationData is read without a null check, so
            // it is expected to be set for this type.
            if (data.CommercialisationData.Liens.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
            // The activity label is resolved from the shared instance data table, keyed by the
            // department's activity value.
            ActivitéDépartementCommercialLibelle = ClientLayer.InstanceData.Instance.ActeurJuridique.ActivitéDépartementCommercialData.GetLibelle(data.ActivitéDépartementCommercial);
        }

        private void PrepareDepartementEditorial(SocieteViewModel societeViewModel)
        {
            var data = ((DepartementEditorialData)societeViewModel.Data);
            // Expects CommercialisationParData to be set for this type. Any one non-empty list is
            // enough to show the links.
            if (data.CommercialisationParData.LiensPropres.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
            if (data.CommercialisationParData.LiensHerites.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
            if (data.CommercialisationParData.LiensConsolides.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
        }

        private void PrepareMarque(SocieteViewModel societeViewModel)
        {
            var data = ((MarqueData)societeViewModel.Data);
            if (data.CommercialisationParData.LiensPropres.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
            if (data.CommercialisationParData.LiensHerites.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
            if (data.CommercialisationParData.LiensConsolides.Count != 0) LiensDeCommercialisationVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Contacts keep the defaults set by Reload, so every section stays hidden and the label
        /// stays empty.
        /// </summary>
        private void PrepareContact(SocieteViewModel societeViewModel)
        {

        }
    }
}

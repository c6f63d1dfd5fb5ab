/*
 * Edits the models and accompanying materials of one series. A reload fetches ModelesData and
 * builds two child lists over its Modeles and MaterielsAccompagnement collections. The children
 * change those collections in place, so saving sends the same m_Model object back. Any
 * PropertyChanged from a child sets that child's changed flag. Save skips the service call when
 * neither flag is set, and otherwise returns SerieChangedExtraInfo marking a model change. Clear
 * detaches the two handlers.
 */
using System.ComponentModel;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SerieModelesViewModel : FichePartEditViewModelBase
    {
        private ModelesData m_Model;
        /// <summary>
        /// Assigned before Reload in the constructor, because the reload reads it.
        /// </summary>
        private int m_IdSerie;
        private ModelesListViewModel m_Modeles;
        private MaterielsListViewModel m_Materiels;
        /// <summary>
        /// Both flags are cleared on each reload and set by the child handlers.
        /// </summary>
        private bool m_IsModelesChanged;
        private bool m_IsMaterielsChanged;

        #region Constructor

        public SerieModelesViewModel(int idSerie)
        {
            m_IdSerie = idSerie;
            Reload();
        }

        #endregion

        #region ModelesData
        public ModelesData ModelesData
        {
            get { return m_Model; }
        }
        #endregion

        #region ReloadImplementation
        protected override bool ReloadImplementation()
        {

            using (var serv = ServiceFactory.CreateService<ServiceContracts.ISerieDomainService>())
                m_Model = serv.Proxy.GetSerieModeles(m_IdSerie);

            m_Modeles = new ModelesListViewModel(m_Model.Modeles);
            // Any change in the child list marks it as changed and raises Modeles again for
            // bindings.
            m_Modeles.PropertyChanged += Modeles_PropertyChanged;
            // Freshly loaded data starts as unchanged, because the child's own constructor events
            // fire before this subscription exists.
            m_IsModelesChanged = false;
            OnPropertyChanged("Modeles");

            m_Materiels = new MaterielsListViewModel(m_Model.MaterielsAccompagnement);
            m_Materiels.PropertyChanged += Materiels_PropertyChanged;
            m_IsMaterielsChanged = false;
            OnPropertyChanged("Materiels");

            return true;
        }
        #endregion

        #region Modeles_PropertyChanged
        private void Modeles_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Modeles");
            m_IsModelesChanged = true;
        }
        #endregion

        #region Materiels_PropertyChanged
        private void Materiels_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Materiels");
            m_IsMaterielsChanged = true;
        }
        #endregion

        #region SaveImplementation
        protected override System.EventArgs SaveImplementation()
        {
            // When nothing was touched since the last reload, there is no service call and no
            // change information.
            if (!m_IsModelesChanged && !m_IsMaterielsChanged)
                return null;
            using (var serv = ServiceFactory.CreateService<ServiceContracts.ISerieDomainService>())
                serv.Proxy.UpdateSerieModeles(m_Model);

            return new SerieChangedExtraInfo() { Change = SerieChangedExtraInfo.ChangeType.Modele };
        }
        #endregion

        #region ClearImplementation
        protected override void ClearImplementation()
        {
            // These checks cover a clear that happens before any list has been built.
            if (m_Modeles!=null)
                m_Modeles.PropertyChanged -= Modeles_PropertyChanged;
            if (m_Materiels!=null)
                m_Materiels.PropertyChanged -= Materiels_PropertyChanged;
        }
        #endregion

        #region Modeles
        public ModelesListViewModel Modeles
        {
            get { return m_Modeles; }
        }
        #endregion

        #region Materiels
        public MaterielsListViewModel Materiels
        {
            get { return m_Materiels; }
        }
        #endregion

        #region IDataErrorInfo
        public override string Error
        {
            get
            {
                // Built from the two column messages returned by the indexer.
                var sb = new StringBuilder();
                sb.AppendLineIf(this["Modeles"]);
                sb.AppendLineIf(this["Materiels"]);
                return sb.ToString();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Delegates to the child's Error. For Modeles this is always null, because
                // ModelesListViewModel never reports an error.
                if (columnName == "Modeles")
                    return m_Modeles.Error;
                if (columnName == "Materiels")
                    return m_Materiels.Error;
                return null;
            }
        }
        #endregion

    }
}

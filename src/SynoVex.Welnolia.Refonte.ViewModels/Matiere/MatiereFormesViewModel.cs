/*
 * Edits the three kinds of forms of one subject authority: authority forms, rejected forms and
 * parallel forms, each held in its own FormesListViewModel. All three lists load from the same
 * MatiereFormesData object, fetched by ReloadImplementation. On save, each list's Save runs first
 * and that same object is then sent back through the domain service. Change notifications from
 * each list are raised again here under the list's own property name. Validation requires at least
 * one authority form.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;

    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.WCF;

    public class MatiereFormesViewModel : FichePartEditViewModelBase
    {
        #region Constructors

        public MatiereFormesViewModel(int idAutorite)
        {
            m_IdAutorite = idAutorite;

            // Each list receives its form type id and this view model; the handlers are attached
            // before Reload so changes made while loading are forwarded too.
            this.FormesAutorites = new FormesListViewModel(Constants.Global.TypeForme.IdAutorite, this);
            this.FormesAutorites.PropertyChanged += this.FormesAutorites_PropertyChanged;

            this.FormesRejetees = new FormesListViewModel(Constants.Global.TypeForme.IdRejetee, this);
            this.FormesRejetees.PropertyChanged += this.FormesRejetees_PropertyChanged;

            this.FormesParalleles = new FormesListViewModel(Constants.Global.TypeForme.IdParallele, this);
            this.FormesParalleles.PropertyChanged += this.FormesParalleles_PropertyChanged;

            // Loads data immediately, so building this view model costs a service call.
            this.Reload();
        }

        #endregion

        #region Public Properties

        // Tab Matière / Formes / Formes autorités
        public FormesListViewModel FormesAutorites { get; private set; }

        // Tab Matière / Formes / Formes rejetées
        public FormesListViewModel FormesRejetees { get; private set; }

        // Tab Matière / Formes / Formes parallèles
        public FormesListViewModel FormesParalleles { get; private set; }

        #endregion

        public override string Error
        {
            get
            {
                // Only FormesAutorites is checked; errors in the other two lists never reach
                // Error. A valid state yields an empty string, not null.
                var sb = new StringBuilder();

                string errors = this["FormesAutorites"];
                if (!string.IsNullOrEmpty(errors))
                {
                    sb.Append(errors);
                }

                return sb.ToString();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                if (columnName == "FormesAutorites")
                {
                    // An empty authority list is the one rule enforced: saving a subject with no
                    // authority form is refused with this message.
                    if (this.FormesAutorites.List.Count == 0)
                    {
                        return "Il faut une forme autorité";
                    }
                }

                // Every other column, and a non-empty authority list, returns an empty string,
                // which IDataErrorInfo consumers treat as no error.
                return string.Empty;
            }
        }
        #region Events

        /// <summary>
        /// Re-raising under "FormesAutorites" lets bindings and the indexer re-check the one-form
        /// rule whenever the list changes.
        /// </summary>
        private void FormesAutorites_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("FormesAutorites");
        }

        private void FormesRejetees_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("FormesRejetees");
        }

        private void FormesParalleles_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("FormesParalleles");
        }

        #endregion

        #region Protected Methods

        protected override bool ReloadImplementation()
        {
            using (var matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                m_Model = matiereService.Proxy.GetMatiereFormes(m_IdAutorite);
            }

            // All three lists read from the same m_Model instance, so they must be reloaded after
            // it is replaced, never before.
            this.FormesAutorites.Reload(m_Model);
            this.FormesRejetees.Reload(m_Model);
            this.FormesParalleles.Reload(m_Model);

            return true;
        }

        protected override EventArgs SaveImplementation()
        {
            // The lists save before the service call, and the update then sends the same m_Model
            // they were loaded from; reversing this order would send the model before the lists'
            // Save has run.
            this.FormesAutorites.Save();
            this.FormesRejetees.Save();
            this.FormesParalleles.Save();

            using (var matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                matiereService.Proxy.UpdateMatiereFormes(m_Model);
            }

            // Returns no event arguments after saving.
            return null;
        }

        protected override void ClearImplementation()
        {
        }

        #endregion

        #region Private Fields

        private readonly int m_IdAutorite;

        /// <summary>
        /// Shared by all three lists and replaced on every reload.
        /// </summary>
        private MatiereFormesData m_Model;

        #endregion
    }
}

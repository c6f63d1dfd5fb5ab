/*
 * Extends the title-form link model with editable form view models for the host collectivity, the
 * natural person and, for each organizing collectivity, the collectivity form, and writes their
 * external models back into the data object on update. Each form view model is held through a
 * setter that moves a PropertyChanged subscription from the old instance to the new one and then
 * copies the FormeNormee and FormeNominale strings into the matching base properties, so those
 * strings follow whichever form is attached. The constructor reads the proposed forms from the
 * data object through the model mapper. GetDataForUpdate reverses this, leaving a form null when
 * no view model is attached.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class LiaisonTitreFormeModel2 : LiaisonTitreFormeModel
    {
        /// <summary>
        /// Organizing-collectivity entry that holds one collectivity form view model and mirrors
        /// its normalized and nominal forms into the base entry's properties.
        /// </summary>
        public class CollectiviteOrganisatriceModel2 : LiaisonTitreFormeModel.CollectiviteOrganisatriceModel
        {
            private FormeCollectiviteViewModel m_FormeCollectiviteViewModel = null;

            public FormeCollectiviteViewModel FormeCollectiviteViewModel
            {
                get
                {
                    return m_FormeCollectiviteViewModel;
                }
                set
                {
                    // Assigning the same instance again does nothing, so no second subscription is
                    // added and no notification is raised.
                    if (value != m_FormeCollectiviteViewModel)
                    {
                        // Detaching from the previous instance stops its later edits from
                        // overwriting the strings copied from the new one.
                        if (m_FormeCollectiviteViewModel != null)
                        {
                            m_FormeCollectiviteViewModel.PropertyChanged -= FormeCollectiviteViewModel_PropertyChanged;
                        }
                        m_FormeCollectiviteViewModel = value;
                        if (m_FormeCollectiviteViewModel != null)
                        {
                            m_FormeCollectiviteViewModel.PropertyChanged += FormeCollectiviteViewModel_PropertyChanged;
                        }
                        // The copied strings are refreshed before the change is announced, so
                        // listeners see matching values; a null value clears both strings to
                        // empty.
                        UpdateFormesCollectivite();
                        OnPropertyChanged("FormeCollectiviteViewModel");
                    }
                }
            }

            /// <summary>
            /// Builds the base data, then sets the proposed collectivity form to the attached view
            /// model's external model, or to null when none is attached, so a removed form is also
            /// cleared in the data.
            /// </summary>
            public override LiaisonTitreForme.CollectiviteOrganisatrice GetData()
            {
                var ret = base.GetData();
                if (FormeCollectiviteViewModel == null)
                {
                    ret.PropositionCollectiviteForme = null;
                }
                else
                {
                    ret.PropositionCollectiviteForme = FormeCollectiviteViewModel.ExtModel;
                }
                return ret;
            }

            /// <summary>
            /// The base constructor runs first; assigning through the property rather than the
            /// field subscribes to the mapped view model and fills both form strings at once.
            /// </summary>
            internal CollectiviteOrganisatriceModel2(LiaisonTitreForme.CollectiviteOrganisatrice collectiviteOrganisatrice,
                IModelMapper modelMapper)
                : base(collectiviteOrganisatrice)
            {
                FormeCollectiviteViewModel = modelMapper.Get(collectiviteOrganisatrice.PropositionCollectiviteForme,
                    data => new FormeCollectiviteViewModel(data));
            }

            /// <summary>
            /// Copies both strings from the attached form, or sets both to empty when there is
            /// none, so one is never set while the other is left stale.
            /// </summary>
            private void UpdateFormesCollectivite()
            {
                if (m_FormeCollectiviteViewModel == null)
                {
                    FormeNormeeCollectivite = "";
                    FormeNominaleCollectivite = "";
                }
                else
                {
                    FormeNormeeCollectivite = m_FormeCollectiviteViewModel.FormeNormee;
                    FormeNominaleCollectivite = m_FormeCollectiviteViewModel.FormeNominale;
                }
            }

            /// <summary>
            /// Any property change on the form, whatever its name, re-copies both strings.
            /// </summary>
            private void FormeCollectiviteViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                UpdateFormesCollectivite();
            }
        }

        /// <summary>
        /// Host collectivity form; its strings go to the base model's Accueil properties.
        /// </summary>
        private FormeCollectiviteViewModel m_FormeCollectiviteAccueilViewModel;

        public FormeCollectiviteViewModel FormeCollectiviteAccueilViewModel
        {
            get
            {
                return m_FormeCollectiviteAccueilViewModel;
            }
            set
            {
                // Same subscription swap as the organizing-collectivity form: the old instance is
                // detached, the new one attached, then both host strings are refreshed before the
                // notification.
                if (value != m_FormeCollectiviteAccueilViewModel)
                {
                    if (m_FormeCollectiviteAccueilViewModel != null)
                    {
                        m_FormeCollectiviteAccueilViewModel.PropertyChanged -= FormeCollectiviteAccueilViewModel_PropertyChanged;
                    }
                    m_FormeCollectiviteAccueilViewModel = value;
                    if (m_FormeCollectiviteAccueilViewModel != null)
                    {
                        m_FormeCollectiviteAccueilViewModel.PropertyChanged += FormeCollectiviteAccueilViewModel_PropertyChanged;
                    }
                    UpdateFormesCollectiviteAccueil();
                    OnPropertyChanged("FormeCollectiviteAccueilViewModel");
                }
            }
        }

        /// <summary>
        /// Natural person form; its strings go to FormeNormeePersonne and FormeNominalePersonne.
        /// </summary>
        private FormePersonnePhysiqueViewModel m_FormePersonnePhysiqueViewModel;

        public FormePersonnePhysiqueViewModel FormePersonnePhysiqueViewModel
        {
            get
            {
                return m_FormePersonnePhysiqueViewModel;
            }
            set
            {
                if (value != m_FormePersonnePhysiqueViewModel)
                {
                    if (m_FormePersonnePhysiqueViewModel != null)
                    {
                        m_FormePersonnePhysiqueViewModel.PropertyChanged -= FormePersonnePhysiqueViewModel_PropertyChanged;
                    }
                    m_FormePersonnePhysiqueViewModel = value;
                    if (m_FormePersonnePhysiqueViewModel != null)
                    {
                        m_FormePersonnePhysiqueViewModel.PropertyChanged += FormePersonnePhysiqueViewModel_PropertyChanged;
                    }
                    UpdateFormesPersonne();
                    OnPropertyChanged("FormePersonnePhysiqueViewModel");
                }
            }
        }

        /// <summary>
        /// Organizing-collectivity entries built in the constructor; GetDataForUpdate writes them
        /// back only for the Exposition category. The setter is protected, so outside code can
        /// change the items but cannot replace the collection.
        /// </summary>
        public ObservableCollection<CollectiviteOrganisatriceModel2> CollectiviteOrganisatriceModel2List { get; protected set; }

        /// <summary>
        /// Public wrappers over the base Backup and Restore; the snapshot is an opaque object whose
        /// contents the base defines, and PartialRestore passes it back to the base Restore
        /// unchanged.
        /// </summary>
        public object PartialBackup()
        {
            return Backup();
        }

        public void PartialRestore(object partialBackup)
        {
            base.Restore(partialBackup);
        }

        public override LiaisonTitreForme GetDataForUpdate()
        {
            // The base call fills m_LiaisonTitreForme; its return value is ignored because the
            // same field is completed below and returned.
            base.GetDataForUpdate();

            if (FormeCollectiviteAccueilViewModel == null)
            {
                m_LiaisonTitreForme.PropositionCollectiviteAccueilForme = null;
            }
            else
            {
                m_LiaisonTitreForme.PropositionCollectiviteAccueilForme = FormeCollectiviteAccueilViewModel.ExtModel;
            }

            if (FormePersonnePhysiqueViewModel == null)
            {
                m_LiaisonTitreForme.PropositionPersonneForme = null;
            }
            else
            {
                m_LiaisonTitreForme.PropositionPersonneForme = FormePersonnePhysiqueViewModel.ExtModel;
            }

            // Organizing collectivities are kept only for exhibitions. For any other category the
            // list is set to null even if entries exist. For Exposition each entry's GetData
            // rebuilds the list, so an empty collection yields an empty list rather than null.
            if (Categorie != Constants.TitreForme.Categorie.Exposition)
            {
                m_LiaisonTitreForme.CollectiviteOrganisatriceList = null;
            }
            else
            {
                m_LiaisonTitreForme.CollectiviteOrganisatriceList = CollectiviteOrganisatriceModel2List.Select(com => com.GetData()).ToList();
            }
            return m_LiaisonTitreForme;
        }

        public LiaisonTitreFormeModel2(LiaisonTitreForme liaisonTitreForme, IModelMapper modelMapper)
            : base(liaisonTitreForme, modelMapper)
        {
            // Assigned through the properties so that the subscriptions and copied strings are set
            // up; this runs after the base constructor has stored m_LiaisonTitreForme.
            FormeCollectiviteAccueilViewModel = modelMapper.Get(liaisonTitreForme.PropositionCollectiviteAccueilForme,
                data => new FormeCollectiviteViewModel(data));
            FormePersonnePhysiqueViewModel = modelMapper.Get(liaisonTitreForme.PropositionPersonneForme,
                data => new FormePersonnePhysiqueViewModel(data));

            // A null list in the data becomes an empty collection, so
            // CollectiviteOrganisatriceModel2List is never null after construction; otherwise each
            // entry is wrapped using the same mapper.
            if (m_LiaisonTitreForme.CollectiviteOrganisatriceList == null)
                CollectiviteOrganisatriceModel2List = new ObservableCollection<CollectiviteOrganisatriceModel2>();
            else
            {
                // The query is deferred; the ObservableCollection constructor enumerates it once,
                // creating one model per data entry in the same order.
                var collectiviteOrganisatriceModel2List = m_LiaisonTitreForme.CollectiviteOrganisatriceList
                    .Select(co => new CollectiviteOrganisatriceModel2(co, modelMapper));
                CollectiviteOrganisatriceModel2List = new ObservableCollection<CollectiviteOrganisatriceModel2>(collectiviteOrganisatriceModel2List);
            }
        }

        #region FormePersonne

        /// <summary>
        /// Person counterpart of the collectivity update: both strings come from the attached form,
        /// or both are set to empty.
        /// </summary>
        private void UpdateFormesPersonne()
        {
            if (m_FormePersonnePhysiqueViewModel == null)
            {
                FormeNormeePersonne = "";
                FormeNominalePersonne = "";
            }
            else
            {
                FormeNormeePersonne = m_FormePersonnePhysiqueViewModel.FormeNormee;
                FormeNominalePersonne = m_FormePersonnePhysiqueViewModel.FormeNominale;
            }
        }

        private void FormePersonnePhysiqueViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateFormesPersonne();
        }
        #endregion

        #region FormeCollectiviteAccueil

        /// <summary>
        /// Host collectivity counterpart: fills the Accueil strings, or empties both when no form
        /// is attached.
        /// </summary>
        private void UpdateFormesCollectiviteAccueil()
        {
            if (m_FormeCollectiviteAccueilViewModel == null)
            {
                FormeNormeeCollectiviteAccueil = "";
                FormeNominaleCollectiviteAccueil = "";
            }
            else
            {
                FormeNormeeCollectiviteAccueil = m_FormeCollectiviteAccueilViewModel.FormeNormee;
                FormeNominaleCollectiviteAccueil = m_FormeCollectiviteAccueilViewModel.FormeNominale;
            }
        }

        private void FormeCollectiviteAccueilViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateFormesCollectiviteAccueil();
        }
        #endregion

    }
}

/*
 * Edits a legal entity being created from scratch. The entered terms and the start date go
 * straight into the ActeurJuridiqueExNihilo given to the constructor. Category, legal form,
 * activities and nationality are handled by an ActeurJuridiqueActivitéCommonViewModel, and
 * national identifiers by an IdentifiantNationalListViewModel, both built from that same object.
 * Each child view model's PropertyChanged is relayed as a change of the property holding it, so
 * bindings on this form re-read their errors. Error gathers messages from this form's indexer and
 * from the activity view model's indexer in one fixed order, joined by newlines.
 */
using System;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
    /// <summary>
    /// 2016/11/11 interface heavily inspired by <see cref="ActeurJuridiqueCreationAvancéeIdentificationViewModel" />
    /// </summary>
    public class FormulaireSocieteViewModel : ViewModelBase, IDataErrorInfo
    {
        private ActeurJuridiqueSignaletiqueViewModel.IdentifiantNationalListViewModel m_IdentifiantNationalList;

        private ActeurJuridiqueActivitéCommonViewModel m_ActeurJuridiqueActivitéCommon;

        /// <summary>
        /// The entity being built: the setters and the date handler write into it, and the activity
        /// and identifier view models are built from it.
        /// </summary>
        private readonly ActeurJuridiqueExNihilo m_ActeurJuridiqueExNihilo;
        /// <summary>
        /// Captured from the InstanceData singleton at construction; it supplies the
        /// ActeurJuridique data and the nationality list for the activity view model.
        /// </summary>
        private readonly InstanceData m_InstanceData;

        private ObvoLioDateViewModel m_DateDebut;

        #region Acteur juridique

        public string TermeRejete
        {
            get { return m_ActeurJuridiqueExNihilo.TermeRejete; }
            set
            {
                if (value != m_ActeurJuridiqueExNihilo.TermeRejete)
                {
                    m_ActeurJuridiqueExNihilo.TermeRejete = value;
                    OnPropertyChanged("TermeRejete");
                }
            }
        }

        public string FormeLongue
        {
            get { return m_ActeurJuridiqueExNihilo.FormeLongue; }
            set
            {
                if (value != m_ActeurJuridiqueExNihilo.FormeLongue)
                {
                    m_ActeurJuridiqueExNihilo.FormeLongue = value;
                    OnPropertyChanged("FormeLongue");
                }
            }
        }

        /// <summary>
        /// The legal entity's start date.
        /// </summary>
        public ObvoLioDateViewModel DateDebut
        {
            get { return m_DateDebut; }
            private set
            {
                // Unhooking before the swap stops a replaced date view model from still writing
                // its date into the entity.
                if (m_DateDebut != null) m_DateDebut.PropertyChanged -= DateDebut_PropertyChanged;
                m_DateDebut = value;
                if (m_DateDebut != null) m_DateDebut.PropertyChanged += DateDebut_PropertyChanged;
                OnPropertyChanged("DateDebut");
            }
        }

        public ActeurJuridiqueSignaletiqueViewModel.IdentifiantNationalListViewModel IdentifiantNationalList
        {
            get { return m_IdentifiantNationalList; }
            private set
            {
                if (m_IdentifiantNationalList != null) m_IdentifiantNationalList.PropertyChanged -= IdentifiantNationalList_PropertyChanged;
                m_IdentifiantNationalList = value;
                if (m_IdentifiantNationalList != null) m_IdentifiantNationalList.PropertyChanged += IdentifiantNationalList_PropertyChanged;
                OnPropertyChanged("IdentifiantNationalList");
            }
        }

        void IdentifiantNationalList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a List change is relayed as IdentifiantNationalList; other property names from
            // the list view model are ignored.
            if (e.PropertyName == "List")
            {
                OnPropertyChanged("IdentifiantNationalList");
            }
        }

        public ActeurJuridiqueActivitéCommonViewModel ActeurJuridiqueActivitéCommon
        {
            get { return m_ActeurJuridiqueActivitéCommon; }
            private set
            {
                // Unlike the other child setters, this one raises no change itself; the form only
                // learns of changes through the handler below.
                if (m_ActeurJuridiqueActivitéCommon != null) m_ActeurJuridiqueActivitéCommon.PropertyChanged -= ActeurJuridiqueActivitéCommon_PropertyChanged;
                m_ActeurJuridiqueActivitéCommon = value;
                if (m_ActeurJuridiqueActivitéCommon != null) m_ActeurJuridiqueActivitéCommon.PropertyChanged += ActeurJuridiqueActivitéCommon_PropertyChanged;
            }
        }

        void ActeurJuridiqueActivitéCommon_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property name is relayed, so any change in the activity view model makes
            // bindings on ActeurJuridiqueActivitéCommon refresh.
            OnPropertyChanged("ActeurJuridiqueActivitéCommon");
        }

        #endregion Acteur juridique 

        #region IDataErrorInfo

        public string Error
        {
            get
            {
                // The array order sets the message order: terms, category and legal form, start
                // date, activities, nationality, then identifiers. ActeurJuridiqueActivitéCommon
                // must be non-null here, which the constructor ensures.
                return StringUtils.IdsToString(new[]
                {
                    this["TermeRejete"], 
                    this["FormeLongue"], 

                    ActeurJuridiqueActivitéCommon["IdCategorieJuridique"],
                    ActeurJuridiqueActivitéCommon["IdFormeJuridique"],

                    this["DateDebut"],

                    ActeurJuridiqueActivitéCommon["IdActivitePrincipale"],
                    ActeurJuridiqueActivitéCommon["IdActiviteEdition"],
                    
                    ActeurJuridiqueActivitéCommon["IdLocaliteNationalite"],

                    this["IdentifiantNationalList"]
                }, id => id, "\n");
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    // Acteur juridique
                    case "TermeRejete":
                        // TermeRejete is optional and never yields a message.
                        return null;

                    case "FormeLongue":
                        if (string.IsNullOrEmpty(FormeLongue))
                            return "Terme significatif obligatoire";
                        break;

                    case "DateDebut":
                        // The typed Text is checked rather than the parsed Date, so any non-empty
                        // input passes this rule.
                        if (string.IsNullOrEmpty(DateDebut.Text)) return "Date de création obligatoire";
                        break;

                    case "IdentifiantNationalList":
                        // Only the first item with a non-empty error is reported: for items whose
                        // errors are null, "X" and "Y", the result is "X".
                        var item = IdentifiantNationalList.List.FirstOrDefault(i => !string.IsNullOrEmpty(i.Error));
                        if (item != null) return item.Error;
                        break;

                    default:
                        // Unknown column names throw; Error asks this indexer only for the four
                        // names handled here.
                        throw new NotSupportedException();
                }

                return null;
            }
        }

        #endregion IDataErrorInfo

        public FormulaireSocieteViewModel(ActeurJuridiqueExNihilo acteurJuridiqueExNihilo)
        {
            m_ActeurJuridiqueExNihilo = acteurJuridiqueExNihilo;
            m_InstanceData = ClientLayer.InstanceData.Instance;

            // Built first because Error reads its indexer, so it must exist before any validation.
            ActeurJuridiqueActivitéCommon = new ActeurJuridiqueActivitéCommonViewModel(
                acteurJuridiqueExNihilo,
                m_InstanceData.ActeurJuridique,
                m_InstanceData.Global.NationaliteList);

            IdentifiantNationalList = new ActeurJuridiqueSignaletiqueViewModel.IdentifiantNationalListViewModel(acteurJuridiqueExNihilo.IdentifiantNationalList);

            // Assigned last through the property, which hooks DateDebut_PropertyChanged, so every
            // later date change reaches the entity.
            DateDebut = new ObvoLioDateViewModel(acteurJuridiqueExNihilo.DateDebut, null)
            {
                CanBeUncertain = false,
                CanBeBC = false
            };
        }

        void DateDebut_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the date view model, whatever its name, copies Date back to
            // the entity before DateDebut is raised, keeping the entity and the form in step.
            m_ActeurJuridiqueExNihilo.DateDebut = DateDebut.Date;
            OnPropertyChanged("DateDebut");
        }
    }
}

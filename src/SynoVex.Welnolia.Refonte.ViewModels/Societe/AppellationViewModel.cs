/*
 * Wraps one Appellation model for editing. The classification form is written straight into the
 * model, while the start date, end date and label list each get a child view model whose change
 * events this class listens to. The date handlers copy a new Date value back into
 * AppellationModel, and the label list handler only relays notifications. Validation asks each
 * child for its own Error, and BeginEdit, CancelEdit and EndEdit are passed down to the children,
 * with only FormeClassement backed up here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;

using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

using SynoVex.Utility;


namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    /// <summary>
    /// Editing view for one dated name; the dates and labels are written back to the Appellation as
    /// they change.
    /// </summary>
    public class AppellationViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Value of FormeClassement captured by BeginEdit and restored by CancelEdit; until
        /// BeginEdit has run it is null, so a CancelEdit before any BeginEdit sets FormeClassement
        /// to null.
        /// </summary>
        string m_FormeClassementBackup;

        /// <summary>
        /// The date fields are replaced only through their properties, which move the change
        /// subscription from the old view model to the new one.
        /// </summary>
        ObvoLioDateViewModel m_DateDebut;

        ObvoLioDateViewModel m_DateFin;

        /// <summary>
        /// Replaced only through the LibelleList setter, which moves the change subscription to the
        /// new list.
        /// </summary>
        LibelleListViewModel m_LibelleList;

        /// <summary>
        /// The model every edit lands in; it is set once, in the constructor, and the child view
        /// models are built from its members.
        /// </summary>
        internal Appellation AppellationModel { get; private set; }

        public AppellationViewModel(Appellation appellationModel,
            IList<IdLibelle<byte>> typeLibelleList, IList<IdLibelle<int>> paysList, bool forMarque)
        {
            // The model is assigned first and must not be null, because the date and label view
            // models below are built from its DateDebut, DateFin and LibelleList.
            AppellationModel = appellationModel;
            ForMarque = forMarque;
            // Dates cannot be uncertain or BC here.
            DateDebut = new ObvoLioDateViewModel(AppellationModel.DateDebut)
            {
                CanBeUncertain = false,
                CanBeBC = false
            };

            // Assigned through the property, not the field, so DateFin_PropertyChanged is
            // subscribed from the start.
            DateFin = new ObvoLioDateViewModel(AppellationModel.DateFin)
            {
                CanBeUncertain = false,
                CanBeBC = false
            };

            // Also assigned through its property so label changes are relayed; forMarque is passed
            // on to the label list unchanged.
            LibelleList = new LibelleListViewModel(AppellationModel.LibelleList, typeLibelleList, paysList, forMarque);
        }

        #region UI Properties

        public bool ForMarque { get; private set; }

        public string FormeClassement
        {
            get
            {
                return AppellationModel.FormeClassement;
            }

            set
            {
                // Assigning the same text again neither touches the model nor raises a
                // notification.
                if (value != AppellationModel.FormeClassement)
                {
                    AppellationModel.FormeClassement = value;
                    OnPropertyChanged("FormeClassement");
                }
            }
        }

        public ObvoLioDateViewModel DateDebut
        {
            get
            {
                return m_DateDebut;
            }

            set
            {
                // The old date view model is unsubscribed first so that, once replaced, its Date
                // changes no longer write into AppellationModel.
                if (m_DateDebut != null)
                {
                    m_DateDebut.PropertyChanged -= DateDebut_PropertyChanged;
                }

                m_DateDebut = value;

                if (m_DateDebut != null)
                {
                    m_DateDebut.PropertyChanged += DateDebut_PropertyChanged;
                }

                // There is no equality check: assigning the same instance again unsubscribes and
                // resubscribes it, leaving a single handler, and still raises DateDebut.
                OnPropertyChanged("DateDebut");
            }
        }

        public ObvoLioDateViewModel DateFin
        {
            get
            {
                return m_DateFin;
            }

            set
            {
                if (m_DateFin != null)
                {
                    m_DateFin.PropertyChanged -= DateFin_PropertyChanged;
                }

                m_DateFin = value;

                if (m_DateFin != null)
                {
                    m_DateFin.PropertyChanged += DateFin_PropertyChanged;
                }

                OnPropertyChanged("DateFin");
            }
        }

        public LibelleListViewModel LibelleList
        {
            get
            {
                return m_LibelleList;
            }

            set
            {
                // Detaching the old list keeps its later changes from being relayed as changes of
                // this view model.
                if (m_LibelleList != null)
                {
                    m_LibelleList.PropertyChanged -= LibelleList_PropertyChanged;
                }

                m_LibelleList = value;

                if (m_LibelleList != null)
                {
                    m_LibelleList.PropertyChanged += LibelleList_PropertyChanged;
                }

                OnPropertyChanged("LibelleList");
            }
        }

        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            // The four names passed here are exactly those the indexer handles; any other name
            // would reach its default case and throw.
            get { return this.ConcatenatedColumnErrors(new[] { "FormeClassement", "DateDebut", "DateFin", "LibelleList" }); }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "FormeClassement":
                        // Whitespace alone counts as missing.
                        return !StringUtils.IsNullOrWhiteSpace(this.FormeClassement) ? null : "Forme classement est obligatoire";

                    case "DateDebut":
                        // Date errors come from the child view model alone; this class adds no
                        // rule linking DateDebut and DateFin.
                        return this.DateDebut.Error;

                    case "DateFin":
                        return this.DateFin.Error;

                    case "LibelleList":
                        return this.LibelleList.Error;

                    default:
                        // A binding that asks for any column other than the four above gets
                        // NotImplementedException.
                        throw new NotImplementedException();
                }
            }
        }

        #endregion

        #region IEditableObject

        public void BeginEdit()
        {
            // Only FormeClassement is backed up here; the dates and labels back themselves up in
            // their own BeginEdit.
            m_FormeClassementBackup = AppellationModel.FormeClassement;

            DateDebut.BeginEdit();
            DateFin.BeginEdit();
            LibelleList.BeginEdit();
        }

        public void CancelEdit()
        {
            // Going through the setter raises FormeClassement, so the restored value reaches the
            // UI.
            FormeClassement = m_FormeClassementBackup;

            // If a child raises a Date change when it restores its value, the handlers below write
            // the restored date back into AppellationModel.
            DateDebut.CancelEdit();
            DateFin.CancelEdit();
            LibelleList.CancelEdit();
        }

        public void EndEdit()
        {
            // Nothing is done for FormeClassement: its setter has already written each change into
            // the model, so only the children need to commit.
            DateDebut.EndEdit();
            DateFin.EndEdit();
            LibelleList.EndEdit();
        }

        #endregion

        private void DateDebut_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Date is written into the model; other properties of the date view
            // model are ignored here.
            if (e.PropertyName == "Date")
            {
                // Example: picking a new start date raises "Date" on the child, which copies it
                // into AppellationModel.DateDebut and then notifies DateDebut to listeners of this
                // view model.
                this.AppellationModel.DateDebut = DateDebut.Date;
                OnPropertyChanged("DateDebut");
            }
        }

        private void DateFin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Date")
            {
                this.AppellationModel.DateFin = DateFin.Date;
                OnPropertyChanged("DateFin");
            }
        }

        private void LibelleList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every property change of the label list, whatever its name, is reported as a change
            // of LibelleList.
            OnPropertyChanged("LibelleList");
        }
    }
}

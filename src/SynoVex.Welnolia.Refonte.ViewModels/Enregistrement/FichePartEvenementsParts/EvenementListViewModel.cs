/*
 * Builds one EvenementViewModel per event through the base list and adds a master switch that
 * shows or hides the details row of all events at once.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.FichePartEvenementsParts {
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
    using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.Evenement;
    using SynoVex.Welnolia.Refonte.Models.Enregistrement;
    using SynoVex.Utility.ViewModels;
    using Constants.Enregistrement;
    using DataContracts.Enregistrement;
    using Enregistrement = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;

    public class EvenementListViewModel : ListViewModel<EvenementModel, EvenementViewModel> {
        /// <summary>
        /// Holds only the last value given to AllRowDetailsVisible. Toggling a single event's
        /// details does not update it.
        /// </summary>
        private bool m_AllRowDetailsVisible;

        public EvenementListViewModel(ObservableCollection<EvenementModel> evenementModelList)
            : base(evenementModelList) {
        }

        public override EvenementViewModel NewContentViewModel(EvenementModel evenementModel) {
            return new EvenementViewModel(evenementModel);
        }

		/// <summary>
		/// Applies the value to every event; events without details are always set to hidden,
		/// whatever the value.
		/// </summary>
		public bool AllRowDetailsVisible {
			get { return m_AllRowDetailsVisible; }
			set {
				// Setting the same value again does nothing. For example, after it is set to true
				// and the user collapses one row, setting true again will not re-expand that row.
				if (value != m_AllRowDetailsVisible) {
					m_AllRowDetailsVisible = value;
					OnPropertyChanged("AllRowDetailsVisible");
					foreach (var evenement in this.List) {
						evenement.Content.RowDetailsVisible = (evenement.Content.HasRowDetails) ? value:false ;
					}
				}
			}
		}

	}
}

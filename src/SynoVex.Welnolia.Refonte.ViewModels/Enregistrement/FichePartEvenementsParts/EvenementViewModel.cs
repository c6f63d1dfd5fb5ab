/*
 * Wraps one event for display. It looks up the event type's label and code in the shared type
 * dictionary. When the event carries linked records, it also builds a list of them that is shown
 * as a details row. The constructor creates that list once, and the initial visibility of the row
 * depends on whether the model's link list is null.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.FichePartEvenementsParts {
    using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
    using SynoVex.Welnolia.Refonte.Models.Enregistrement;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using Constants.Enregistrement;
    using Enregistrement = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
    using ClientLayer;
    using SynoVex.Utility;
    using SynoVex.Utility.ViewModels;

    public class EvenementViewModel : ObservableObject {
        private LienEnregistrementsListViewModel m_RowDetails;
        /// <summary>
        /// Starts false and is set by the constructor to match HasRowDetails.
        /// </summary>
        private bool m_RowDetailsVisible;

        /// <summary>
        /// Details exist only when the event has a link list. They open expanded by default, and
        /// the links open through the shared GoToPage handler.
        /// </summary>
        public EvenementViewModel(EvenementModel evenementModel) {
            this.EvenementModel = evenementModel;
            if (evenementModel.LienEnregistrementList != null) {
                this.RowDetails = new LienEnregistrementsListViewModel(evenementModel.LienEnregistrementList);
                RowDetails.OpenLink += OpenLinkCommand.GoToPage;
            }
            // This runs after RowDetails is built. For an event with links the value changes from
            // false to true and notifies. For an event without links it stays false and raises
            // nothing.
            RowDetailsVisible = HasRowDetails;
        }
        public EvenementModel EvenementModel { get; private set; }

        public string TypeEvenementText {
            get {
                var dic = InstanceData.Instance.Enregistrement.TypeEvenementDictionary;
                // An unknown event type yields an empty string rather than an error.
                TypeEvenementData typeEvenementData = dic.ItemOrDefault(this.EvenementModel.TypeEvenement);
                
                if (typeEvenementData != null) {
                    return typeEvenementData.Libelle ;
                }
                return "";
            }
        }

        /// <summary>
        /// Uses the same dictionary lookup as TypeEvenementText but returns the CodeCalipse field
        /// instead of the label. An unknown event type also gives an empty string here.
        /// </summary>
        public string CodeEvenement {
            get {
                var dic = InstanceData.Instance.Enregistrement.TypeEvenementDictionary;
                TypeEvenementData typeEvenementData = dic.ItemOrDefault(this.EvenementModel.TypeEvenement);

                if (typeEvenementData != null) {
                    return typeEvenementData.CodeCalipse;
                }
                return "";
            }
        }

        /// <summary>
        /// An empty but non-null list still counts as having details.
        /// </summary>
        public bool HasRowDetails {
            get {
                // Reads the model on every call instead of checking RowDetails, so it reflects the
                // model's current link list.
                return EvenementModel.LienEnregistrementList != null;
            }
        }

        public LienEnregistrementsListViewModel RowDetails {
            get { return m_RowDetails; }
            set {
                // The comparison is by reference, so assigning a different list with the same
                // records still raises the change.
                if (value != m_RowDetails) {
                    m_RowDetails = value;
                    OnPropertyChanged("RowDetails");
                }
            }
        }

        /// <summary>
        /// Affichage du RowDetails
        /// </summary>
        public bool RowDetailsVisible {
            get { return m_RowDetailsVisible; }
            set {
                // Skipping equal values avoids redundant notifications when AllRowDetailsVisible
                // pushes the same value to a row that already has it.
                if (value != m_RowDetailsVisible) {
                    m_RowDetailsVisible = value;
                    OnPropertyChanged("RowDetailsVisible");
                }
            }
        }
    }
}

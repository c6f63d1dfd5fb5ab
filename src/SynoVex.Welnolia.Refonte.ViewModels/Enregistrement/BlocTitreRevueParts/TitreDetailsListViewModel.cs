/*
 * Manages the editable list of title details, wrapping each model in a LocalTitreDetailsViewModel.
 * Adding goes through two dialogs and editing through one. After a confirmed change, widths are
 * recalculated through the AutoWidthViewModel.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Enregistrement.BlocTitreRevueParts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.BlocTitreRevueParts
{
    public class TitreDetailsListViewModel : ListViewModel<TitreDetailsModel, LocalTitreDetailsViewModel>
    {
        public TitreDetailsListViewModel(System.Collections.ObjectModel.ObservableCollection<TitreDetailsModel> titreDetailsModelList)
            : base(titreDetailsModelList)
        {
            AutoWidthViewModel = new AutoWidthViewModel();
        }

        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        public override LocalTitreDetailsViewModel NewContentViewModel(TitreDetailsModel content)
        {
            return new LocalTitreDetailsViewModel(content);
        }

        /// <summary>
        /// Allows adding only while fewer than four titles are present, so the list holds at most
        /// four.
        /// </summary>
        public override bool CanAdd
        {
            get
            {
                return m_ContentList.Count < 4;
            }
        }

        #region Methods

        /// <summary>
        /// Creates a blank TitreDetails, edits its title in a first dialog, then edits the
        /// remaining details in a second. The new entry is added only when both dialogs are
        /// confirmed, so cancelling either one leaves the list unchanged.
        /// </summary>
        protected override void Add()
        {
            var titreDetails = new DataContracts.Domain.TitreDetails();
            SingleTitreEditViewModel titleViewModel = new SingleTitreEditViewModel(new SingleTitreModel(titreDetails.Titre, false));

            if (EditDialogViewModel.ExecuteDialog("SingleTitreEdit", titleViewModel, "Addition d'un titre", null, null, true) == true)
            {
                TitreDetailsModel titreDetailsModel = new TitreDetailsModel(titreDetails);
                TitreDetailsEditViewModel textViewModel = new TitreDetailsEditViewModel(titreDetailsModel, null);
                if (EditDialogViewModel.ExecuteDialog("TitreDetailsEdit", textViewModel, "Addition d'un titre") == true)
                {
                    m_ContentList.Add(titreDetailsModel);
                    AutoWidthViewModel.TriggerAutoWidth();
                }
            }
        }

        public override bool CanEdit(int index)
        {
            return true;
        }

        /// <summary>
        /// The dialog works on the stored model itself. On confirmation, the wrapper at the same
        /// index recomputes its cached title text, which it does not do on its own.
        /// </summary>
        public override void Edit(int index)
        {
            TitreDetailsEditViewModel textViewModel = new TitreDetailsEditViewModel(m_ContentList[index], null);
            if (EditDialogViewModel.ExecuteDialog("TitreDetailsEdit", textViewModel, "Edition d'un titre") == true)
            {
                List[index].Content.UpdateTitreNorme();
                AutoWidthViewModel.TriggerAutoWidth();
            }
        }

        #endregion
    }
}

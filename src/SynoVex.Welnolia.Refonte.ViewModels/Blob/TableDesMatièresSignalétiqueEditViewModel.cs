/*
 * Edits a TableDesMatières signalétique around a TableDesMatieresViewModel loaded from the model's
 * IdTableDesMatières, and shows the model's ImageCopieNumériqueTableDesMatières, when present, in
 * the base class's extra window. Changes in the table are relayed as TableDesMatièresViewModel
 * property changes only after the table's first validation. The indexer turns the table's error
 * list into one line per error.
 */
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Models.Blob;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class TableDesMatièresSignalétiqueEditViewModel
        : SignalétiqueBaseEditViewModel<TableDesMatièresSignalétiqueModel, TableDesMatièresSignalétique> 
    {
        /// <summary>
        /// Null when the model has no table image, which makes HasContentForExtraWindow return
        /// false.
        /// </summary>
        protected readonly ImageBlobModel m_ImageBlobModel;

        public TableDesMatieresViewModel TableDesMatièresViewModel { get; private set; }

        public TableDesMatièresSignalétiqueEditViewModel(TableDesMatièresSignalétiqueModel tableDesMatièresSignalétiqueModel)
            : base(tableDesMatièresSignalétiqueModel, TypeBlob.TableDesMatières)
        {
            TableDesMatièresViewModel = new TableDesMatieresViewModel(Model.Data.IdTableDesMatières, false);
            TableDesMatièresViewModel.PropertyChanged += TableDesMatièresViewModel_PropertyChanged;

            if (Model.Data.ImageCopieNumériqueTableDesMatières != null)
            {
                m_ImageBlobModel = new ImageBlobModel(Model.Data.ImageCopieNumériqueTableDesMatières, ImageBlobLoader.DefaultImageBlobLoader);
            }
            // Runs after m_ImageBlobModel is assigned, since the extra-window overrides below read
            // that field.
            SynchronizeExtraWindowIf();
            m_IsValidatedOnce = false;
        }

        /// <summary>
        /// Only ever goes from false to true, on the table's first validation.
        /// </summary>
        private bool m_IsValidatedOnce;

        private void TableDesMatièresViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Avoid to show validation errors when editing (not when validating)
            if (!m_IsValidatedOnce)
            {
                // Wait until Vlid button is pressed
                if (e.PropertyName == "IsValidated" && TableDesMatièresViewModel.IsValidated)
                {
                    // A passing first validation raises nothing; a failing one falls through so
                    // that its errors appear.
                    m_IsValidatedOnce = true;
                    if (TableDesMatièresViewModel.IsValid)
                    {
                        return;
                    }
                }
                else
                {
                    // Any other change before the first validation is swallowed.
                    return;
                }
            }
            // Reached for every table change after the first validation, prompting listeners to
            // re-read the TableDesMatièresViewModel errors.
            OnPropertyChanged("TableDesMatièresViewModel");
        }

        protected override bool HasContentForExtraWindow()
        {
            return m_ImageBlobModel != null;
        }

        protected override object GetContentForExtraWindow()
        {
            if (m_ImageBlobModel == null)
            {
                return null;
            }
            else
            {
                // Each call builds a new paginating view model over the same ImageBlobModel.
                return new PaginatingImageBlobViewModel(m_ImageBlobModel, 755.9055118110236, 755.9055118110236, true);
            }
        }

        public override string Error
        {
            get
            {
                // Merges the Model column errors with the table's formatted errors from the
                // indexer.
                return this.ConcatenatedColumnErrors("Model", "TableDesMatièresViewModel");
            }
        }

        public override string this[string columnName]
        {
            get
            {
                if (columnName == "TableDesMatièresViewModel")
                {
                    if (TableDesMatièresViewModel.IsValid)
                    {
                        return null;
                    }
                    var errorList = TableDesMatièresViewModel.ErrorList;
                    if (errorList == null || errorList.Count == 0)
                    {
                        return null;
                    }
                    // Item3 goes unused here: an error (3, 2, …, "Valeur manquante") gives "Ligne
                    // 3, Colonne 2: Valeur manquante", and errors are separated by newlines.
                    return errorList.IdsToString(error =>
                        {
                            return string.Format("Ligne {0}, Colonne {1}: {2}",
                                error.Item1,
                                error.Item2,
                                error.Item4);
                        }, "\n");
                }
                else
                {
                    // Every other column, including Model, is answered by the base class.
                    return base[columnName];
                }
            }
        }
    }
}

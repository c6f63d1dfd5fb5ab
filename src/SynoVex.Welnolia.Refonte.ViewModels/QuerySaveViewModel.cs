/*
 * Edits the name under which a query is saved, in a dialog whose confirm command stays disabled
 * until the name is valid. The name is the only validated field: null, empty, or text that the
 * IsNonWhiteSpace extension rejects returns an error message. BeginEdit keeps the current name and
 * CancelEdit puts it back.
 */
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class QuerySaveViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        #region Construction et Init

        public QuerySaveViewModel()
        {}

        #endregion

        #region Propriétés

        public string QueryName
        {
            get { return m_QueryName; }
            set
            {
                if (value != m_QueryName)
                {
                    m_QueryName = value;
                    OnPropertyChanged("QueryName");
                }
            }
        }

        #endregion

        #region Commandes

        public ICommand CloseDialogCommand
        {
            get
            {
                return m_CloseDialogCommand ??
                       (m_CloseDialogCommand = new DelegateCommand(CloseDialog, () => string.IsNullOrEmpty(Error)));
            }
        }

        private void CloseDialog()
        {
            Resolve<IUIVisualizerService>().EndDialog(this, true);
        }

        #endregion

        #region Variables

        private ICommand m_CloseDialogCommand;

        private string m_QueryName;
        /// <summary>
        /// Holds the name captured by BeginEdit; a CancelEdit without a prior BeginEdit sets the
        /// name to null.
        /// </summary>
        private string m_BackupQueryName;

        #endregion

        #region IDataErrorInfo

        public string Error
        {
            get { return this["QueryName"]; }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "QueryName")
                {
                    // Any other column name always validates.
                    if (string.IsNullOrEmpty(QueryName) || !QueryName.IsNonWhiteSpace())
                        return "Le libellé est obligatoire";
                }

                return string.Empty;
            }
        }
        #endregion

        public void BeginEdit()
        {
            m_BackupQueryName = QueryName;
        }

        public void CancelEdit()
        {
            QueryName = m_BackupQueryName;
        }

        public void EndEdit()
        {
        }
    }
}

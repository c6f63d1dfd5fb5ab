/*
 * Dialog model for choosing a search query, either by editing one directly or by picking a saved
 * one. SelectedTab decides which of the two is validated and, on EndEdit, which is applied. A
 * saved query is loaded into the same MulticritereQueryViewModel instance, so callers always read
 * the result from Query. The IEditableObject calls are forwarded to Query when it supports them.
 */
using System.ComponentModel;
using System.Text;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class QueryPickerViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
    {
        private const int Tab_QueryEdit = 0;
        private const int Tab_QuerySelectFromSaved = 1;

        /// <summary>
        /// The same instance is edited in place and returned to the caller through Query. It is
        /// never replaced.
        /// </summary>
        private readonly MulticritereQueryViewModel m_Query;
        private int m_SelectedTab;
        private int m_SelectedIndex;

        public QueryPickerViewModel(MulticritereQueryViewModel query)
        {
            m_Query = query;
            SelectedTab = Tab_QueryEdit;
            // -1 means no saved query is selected, which fails validation on the saved-queries
            // tab.
            SelectedIndex = -1;
        }

        public MulticritereQueryViewModel Query
        {
            get { return m_Query; }
        }

        public SavedQueriesViewModel SavedQueries
        {
            // Shared instance, so every picker lists the same saved queries.
            get { return SavedQueriesViewModel.Instance; }
        }

        public int SelectedTab
        {
            get { return m_SelectedTab; }
            set
            {
                if (value != m_SelectedTab)
                {
                    m_SelectedTab = value;
                    OnPropertyChanged("SelectedTab");
                }
            }
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (value != m_SelectedIndex)
                {
                    m_SelectedIndex = value;
                    OnPropertyChanged("SelectedIndex");
                }
            }
        }

        #region IDataErrorInfo implementation

        public string Error
        {
            get
            {
                var sb = new StringBuilder();
                // The indexer ignores the column name, so an empty name gives the overall state.
                StringBuilderUtils.AppendNextLineIf(sb, this[""]);
                return sb.ToString();
            }
        }

        public string this[string columnName]
        {
            get
            {
                bool hasQuery;
                // Validation follows the active tab. Editing checks that the query has a value,
                // and the saved tab checks that the index falls inside the saved list.
                if (SelectedTab == Tab_QueryEdit)
                {
                    hasQuery = Query.HasValue;
                }
                else
                {
                    hasQuery = SelectedIndex >= 0 && SelectedIndex < SavedQueries.List.Count;
                }

                if (!hasQuery)
                {
                    return "Il doit exister au moins 1 paramètre de recherche";
                }

                return string.Empty;
            }
        }

        #endregion

        #region IEditableObject implementation

        public void BeginEdit()
        {
            var editableObject = Query as IEditableObject;
            if (editableObject != null) editableObject.BeginEdit();
        }

        public void CancelEdit()
        {
            var editableObject = Query as IEditableObject;
            if (editableObject != null) editableObject.CancelEdit();
            // Status properties are recomputed after restoring, as the forwarded CancelEdit may
            // have changed values without updating them.
            Query.ReEvaluateStatusProperties();
        }

        public void EndEdit()
        {
            //L'API des requetes sauvegardees nous envoi un Content Generique ( object ). Nous n'avons pas d'interface nous permettant de verifier le type de la query pour l'instant.
            if (SelectedTab == Tab_QuerySelectFromSaved)
            {
                var savedQuery = SavedQueries.List[SelectedIndex].Content.Load() as EnregistrementQuery;
                // Content that does not load as an EnregistrementQuery is ignored, and the query
                // keeps its edited values.
                if (savedQuery != null)
                {
                    Query.Reinit(savedQuery);
                }                
            }
            var editableObject = Query as IEditableObject;
            if (editableObject != null) editableObject.EndEdit();
            // Status properties are recomputed after a possible Reinit and the forwarded EndEdit.
            Query.ReEvaluateStatusProperties();
        }

        #endregion
    }    
}

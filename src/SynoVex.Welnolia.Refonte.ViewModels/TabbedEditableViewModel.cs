/*
 * Extends the tab container so edit transactions and validation reach its tabs. BeginEdit and
 * CancelEdit go to every tab that is an IEditableObject, while EndEdit commits only the selected
 * tab and cancels the others.
 */
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class TabbedEditableViewModel : TabbedViewModel, IEditableObject, IDataErrorInfo
    {
        #region IDataErrorInfo Members

        public virtual string Error
        {
            // Reports the selected tab's error, or null when no tab is selected or that tab does
            // not implement IDataErrorInfo.
            get { return (GetSelectedTab() as IDataErrorInfo)?.Error; }
        }

        public virtual string this[string columnName]
        {
            // No per-column errors are reported at this level.
            get { return null; }
        }

        #endregion

        #region IEditableObject Members

        public void BeginEdit()
        {
            foreach (TitledViewModel tabItem in Tabs)
            {
                IEditableObject objTitem = tabItem as IEditableObject;
                if (objTitem != null)
                {
                    objTitem.BeginEdit();
                }
            }
        }

        public void CancelEdit()
        {
            foreach (TitledViewModel tabItem in Tabs)
            {
                IEditableObject objTitem = tabItem as IEditableObject;
                if (objTitem != null)
                {
                    objTitem.CancelEdit();
                }
            }
        }

        public void EndEdit()
        {
            foreach (TitledViewModel tabItem in Tabs)
            {
                IEditableObject objTitem = tabItem as IEditableObject;
                if (objTitem != null)
                {
                    // Only the tab in view keeps its edits; work started in the other tabs by
                    // BeginEdit is rolled back.
                    if (tabItem == GetSelectedTab())
                    {
                        objTitem.EndEdit();
                    }
                    else
                    {
                        objTitem.CancelEdit();
                    }
                }
            }
        }

        #endregion
    }
}

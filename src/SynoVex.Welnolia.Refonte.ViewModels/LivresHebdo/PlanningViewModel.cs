/*
 * Generic base for year planning screens whose lines carry editable dates. DateEditCommand opens
 * an edit dialog for one line, and on confirmation it sends the line through the subclass's
 * UpdatePlanning. The returned count is then stored on the line. TrySetSelectedIndex positions the
 * selection on the current month when the current year is shown.
 */
using System;
using System.Windows.Input;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public abstract class PlanningViewModel<TLineViewModel, TModel> : PlanningViewModelBase<TLineViewModel, TModel>
        where TLineViewModel : PlanningLineViewModel<TModel>
        where TModel : Line
    {

        protected PlanningViewModel() : base()
        {
            
        }
        #region DateEdit

        private ICommand m_DateEditCommand;

        private void DateEdit(TLineViewModel line)
        {
            // Only a confirmed dialog (true) saves. Null or false skips the update.
            if (EditDialogViewModel.ExecuteDialog("PlanningLine", line, string.Format("Planning LH {0}", line.NumeroLH)).GetValueOrDefault())
            {
                try
                {
                    // Service failures are shown in a dialog and not rethrown, so the line keeps
                    // its edited dates without a refreshed count.
                    var tuple = UpdatePlanning(line);
                    line.SetEnregistrementCount(tuple.Item1, tuple.Item2);
                }
                catch (Exception ex)
                {
                    ExceptionDialogViewModel.ShowDialog(ex);
                }
            }
        }

        protected abstract Tuple<int, bool> UpdatePlanning(TLineViewModel line);

        #endregion

        protected sealed override void TrySetSelectedIndex(int year)
        {
            var currentYear = DateTime.Now.Year;
            // For any other year, the selection is left as it is.
            if (year == currentYear)
            {
                int currentMonth = DateTime.Now.Month;
                for (int i = 0; i < this.List.Count; i++)
                {
                    // Picks the first line released in the current month. For example, a current
                    // month of 3 selects the earliest line in list order whose Sortie month is 3.
                    if (this.List[i].Sortie.Month == currentMonth)
                    {
                        this.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        public ICommand DateEditCommand
        {
            get
            {
                if (m_DateEditCommand == null)
                {
                    // Disabled while the base's count worker is busy, when no line is given, or
                    // when the line is fixed.
                    m_DateEditCommand = new DelegateCommand<TLineViewModel>(DateEdit, (TLineViewModel line) => !m_EnregistrementCountsBackgroundWorker.IsBusy && line != null && !line.IsFixed);
                }
                return m_DateEditCommand;
            }
        }
    }
}

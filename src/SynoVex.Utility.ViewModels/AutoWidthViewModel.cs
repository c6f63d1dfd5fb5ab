/*
 * Exposes a bindable width that starts as NaN, which WPF reads as automatic size; TriggerAutoWidth
 * bumps a counter, then sets the width to 0 and back to NaN.
 */
namespace SynoVex.Utility.ViewModels
{
    public class AutoWidthViewModel : ObservableObject
    {
        public AutoWidthViewModel()
        {
            m_AutoWidth = double.NaN;
        }

        private double m_AutoWidth;
        public double AutoWidth { get { return m_AutoWidth; } set { if (value != m_AutoWidth) { m_AutoWidth = value; OnPropertyChanged("AutoWidth"); } } }

        private int m_TriggerCount;
        public int TriggerCount { get { return m_TriggerCount; } set { if (value != m_TriggerCount) { m_TriggerCount = value; OnPropertyChanged("TriggerCount"); } } }

        public void TriggerAutoWidth()
        {
            TriggerCount++;
            AutoWidth = 0;
            // NaN never equals itself, so this assignment always raises a change notification.
            AutoWidth = double.NaN;
        }
    }
}

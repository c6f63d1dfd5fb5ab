/*
 * Base for tabs: a title of any type with change notification, plus a match test that subclasses
 * can override and that returns false by default.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class TitledViewModel : ViewModelBase
    {
        private object m_Title;

        public object Title
        {
            get { return m_Title; }
            set
            {
                if (value != m_Title)
                {
                    m_Title = value;
                    OnPropertyChanged("Title");
                }
            }
        }
        
        public virtual bool IsMatch(object argument)
        {
            return false;
        }
    }
}

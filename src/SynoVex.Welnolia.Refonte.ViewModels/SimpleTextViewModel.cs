/*
 * Holds one text value for binding and raises a change notification only when the assigned string
 * differs from the current one.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels {
    using SynoVex.Utility.ViewModels;


    public class SimpleTextViewModel : ViewModelBase {

        private string m_Text;
        public string Text {
            get {
                return m_Text;
            }
            set {
                if (value != m_Text) {
                    m_Text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

    }


}

/*
 * Wraps an AuteurViewModel so author synthesis and preview screens can reload it. Reload refreshes
 * the wrapped author and then raises a change notification for Content. The two subclasses add no
 * members of their own.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurSyntheseViewModel : ViewModelBase , IReloadable
    {
        private readonly AuteurViewModel m_Content;

        public AuteurSyntheseViewModel(AuteurViewModel content)
        {
            m_Content = content;
        }

        public AuteurViewModel Content { get { return m_Content; } }

        public void Reload()
        {
            Content.Reload();
            // Raised after the reload so bindings on Content read the refreshed data.
            OnPropertyChanged("Content");
        }
    }

    public class AuteurSignaletiqueApercuViewModel : AuteurSyntheseViewModel
    {
        public AuteurSignaletiqueApercuViewModel(AuteurViewModel content)
            : base(content)
        {

        }
    }

    public class AuteurInfoApercuViewModel : AuteurSyntheseViewModel
    {
        public AuteurInfoApercuViewModel(AuteurViewModel content)
            : base(content)
        {

        }
    }
}

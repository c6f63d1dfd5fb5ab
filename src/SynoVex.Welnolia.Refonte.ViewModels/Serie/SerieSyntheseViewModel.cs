/*
 * Holds the SerieViewModel shown in a series synthesis view and reloads it on request through
 * IReloadable.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SerieSyntheseViewModel : ViewModelBase, IReloadable
    {
        private SerieViewModel m_Content;

        public SerieViewModel Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                if (value != m_Content)
                {
                    m_Content = value;
                    OnPropertyChanged("Content");
                } 
            }
        }

        /// <summary>
        /// Content must be set before Reload is called. "Content" is raised even though the
        /// instance is unchanged, so bindings read the reloaded values again.
        /// </summary>
        public void Reload()
        {
            Content.Reload();
            OnPropertyChanged("Content");
        }
    }
}

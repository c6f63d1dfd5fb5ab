/*
 * Binds a simple series search form to a SerieQuery. The form covers the title text, three flags
 * choosing where that text is searched, and a mark picker. Each setter writes straight into the
 * shared query object, so whoever holds the query sees the criteria at once. Reinit clears every
 * field and puts focus back on the title.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    using SynoVex.Welnolia.Refonte.Search.Serie;
    using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
    using SynoVex.Utility.ViewModels;

    public class SerieSimpleSearchViewModel : ViewModelBase
    {
        /// <summary>
        /// The query is shared with the caller and is edited in place. It is protected so that
        /// subclasses can add their own criteria to it.
        /// </summary>
        protected readonly SerieQuery m_Query;
        private bool m_IsTitreFocused;

        public SerieSimpleSearchViewModel(SerieQuery query)
        {
            m_Query = query;
            // The mark picker is built over the query's own Marque value.
            this.Marque = new MarquePickerBoxViewModel(query.Marque);
            // The title field has focus as soon as the form opens.
            this.IsTitreFocused = true;
        }

        public string Titre
        {
            get => m_Query.Titre;
            set
            {
                if (value != m_Query.Titre)
                {
                    m_Query.Titre = value;
                    this.OnPropertyChanged("Titre");
                }
            }
        }

        /// <summary>
        /// This value is not part of the query. It only drives keyboard focus on the title field.
        /// </summary>
        public bool IsTitreFocused
        {
            get => m_IsTitreFocused;
            set
            {
                if (value != m_IsTitreFocused)
                {
                    m_IsTitreFocused = value;
                    this.OnPropertyChanged("IsTitreFocused");
                }
            }
        }

        public bool FindInTitre
        {
            get => m_Query.FindInTitre;
            set
            {
                if (value != m_Query.FindInTitre)
                {
                    m_Query.FindInTitre = value;
                    this.OnPropertyChanged("FindInTitre");
                }
            }
        }

        public bool FindInTitreCle
        {
            get => m_Query.FindInTitreCle;
            set
            {
                if (value != m_Query.FindInTitreCle)
                {
                    m_Query.FindInTitreCle = value;
                    this.OnPropertyChanged("FindInTitreCle");
                }
            }
        }

        public bool FindInVariantes
        {
            get => m_Query.FindInVariantes;
            set
            {
                if (value != m_Query.FindInVariantes)
                {
                    m_Query.FindInVariantes = value;
                    this.OnPropertyChanged("FindInVariantes");
                }
            }
        }

        public PickerBoxViewModel<int> Marque { get; }

        /// <summary>
        /// Réinitialisation des champs de recherche.
        /// </summary>
        public virtual void Reinit()
        {
            this.Titre = string.Empty;
            this.FindInTitre = false;
            this.FindInTitreCle = false;
            this.FindInVariantes = false;
            this.Marque.Clear();
            // The setter ignores an equal value, so if the title was still flagged as focused, no
            // notification is raised and focus is not pushed again.
            this.IsTitreFocused = true;
        }
    }
}

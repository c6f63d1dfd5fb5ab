/*
 * Backs a simple recording search form by reading and writing straight through to a
 * QueryParameters object supplied by the caller, so each edit changes the query at once with no
 * separate apply step. ISBN/EAN criteria come either from a single typed value or from a file
 * loaded in the background, and the two commands switch modes by clearing the other mode's data.
 * Constructor flags decide whether the indexation and publication-date sections are visible.
 * Reinit resets the text filters, dates and indexations and gives focus back to the title.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementSimpleSearchViewModel : ViewModelBase
    {
        #region Fields...
        /// <summary>
        /// The caller's query object, held by reference. Filter getters read it directly, so
        /// outside changes show on the next read but raise no notification here.
        /// </summary>
        private readonly EnregistrementQuery.QueryParameters m_Model;

        private bool m_IsTitreFocused;

        private bool m_IsIsbnsEansFileLoaded;
        private string m_IsbnsEansFileLoadResult;

        private bool m_IsIndexationsVisible;
        private bool m_IsDateParutionVisible;
        #endregion


        #region Constructor...
        /// <summary>
        /// The flags fix section visibility. IndexationsSection is created only when
        /// includeIndexationsInQuery is true and stays null otherwise, which Reinit checks.
        /// </summary>
        public EnregistrementSimpleSearchViewModel(EnregistrementQuery.QueryParameters model, bool includeIndexationsInQuery = false, bool includeDateParutionInQuery = false)
        {
            m_Model = model;
            IsIndexationsVisible = includeIndexationsInQuery;
            IsDateParutionVisible = includeDateParutionInQuery;

            if (includeIndexationsInQuery)
            {
                IndexationsSection = new MulticritereQueryViewModel.IndexationsSection(model);
                // Any change inside the indexation section is raised again as a change of
                // IndexationsSection.
                IndexationsSection.PropertyChanged += QueryViewModel_PropertyChanged;
            }

            BackgroundProcess = new BackgroundProcessViewModel();

            // Writes true into the caller's query, overriding whatever value it held.
            IsbnEanPropre = true;
            // Assigns the field directly, so no notification is raised for the initial null.
            m_IsbnsEansFileLoadResult = null;
            IsIsbnsEansFileLoaded = false;
            LoadIsbnsEansFileCommand = new DelegateCommand(LoadIsbnsEansFile);
            SaisirIsbnEanCommand = new DelegateCommand(SaisirIsbnEan);
            IsTitreFocused = true;
        }

        /// <summary>
        /// Loads ISBN/EAN numbers from a file the user picks. If the user cancels, nothing changes.
        /// Otherwise the typed value is cleared, file mode is flagged, a progress text is shown,
        /// and extraction runs in the background. The callback stores the list in the query and
        /// reports its count; for example, 250 numbers give "Numéros ISBN ou EAN chargés: 250".
        /// </summary>
        private void LoadIsbnsEansFile()
        {
            var filename = DialogService.ChooseFile(
                "Choisissez un fichier contenant des numéros ISBN ou EAN");
            if (filename == null) return;

            // Cleared before loading, so the typed value is not kept alongside the file list.
            IsbnEan = null;
            IsIsbnsEansFileLoaded = true;
            IsbnsEansFileLoadResult = "Chargement en cours...";
            BackgroundProcess.Run(() => FileUploadQueryViewModel.ExtractIsbnsEansFromFile(filename), result =>
            {
                m_Model.IsbnsEans = result;
                IsbnsEansFileLoadResult = "Numéros ISBN ou EAN chargés: " + result.Count;
            });
        }

        /// <summary>
        /// Returns to typed-value mode by clearing the result text, the file flag and the loaded
        /// list from the query. IsbnEan itself is not restored.
        /// </summary>
        private void SaisirIsbnEan()
        {
            IsbnsEansFileLoadResult = null;
            IsIsbnsEansFileLoaded = false;
            m_Model.IsbnsEans = null;
        }
        #endregion

        #region Properties: filter...
        /// <summary>
        /// The equality check goes through the getter, so the query's current value is the one
        /// compared.
        /// </summary>
        public string Titre
        {
            get
            {
                return m_Model.Titre;
            }
            set
            {
                if (value == Titre)
                    return;

                m_Model.Titre = value;
                OnPropertyChanged(nameof(Titre));
            }
        }

        public bool IsTitreFocused
        {
            get
            {
                return m_IsTitreFocused;
            }
            set
            {
                if (value == m_IsTitreFocused)
                    return;

                m_IsTitreFocused = value;
                OnPropertyChanged(nameof(IsTitreFocused));
            }
        }

        /// <summary>
        /// Auteur, Marque and Serie each read and write the Text of a sub-object of the query.
        /// </summary>
        public string Auteur
        {
            get
            {
                return m_Model.Auteur.Text;
            }
            set
            {
                if (value == Auteur)
                    return;

                m_Model.Auteur.Text = value;
                OnPropertyChanged(nameof(Auteur));
            }
        }

        public string Marque
        {
            get { return m_Model.Marque.Text; }
            set
            {
                if (value == Marque)
                    return;

                m_Model.Marque.Text = value;
                OnPropertyChanged(nameof(Marque));
            }
        }

        public string Serie
        {
            get { return m_Model.Serie.Text; }
            set
            {
                if (value == Serie)
                    return;

                m_Model.Serie.Text = value;
                OnPropertyChanged(nameof(Serie));
            }
        }

        public bool IsbnEanPropre
        {
            get
            {
                return m_Model.IsbnEanPropre;
            }
            set
            {
                if (value == m_Model.IsbnEanPropre)
                    return;

                m_Model.IsbnEanPropre = value;
                OnPropertyChanged(nameof(IsbnEanPropre));
            }
        }

        public String IsbnEan
        {
            get { return m_Model.IsbnEan; }
            set
            {
                if (value == IsbnEan)
                    return;

                m_Model.IsbnEan = value;
                OnPropertyChanged(nameof(IsbnEan));
            }
        }

        public BackgroundProcessViewModel BackgroundProcess { get; private set; }

        /// <summary>
        /// True from the moment a file is chosen, including while loading is still in progress,
        /// until SaisirIsbnEan resets it.
        /// </summary>
        public bool IsIsbnsEansFileLoaded
        {
            get { return m_IsIsbnsEansFileLoaded; }
            set
            {
                if (value == m_IsIsbnsEansFileLoaded)
                    return;

                m_IsIsbnsEansFileLoaded = value;
                OnPropertyChanged(nameof(IsIsbnsEansFileLoaded));
            }
        }

        public string IsbnsEansFileLoadResult
        {
            get { return m_IsbnsEansFileLoadResult; }
            set
            {
                if (value == m_IsbnsEansFileLoadResult)
                    return;

                m_IsbnsEansFileLoadResult = value;
                OnPropertyChanged(nameof(IsbnsEansFileLoadResult));
            }
        }

        public ICommand LoadIsbnsEansFileCommand { get; private set; }

        public ICommand SaisirIsbnEanCommand { get; private set; }

        public bool IsIndexationsVisible
        {
            get { return m_IsIndexationsVisible; }
            set
            {
                if (value == m_IsIndexationsVisible)
                    return;

                m_IsIndexationsVisible = value;
                OnPropertyChanged(nameof(IsIndexationsVisible));
            }
        }
        public bool IsDateParutionVisible
        {
            get { return m_IsDateParutionVisible; }
            set
            {
                if (value == m_IsDateParutionVisible)
                    return;

                m_IsDateParutionVisible = value;
                OnPropertyChanged(nameof(IsDateParutionVisible));
            }
        }

        /// <summary>
        /// Publication dates live on the first availability entry. If none exists, reading one
        /// creates it with IdPays France, so even a getter changes the query.
        /// </summary>
        private static EnregistrementQuery.QueryParameters.Disponibilite GetDisponibilite(EnregistrementQuery.QueryParameters query)
        {
            if (query.Disponible.Count == 0)
            {
                var disponibilite = new EnregistrementQuery.QueryParameters.Disponibilite { IdPays = Constants.Global.Localite.IdFrance };
                query.Disponible.Add(disponibilite);
                return disponibilite;
            }
            return query.Disponible.First();
        }

        /// <summary>
        /// The equality check reads through the getter first. Setting null on an empty Disponible
        /// list therefore adds an entry, finds its Min already null, and returns with the entry
        /// left in the query.
        /// </summary>
        public DateTime? MinDateParution
        {
            get
            {
                return GetDisponibilite(m_Model).DateParution.Min;
            }
            set
            {
                if (value == MinDateParution)
                    return;

                GetDisponibilite(m_Model).DateParution.Min = value;
                OnPropertyChanged(nameof(MinDateParution));
            }
        }

        public DateTime? MaxDateParution
        {
            get
            {
                return GetDisponibilite(m_Model).DateParution.Max;
            }
            set
            {
                if (value == MaxDateParution)
                    return;


                GetDisponibilite(m_Model).DateParution.Max = value;
                OnPropertyChanged(nameof(MaxDateParution));
            }
        }

        public MulticritereQueryViewModel.IndexationsSection IndexationsSection { get; private set; }

        #endregion

        #region Methods: public...
        /// <summary>
        /// The chained assignment passes string.Empty to each of the five setters. The loaded
        /// ISBN/EAN list and IsbnEanPropre are left unchanged.
        /// </summary>
        public void Reinit()
        {
            Titre = Serie = Marque = Auteur = IsbnEan = string.Empty;
            // As with the setters, this adds a Disponible entry when the list is empty.
            MinDateParution = MaxDateParution = null;
            if (IndexationsSection != null)
                IndexationsSection.ReinitInternal();
            IsTitreFocused = true;
        }
        #endregion

        #region EventHandlers...

        /// <summary>
        /// Only attached to IndexationsSection, so the sender is always that section.
        /// </summary>
        private void QueryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IndexationsSection));
        }
        #endregion
    }
}

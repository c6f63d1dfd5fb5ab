/*
 * Holds one author's data and the sub-view-models of the author screen, most of them built lazily.
 * Instances live in EntiteViewModelCache keyed by EntiteReference. FindOrCreate always calls
 * Reload, which fetches AuteurData through IAuteurService, marks the model deleted when nothing
 * comes back, nulls every cached sub-view-model and rebuilds both header strings. Each
 * sub-view-model property builds its object on first read and keeps it, and each GetFresh method
 * nulls the field first to force a rebuild. Once IsDeleted is set, every sub-view-model property
 * returns null and Reload returns at once.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Oeuvre;
using SynoVex.Welnolia.Refonte.ViewModels.Serie;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurViewModel : ViewModelBase, IReloadable
    {
        /// <summary>
        /// Cache key for this instance; its Id is the author id passed to the sub-view-models and
        /// list queries.
        /// </summary>
        private EntiteReference m_EntiteReference;
        private AuteurData m_Data;
        private bool m_IsDeleted;
        private AuteurIndexationViewModel m_Indexation;
        /// <summary>
        /// Typed as object because it holds one of three signalétique view-model types, chosen by
        /// author category.
        /// </summary>
        private object m_Signaletique;
        private AuteurInformationsViewModel m_InformationsAuteur;
        private AuteurObvoLioViewModel m_ObvoLio;
        private FormesViewModel m_Formes;
        private SyntheseEnregistrementListViewModel m_Enregistrements;
        private SyntheseEnregistrementListViewModel m_EnregistrementsTitreDeForme;
        public SyntheseOeuvreListViewModel m_Oeuvres;
        public SyntheseSerieListViewModel m_Series;
        private string m_HeaderBottomLeft;
        private string m_HeaderBottomRight;


        #region Find

        /// <summary>
        /// Only marks an instance that is already cached; if none is cached nothing happens, and
        /// none is created.
        /// </summary>
        public static void Delete(int id)
        {
            var viewModel = FindOrNull(EntiteReference.NewForAuteur(id));
            if (viewModel != null)
            {
                viewModel.IsDeleted = true;
            }
        }

        public AuteurData Data
        {
            get { return m_Data; }
            set
            {
                // Notification is raised only when the assigned value differs, so assigning the
                // same Data again is silent.
                if (value != m_Data)
                {
                    m_Data = value;
                    OnPropertyChanged("Data");
                }
            }
        }

        public bool IsDeleted
        {
            get { return m_IsDeleted; }
            // The setter is private, and within this class it is only ever set to true, so a
            // deleted instance stays deleted. On the change it drops Data and every cached
            // sub-view-model, then notifies all properties so bindings read the null results.
            private set
            {
                if (value != m_IsDeleted)
                {
                    m_IsDeleted = value;

                    m_Data = null;
                    m_Indexation = null;
                    m_Signaletique = null;
                    m_InformationsAuteur = null;
                    m_ObvoLio = null;
                    m_Formes = null;
                    m_Enregistrements = null;
                    m_EnregistrementsTitreDeForme = null;
                    m_Oeuvres = null;
                    m_Series = null;

                    OnAllPropertiesChanged();
                }
            }
        }

        #endregion

        #region Volet Auteur

        /// <summary>
        /// Nulling the field lets the property getter build a new instance from the current state
        /// and return it.
        /// </summary>
        public AuteurIndexationViewModel GetFreshIndexation()
        {
            m_Indexation = null; // Mise à null pour recréer
            return Indexation;
        }

        /// <summary>
        /// Built from the author id alone, so it does not depend on Data having been loaded.
        /// </summary>
        public AuteurIndexationViewModel Indexation
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                if (m_Indexation == null)
                {
                    m_Indexation = new AuteurIndexationViewModel(m_EntiteReference.Id);
                }
                return m_Indexation;
            }
        }

        /// <summary>
        /// <see cref="AuteurCollectivitePersonneCongresSignaletiqueViewModelBase{TViewModel,TAuteurSignaletique}" />
        /// </summary>
        /// <returns>
        /// <see cref="AuteurSignaletiquePersonneViewModel" />,
        /// <see cref="AuteurSignaletiqueCollectiviteViewModel" />,
        /// <see cref="AuteurSignaletiqueCongresViewModel" />
        /// </returns>
        public object GetFreshSignaletique()
        {
            m_Signaletique = null; // Mise à null pour recrérer
            return Signaletique;
        }

        /// <summary>
        /// The concrete type follows Data.IdCategorie: personne physique uses IdPersonne,
        /// collectivité uses IdCollectivite, and congrès uses IdCongres. The id matching the
        /// category must have a value, because .Value throws on an empty nullable. For any other
        /// category the field stays null and the selection is run again on the next read.
        /// </summary>
        public object Signaletique
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                if (m_Signaletique != null)
                {
                    return m_Signaletique;
                }
                
                if (Data.IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique)
                {
                    m_Signaletique = new AuteurSignaletiquePersonneViewModel(Data.IdPersonne.Value);
                }
                else if (Data.IdCategorie == Constants.Auteur.Categorie.IdCollectivite)
                {
                    m_Signaletique = new AuteurSignaletiqueCollectiviteViewModel(Data.IdCollectivite.Value);
                }
                else if (Data.IdCategorie == Constants.Auteur.Categorie.IdCongres)
                {
                    m_Signaletique = new AuteurSignaletiqueCongresViewModel(Data.IdCongres.Value);
                }
                return m_Signaletique;
            }
        }

        public AuteurInformationsViewModel GetFreshInformationsAuteur()
        {
            m_InformationsAuteur = null; // Mise à null pour recréer
            return InformationsAuteur;
        }

        /// <summary>
        /// Like Indexation, built from the author id only.
        /// </summary>
        public AuteurInformationsViewModel InformationsAuteur
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                if (m_InformationsAuteur == null)
                {
                    m_InformationsAuteur = new AuteurInformationsViewModel(m_EntiteReference.Id);
                }
                return m_InformationsAuteur;
            }
        }

        public AuteurObvoLioViewModel GetFreshObvoLio()
        {
            m_ObvoLio = null; // Mise à null pour recréer
            return ObvoLio;
        }

        public AuteurObvoLioViewModel ObvoLio
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                if (m_ObvoLio == null)
                {
                    // ObvoLio and Formes are built from the Data held at that moment, so after a
                    // Reload they must be rebuilt, which Reload does by clearing them.
                    m_ObvoLio = new AuteurObvoLioViewModel(Data);
                }
                return m_ObvoLio;
            }
        }

        public FormesViewModel GetFreshFormes()
        {
            m_Formes = null; // Mise à null pour recréer
            return Formes;
        }

        public FormesViewModel Formes
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                if (m_Formes == null)
                {
                    // Built from the Data held at first read.
                    m_Formes = new FormesViewModel(Data);
                }
                return m_Formes;
            }
        }
        #endregion

        #region Titre de forme
        /// <summary>
        /// Both category checks return false while Data is not loaded; category 0 is what counts as
        /// unknown.
        /// </summary>
        public bool IsCategoriePersonne =>
            Data != null && Data.IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique;
        
        public bool IsCategorieInconnu => 
            Data != null && Data.IdCategorie == 0;
      

        /// <summary>
        /// Only an unknown-category author exposes its FormeAutorite here; every other author gets
        /// an empty string.
        /// </summary>
        public string FormeAutoriteInconnu
        {
            get
            {
                if (!IsCategorieInconnu)
                {
                    return "";
                }
                
                return Data.FormeAutorite;
            }
        }
        #endregion

        #region Enregistrements

        public SyntheseEnregistrementListViewModel GetFreshEnregistrements()
        {
            m_Enregistrements = null; // Mise à null pour recréer
            return Enregistrements;
        }

        /// <summary>
        /// On first read, creates the list, filters its query on this author's id through
        /// VentilationIdAuteur, and runs GenerateSummaryList once; later reads return that same
        /// list until it is cleared.
        /// </summary>
        public SyntheseEnregistrementListViewModel Enregistrements
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                if (m_Enregistrements != null)
                {
                    return m_Enregistrements;
                }

                m_Enregistrements = new SyntheseEnregistrementListViewModel(OpenLinkCommand.GoToPage);

                m_Enregistrements.EnregistrementQuery.VentilationIdAuteur.Add(m_EntiteReference.Id);

                m_Enregistrements.GenerateSummaryList();

                return m_Enregistrements;
            }
        }

        public SyntheseEnregistrementListViewModel GetFreshEnregistrementsTitreDeForme()
        {
            m_EnregistrementsTitreDeForme = null; // Mise à null pour recréer
            return EnregistrementsTitreDeForme;
        }

        /// <summary>
        /// Only personne physique and collectivité authors get this list. For anything else, or
        /// with no Data, null is returned and nothing is cached, so the check runs again on every
        /// read.
        /// </summary>
        public SyntheseEnregistrementListViewModel EnregistrementsTitreDeForme
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                if (m_EnregistrementsTitreDeForme != null)
                {
                    return m_EnregistrementsTitreDeForme;
                }

                if (Data == null || (Data.IdCategorie != Constants.Auteur.Categorie.IdPersonnePhysique && Data.IdCategorie != Constants.Auteur.Categorie.IdCollectivite))
                {
                    return null;
                }

                m_EnregistrementsTitreDeForme = new SyntheseEnregistrementListViewModel(OpenLinkCommand.GoToPage)
                {
                    Heading = "TDF"
                };

                // Uses the first parameter set of the query, so that query must already hold at
                // least one. Both the person id and the collectivité id are copied in as they
                // stand in Data.
                var queryParameters = m_EnregistrementsTitreDeForme.EnregistrementQuery.Parameters[0];
                queryParameters.IdPersonneTitreForme = Data.IdPersonne;
                queryParameters.IdCollectiviteAccueilTitreFormeOuOrganisatriceExposition = Data.IdCollectivite;

                m_EnregistrementsTitreDeForme.GenerateSummaryList();

                return m_EnregistrementsTitreDeForme;
            }
        }

        #endregion

        #region Oeuvres

        public SyntheseOeuvreListViewModel GetFreshOeuvres()
        {
            m_Oeuvres = null; // Mise à null pour recréer
            return Oeuvres;
        }

        public SyntheseOeuvreListViewModel Oeuvres
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                if (m_Oeuvres == null)
                {
                    m_Oeuvres = new SyntheseOeuvreListViewModel(null);

                    m_Oeuvres.OeuvreQuery.VentilationIdAuteur.Add(m_EntiteReference.Id);

                    m_Oeuvres.GenerateSummaryList();
                }

                return m_Oeuvres;
            }
        }

        #endregion

        #region Series

        public SyntheseSerieListViewModel GetFreshSeries()
        {
            m_Series = null; // Mise à null pour recréer
            return Series;
        }

        public SyntheseSerieListViewModel Series
        {
            get
            {
                if (IsDeleted)
                {
                    return null;
                }

                // Turns on the id list of the series query's author filter and adds this author's
                // id before generating the summary.
                if (m_Series == null)
                {
                    m_Series = new SyntheseSerieListViewModel(OpenLinkCommand.GoToPage);

                    m_Series.SerieQuery.Auteur.UseIds = true;
                    m_Series.SerieQuery.Auteur.Ids.Add(m_EntiteReference.Id);

                    m_Series.GenerateSummaryList();
                }

                return m_Series;
            }
        }
        #endregion

        /// <summary>
        /// Both header setters notify on every assignment, even when the value is unchanged.
        /// </summary>
        public string HeaderBottomLeft
        {
            get { return m_HeaderBottomLeft; }
            private set
            {
                m_HeaderBottomLeft = value;
                OnPropertyChanged("HeaderBottomLeft");
            }
        }

        public string HeaderBottomRight
        {
            get { return m_HeaderBottomRight; }
            private set
            {
                m_HeaderBottomRight = value;
                OnPropertyChanged("HeaderBottomRight");
            }
        }

        /// <summary>
        /// Private: instances are made only through the factory passed to the cache in
        /// FindOrCreate.
        /// </summary>
        private AuteurViewModel(EntiteReference entiteReference)
        {
            m_EntiteReference = entiteReference;
        }

        /// <summary>
        /// Order matters: data is fetched first, cached children are cleared only when data exists,
        /// headers are rebuilt from the new Data, and OnAllPropertiesChanged comes last so bound
        /// views re-read and rebuild children from it. A null result goes through IsDeleted, which
        /// does its own clearing and notifying.
        /// </summary>
        public void Reload()
        {
            if (IsDeleted)
            {
                return;
            }

            // The proxy is disposed right after the single GetAuteurData call.
            using (var serviceProxy = ServiceFactory.CreateService<IAuteurService>())
            {
                Data = serviceProxy.Proxy.GetAuteurData(m_EntiteReference.Id);
            }

            if (Data == null)
            {
                IsDeleted = true;
                return;
            }

            #region Reset tous les sous view models à null
            // Les invalider à null permet de pas avoir à herrité de IReloadable sinon on devrai reload tous les sous viewmodel, or ils sont créer à la volé
            // De plus ça ne vassi pas avec le getfresh, car on change une property en fesant un reload
            m_Indexation = null;
            m_Signaletique = null;
            m_InformationsAuteur = null;
            m_ObvoLio = null;
            m_Formes = null;
            m_Enregistrements = null;
            m_EnregistrementsTitreDeForme = null;
            m_Oeuvres = null;
            m_Series = null;

            #endregion

            // Example: "Auteur - <category> - <source>" on the left and "N°Ingres: x - N°Calipse:
            // y - N°ObvoLio: -" on the right. The ObvoLio number shows "-" when it is empty.
            var sb = new NameValueStringBuilder { Separator = " - ", NameValueSeparator = ": " };
            // "Auteur" always leads the left header; the category and the source follow it when
            // they have a value.
            sb.Append("Auteur");
            sb.AppendValueIf(Data.CategorieAuteur);
            sb.AppendValueIf(Data.Source);
            
            HeaderBottomLeft = sb.ToString();
            
            // The same builder is cleared and reused for the right-hand header.
            sb.Clear();
            sb.AppendNameValueIf("N°Ingres", Data.Ingres_au_cnonotice);
            sb.AppendNameValueIf("N°Calipse", Data.NoWelnolia);
            sb.AppendNameValueOrDefault("N°ObvoLio", Data.NoObvoLio, "-");
            HeaderBottomRight = sb.ToString();

            OnAllPropertiesChanged();
        }
        /// <summary>
        /// Lookup only: returns null when no instance is cached, and neither loads nor reloads
        /// anything.
        /// </summary>
        public static AuteurViewModel FindOrNull(EntiteReference entiteReference)
        {
            return EntiteViewModelCache.Instance.FindOrNull<AuteurViewModel>(entiteReference);
        }

        /// <summary>
        /// Reload runs on every call, for a cached instance as well, so each call fetches the
        /// author from the service again.
        /// </summary>
        public static AuteurViewModel FindOrCreate(EntiteReference entiteReference)
        {
            var viewModel = EntiteViewModelCache.Instance.FindOrCreate(entiteReference, er => new AuteurViewModel(entiteReference), true);
            viewModel.Reload();
            return viewModel;
        }
    }
}

/*
 * Holds the state of one subject authority record behind its detail view. It keeps the record's
 * data, two header lines and one lazily built child view model per tab. Instances live in
 * EntiteViewModelCache keyed by entity reference and are reached through FindOrCreate and
 * FindOrNull, since the constructor is private. Reload fetches the data, drops every built child
 * and rebuilds the headers. A missing record, or a call to Delete, marks the instance deleted,
 * which clears all cached state and makes later reloads and child builds do nothing.
 */
using System.ComponentModel;
using System.Linq;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class MatiereViewModel : ViewModelBase, IDataErrorInfo, IReloadable
    {
        #region Constructors

        /// <summary>
        /// Private so that instances come only from the cache factory in FindOrCreate, one per
        /// entity reference.
        /// </summary>
        private MatiereViewModel(EntiteReference entiteReference)
        {
            m_IdAutorite = entiteReference.Id;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only touches an instance already in the cache; if none exists for the id, nothing
        /// happens and nothing is created.
        /// </summary>
        public static void Delete(int id)
        {
            var entiteInstance = MatiereViewModel.FindOrNull(EntiteReference.NewForMatiereAutorite(id));
            if (entiteInstance != null)
            {
                entiteInstance.IsDeleted = true;
            }
        }

        #endregion

        #region Public Properties

        // Model
        public MatiereData Data { get; private set; }

        public bool IsDeleted
        {
            get
            {
                return m_IsDeleted;
            }

            // Only ever set to true in this class, so deletion cannot be undone for an instance.
            // Flipping it clears Data and every child view model, and raises change for all
            // properties so bound views blank out.
            private set
            {
                if (value != m_IsDeleted)
                {
                    m_IsDeleted = value;

                    this.Data = null;
                    m_Formes = null;
                    m_Signaletique = null;
                    m_Informations = null;
                    m_ObvoLio = null;
                    m_Enregistrements = null;

                    this.OnAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// The GetFresh methods drop the current child and build a new one through the lazy getter,
        /// which reloads it from the service. While deleted they return null.
        /// </summary>
        public MatiereFormesViewModel GetFreshFormes()
        {
            m_Formes = null;
            return this.Formes;
        }

        public MatiereFormesViewModel Formes
        {
            get
            {
                // Built on first read and kept until Reload, deletion or GetFreshFormes clears it;
                // returns null once deleted.
                if ((m_Formes == null) && ! this.IsDeleted)
                {
                    m_Formes = new MatiereFormesViewModel(m_IdAutorite);
                }

                return m_Formes;
            }
        }

        public object GetFreshSignaletique()
        {
            m_Signaletique = null;
            return this.Signaletique;
        }

        public object Signaletique
        {
            get
            {
                // Data is set by the Reload that FindOrCreate always runs, so it is non-null here
                // unless the instance is deleted, which this test excludes.
                if (m_Signaletique == null && ! this.IsDeleted)
                {
                    // The signaletic view depends on category. A person name uses the author
                    // person view on IdPersonne, a collectivity uses the author collectivity view
                    // on IdCollectivite, and any other category uses MatiereSignaletiqueViewModel
                    // on the authority id. The casts assume the matching id is set for that
                    // category.
                    if (this.Data.IdCategorie == Constants.Matiere.Categorie.IdNomPersonne)
                    {
                        m_Signaletique = new AuteurSignaletiquePersonneViewModel((int)this.Data.IdPersonne);
                    }
                    else if (this.Data.IdCategorie == Constants.Matiere.Categorie.IdCollectivite)
                    {
                        m_Signaletique = new AuteurSignaletiqueCollectiviteViewModel((int)this.Data.IdCollectivite);
                    }
                    else
                    {
                        m_Signaletique = new MatiereSignaletiqueViewModel(m_IdAutorite);
                    }
                }

                return m_Signaletique;
            }
        }

        public AuteurSignaletiquePersonneViewModel SignaletiquePersonne
        {
            get
            {
                if (this.HasSignaletiquePersonne)
                {
                    // The cast holds because HasSignaletiquePersonne and the branch in
                    // Signaletique test the same category value.
                    return (AuteurSignaletiquePersonneViewModel)this.Signaletique;
                }

                return null;
            }
        }

        public AuteurSignaletiqueCollectiviteViewModel SignaletiqueCollectivite
        {
            get
            {
                if (this.HasSignaletiqueCollectivite)
                {
                    return (AuteurSignaletiqueCollectiviteViewModel)this.Signaletique;
                }

                return null;
            }
        }

        public bool HasSignaletiquePersonne
        {
            get
            {
                // IsDeleted is tested first so Data, which is null once deleted, is never read in
                // that state.
                return ! this.IsDeleted && this.Data.IdCategorie == Constants.Matiere.Categorie.IdNomPersonne;
            }
        }

        public bool HasSignaletiqueCollectivite
        {
            get
            {
                return ! this.IsDeleted && this.Data.IdCategorie == Constants.Matiere.Categorie.IdCollectivite;
            }
        }

        public MatiereInformationsViewModel GetFreshInformations()
        {
            m_Informations = null;
            return this.Informations;
        }

        public MatiereInformationsViewModel Informations
        {
            get
            {
                if ((m_Informations == null) && !this.IsDeleted)
                {
                    m_Informations = new MatiereInformationsViewModel(m_IdAutorite);
                }

                return m_Informations;
            }
        }

        public MatiereObvoLioViewModel GetFreshObvoLio()
        {
            m_ObvoLio = null;
            return this.ObvoLio;
        }

        public MatiereObvoLioViewModel ObvoLio
        {
            get
            {
                if ((m_ObvoLio == null) && !this.IsDeleted)
                {
                    // Unlike the other children, this one is built from the data already loaded
                    // rather than from the authority id.
                    m_ObvoLio = new MatiereObvoLioViewModel(this.Data);
                }

                return m_ObvoLio;
            }
        }

        public SyntheseEnregistrementListViewModel GetFreshEnregistrements()
        {
            m_Enregistrements = null;
            return this.Enregistrements;
        }

        public SyntheseEnregistrementListViewModel Enregistrements
        {
            get
            {
                if ((m_Enregistrements == null) && !this.IsDeleted)
                {
                    // The subject id filter must be added before GenerateSummaryList, so the
                    // summary lists only records linked to this subject.
                    m_Enregistrements = new SyntheseEnregistrementListViewModel(OpenLinkCommand.GoToPage);
                    m_Enregistrements.EnregistrementQuery.VentilationIdMatiere.Add(m_IdAutorite);
                    m_Enregistrements.GenerateSummaryList();
                }

                return m_Enregistrements;
            }
        }

        #endregion

        #region Public Methods

        public void Reload()
        {
            // A deleted instance stays deleted: Reload neither fetches nor resets anything.
            if (this.IsDeleted)
            {
                return;
            }

            using (var matiereService = ServiceFactory.CreateService<IMatiereService>())
            {
                this.Data = matiereService.Proxy.GetMatiereData(m_IdAutorite);
            }

            // A null result means the record no longer exists, so the instance turns itself into
            // the deleted state instead of keeping stale data.
            if (this.Data == null)
            {
                this.IsDeleted = true;
                return;
            }

            // Every child is dropped so each tab rebuilds from the new data the next time it is
            // read.
            m_Formes = null;
            m_Signaletique = null;
            m_Informations = null;
            m_ObvoLio = null;
            m_Enregistrements = null;

            var categorie = InstanceData.Instance.Matiere.GetCategorie(this.Data.IdCategorie);
            var type = InstanceData.Instance.Matiere.GetTypeAutorite(this.Data.IdTypeAutorite);
            this.HeaderBottomLeft = string.Format("Matière - {0}",categorie);

            var nvsb = new NameValueStringBuilder
                    {
                        Separator = " - ",
                        NameValueSeparator = ": "
                    };

            nvsb.Append("Matière");
            nvsb.AppendValueIf(categorie);

            nvsb.AppendValueIf(this.Data.Source);

            this.HeaderBottomLeft = nvsb.ToString();

            // Clear lets the same builder, with the separators set above, be reused for the
            // right-hand header.
            nvsb.Clear();
            nvsb.AppendNameValueIf("N°Ingres", this.Data.IdIngres);
            nvsb.AppendNameValueIf("N°Calipse", this.Data.NoCalipse);
            // Unlike the two entries before it, the ObvoLio number always appears, shown as "-"
            // when absent.
            nvsb.AppendNameValueOrDefault("N°ObvoLio", this.Data.IdNoticeObvoLio, "-");
            this.HeaderBottomRight = nvsb.ToString();
        }

        #endregion

        #region Header Properties

        public string HeaderBottomLeft
        {
            get
            {
                return m_HeaderBottomLeft;
            }

            // Notifies on every assignment, even when the text is unchanged.
            private set
            {
                m_HeaderBottomLeft = value;
                this.OnPropertyChanged("HeaderBottomLeft");
            }
        }

        public string HeaderBottomRight
        {
            get
            {
                return m_HeaderBottomRight;
            }

            private set
            {
                m_HeaderBottomRight = value;
                this.OnPropertyChanged("HeaderBottomRight");
            }
        }

        #endregion

        /// <summary>
        /// Looks in the cache only; it neither creates nor reloads.
        /// </summary>
        public static MatiereViewModel FindOrNull(EntiteReference entiteReference)
        {
            return EntiteViewModelCache.Instance.FindOrNull<MatiereViewModel>(entiteReference);
        }

        public static MatiereViewModel FindOrCreate(EntiteReference entiteReference, bool reload = false)
        {
            // Reload runs on both paths, so even an instance already cached is fetched again on
            // every call. That also sets Data before any child getter can read it.
            var result = EntiteViewModelCache.Instance.FindOrCreate<MatiereViewModel>(
                entiteReference,
                er => new MatiereViewModel(er),
                true);

            // Do a reload of either just found, or newly created instance
            result.Reload();

            return result;
        }

        /// <summary>
        /// The record itself reports no validation errors; any checks live in the child view
        /// models.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        #region Private Fields

        private readonly int m_IdAutorite;

        private bool m_IsDeleted;

        private MatiereFormesViewModel m_Formes;

        private object m_Signaletique;
        
        private MatiereInformationsViewModel m_Informations;

        private MatiereObvoLioViewModel m_ObvoLio;

        private SyntheseEnregistrementListViewModel m_Enregistrements;

        private string m_HeaderBottomLeft;

        private string m_HeaderBottomRight;

        #endregion
    }
}

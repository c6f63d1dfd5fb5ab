/*
 * Edits the descriptive data of one marque, identified by the id passed to the constructor.
 * ReloadImplementation fetches a MarqueSignaletique through IMarqueDomainService, then builds
 * child view models and selection lists from it and raises change notifications so bindings
 * refresh. Most properties read and write that object directly, and SaveImplementation sends the
 * whole object back to the same service. Child view models forward their change events as changes
 * of this view model's own properties. Validation comes only from the appellation list.
 * ClearImplementation drops the loaded object, so the pass-through properties need a reload before
 * they are read again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class MarqueSignaletiqueViewModel : FichePartEditViewModelBase
    {
        private CheckedIdCollectionViewModelShort m_IdProduitSet;
        private readonly Int32 m_IdMarque;
        /// <summary>
        /// Shared instance data. Its Societe supplies the full product and specialty lists shown in
        /// the checked collections.
        /// </summary>
        public InstanceData m_InstanceData;
        private MarqueSignaletique m_MarqueSignaletique;
        private AppellationListViewModel m_AppellationList;
        private CheckedIdCollectionViewModelShort m_IdSpecialiteCollection;
        private String m_NoBtlf;
        /// <summary>
        /// NoBtlf and NoBtlf_New keep their own copies, which their setters write through to
        /// m_MarqueSignaletique and ReloadImplementation refills from it.
        /// </summary>
        private String m_NoBtlf_New;

        public AppellationListViewModel AppellationList
        {
            get { return m_AppellationList; }
            set
            {
                // Detaching from the old list before attaching to the new one keeps a replaced
                // list from still raising notifications here. Setting null, as ClearImplementation
                // does, only detaches.
                if (m_AppellationList != null) m_AppellationList.PropertyChanged -= AppellationList_PropertyChanged;
                m_AppellationList = value;
                if (m_AppellationList != null) m_AppellationList.PropertyChanged += AppellationList_PropertyChanged;
                OnPropertyChanged("AppellationList");
            }
        }

        public Int32 IdDepartementEditorial
        {
            get { return m_MarqueSignaletique.IdDepartementEditorial.GetValueOrDefault(); }
            set
            {
                if (value != m_MarqueSignaletique.IdDepartementEditorial)
                {
                    // Zero is stored as null, and the getter turns null back into zero. Zero is
                    // the id of the "Pas de département éditorial" entry added first to
                    // DepartementEditorialList, so that entry stands for no department.
                    // IdUtilisateurSuiviPar follows the same rule with its "Inconnu" entry.
                    m_MarqueSignaletique.IdDepartementEditorial = value != 0 ? value : null;
                    OnPropertyChanged("IdDepartementEditorial");
                }
            }
        }
public Int32 IdUtilisateurSuiviPar
{
    get { return m_MarqueSignaletique.IdUtilisateurSuiviPar.GetValueOrDefault(); }
    set
    {
        if (value != m_MarqueSignaletique.IdUtilisateurSuiviPar)
        {
            m_MarqueSignaletique.IdUtilisateurSuiviPar = value != 0 ? value : null;
            OnPropertyChanged("IdUtilisateurSuiviPar");
        }
    }
}

public Boolean VisibilitySuiviPar
{
    // Depends only on the client's role, not on the loaded marque.
    get { return CustomPrincipal.ClientIsInRole("Marque.SuiviPar.Ecriture"); }
}

public Boolean ActeurJuridiqueHasDepartementEditorial { get; private set; }

        public List<IdLibelle<Int32>> DepartementEditorialList { get; private set; }

public List<IdLibelle<Int32>> SuiviParList { get; private set; }


        public CheckedIdCollectionViewModelShort IdProduitSet
        {
            get { return m_IdProduitSet; }
            private set
            {
                if (m_IdProduitSet != null) m_IdProduitSet.PropertyChanged -= IdProduitSet_PropertyChanged;
                m_IdProduitSet = value;
                if (m_IdProduitSet != null) m_IdProduitSet.PropertyChanged += IdProduitSet_PropertyChanged;
                OnPropertyChanged("IdProduitSet");
            }
        }

        /// <summary>
        /// Only changes of the checked ids are forwarded, so other property changes of the child do
        /// not mark this view model as changed.
        /// </summary>
        private void IdProduitSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
                OnPropertyChanged("IdProduitSet");
        }




        public String LieuDePublication
        {
            get { return m_MarqueSignaletique.LieuDePublication; }
            set
            {
                if (value != m_MarqueSignaletique.LieuDePublication)
                {
                    m_MarqueSignaletique.LieuDePublication = value;
                    OnPropertyChanged("LieuDePublication");
                }
            }
        }



        public String Commentaire
        {
            get { return m_MarqueSignaletique.Commentaire; }
            set
            {
                if (value != m_MarqueSignaletique.Commentaire)
                {
                    m_MarqueSignaletique.Commentaire = value;
                    OnPropertyChanged("Commentaire");
                }
            }
        }

        public String CommentaireEditorial
        {
            get { return m_MarqueSignaletique.CommentaireEditorial; }
            set
            {
                if (value != m_MarqueSignaletique.CommentaireEditorial)
                {
                    m_MarqueSignaletique.CommentaireEditorial = value;
                    OnPropertyChanged("CommentaireEditorial");
                }
            }
        }

        public String CnufEditeur
        {
            get { return m_MarqueSignaletique.CnufEditeur; }
            set
            {
                if (value != m_MarqueSignaletique.CnufEditeur)
                {
                    m_MarqueSignaletique.CnufEditeur = value;
                    OnPropertyChanged("CnufEditeur");
                }
            }
        }

        public Boolean AnnonceurLH
        {
            get { return m_MarqueSignaletique.AnnonceurLH; }
            set
            {
                if (value != m_MarqueSignaletique.AnnonceurLH)
                {
                    m_MarqueSignaletique.AnnonceurLH = value;
                    OnPropertyChanged("AnnonceurLH");
                }
            }
        }

        public Boolean Predictible
        {
            get { return m_MarqueSignaletique.Predictible; }
            set
            {
                if (value != m_MarqueSignaletique.Predictible)
                {
                    m_MarqueSignaletique.Predictible = value;
                    OnPropertyChanged("Predictible");
                }
            }
        }

        public Boolean PerimetreWelnolia
        {
            get { return m_MarqueSignaletique.PerimetreWelnolia; }
            set
            {
                if (value != m_MarqueSignaletique.PerimetreWelnolia)
                {
                    m_MarqueSignaletique.PerimetreWelnolia = value;
                    OnPropertyChanged("PerimetreWelnolia");
                }
            }
        }

        public CheckedIdCollectionViewModelShort IdSpecialiteCollection
        {
            get { return m_IdSpecialiteCollection; }
            set
            {
                if (m_IdSpecialiteCollection != null) m_IdSpecialiteCollection.PropertyChanged -= IdSpecialiteCollection_PropertyChanged;
                m_IdSpecialiteCollection = value;
                if (m_IdSpecialiteCollection != null) m_IdSpecialiteCollection.PropertyChanged += IdSpecialiteCollection_PropertyChanged;
                OnPropertyChanged("IdSpecialiteCollection");
            }
        }

        public Boolean HasNoBtlf
        {
            // Mirrors a flag from the loaded data and has no setter, so bindings to it update only
            // through a reload.
            get { return m_MarqueSignaletique._AjIsNationaliteCanada; }
        }

        public String NoBtlf
        {
            get { return m_NoBtlf; }
            set
            {
                if (value != m_NoBtlf)
                {
                    m_NoBtlf = value;
                    OnPropertyChanged("NoBtlf");
                    // The change is raised before the model is updated, so a handler reading
                    // m_MarqueSignaletique.NoBtlf during the event still sees the old value.
                    m_MarqueSignaletique.NoBtlf = m_NoBtlf;
                }
            }
        }

        public String NoBtlf_New
        {
            get { return m_NoBtlf_New; }
            set
            {
                if (value != m_NoBtlf_New)
                {
                    m_NoBtlf_New = value;
                    OnPropertyChanged("NoBtlf_New");
                    m_MarqueSignaletique.NoBtlf_New = m_NoBtlf_New;
                }
            }
        }

        public Boolean CoordonnéesPersonnellesEnabled
        {
            // True only when the server sent a value. The setter always stores a non-null value,
            // so the field stays enabled once it has been set.
            get { return m_MarqueSignaletique.CoordonnéesPersonnelles.HasValue; }
        }

        public Boolean CoordonnéesPersonnelles
        {
            get { return m_MarqueSignaletique.CoordonnéesPersonnelles.GetValueOrDefault(); }
            set
            {
                if (value != m_MarqueSignaletique.CoordonnéesPersonnelles)
                {
                    m_MarqueSignaletique.CoordonnéesPersonnelles = value;
                    OnPropertyChanged("CoordonnéesPersonnelles");
                }
            }
        }

        /// <summary>
        /// Loads the marque at construction through Reload.
        /// </summary>
        public MarqueSignaletiqueViewModel(Int32 idMarque)
        {
            m_IdMarque = idMarque;
            
            m_InstanceData = InstanceData.Instance;
            Reload();
            
        }

        /// <summary>
        /// Collects the indexer's messages for the listed properties. Since the indexer returns a
        /// message only for AppellationList, that list's error is the only thing that can make this
        /// non-empty.
        /// </summary>
        public override String Error
        {
            get
            {
                return this.ConcatenatedColumnErrors(
                    "AppellationList",
                    "IdDepartementEditorial",
                    "IdProduitSet",
                    "Commentaire",
                    "CommentaireEditorial",
                    "CnufEditeur",
                    "AnnonceurLH",
                    "Predictible",
                    "PerimetreWelnolia",
                    "IdSpecialiteCollection",
                    "NoBtlf",
                    "NoBtlf_New"
                );
            }
        }

        public override String this[String columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "AppellationList":
                        // Delegates to the child list's own error text. With no list loaded there
                        // is nothing to report.
                        if (AppellationList != null) return AppellationList.Error;
                        return null;
                    case "NoBtlf":
                        return null;
                    case "NoBtlf_New":
                        return null;
                    case "IdDepartementEditorial":
                    case "IdSpecialiteCollection":
                    case "IdProduitSet":
                    case "Commentaire":
                    case "CnufEditeur":
                    case "AnnonceurLH":
                    case "Predictible":
                    case "CommentaireEditorial":
                    case "PerimetreWelnolia":
                    case "LieuDePublication":
                    default:
                        return null;
                }
            }
        }
        
        protected override EventArgs SaveImplementation()
        {
            // PrepareForUpdate is called on the data before it is sent. The service holder is
            // disposed when the using block ends, and no EventArgs are returned.
            m_MarqueSignaletique.PrepareForUpdate();
            using (ServiceHolder<IMarqueDomainService> service = ServiceFactory.CreateService<IMarqueDomainService>())
            {
                service.Proxy.UpdateMarqueSignaletique(m_MarqueSignaletique);
            }
            return null;
        }

        protected override Boolean ReloadImplementation()
        {
            using (ServiceHolder<IMarqueDomainService> service = ServiceFactory.CreateService<IMarqueDomainService>())
            {
                // The fetched object replaces the whole model, and its appellations are then
                // sorted by DateDebut, newest first. The sorted list is stored back into the
                // model, so a later save sends it in that order as well.
                m_MarqueSignaletique = service.Proxy.GetMarqueSignaletique(m_IdMarque);
            }

            //Du plus récent au plus ancien
            m_MarqueSignaletique.AppellationList = m_MarqueSignaletique.AppellationList
                .OrderByDescending(appellation => DateUtils.ConvertToSortable(appellation.DateDebut))
                .ToList();

            AppellationList = new AppellationListViewModel(m_MarqueSignaletique.AppellationList, true);

            // Reflects whether the server returned any departments. It is a plain auto-property,
            // so the change is raised by hand here.
            ActeurJuridiqueHasDepartementEditorial = m_MarqueSignaletique._DepartementEditorialList.Count != 0;
            OnPropertyChanged("ActeurJuridiqueHasDepartementEditorial");
            
            // The zero entry goes first so that a null department, which the getter reports as 0,
            // shows a selectable choice.
            DepartementEditorialList = new List<IdLibelle<Int32>> { IdLibelle.New(0, "Pas de département éditorial") };
            DepartementEditorialList.AddRange(m_MarqueSignaletique._DepartementEditorialList);
            OnPropertyChanged("DepartementEditorialList");
            // Raised after the list is built so the selection can bind against the new items.
            OnPropertyChanged("IdDepartementEditorial");

// Same sentinel scheme as the department list, with 0 meaning "Inconnu".
SuiviParList = new List<IdLibelle<Int32>> { IdLibelle.New(0, "Inconnu") };
SuiviParList.AddRange(m_MarqueSignaletique._SuiviParList);
OnPropertyChanged("SuiviParList");
OnPropertyChanged("IdUtilisateurSuiviPar");

            // Built from the marque's product ids against the full product list of the instance's
            // Societe. MaxContentLibelles is set to Int32.MaxValue, removing any cap on the labels
            // it shows.
            IdProduitSet = new CheckedIdCollectionViewModelShort(m_MarqueSignaletique.IdProduitSet, m_InstanceData.Societe.ProduitList, false)
            {
                MaxContentLibelles = Int32.MaxValue
            };
            
            // These properties read straight from the new m_MarqueSignaletique, so only their
            // notifications are needed.
            OnPropertyChanged("Commentaire");
            OnPropertyChanged("CommentaireEditorial");
            OnPropertyChanged("CnufEditeur");
            OnPropertyChanged("AnnonceurLH");
            OnPropertyChanged("Predictible");
            OnPropertyChanged("PerimetreWelnolia");
            OnPropertyChanged("LieuDePublication");
            OnPropertyChanged("CoordonnéesPersonnellesEnabled");
            OnPropertyChanged("CoordonnéesPersonnelles");
            // Assigning through the property attaches the change handler, so later checks in the
            // specialty list are forwarded as IdSpecialiteCollection changes.
            IdSpecialiteCollection = new CheckedIdCollectionViewModelShort(m_MarqueSignaletique.IdSpecialiteList, m_InstanceData.Societe.SpecialiteList, true)
            {
                MaxContentLibelles = Int32.MaxValue
            };

            // Going through the setters copies the values into the fields and raises
            // notifications. When a value is unchanged, the setter does nothing.
            NoBtlf = m_MarqueSignaletique.NoBtlf;
            NoBtlf_New = m_MarqueSignaletique.NoBtlf_New;
            
            // Always reports a successful reload.
            return true;
        }

        protected override void ClearImplementation()
        {
            // After this, the pass-through getters would dereference null until the next reload.
            m_MarqueSignaletique = null;
            // Assigning null through the properties also detaches this view model's handlers from
            // the old child view models.
            AppellationList = null;
            IdProduitSet = null;
            IdSpecialiteCollection = null;
            ActeurJuridiqueHasDepartementEditorial = false;
            OnPropertyChanged("ActeurJuridiqueHasDepartementEditorial");
            DepartementEditorialList = null;
            OnPropertyChanged("DepartementEditorialList");
        }
        
        /// <summary>
        /// Every change in the appellation list is forwarded, so anything bound to AppellationList,
        /// including its error, is refreshed.
        /// </summary>
        private void AppellationList_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("AppellationList");
        }

        private void IdSpecialiteCollection_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Same filtering as for IdProduitSet: only changes of the checked ids are forwarded.
            if (e.PropertyName == "IdCollection")
                OnPropertyChanged("IdSpecialiteCollection");
        }
    }
}

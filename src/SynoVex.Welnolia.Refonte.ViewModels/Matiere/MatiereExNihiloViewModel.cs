/*
 * Builds the editing screen for one subject authority, either blank or loaded from an existing
 * subject by id. It keeps one form view model per category, and Forme exposes the one that matches
 * IdCategorie. Changing IdCategorie resets the usage (IdTypeEmploi) and geographic-subdivision
 * (IdTypeSubdivGeo) defaults, refreshes the dependent lists and queues focus on the form's main
 * field. BeginEdit, CancelEdit and EndEdit fan out to every form that exists. EndEdit then sends
 * the current form's model, the usage, the subdivision and Proposition to the domain service, and
 * keeps the returned id. Search can swap in an existing authority form in place of the current
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class MatiereExNihiloViewModel : TitledViewModel, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// One form view model per category; the blank constructor creates all eight, while the id
        /// constructor creates only the one for the stored category, so the others stay null there.
        /// </summary>
        private FormePersonneViewModel m_FormePersonneVM ;
        private FormeCollectiviteViewModel m_FormeCollectiviteVM ;
        private FormeChronologiqueViewModel m_FormeChronologiqueVM ;
        private FormeGeographiqueViewModel m_FormeGeographiqueVM ;
        private FormeNomCommunViewModel m_FormeNomCommunVM;
        private FormeOeuvreViewModel m_FormeOeuvreVM;
        private FormeSerieViewModel m_FormeSerieVM;
        private FormeGenreFormeViewModel m_FormeGenreFormeVM;

        /// <summary>
        /// Null until the subject exists on the server; EndEdit stores the id the service returns
        /// here.
        /// </summary>
        private int? m_IdMatiere;
        private byte m_IdCategorie;
        
        private ICommand m_SearchCommand;
        /// <summary>
        /// Set by BeginEdit and cleared by CancelEdit and EndEdit, so Search knows to put a
        /// swapped-in form into edit mode.
        /// </summary>
        private bool m_InEditMode = false;
        private byte? m_IdTypeEmploi;
        private byte? m_IdTypeSubdivGeo;

        //Construit une fiche matière vierge
        public MatiereExNihiloViewModel()
        {
            // A blank subject may choose any category, so the full list is offered and every form
            // starts empty with the Welnolia source.
            CategorieList = InstanceData.Instance.Matiere.CategorieList;
            // The forms are created before IdCategorie is set so that Forme already returns a form
            // when the setter queues the focus call.
            Title = "Création ex-nihilo";
            m_FormePersonneVM = new FormePersonneViewModel(new MatiereFormePersonneData(null, Constants.Global.Source.Welnolia.GetId()));
            m_FormeCollectiviteVM = new FormeCollectiviteViewModel(new MatiereFormeCollectiviteData(null, Constants.Global.Source.Welnolia.GetId()));
            m_FormeChronologiqueVM = new FormeChronologiqueViewModel(new MatiereFormeChronologiqueData(null, Constants.Global.Source.Welnolia.GetId()));
            m_FormeGeographiqueVM = new FormeGeographiqueViewModel(new MatiereFormeGeographiqueData(null, Constants.Global.Source.Welnolia.GetId()));
            m_FormeNomCommunVM = new FormeNomCommunViewModel(new MatiereFormeNomCommunData(null, Constants.Global.Source.Welnolia.GetId()));
            m_FormeOeuvreVM = new FormeOeuvreViewModel(new MatiereFormeOeuvreData(null, Constants.Global.Source.Welnolia.GetId()));
            m_FormeSerieVM = new FormeSerieViewModel(new MatiereFormeSerieData(null, Constants.Global.Source.Welnolia.GetId()));
            m_FormeGenreFormeVM = new FormeGenreFormeViewModel(new MatiereFormeGenreFormeData(null, Constants.Global.Source.Welnolia.GetId()));
            // Going through the property setter applies the usage and subdivision defaults for the
            // common-noun category.
            IdCategorie = Constants.Matiere.Categorie.IdNomCommun;
            Proposition = false ;
        }
        
        /// <summary>
        /// Loads an existing subject's authority form. The category list is narrowed to that form's
        /// category, so the category cannot be changed.
        /// </summary>
        public MatiereExNihiloViewModel(int idMatiere)
        {
            IdMatiere = idMatiere;
            Proposition = false;
            using (ServiceHolder<IMatiereDomainService> matiereDomainSvcHolder = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                // The service holder is disposed at the end of the using block, so the service is
                // used only inside it.
                FormeBaseData forme = matiereDomainSvcHolder.Proxy.GetMatiereFormeAutorite(idMatiere, false);
                CategorieList = InstanceData.Instance.Matiere.CategorieList.Where(c => c.Id == forme.IdCategorie).ToList();
                // The setter queues FocusMainField on the dispatcher with BeginInvoke, so it runs
                // after the switch below has created the form for this category.
                IdCategorie = forme.IdCategorie;
                // A category outside the eight cases leaves every form null, and Forme then
                // returns null.
                switch (IdCategorie)
                {
                    case Constants.Matiere.Categorie.IdNomCommun: m_FormeNomCommunVM = new FormeNomCommunViewModel(forme); break;
                    case Constants.Matiere.Categorie.IdNomPersonne: m_FormePersonneVM = new FormePersonneViewModel(forme); break;
                    case Constants.Matiere.Categorie.IdCollectivite: m_FormeCollectiviteVM = new FormeCollectiviteViewModel(forme); break;
                    case Constants.Matiere.Categorie.IdNomGeographique: m_FormeGeographiqueVM = new FormeGeographiqueViewModel(forme); break;
                    case Constants.Matiere.Categorie.IdOeuvre: m_FormeOeuvreVM = new FormeOeuvreViewModel(forme); break;
                    case Constants.Matiere.Categorie.IdSerie: m_FormeSerieVM = new FormeSerieViewModel(forme); break;
                    case Constants.Matiere.Categorie.IdChronologique: m_FormeChronologiqueVM = new FormeChronologiqueViewModel(forme); break;
                    case Constants.Matiere.Categorie.IdGenreForme: m_FormeGenreFormeVM = new FormeGenreFormeViewModel(forme); break;
                }
            }
            // The stored usage and subdivision replace the category defaults set above, so a save
            // sends them back unchanged; a value not stored keeps its default.
            MatiereListData fiche = MatiereData;
            IdTypeEmploi = fiche.IdTypeEmploi ?? IdTypeEmploi;
            IdTypeSubdivGeo = fiche.IdTypeSubGeo ?? IdTypeSubdivGeo;
        }

        public int? IdMatiere
        {
            get { return m_IdMatiere; }
            set
            {
                if (m_IdMatiere != value)
                {
                    m_IdMatiere = value;
                    OnPropertyChanged("IdMatiere");
                }
            }
        }
        /// <summary>
        /// Each read makes a new GetFiche call through a fresh service holder; nothing is cached.
        /// It returns null while IdMatiere has no value, for example on a blank subject before its
        /// first save.
        /// </summary>
        public MatiereListData MatiereData 
        { 
            get 
            {
                if (!IdMatiere.HasValue)
                    return null;
                using (ServiceHolder<IMatiereService> enumSvc = ServiceFactory.CreateService<IMatiereService>())
                {
                    return enumSvc.Proxy.GetFiche(IdMatiere.Value);
                }
            } 
        }
        /// <summary>
        /// Lazily creates the command once and then returns the same instance on every later read.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                if (m_SearchCommand == null)
                {
                    m_SearchCommand = new DelegateCommand(Search);
                }
                return m_SearchCommand;
            }
        }
        /// <summary>
        /// The blank constructor gives the full category list; the id constructor gives only the
        /// stored category.
        /// </summary>
        public IList<IdLibelle<byte>> CategorieList { get; private set; }
        public IList<IdLibelle<byte>> TypeEmploiList { get { return InstanceData.Instance.Matiere.TypeEmploiList; } }
        /// <summary>
        /// For a common noun used strictly as a heading or strictly as a subdivision, only the
        /// "does not admit" and "admits" choices are offered. Every other case gets the full list.
        /// For example, IdEnTeteOuEnSubdiv gives the full list.
        /// </summary>
        public IList<IdLibelle<byte>> TypeSubdivGeoList 
        {
            get
            {
                if (IdCategorie == Constants.Matiere.Categorie.IdNomCommun && ((IdTypeEmploi == Constants.Matiere.TypeEmploi.IdEnTete) || (IdTypeEmploi == Constants.Matiere.TypeEmploi.IdEnSubdiv)))
                {
                    return InstanceData.Instance.Matiere.TypeSubGeoList.Where(t => t.Id == Constants.Matiere.TypeSubGeo.IdNAdmetPas || t.Id == Constants.Matiere.TypeSubGeo.IdAdmet).ToList();
                }
                return InstanceData.Instance.Matiere.TypeSubGeoList;
            }
        }

        public Byte? IdTypeEmploi 
        {   
            get { return m_IdTypeEmploi; }
            set 
            {
                // A change also notifies TypeEmploi and TypeSubdivGeoList, because the label and
                // the offered subdivision choices both depend on this value.
                if (m_IdTypeEmploi != value)
                {
                    m_IdTypeEmploi = value;
                    OnPropertyChanged("IdTypeEmploi");
                    OnPropertyChanged("TypeEmploi");
                    OnPropertyChanged("TypeSubdivGeoList");
                }
            }
        }
        /// <summary>
        /// Takes the label for the current usage id. It relies on IdTypeEmploi having a value,
        /// which the category defaults set for each of the eight known categories.
        /// </summary>
        public String TypeEmploi { get { return InstanceData.Instance.Matiere.GetTypeEmploi(IdTypeEmploi.Value); } }
        public Byte? IdTypeSubdivGeo 
        { 
            get { return m_IdTypeSubdivGeo; } 
            set
            {
                if (m_IdTypeSubdivGeo != value)
                {
                    m_IdTypeSubdivGeo = value;
                    OnPropertyChanged("IdTypeSubdivGeo");
                    OnPropertyChanged("TypeSubdivGeo");
                }
            }
        }
        /// <summary>
        /// Takes the label for the current subdivision id, in the same way as TypeEmploi, through
        /// IdTypeSubdivGeo.Value.
        /// </summary>
        public String TypeSubdivGeo { get { return InstanceData.Instance.Matiere.GetTypeSubGeo(IdTypeSubdivGeo.Value); } }
        /// <summary>
        /// Usage and subdivision are editable only for common noun and genre/form subjects; other
        /// categories keep the defaults below, or an existing subject's stored values.
        /// </summary>
        public Boolean IsEnabledTypeEmploiAndSubdivGeo { get { return IdCategorie == Constants.Matiere.Categorie.IdNomCommun || IdCategorie == Constants.Matiere.Categorie.IdGenreForme; } }
        /// <summary>
        /// Sets the default usage and subdivision for the current category. Each assignment goes
        /// through a property setter, so the bound controls are notified. A category outside the
        /// eight cases leaves both values as they were.
        /// </summary>
        private void  InitTypeEmploiTypeSubdivGeo()
        {
            switch (IdCategorie)
            {
                case Constants.Matiere.Categorie.IdNomCommun: IdTypeEmploi = Constants.Matiere.TypeEmploi.IdEnTeteOuEnSubdiv; IdTypeSubdivGeo = Constants.Matiere.TypeSubGeo.IdAdmet; break;
                case Constants.Matiere.Categorie.IdNomPersonne: IdTypeEmploi = Constants.Matiere.TypeEmploi.IdEnTete; IdTypeSubdivGeo = Constants.Matiere.TypeSubGeo.IdNAdmetPas; break;
                case Constants.Matiere.Categorie.IdCollectivite: IdTypeEmploi = Constants.Matiere.TypeEmploi.IdEnTete; IdTypeSubdivGeo = Constants.Matiere.TypeSubGeo.IdNAdmetPas; break;
                case Constants.Matiere.Categorie.IdNomGeographique: IdTypeEmploi = Constants.Matiere.TypeEmploi.IdEnTeteOuEnSubdiv; IdTypeSubdivGeo = Constants.Matiere.TypeSubGeo.IdAdmet; break;
                case Constants.Matiere.Categorie.IdOeuvre: IdTypeEmploi = Constants.Matiere.TypeEmploi.IdEnTete; IdTypeSubdivGeo = Constants.Matiere.TypeSubGeo.IdNAdmetPas; break;
                case Constants.Matiere.Categorie.IdSerie: IdTypeEmploi = Constants.Matiere.TypeEmploi.IdEnTete; IdTypeSubdivGeo = Constants.Matiere.TypeSubGeo.IdNAdmetPas; break;
                case Constants.Matiere.Categorie.IdChronologique: IdTypeEmploi = Constants.Matiere.TypeEmploi.IdEnSubdiv; IdTypeSubdivGeo = Constants.Matiere.TypeSubGeo.IdNAdmetPas; break;
                case Constants.Matiere.Categorie.IdGenreForme: IdTypeEmploi = Constants.Matiere.TypeEmploi.IdEnTeteOuEnSubdiv; IdTypeSubdivGeo = Constants.Matiere.TypeSubGeo.IdAdmet; break;
            }
        }

        /// <summary>
        /// Opens a search dialog limited to the current category. Only a true dialog result goes
        /// on, because GetValueOrDefault turns a null result into false. The chosen authority then
        /// replaces the form for its own category.
        /// </summary>
        private void Search()
        {
            SimpleSearchViewModel searchVM = new SimpleSearchWithOneCategorieViewModel(null, IdCategorie);
            // The two numbers are the dialog size arguments passed to ExecuteDialog.
            if (EditDialogViewModel.ExecuteDialog("SimpleSearchWithOneCategorie", searchVM, "Recherche d'une autorité matière", 1300, -1).GetValueOrDefault())
            {
                FormeBaseData data = searchVM.GetMatiereFormeAutoriteData();
                // The switch uses the category of the returned data rather than IdCategorie, so
                // the replaced form is always the one that matches the data.
                switch (data.IdCategorie)
                {
                    case Constants.Matiere.Categorie.IdNomPersonne:
                        // In edit mode, the old form's pending edits are cancelled and the new
                        // form begins edit, so every form stays in the same edit state as the
                        // parent.
                        if (m_InEditMode && m_FormePersonneVM != null) m_FormePersonneVM.CancelEdit();
                        m_FormePersonneVM = new FormePersonneViewModel(data);
                        if (m_InEditMode) m_FormePersonneVM.BeginEdit();
                        break;
                    case Constants.Matiere.Categorie.IdCollectivite:
                        if (m_InEditMode && m_FormePersonneVM != null) m_FormeCollectiviteVM.CancelEdit();
                        // The collectivity form is built from the data cast to
                        // MatiereFormeCollectiviteData, unlike the other cases, which pass the
                        // FormeBaseData directly.
                        m_FormeCollectiviteVM = new FormeCollectiviteViewModel((MatiereFormeCollectiviteData)data);
                        if (m_InEditMode) m_FormeCollectiviteVM.BeginEdit();
                        break;
                    case Constants.Matiere.Categorie.IdChronologique:
                        if (m_InEditMode && m_FormePersonneVM != null) m_FormeChronologiqueVM.CancelEdit();
                        m_FormeChronologiqueVM = new FormeChronologiqueViewModel(data);
                        if (m_InEditMode) m_FormeChronologiqueVM.BeginEdit();
                        break;
                    case Constants.Matiere.Categorie.IdNomGeographique:
                        if (m_InEditMode && m_FormePersonneVM != null) m_FormeGeographiqueVM.CancelEdit();
                        m_FormeGeographiqueVM = new FormeGeographiqueViewModel(data);
                        if (m_InEditMode) m_FormeGeographiqueVM.BeginEdit();
                        break;
                    case Constants.Matiere.Categorie.IdNomCommun:
                        if (m_InEditMode && m_FormePersonneVM != null) m_FormeNomCommunVM.CancelEdit();
                        m_FormeNomCommunVM = new FormeNomCommunViewModel(data);
                        if (m_InEditMode) m_FormeNomCommunVM.BeginEdit();
                        break;
                    case Constants.Matiere.Categorie.IdOeuvre:
                        if (m_InEditMode && m_FormePersonneVM != null) m_FormeOeuvreVM.CancelEdit();
                        m_FormeOeuvreVM = new FormeOeuvreViewModel(data);
                        if (m_InEditMode) m_FormeOeuvreVM.BeginEdit();
                        break;
                    case Constants.Matiere.Categorie.IdSerie:
                        if (m_InEditMode && m_FormePersonneVM != null) m_FormeSerieVM.CancelEdit();
                        m_FormeSerieVM = new FormeSerieViewModel(data);
                        if (m_InEditMode) m_FormeSerieVM.BeginEdit();
                        break;
                    case Constants.Matiere.Categorie.IdGenreForme:
                        if (m_InEditMode && m_FormePersonneVM != null) m_FormeGenreFormeVM.CancelEdit();
                        m_FormeGenreFormeVM = new FormeGenreFormeViewModel(data);
                        if (m_InEditMode) m_FormeGenreFormeVM.BeginEdit();
                        break;
                }
                // Forme is re-read by bindings so the view shows the newly created form view
                // model.
                OnPropertyChanged("Forme");
            }
        }

        public byte IdCategorie
        {
            get { return m_IdCategorie; }
            // The order matters. Forme and the enabled flag are notified first, then the defaults
            // are applied, then the subdivision list is refreshed for the new usage, and last the
            // focus call is queued. Setting the same value again does none of this.
            set
            {
                if (value != m_IdCategorie)
                {
                    m_IdCategorie = value;
                    OnPropertyChanged("IdCategorie");
                    OnPropertyChanged("Forme");

                    OnPropertyChanged("IsEnabledTypeEmploiAndSubdivGeo");
                    InitTypeEmploiTypeSubdivGeo();
                    OnPropertyChanged("TypeSubdivGeoList");
                    UIVisualizerService.ApplicationDispatcherBeginInvoke(() => Forme.FocusMainField(), DispatcherPriority.Normal);
                }
            }
        }
        /// <summary>
        /// Picks the form view model for m_IdCategorie. It returns null for any other category, and
        /// also for a category whose form the id constructor did not create.
        /// </summary>
        public FormesListViewModel.FormeViewModel Forme 
        { 
            get 
            {
                switch (m_IdCategorie)
                {
                    case Constants.Matiere.Categorie.IdNomPersonne:
                        return m_FormePersonneVM;
                    case Constants.Matiere.Categorie.IdCollectivite:
                        return m_FormeCollectiviteVM;
                    case Constants.Matiere.Categorie.IdChronologique:
                        return m_FormeChronologiqueVM;
                    case Constants.Matiere.Categorie.IdNomGeographique:
                        return m_FormeGeographiqueVM;
                    case Constants.Matiere.Categorie.IdNomCommun:
                        return m_FormeNomCommunVM;
                    case Constants.Matiere.Categorie.IdOeuvre:
                        return m_FormeOeuvreVM;
                    case Constants.Matiere.Categorie.IdSerie:
                        return m_FormeSerieVM;
                    case Constants.Matiere.Categorie.IdGenreForme:
                        return m_FormeGenreFormeVM;
                }
                return null;
            }
        }

        #region Implémentation de IDataErrorInfo


        public string Error
        {
            get
            {
                return this.ConcatenatedColumnErrors("Forme");
            }
        }

        /// <summary>
        /// Only the "Forme" column carries a message, taken from the current form's Error when that
        /// form implements IDataErrorInfo. Every other column, or a form without that interface,
        /// gives null, meaning no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Forme")
                {
                    IDataErrorInfo childVM = Forme as IDataErrorInfo;
                    if (childVM != null)
                        return childVM.Error;
                }
                return null;
            }
        }

        #endregion

        #region IEditableObject Members

        /// <summary>
        /// Starts edit on every form that exists, not only the visible one, so switching category
        /// mid-edit does not leave a form outside edit mode.
        /// </summary>
        public void BeginEdit()
        {
            if (m_FormePersonneVM != null) m_FormePersonneVM.BeginEdit();
            if (m_FormeCollectiviteVM != null) m_FormeCollectiviteVM.BeginEdit();
            if (m_FormeChronologiqueVM != null) m_FormeChronologiqueVM.BeginEdit();
            if (m_FormeGeographiqueVM != null) m_FormeGeographiqueVM.BeginEdit();
            if (m_FormeNomCommunVM != null) m_FormeNomCommunVM.BeginEdit();
            if (m_FormeOeuvreVM != null) m_FormeOeuvreVM.BeginEdit();
            if (m_FormeSerieVM != null) m_FormeSerieVM.BeginEdit();
            if (m_FormeGenreFormeVM != null) m_FormeGenreFormeVM.BeginEdit();
            m_InEditMode = true;
        }

        public void CancelEdit()
        {
            // Every existing form's pending edits are cancelled, then the flag is cleared.
            if (m_FormePersonneVM != null) m_FormePersonneVM.CancelEdit();
            if (m_FormeCollectiviteVM != null) m_FormeCollectiviteVM.CancelEdit();
            if (m_FormeChronologiqueVM != null) m_FormeChronologiqueVM.CancelEdit();
            if (m_FormeGeographiqueVM != null) m_FormeGeographiqueVM.CancelEdit();
            if (m_FormeNomCommunVM != null) m_FormeNomCommunVM.CancelEdit();
            if (m_FormeOeuvreVM != null) m_FormeOeuvreVM.CancelEdit();
            if (m_FormeSerieVM != null) m_FormeSerieVM.CancelEdit();
            if (m_FormeGenreFormeVM != null) m_FormeGenreFormeVM.CancelEdit();
            m_InEditMode = false;
        }

        /// <summary>
        /// Commits every form's edits before saving. The save then sends only the current Forme's
        /// model, with the usage, the subdivision and Proposition. It stores the returned id, so on
        /// a blank subject the first call passes null and later calls pass the new id.
        /// </summary>
        public void EndEdit()
        {
            if (m_FormePersonneVM != null) m_FormePersonneVM.EndEdit();
            if (m_FormeCollectiviteVM != null) m_FormeCollectiviteVM.EndEdit();
            if (m_FormeChronologiqueVM != null) m_FormeChronologiqueVM.EndEdit();
            if (m_FormeGeographiqueVM != null) m_FormeGeographiqueVM.EndEdit();
            if (m_FormeNomCommunVM != null) m_FormeNomCommunVM.EndEdit();
            if (m_FormeOeuvreVM != null) m_FormeOeuvreVM.EndEdit();
            if (m_FormeSerieVM != null) m_FormeSerieVM.EndEdit();
            if (m_FormeGenreFormeVM != null) m_FormeGenreFormeVM.EndEdit();
            m_InEditMode = false;

            using (ServiceHolder<IMatiereDomainService> matDomainSvc = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                IdMatiere = matDomainSvc.Proxy.CreateOrUpdateExNihilo(IdMatiere,
                    Forme.Model, IdTypeEmploi, IdTypeSubdivGeo, Proposition);
            }
        }

        #endregion
        /// <summary>
        /// Starts as false in both constructors and is passed unchanged to CreateOrUpdateExNihilo
        /// on each save.
        /// </summary>
        public bool Proposition { get; set; }
    }
}

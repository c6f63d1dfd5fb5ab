/*
 * Presents the content elements of one record as a ranked, editable list, wrapping each
 * ElementContenuModel in an ItemViewModel and mirroring adds, swaps and removals into the model's
 * ElementContenuModelList through the ModelAdd, ModelSwap and ModelDelete overrides. Items of type
 * Enregistrement are backed by ISU content on the server: AddIsu asks the domain service for a new
 * one, notes its id as locally added and opens it for editing at once. Edit hands such an item to
 * the static EditIsuContenu hook, then reloads the record's elements from the server to refresh or
 * drop the row. Delete removes the server-side element only for ids in that locally added set.
 * FichierNumerique and AnalyseCritique rows are plain local entries created by Add or AddIf.
 * Validation reports the first item error under "List", and any property change on the list
 * re-triggers auto width.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.ElementsContenus;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;


namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// Liste des éléments de contenu.
    /// </summary>
    /// <remarks>
    /// La validation se doit de vérifier les items un par un pour mettre à jour ErrorMessage ou CanSaveOrDelete (comme cela, pas géré dans FichePartEditListViewModelBase).
    /// </remarks>
    public class ElementContenuListViewModel : RankedListViewModel<ElementContenuListViewModel.ItemViewModel>, IDataErrorInfo
    {
        #region Extended class

        /// <summary>
        /// Row view model whose display fields are copies of ElementContenu values, refreshed by
        /// CopyDisplayFields rather than read live from the model, plus a focus flag and the
        /// parent's shared type list.
        /// </summary>
        public class ItemViewModel : ObservingRankedListItemViewModel<ElementContenuListViewModel, ElementContenuModel>
        {
            #region Privates

            private byte m_IdIndicateurAvancement;

            private string m_Titraille;

            private string m_EAN;
            
            private string m_NoCalipse;

            private bool m_ContenuCoffret;

            /// <summary>
            /// Set to true by the parent's Add right after a new blank row is inserted.
            /// </summary>
            private bool m_IsDescriptionFocused;
            
            #endregion

            #region Constructor

            public ItemViewModel(ElementContenuListViewModel parentViewModel, ElementContenuModel elementContenuModel)
                : base(parentViewModel, elementContenuModel)
            {
                // Fills the display fields from the model's element so the row shows data before
                // any edit or refresh.
                CopyDisplayFields(elementContenuModel.ElementContenu);
            }

            #endregion

            #region Public methods

            /// <summary>
            /// Called by the constructor and by the parent's Edit with an element re-fetched from
            /// the server. Each setter raises PropertyChanged only when the value differs, so
            /// refreshing with identical data sends no notification.
            /// </summary>
            internal void CopyDisplayFields(ElementContenu elementContenu)
            {
                IdIndicateurAvancement = elementContenu._IdIndicateurAvancement;
                Titraille = elementContenu._TitrailleIsu;
                EAN = elementContenu._EAN;
                NoCalipse = elementContenu._NoCalipse;
                ContenuCoffret = elementContenu._ContenuCoffret;
            }

            #endregion

            #region Public properties

            public byte IdIndicateurAvancement
            {
                get { return m_IdIndicateurAvancement; }
                // The setters are private, so these display values change only through
                // CopyDisplayFields.
                private set
                {
                    if (value != m_IdIndicateurAvancement)
                    {
                        m_IdIndicateurAvancement = value;
                        OnPropertyChanged("IdIndicateurAvancement");
                    }
                }
            }

            public string Titraille
            {
                get { return m_Titraille; }
                private set
                {
                    if (value != m_Titraille)
                    {
                        m_Titraille = value;
                        OnPropertyChanged("Titraille");
                    }
                }
            }

            public string EAN
            {
                get { return m_EAN; }
                private set
                {
                    if (value != m_EAN)
                    {
                        m_EAN = value;
                        OnPropertyChanged("EAN");
                    }
                }
            }
            
            public string NoCalipse
            {
                get { return m_NoCalipse; }
                private set
                {
                    if (value != m_NoCalipse)
                    {
                        m_NoCalipse = value;
                        OnPropertyChanged("NoCalipse");
                    }
                }
            }

            public bool ContenuCoffret
            {
                get { return m_ContenuCoffret; }
                private set
                {
                    if (value != m_ContenuCoffret)
                    {
                        m_ContenuCoffret = value;
                        OnPropertyChanged("ContenuCoffret");
                    }
                }
            }

            public bool IsDescriptionFocused
            {
                get { return m_IsDescriptionFocused; }
                // Unlike the display fields, this setter is public so the parent can raise the
                // focus flag. Setting the same value twice notifies once.
                set
                {
                    if (value != m_IsDescriptionFocused)
                    {
                        m_IsDescriptionFocused = value;
                        OnPropertyChanged("IsDescriptionFocused");
                    }
                }
            }

            /// <summary>
            /// Every row returns the parent's single list, built once in the parent constructor
            /// without the Enregistrement type.
            /// </summary>
            public IList<IdLibelle<TypeElement>> TypeElementList
            {
                get { return ParentViewModel.m_TypeElementList; }
            }

            #endregion
        }
        #endregion

        #region Privates

        /// <summary>
        /// Selectable element types for rows: every type from the instance data except
        /// Enregistrement, whose rows come only from AddIsu or from the loaded model.
        /// </summary>
        private readonly IList<IdLibelle<TypeElement>> m_TypeElementList;

        /// <summary>
        /// Ids of ISU content elements created through AddIsu on this view model. Delete removes an
        /// id from here and, only when it was present, also deletes the element on the server.
        /// </summary>
        private readonly HashSet<int> m_LocallyAddedIdElementContenuSet = new HashSet<int>();

        /// <summary>
        /// Model whose list the Model* overrides mutate and whose IdEnregistrement is passed to
        /// every service call.
        /// </summary>
        private ElementContenuListModel m_ElementContenuListModel;
         
        #endregion

        #region Constructor

        public ElementContenuListViewModel(ElementContenuListModel elementContenuListModel)
        {
            AutoWidthViewModel = new AutoWidthViewModel();
            // Any property change on this view model, including the "List" notification raised
            // after an ISU edit, recomputes the auto widths.
            PropertyChanged += ElementContenuListViewModel_PropertyChanged;

            m_ElementContenuListModel = elementContenuListModel;

            foreach (ElementContenuModel ecm in elementContenuListModel.ElementContenuModelList)
            {
                // Rows are built for the models already in ElementContenuModelList, in their
                // existing order.
                AddToListOnly(new ItemViewModel(this, ecm));
            }

            AddIsuCommand = new DelegateCommand(AddIsu);

            m_TypeElementList = InstanceData.Instance.Enregistrement.TypeElementData.List
                .Where(il => il.Id != TypeElement.Enregistrement)
                .ToList();
        }

        private void ElementContenuListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AutoWidthViewModel.TriggerAutoWidth();
        }

        #endregion

        #region Public properties

        public AutoWidthViewModel AutoWidthViewModel
        { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Static hook that edits one ISU by id. The bool argument says whether suppression is
        /// allowed. The result tells whether anything changed. Edit calls it with false and without
        /// a null check, so it must be assigned before an Enregistrement row is edited.
        /// </summary>
        public delegate bool EditIsuContenuDelegate(int idIsu, bool allowSuppression);
        public static EditIsuContenuDelegate EditIsuContenu;
        #endregion

        #region Private methods

        /// <summary>
        /// Asks the service for a new ISU content for this record. On any exception it shows the
        /// error dialog and adds nothing. Otherwise the id is recorded as locally added before the
        /// row is added, so deleting it later removes it on the server too. Edit then opens it
        /// immediately.
        /// </summary>
        private void AddIsu()
        {
            ElementContenuModel ecm;
            try
            {
                using (var proxy = ServiceFactory.CreateService<IEnregistrementDomainService>())
                {
                    ecm = new ElementContenuModel(proxy.Proxy.NewIsuContenu(m_ElementContenuListModel.IdEnregistrement));
                }
            }
            catch (Exception e)
            {
                ExceptionDialogViewModel.ShowDialog(e);
                return;
            }

            // Reads the id with .Value, so the returned element must carry an id.
            m_LocallyAddedIdElementContenuSet.Add(ecm.ElementContenu.IdElementContenu.Value);
            ItemViewModel ivm = new ItemViewModel(this, ecm);
            Add(ivm);
            Edit(ivm);
        }

        #endregion

        #region Base class overrides

        public override bool CanAdd
        {
            get { return true; }
        }

        /// <summary>
        /// Adds a blank FichierNumerique row with an empty description, then flags its description
        /// for focus.
        /// </summary>
        protected override void Add()
        {
            ElementContenuModel ecm = new ElementContenuModel(new ElementContenu {TypeElement = TypeElement.FichierNumerique, Description = ""});
            ItemViewModel ivm = new ItemViewModel(this, ecm);
            Add(ivm);
            ivm.IsDescriptionFocused = true;
        }

        /// <summary>
        /// Only Enregistrement rows can be edited. A null selection gives false.
        /// </summary>
        protected override bool CanEdit(ItemViewModel item)
        {
            if (item == null)
                return false;

            return item.Content.TypeElement == TypeElement.Enregistrement;
        }

        protected override void Edit(ItemViewModel item)
        {
            switch (item.Content.TypeElement)
            {
                case TypeElement.Enregistrement:
                    // The ISU is edited first and the local row is refreshed afterwards. The
                    // changed flag only controls whether "List" is raised.
                    bool changed = EditIsuContenu(item.Content.IdIsuContenu.Value, false);

                    try
                    {
                        ElementsContenus ecs;
                        using (var proxy = ServiceFactory.CreateService<IEnregistrementDomainService>())
                        {
                            // The whole element set of the record is fetched, and the edited row
                            // is matched by IdElementContenu.
                            ecs = proxy.Proxy.GetElementsContenus(m_ElementContenuListModel.IdEnregistrement);
                        }
                        ElementContenu ec = ecs.ElementList.FirstOrDefault(ecec => ecec.IdElementContenu == item.Content.ElementContenu.IdElementContenu);
                        // If the element is gone or is now flagged _OnlyIsu, the row is removed
                        // through Delete. For a locally added id, that also deletes it on the
                        // server.
                        if (ec == null || ec._OnlyIsu)
                            Delete(item);
                        else
                        {
                            item.CopyDisplayFields(ec);
                            // "List" is raised only when the editor reported a change. This
                            // re-triggers auto width and exposes the list error again.
                            if (changed)
                                OnPropertyChanged("List");
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionDialogViewModel.ShowDialog(e);
                    }
                    break;
                // Rows of these two types need no external editor, so Edit does nothing for them.
                case TypeElement.FichierNumerique:
                case TypeElement.AnalyseCritique:
                    break;
                default:
                    // Any other element type is rejected.
                    throw new NotSupportedException();
            }
        }

        protected override void Delete(ItemViewModel item)
        {
            if (item.Content.TypeElement == TypeElement.Enregistrement)
            {
                // Only Enregistrement rows carry a server-side element id that needs handling
                // here. Other types go straight to the base deletion.
                int idElementContenu = item.Content.ElementContenu.IdElementContenu.Value;
                // Remarque : si cette ISU contenu n'a pas été ajoutée localement par l'utilisateur lors de cette édition,
                // il est possible qu'elle soit utilisée par d'autres enregistrements, il faut donc effectuer un usage unique !
                if (m_LocallyAddedIdElementContenuSet.Remove(idElementContenu))
                {
                    try
                    {
                        using (var proxy = ServiceFactory.CreateService<IEnregistrementDomainService>())
                        {
                            proxy.Proxy.DeleteElementContenuTypeEnregistrement(m_ElementContenuListModel.IdEnregistrement, idElementContenu);
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionDialogViewModel.ShowDialog(e);
                        return; // Si une erreur est apparue sur le serveur, il ne faut pas faire la déconnexion côté client !
                    }
                }
            }
            base.Delete(item);
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            m_ElementContenuListModel.ElementContenuModelList.Add(item.Content);
        }

        /// <summary>
        /// Swaps two entries of the model list in place so the model order follows row moves. For
        /// example, indices 0 and 2 on [A, B, C] give [C, B, A].
        /// </summary>
        protected override void ModelSwap(int index1, int index2)
        {
            ElementContenuModel ecm = m_ElementContenuListModel.ElementContenuModelList[index1];
            m_ElementContenuListModel.ElementContenuModelList[index1] = m_ElementContenuListModel.ElementContenuModelList[index2];
            m_ElementContenuListModel.ElementContenuModelList[index2] = ecm;
        }

        protected override void ModelDelete(int index)
        {
            m_ElementContenuListModel.ElementContenuModelList.RemoveAt(index);
        }

        /// <summary>
        /// Adds a row only if no row already has the same type and description. Descriptions are
        /// compared with exact string equality, so "Note" and "note" count as different.
        /// </summary>
        internal void AddIf(TypeElement typeElement, string description)
        {
            if (List.Any(ivm => ivm.Content.TypeElement == typeElement && ivm.Content.Description == description))
                return;
            ElementContenuModel ecm = new ElementContenuModel(new ElementContenu { TypeElement = typeElement, Description = description });
            Add(new ItemViewModel(this, ecm));
        }

        #endregion

        #region Commands

        public ICommand AddIsuCommand
        { get; private set; }

        #endregion

        #region Error stuff

        /// <summary>
        /// Returns the same text as the indexer for "List": the first item error, or null.
        /// </summary>
        public string Error
        {
            get { return this["List"]; }
        }

        /// <summary>
        /// Only "List" is supported. Any other column name throws. The result is the first non-null
        /// item error in list order, or null when the list is empty or every item is valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "List")
                {
                    return List
                        .Select(ivm => new { ivm, error = ivm.Content.Error })
                        .Where(a => a.error != null)
                        .Select(a => a.error)
                        .FirstOrDefault();
                }
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}

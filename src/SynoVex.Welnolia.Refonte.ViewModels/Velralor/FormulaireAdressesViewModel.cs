/*
 * Builds the address form for an entity. When an EntiteReference is given, the constructor fetches
 * that entity's MoyenDeLiaisonData through a short-lived ISocieteService proxy and wraps the
 * data's AdressesPropres as the inherited list. It then starts an empty own-address list and an
 * empty AdresseInitialeList model. Both lists are AdresseListViewModel instances that keep their
 * checked state as a set of address ids rather than on the items, and each ItemViewModel reads and
 * writes that set through its parent. The IDataErrorInfo members report no error for any column.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
    public class FormulaireAdressesViewModel : ViewModelBase, IDataErrorInfo
    {
        //Modèle qui servira à stocker la liste des adressesPropres et heritee en vue de la sauvegarde
        public AdresseInitialeList Model { get; private set; }
        
        /// <summary>
        /// Null means the form has no inherited addresses: HaveHeritee tests this field, and the
        /// constructor then leaves AdressesHeritees null.
        /// </summary>
        private readonly EntiteReference m_EntiteReference;
        private MoyenDeLiaisonData m_MoyenDeLiaisonData;

        public AdresseListViewModel AdressesPropres { get; private set; }
        /// <summary>
        /// Stays null when the form was built without an EntiteReference, so a view should read it
        /// only when HaveHeritee is true.
        /// </summary>
        public AdresseListViewModel AdressesHeritees { get; private set; }

        /// <summary>
        /// Cette property a-t-elle des AdressesHeritees à considerer
        /// </summary>
        public bool HaveHeritee
        {
            get { return m_EntiteReference != null; }
        }

        public FormulaireAdressesViewModel(EntiteReference entiteReference)
        {
            m_EntiteReference = entiteReference;

            //D'abord les adresses heritées
            if (entiteReference != null)
            {
                // The service holder is disposed as soon as the data is fetched, so the proxy
                // lives for this one call only.
                using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
                {
                    m_MoyenDeLiaisonData = serviceHolder.Proxy.GetMoyenDeLiaisonData(m_EntiteReference);
                }

                // The fetched entity's own addresses become this form's inherited list.
                AdressesHeritees = new AdresseListViewModel(this, m_MoyenDeLiaisonData.AdressesPropres);
            }
            
            //ensuite les adresses propres
            var adressesPropres = new List<Adresse>();
            // The own list always starts empty, whatever entity was given.
            AdressesPropres = new AdresseListViewModel(this, adressesPropres);

            //En enfin construit le modèle
            Model = new AdresseInitialeList();
        }

        public void BeginEdit()
        {
        }

        public void CancelEdit()
        {
        }

        public void EndEdit()
        {
        }

        #region IDataErrorInfo

        /// <summary>
        /// Provides error information specific to the execution of the master control command.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Every column name, known or not, falls through to default and yields null, so the view
        /// never shows an error from this form.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    default:
                        return null;
                }
            }
        }

        #endregion

        /// <summary>
        /// RankedListViewModel after having overriden the selection to reference id adresse instead of equality
        /// </summary>
        public class AdresseListViewModel : RankedListViewModel<AdresseListViewModel.ItemViewModel>
        {
            /// <summary>
            /// Ids des adresses sélectionnées
            /// </summary>
            private HashSet<int> m_IdsSelected;

            private FormulaireAdressesViewModel m_FormulaireAdressesViewModel;

            /// <summary>
            /// Each address is wrapped in an ItemViewModel and added through AddToListOnly. Nothing
            /// is selected at start, because the id set is created empty. An empty list gives an
            /// empty view model; a null list throws on the foreach.
            /// </summary>
            public AdresseListViewModel(FormulaireAdressesViewModel formulaireAdressesViewModel, IList<Adresse> adresseTelecoordonneesList)
            {
                m_IdsSelected = new HashSet<int>();
                m_FormulaireAdressesViewModel = formulaireAdressesViewModel;
                foreach (var a in adresseTelecoordonneesList)
                {
                    var vm = new ItemViewModel(this, a);
                    AddToListOnly(vm);
                    
                }
            }

            /// <summary>
            /// Selection is keyed by IdAdresse, so two items holding addresses with the same id
            /// share one checked state.
            /// </summary>
            public bool IsSelected(int idAdresse)
            {
                return m_IdsSelected.Contains(idAdresse);
            }

            /// <summary>
            /// Adding an id that is already present, or removing one that is absent, changes
            /// nothing, as HashSet ignores both.
            /// </summary>
            public void SetSelect(int idAdresse, bool set)
            {
                if (set)
                {
                    m_IdsSelected.Add(idAdresse);
                }
                else
                {
                    m_IdsSelected.Remove(idAdresse);
                }
            }

            // == IEditableCollectionViewAddNewItem ==

            public override bool CanAdd { get { return true; } }

            /// <summary>
            /// Opens the AdresseEdit dialog on a new, blank Adresse wrapped in an
            /// AdresseEditViewModel, titled for adding an address or telecoordinates.
            /// </summary>
            protected override void Add()
            {
                var adresse = new Adresse();
                var formulaire = new AdresseEditViewModel(adresse);
                bool? result = EditDialogViewModel.ExecuteDialog("AdresseEdit", formulaire,
                    "Ajouter une adresse et/ou des télécoordonnées", null, null, true);
            }

            // == IEditableCollectionViewAddNewItem ==

            // == IEditableCollectionView ==
            protected override bool CanEdit(ItemViewModel item)
            {
                return true;
            }
            protected override void Edit(ItemViewModel item)
            {
            }
            /// <summary>
            /// Items in either list can be edited but never deleted.
            /// </summary>
            protected override bool CanDelete(ItemViewModel item)
            {
                return false;
            }
            // == IEditableCollectionView ==

            /// <summary>
            /// RankedListItemViewModel after having overriden the selection to reference id adresse instead of equality
            /// </summary>
            public class ItemViewModel : RankedListItemViewModel<AdresseListViewModel, Adresse>
            {
                public ItemViewModel(AdresseListViewModel parentViewModel, Adresse item)
                    :base(parentViewModel, item)
                {
                    
                }

                /// <summary>
                /// Both accessors call IdAdresse.Value, so an address whose IdAdresse is null
                /// throws InvalidOperationException as soon as the checkbox is read or written.
                /// </summary>
                public bool IsChecked
                {
                    get
                    {
                        return ParentViewModel.IsSelected(Content.IdAdresse.Value);
                    }
                    set
                    {
                        // The comparison goes through the getter, so setting the current value
                        // again neither touches the id set nor raises IsChecked.
                        if (this.IsChecked != value)
                        {
                            ParentViewModel.SetSelect(Content.IdAdresse.Value, value);
                            OnPropertyChanged("IsChecked");
                        }
                    }
                }
            }
        }


    }
}

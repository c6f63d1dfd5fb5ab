/*
 * Lets the user create an author in one of three categories (physical person, collective,
 * congress). It keeps one form sub-view-model per category and sends each request to the form of
 * the selected category. The constructor picks the starting category from the form data it is
 * given, and it builds all three forms in every case, using empty data where none was given. A
 * change of IdCategorie also raises a change of FormeViewModel, so the displayed form follows the
 * category. Validation and CreateNow go to the active form only, while edit transactions go to all
 * three forms.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Utility.ViewModels;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    [ViewModelClass(RefViewName = "NewAuteur")]
    public class NewAuteurViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Backing field for IdCategorie; the constructor writes it directly, so setting the first
        /// category raises no change notification.
        /// </summary>
        private byte m_IdCategorie;

        #region Sous-ViewModel propriétés

        public FormePersonnePhysiqueViewModel FormePersonnePhysiqueViewModel { get; private set; }
        public FormeCollectiviteViewModel FormeCollectiviteViewModel { get; private set; }
        public FormeCongresViewModel FormeCongresViewModel { get; private set; }

        /// <summary>
        /// The form matching IdCategorie, or null for any other category value; in that case Error,
        /// the indexer and CreateNow also yield null.
        /// </summary>
        public FormesListViewModel.FormeViewModel FormeViewModel
        {
            get
            {
                switch (IdCategorie)
                {
                    case Constants.Auteur.Categorie.IdPersonnePhysique:
                        return FormePersonnePhysiqueViewModel;
                    case Constants.Auteur.Categorie.IdCollectivite:
                        return FormeCollectiviteViewModel;
                    case Constants.Auteur.Categorie.IdCongres:
                        return FormeCongresViewModel;
                    default:
                        return null;
                }
            }
        }
        #endregion

        #region Accès direct via le Viewmodel vers Auteur privé

        public byte IdCategorie
        {
            get
            {
                return m_IdCategorie;
            }
            set
            {
                if (value != m_IdCategorie)
                {
                    m_IdCategorie = value;
                    OnPropertyChanged("IdCategorie");
                    // FormeViewModel is derived from IdCategorie, so its change must be raised
                    // here or bindings would keep showing the previous form.
                    OnPropertyChanged("FormeViewModel");
                }
            }
        }
        #endregion

        #region Listes

        /// <summary>
        /// Filled once in the constructor as a copy of the shared category list without the
        /// sanction category; later changes to the shared list are not reflected.
        /// </summary>
        public IList<IdLibelle<byte>> CategorieList { get; set; }
        #endregion

        #region Constructeurs

        public NewAuteurViewModel()
            : this(null, null, null)
        {
        }

        public NewAuteurViewModel(PersonneFormeData personneForme)
            : this(personneForme, null, null)
        {
        }

        public NewAuteurViewModel(CollectiviteFormeData collectiviteForme)
            : this(null, collectiviteForme, null)
        {
        }

        public NewAuteurViewModel(CongresFormeData congresForme)
            : this(null, null, congresForme)
        {
        }

        /// <summary>
        /// The three as-casts leave at most one argument non-null; data of any other type gives
        /// three nulls, which selects a physical person with empty forms.
        /// </summary>
        public NewAuteurViewModel(DataContracts.Domain.Matiere.FormeBaseData formeBase)
            : this(formeBase as PersonneFormeData, formeBase as CollectiviteFormeData, formeBase as CongresFormeData)
        {
        }

        /// <summary>
        /// Collective takes precedence over congress, and physical person is the fallback; e.g.
        /// passing both collective and congress data selects collective.
        /// </summary>
        public NewAuteurViewModel(PersonneFormeData personneForme, CollectiviteFormeData collectiviteForme, CongresFormeData congresForme)
        {
            if (collectiviteForme != null)
            {
                m_IdCategorie = Constants.Auteur.Categorie.IdCollectivite;
            }
            else
            {
                if (congresForme != null)
                {
                    m_IdCategorie = Constants.Auteur.Categorie.IdCongres;
                }
                else
                {
                    m_IdCategorie = Constants.Auteur.Categorie.IdPersonnePhysique;

                }
            }

            // Empty data objects replace nulls so all three sub-view-models exist, which lets
            // BeginEdit, CancelEdit and EndEdit call each of them without null checks.
            personneForme = personneForme ?? new PersonneFormeData();
            collectiviteForme = collectiviteForme ?? new CollectiviteFormeData();
            congresForme = congresForme ?? new CongresFormeData();

            FormePersonnePhysiqueViewModel = new FormePersonnePhysiqueViewModel(personneForme, null);
            FormeCollectiviteViewModel = new FormeCollectiviteViewModel(collectiviteForme, null);
            FormeCongresViewModel = new FormeCongresViewModel(congresForme, null);

            CategorieList = InstanceData.Instance.Auteur.CategorieList.Where(ac => ac.Id != Constants.Auteur.Categorie.IdSanction).ToList();
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// The created reference comes from the active form; an unmatched category returns null
        /// without creating anything.
        /// </summary>
        public DataContracts.Data.EntiteReference CreateNow()
        {
            switch (IdCategorie)
            {
                case Constants.Auteur.Categorie.IdPersonnePhysique:
                    return FormePersonnePhysiqueViewModel.CreateNow();
                case Constants.Auteur.Categorie.IdCollectivite:
                    return FormeCollectiviteViewModel.CreateNow();
                case Constants.Auteur.Categorie.IdCongres:
                    return FormeCongresViewModel.CreateNow();
                default:
                    return null;
            }
        }

        #endregion

        #region Gestion des erreurs
        
        public string Error
        {
            get
            {
                // The object-level error is simply the error reported for the FormeViewModel
                // column, i.e. the active form's error.
                return this[ExtractPropertyName<NewAuteurViewModel>(_ => FormeViewModel)];
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the FormeViewModel column reports anything, and only when the active form
                // implements IDataErrorInfo; every other column name gives null.
                if (columnName == ExtractPropertyName<NewAuteurViewModel>(_ => FormeViewModel))
                {
                    var vm = this.FormeViewModel as IDataErrorInfo;
                    if (vm != null)
                    {
                        return vm.Error;
                    }
                    return null;
                }
                return null;
            }
        }

        #endregion


        #region IEditableObject Members

        /// <summary>
        /// All three forms join the transaction, not only the active one, so a category switch
        /// during editing is still covered by CancelEdit and EndEdit.
        /// </summary>
        public void BeginEdit()
        {
            this.FormePersonnePhysiqueViewModel.BeginEdit();
            this.FormeCollectiviteViewModel.BeginEdit();
            this.FormeCongresViewModel.BeginEdit();
        }

        public void CancelEdit()
        {
            this.FormePersonnePhysiqueViewModel.CancelEdit();
            this.FormeCollectiviteViewModel.CancelEdit();
            this.FormeCongresViewModel.CancelEdit();
        }

        public void EndEdit()
        {
            this.FormePersonnePhysiqueViewModel.EndEdit();
            this.FormeCollectiviteViewModel.EndEdit();
            this.FormeCongresViewModel.EndEdit();
        }

        #endregion
    }
}

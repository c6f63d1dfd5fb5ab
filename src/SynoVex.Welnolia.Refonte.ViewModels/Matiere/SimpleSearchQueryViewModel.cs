/*
 * Builds the criteria panel of a simple Matiere search: a checkable category list, a checkable
 * TypeEmploi list and a genre/forme choice, all tied to the MatiereQuery handed to the base class.
 * Each constructor decides which values may be offered. The first restricts them from the caller's
 * category list and sub-geo type, the second allows exactly one category, and the third allows the
 * whole table. The user's ticks are kept in two private HashSets. FinalizeQueryBeforeSearch must
 * run before the query is sent, because it copies those ticks into the query model, or copies the
 * full allowed set when nothing is ticked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class SimpleSearchQueryViewModel : RapideQueryViewModel
    {
        #region Propriétés
        /// <summary>
        /// Category picker; the ids ticked in it are read from m_QueryIdCategorie.
        /// </summary>
        private CheckedIdCollectionViewModelByte m_IdAllowedCategorieVM;
        /// <summary>
        /// Category ids the search may use. It stays null in the unrestricted constructor, so
        /// FinalizeQueryBeforeSearch then sends only what the user ticked.
        /// </summary>
        private IList<byte> m_IdAllowedCategorie;
	
        private CheckedIdCollectionViewModelByte m_IdAllowedTypeEmploiVM;
        /// <summary>
        /// TypeEmploi ids the search may use. It is null in the one-category and unrestricted
        /// constructors, so those only send the ids the user ticked.
        /// </summary>
        private IList<byte> m_IdAllowedTypeEmploi;

        /// <summary>
        /// Contient les informations de recherche par genre
        /// </summary>
        public IList<SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<byte>> HasGenreFormeList { get; private set; }
        public CheckedIdCollectionViewModelByte m_GenreFormeList;

        /// <summary>
        /// Checkable view of HasGenreFormeList whose ticks are kept in the query's own IdGenreForme
        /// collection rather than in a private set; only the first constructor assigns it.
        /// </summary>
        public CheckedIdCollectionViewModelByte HasGFList
        {
            get { return m_GenreFormeList; }
            set
            {
                if (value != m_GenreFormeList)
                {
                    m_GenreFormeList = value;
                    OnPropertyChanged("GenreFormeList");
                }
            }
        }
        #endregion

        /// <summary>
        /// FinalizeQueryBeforeSearch reads these two sets as the user's selection, so they must be
        /// the same instances that were handed to the checked-collection view models.
        /// </summary>
        private HashSet<byte> m_QueryIdCategorie = new HashSet<byte>();
        private HashSet<byte> m_QueryIdTypeEmploi = new HashSet<byte>();

        /// <summary>
        /// Création du QueryViewModel du simple fenêtre de recherche
        /// </summary>
        /// <param name="query">Paramètres de recherche</param>
        /// <param name="currentIdCategorieList">Liste des identifiants autorisés</param>
        public SimpleSearchQueryViewModel(MatiereQuery query, IList<byte> currentIdCategorieList, byte? idTypeSubGeo)
            : base(query, false /*EditionMode*/)
        {
            MatiereTableData matiereTableData = InstanceData.Instance.Matiere;
            // Restricts categories from the caller's current list and sub-geo type. The picker
            // then shows only the table rows whose id is in this result, and id 0 is always
            // excluded.
            m_IdAllowedCategorie = matiereTableData.GetAllowedCategorieList(currentIdCategorieList, idTypeSubGeo);
            m_IdAllowedCategorieVM = new CheckedIdCollectionViewModelByte(
                    m_QueryIdCategorie,
                    matiereTableData.CategorieList.Where(x => x.Id != 0 && m_IdAllowedCategorie.Contains(x.Id)).ToList(),
                    false) { EmptyContent = "Toutes les catégories possibles" };
            // The TypeEmploi restriction depends on the current category list only, not on
            // idTypeSubGeo.
            m_IdAllowedTypeEmploi = matiereTableData.GetAllowedTypeEmploiList(currentIdCategorieList);
            m_IdAllowedTypeEmploiVM = new CheckedIdCollectionViewModelByte(
                    m_QueryIdTypeEmploi,
                    matiereTableData.TypeEmploiList.Where(x => m_IdAllowedTypeEmploi.Contains(x.Id)).ToList(),
                    false) { EmptyContent = "Tous les types d'emploi possibles" };

                // Fixed choices 0 Aucun, 1 Genre and 2 Forme, built anew for each instance.
                HasGenreFormeList = new List<SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<byte>>();
                HasGenreFormeList.Add(new DataContracts.IdLibelle<byte>(0, "Aucun"));
                HasGenreFormeList.Add(new DataContracts.IdLibelle<byte>(1, "Genre"));
                HasGenreFormeList.Add(new DataContracts.IdLibelle<byte>(2, "Forme"));
                HasGFList = new CheckedIdCollectionViewModelByte(
                        query.IdGenreForme,
                        HasGenreFormeList.ToList(),
                        false);
        }

        /// <summary>
        /// Création du QueryViewModel du simple fenêtre de recherche pour des autorités de valeurs
        /// </summary>
        /// <param name="query"></param>
        /// <param name="onlyIdCategorie"></param>
        public SimpleSearchQueryViewModel(MatiereQuery query, byte onlyIdCategorie)
            : base(query, false /*EditionMode*/)
        {
            MatiereTableData matiereTableData = InstanceData.Instance.Matiere;
            m_IdAllowedCategorie = new List<byte>(); 
            m_IdAllowedCategorie.Add(onlyIdCategorie);
            // The single allowed category is ticked in advance, so it is sent even if the user
            // never touches the picker. If the user unticks it, the else branch of
            // FinalizeQueryBeforeSearch still sends it through m_IdAllowedCategorie.
            m_QueryIdCategorie.Add(onlyIdCategorie);
            m_IdAllowedCategorieVM = new CheckedIdCollectionViewModelByte(
                    m_QueryIdCategorie,
                    matiereTableData.CategorieList.Where(x => x.Id != 0 && m_IdAllowedCategorie.Contains(x.Id)).ToList(),
                    false) { EmptyContent = "Toutes les catégories possibles"};
            // TypeEmploi is not restricted here: m_IdAllowedTypeEmploi stays null and the picker
            // lists the whole table.
            m_IdAllowedTypeEmploiVM = new CheckedIdCollectionViewModelByte(
                    m_QueryIdTypeEmploi,
                    matiereTableData.TypeEmploiList.ToList(),
                    false) { EmptyContent = "Tous les types d'emploi" };

                HasGenreFormeList = new List<SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<byte>>();
                HasGenreFormeList.Add(new DataContracts.IdLibelle<byte>(0, "Aucun"));
                HasGenreFormeList.Add(new DataContracts.IdLibelle<byte>(1, "Genre"));
                HasGenreFormeList.Add(new DataContracts.IdLibelle<byte>(2, "Forme"));
        }

        /// <summary>
        /// Création du QueryViewModel du simple fenêtre de recherche sans restriction de catégorie
        /// </summary>
        /// <param name="query"></param>
        public SimpleSearchQueryViewModel(MatiereQuery query)
            : base(query, false /*EditionMode*/)
        {
            MatiereTableData matiereTableData = InstanceData.Instance.Matiere;
            // Unrestricted: every category except id 0 and every TypeEmploi is offered, and both
            // allowed lists are left null.
            m_IdAllowedCategorieVM = new CheckedIdCollectionViewModelByte(
                    m_QueryIdCategorie,
                    matiereTableData.CategorieList.Where(x => x.Id != 0).ToList(),
                    false) { EmptyContent = "Toutes les catégories" };
            m_IdAllowedTypeEmploiVM = new CheckedIdCollectionViewModelByte(
                    m_QueryIdTypeEmploi, 
                    matiereTableData.TypeEmploiList.ToList(), 
                    false) { EmptyContent = "Tous les types d'emploi" };
        }


        #region Commandes
        /// <summary>
        /// Catégories autorisées
        /// </summary>
        public CheckedIdCollectionViewModelByte IdAllowedCategorie
        {
            get { return m_IdAllowedCategorieVM; }
            set
            {
                if (value != m_IdAllowedCategorieVM)
                {
                    m_IdAllowedCategorieVM = value;
                    OnPropertyChanged("IdAllowedCategorie");
                }
            }
        }

        /// <summary>
        /// Types d'emploi autorisés
        /// </summary>
        public CheckedIdCollectionViewModelByte IdAllowedTypeEmploi
        {
            get { return m_IdAllowedTypeEmploiVM; }
            set
            {
                if (value != m_IdAllowedTypeEmploiVM)
                {
                    m_IdAllowedTypeEmploiVM = value;
                    OnPropertyChanged("IdAllowedTypeEmploiVM");
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the query's category and TypeEmploi lists from the pickers. When an allowed
        /// list exists and nothing is ticked, the whole allowed list is sent, so an empty selection
        /// means any allowed value rather than any value. Example: with allowed categories {3, 5}
        /// and nothing ticked, IdCategorie becomes {3, 5}; ticking 5 gives {5}. With a null allowed
        /// list and nothing ticked, the list stays empty.
        /// </summary>
        public void FinalizeQueryBeforeSearch()
        {
            // Clearing first stops ids from an earlier search from piling up.
            Model.IdCategorie.Clear();
            if (m_IdAllowedCategorie == null || m_QueryIdCategorie.Count > 0)
            {
                foreach (byte idCategorie in m_QueryIdCategorie)
                {
                    Model.IdCategorie.Add(idCategorie);
                }
            }
            else
            {
                foreach (byte idCategorie in m_IdAllowedCategorie)
                {
                    Model.IdCategorie.Add(idCategorie);
                }
            }

            Model.IdTypeEmploi.Clear();
            if (m_IdAllowedTypeEmploi == null || m_QueryIdTypeEmploi.Count > 0)
            {
                foreach (byte idTypeEmploi in m_QueryIdTypeEmploi)
                {
                    Model.IdTypeEmploi.Add(idTypeEmploi);
                }
            }
            else
            {
                foreach (byte idTypeEmploi in m_IdAllowedTypeEmploi)
                {
                    Model.IdTypeEmploi.Add(idTypeEmploi);
                }
            }
            // Adds Statut.Saisie to the Gestion status collection on every call.
            Model.Gestion.StatutCollection.Add(SynoVex.Welnolia.Refonte.Constants.Global.Statut.Saisie);
        }
    }
}

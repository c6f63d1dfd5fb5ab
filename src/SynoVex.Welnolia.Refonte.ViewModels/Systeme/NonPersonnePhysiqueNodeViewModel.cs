/*
 * Tree node for one user type that lists, from a list filtered by the caller, only the users whose
 * type id matches its own. Its children are built lazily on first expansion and sorted by Libelle,
 * then Code. GetIds adds the matching user ids to the caller's collection without needing the
 * children to be built.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Tree;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class NonPersonnePhysiqueNodeViewModel : BaseViewModel
    {
        /// <summary>
        /// Held by reference as given; the node filters it by type id each time it is used.
        /// </summary>
        private readonly IList<UtilisateurData> m_FilteredUtilisateurDataList;

        public NonPersonnePhysiqueNodeViewModel(byte idTypeUtilisateur, object content, IList<UtilisateurData> filteredUtilisateurDataList)
            : base(content)
        {
            IdTypeUtilisateur = idTypeUtilisateur;
            m_FilteredUtilisateurDataList = filteredUtilisateurDataList;
        }

        public byte IdTypeUtilisateur { get; private set; }

        public override bool GetIds(ICollection<int> checkedIdList)
        {
            checkedIdList.AddValues(from utilisateurData in m_FilteredUtilisateurDataList where utilisateurData.IdTypeUtilisateur == IdTypeUtilisateur select utilisateurData.Id);
            // Always returns false after adding the matching ids.
            return false;
        }

        protected override void OnFirstExpansion()
        {
            // Children are rebuilt only while the placeholder is the sole child, so a repeat call
            // adds no duplicates. Example: users (B,1), (A,2), (A,1) produce children in the order
            // (A,1), (A,2), (B,1).
            if (Children.Count == 1 && Children[0] == TreeViewItemViewModel.Dummy)
            {
                Children.Clear();
                foreach (var utilisateurData in (from utilisateurData in m_FilteredUtilisateurDataList
                                                 where utilisateurData.IdTypeUtilisateur == IdTypeUtilisateur
                                                 orderby utilisateurData.Libelle, utilisateurData.Code
                                                 select utilisateurData))
                {
                    Children.Add(new UtilisateurNodeViewModel(utilisateurData));
                }
                base.OnFirstExpansion();
            }
        }
    }
}

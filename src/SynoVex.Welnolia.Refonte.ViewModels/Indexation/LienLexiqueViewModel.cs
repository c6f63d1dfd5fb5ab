/*
 * Wraps one integer lexique id that sits in a list shared with the parent LiensLexiqueViewModel,
 * so changing Id rewrites that list slot in place. Libelle is looked up again from the global
 * indexation data on each read, and column sizing is taken from the parent.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.Indexation
{
    public class LienLexiqueViewModel : RankedListItemViewModel<LiensLexiqueViewModel>
    {
        private int m_Id;
        private IList<int> m_Model;

        public LienLexiqueViewModel(LiensLexiqueViewModel parentViewModel, IList<int> model, int id)
            :
            base(parentViewModel)
        {
            this.m_Id = id;
            this.m_Model = model;
        }

        public int Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                if (this.m_Id != value)
                {
                    // The old id is located before it is overwritten. Add and Edit in the parent
                    // keep ids unique, so this finds the item's own slot.
                    int index = this.m_Model.IndexOf(this.m_Id);
                    this.m_Model[index] = this.m_Id = value;
                    OnPropertyChanged("Id");
                    OnPropertyChanged("Libelle");
                }
            }
        }

        public string Libelle
        {
            get
            {
                return InstanceData.Instance.Indexation.GetLexiqueMotCleLibelle(this.Id);
            }
        }

        public AutoWidthViewModel AutoWidthViewModel
        {
            get
            {
                return base.ParentViewModel.AutoWidthViewModel;
            }
        }
    }
}

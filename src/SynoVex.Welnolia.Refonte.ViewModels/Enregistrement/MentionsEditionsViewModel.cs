/*
 * Manages the ranked list of one record's edition statements, holding at most two, and adds or
 * edits them through a modal edit dialog. Reload replaces the whole list from strings, and the
 * fiche dialogue model is built once for the record id.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class MentionsEditionsViewModel : RankedListViewModel<MentionEditionViewModel>
    {
        private readonly int m_IdEnregistrement;
        public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }

        public MentionsEditionsViewModel(int idEnregistrement)
        {
            m_IdEnregistrement = idEnregistrement;
            // The fiche dialogue is tied to this record and to the edition-statement control.
            OpenFichesDialogue = new OpenFichesDialogueViewModel(m_IdEnregistrement, Constants.Systeme.TypeControleAction.FdCMentionEdition);
        }

        public void Reload(IEnumerable<string> model)
        {
            // The list is cleared first, so a null model leaves it empty.
            List.Clear();
            if (model != null)
            {
                foreach (string mention in model)
                {
                    List.Add(new MentionEditionViewModel(this, mention));
                }
            }
        }

        public override bool CanAdd
        {
            // Adding is disabled once two mentions exist.
            get { return List.Count < 2; }
        }

        protected override void Add()
        {
            var mev = new MentionEditionViewModel(this, null);
            // The new mention starts with null text and is added only when the dialog returns
            // true; a false or null result discards it.
            if (EditDialogViewModel.ExecuteDialog("MentionEdition", mev, "Ajout d'une mention d'édition").GetValueOrDefault())
            {
                Add(mev);
            }
        }

        protected override bool CanEdit(MentionEditionViewModel item)
        {
            return true;
        }

        protected override void Edit(MentionEditionViewModel item)
        {
            if (EditDialogViewModel.ExecuteDialog("MentionEdition", item, "Edition d'une mention d'édition").GetValueOrDefault())
            {
                // Only a confirmed edit signals a change to the list.
                SignalChanged();
            }
        }
    }
}

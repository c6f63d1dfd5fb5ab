/*
 * Holds one edition statement text in a ranked list and supports edit transactions: BeginEdit
 * saves the text, CancelEdit restores it through the setter so listeners are notified, and EndEdit
 * keeps the current text.
 */
using System.ComponentModel;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class MentionEditionViewModel : RankedListItemViewModel<MentionsEditionsViewModel>, IEditableObject
    {
        private string m_Text;

        public MentionEditionViewModel(MentionsEditionsViewModel parentViewModel, string text)
            : base(parentViewModel)
        {
            m_Text = text;
        }

        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                if (value != m_Text)
                {
                    m_Text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// Snapshot taken by BeginEdit; CancelEdit restores whatever was last saved, which is null
        /// if BeginEdit never ran.
        /// </summary>
        private string m_BackupText;

        public void BeginEdit()
        {
            m_BackupText = Text;
        }

        public void CancelEdit()
        {
            Text = m_BackupText;
        }

        public void EndEdit()
        { }
    }
}

/*
 * Keeps an XmlDocument only as its OuterXml text for display. Because only the string is stored,
 * edits to DocumentText raise change notification but never reach the document that was passed in.
 */
using System.Xml;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class ListISBNViewModel : ViewModelBase
    {
        public ListISBNViewModel(XmlDocument document)
        {
            m_DocumentText = document.OuterXml;
        }

        private string m_DocumentText;

        public string DocumentText
        {
            get
            {
                return m_DocumentText;
            }
            set
            {
                if (value != m_DocumentText)
                {
                    m_DocumentText = value;
                    OnPropertyChanged("DocumentText");
                }
            }
        }
    }
}

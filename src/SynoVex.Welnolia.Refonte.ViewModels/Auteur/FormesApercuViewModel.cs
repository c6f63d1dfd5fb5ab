/*
 * Keeps a summary of a FormesViewModel: the normalized form of its first authority form, plus its
 * rejected and parallel form lists. The constructor subscribes to FicheChanged and calls the
 * handler once, so the summary is filled before any event fires. Each FicheChanged re-reads all
 * three values.
 */
using System;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class FormesApercuViewModel : ViewModelBase
    {
        private string m_FormeAutorite;
        private FormesListViewModel m_FormesRejetees;
        private FormesListViewModel m_FormesParalleles;

        public FormesApercuViewModel(FormesViewModel formes)
        {
            formes.FicheChanged += Formes_FicheChanged;
            // The handler reads only the sender, so passing null event arguments here is fine.
            Formes_FicheChanged(formes, null);
        }

        private void Formes_FicheChanged(Object sender, EventArgs args)
        {
            var formes = (FormesViewModel)sender;
            // List[0] is read only after the count check, and an empty list gives an empty string.
            FormeAutorite = formes.FormesAutorites.List.Count == 0 ? string.Empty : formes.FormesAutorites.List[0].FormeNormee;
            FormesRejetees = formes.FormesRejetees;
            FormesParalleles = formes.FormesParalleles;
        }

        public string FormeAutorite
        {
            get { return m_FormeAutorite; }
            set
            {
                if (value != m_FormeAutorite)
                {
                    m_FormeAutorite = value;
                    OnPropertyChanged("FormeAutorite");
                }
            }
        }

        public FormesListViewModel FormesRejetees
        {
            get { return m_FormesRejetees; }
            private set
            {
                m_FormesRejetees = value;
                OnPropertyChanged("FormesRejetees");
            }
        }

        public FormesListViewModel FormesParalleles
        {
            get { return m_FormesParalleles; }
            private set
            {
                m_FormesParalleles = value;
                OnPropertyChanged("FormesParalleles");
            }
        }
    }
}

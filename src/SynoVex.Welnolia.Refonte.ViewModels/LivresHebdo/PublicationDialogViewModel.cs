/*
 * Wraps a list of issues for a publication choice dialog. Each issue becomes an IssueViewModel
 * exposing the release date, the LH number and a week number computed from the release date. The
 * dialog keeps the selected position as an index.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.Dates;

using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class PublicationDialogViewModel : ViewModelBase
    {
        public class IssueViewModel : ViewModelBase
        {
            public readonly Issue Model;

            public IssueViewModel(Issue issue)
            {
                Model = issue;
            }

            public DateTime Sortie
            {
                get
                {
                    return Model.Sortie;
                }
            }

            /// <summary>
            /// Computed on each read from Sortie by IsoWeek.GetWeekNumber.
            /// </summary>
            public int Semaine
            {
                get
                {
                    return IsoWeek.GetWeekNumber(Model.Sortie);
                }
            }

            public int NumeroLH
            {
                get
                {
                    return Model.NumeroLH;
                }
            }
        }

        private readonly IList<IssueViewModel> m_Lines;

        public PublicationDialogViewModel(IList<Issue> lines)
        {
            // The list is built once. Later changes to the input list do not show here.
            m_Lines = new List<IssueViewModel>();

            foreach (Issue issue in lines)
            {
                m_Lines.Add(new IssueViewModel(issue));
            }
        }

        /// <summary>
        /// Starts at 0, the first line. The setter does not check the value against Lines.
        /// </summary>
        private int m_SelectedIndex;
        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                if (value != m_SelectedIndex)
                {
                    m_SelectedIndex = value;
                    OnPropertyChanged("SelectedIndex");
                }
            }
        }

        public IList<IssueViewModel> Lines
        {
            get
            {
                return m_Lines;
            }
        }
    }
}

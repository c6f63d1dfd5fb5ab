/*
 * Wraps LDM planning lines for a publication choice dialog, the base used for LDM deletion. Each
 * line becomes a LineLDMViewModel exposing the LH numbers of its LDS, the release date of its
 * issue and its overall date range. The list is copied once at construction, and the selection is
 * kept as an index that starts at 0.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class PublicationLDMDialogViewModel : ViewModelBase
    {
        public class LineLDMViewModel : ViewModelBase
        {
            public readonly LineLDM LineLDM;

            public LineLDMViewModel(LineLDM issue)
            {
                LineLDM = issue;
            }

            /// <summary>
            /// Same joining as the LDM line view model: the LH number of each LDS issue, separated
            /// by ", ".
            /// </summary>
            public string LDSNumbers
            {
                get
                {
                    return StringUtils.IdsToString(LineLDM.LDS, lds => lds.Issue.NumeroLH.ToString(), ", ");
                }
            }

            public System.DateTime Sortie
            {
                get
                {
                    return LineLDM.Issue.Sortie;
                }
            }

            /// <summary>
            /// Du and Au are the model's MinDu and MaxAu, the earliest start and latest end across
            /// its LDS.
            /// </summary>
            public System.DateTime Du
            {
                get
                {
                    return LineLDM.MinDu;
                }
            }

            public System.DateTime Au
            {
                get
                {
                    return LineLDM.MaxAu;
                }
            }
        }

        private readonly IList<LineLDMViewModel> m_Lines;

        public PublicationLDMDialogViewModel(IList<LineLDM> lines)
        {
            // The List constructor runs the Select at once, so the wrappers are created here.
            // Later changes to the input list do not show here.
            m_Lines = new List<LineLDMViewModel>(lines.Select(line => new LineLDMViewModel(line)));
        }

        /// <summary>
        /// Starts at 0. The setter does not check the value against Lines.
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

        public IList<LineLDMViewModel> Lines
        {
            get
            {
                return m_Lines;
            }
        }
    }
}

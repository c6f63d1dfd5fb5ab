/*
 * A dialog view model that loads ISBN segment proposals from IMarqueDomainService for the chosen
 * IdNationalite and Nombre, wraps each one in a nested SegmentISBNPropositionViewModel row, and
 * lets the user pick a row and, where needed, type the rest of the wanted segment. Rows keep a
 * reference to the parent and read its Nombre and UIdSelected, so the selection lives only in the
 * parent and each row derives IsChecked from it. Validation flows upward: each row checks its
 * typed segment, and the parent's Error first requires a matching selection and then joins the row
 * messages. The close command is enabled only while that text is empty, and GetPropositionData
 * hands the chosen model, with SegmentVoulu filled in, back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class AttributionSegmentISBNViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        #region members

        private int m_IdNationalite;
        private int m_Nombre;
        // données temporaires
        private SegmentsISBNPropositionData m_PropositionsData;
        private ObservableCollection<SegmentISBNPropositionViewModel> m_PropositionsList;
        private bool m_ForVelralor;
        /// <summary>
        /// The single source of the selection: each row computes IsChecked by comparing its UId
        /// with this value.
        /// </summary>
        private string m_UIdSelected;
        private bool m_IsProposition;

        #endregion

        #region constructor

        public AttributionSegmentISBNViewModel(bool forVelralor)
        {
            m_ForVelralor = forVelralor;
            // Starting empty makes Error report a missing selection, which keeps
            // CloseDialogCommand disabled until a load selects a row.
            m_UIdSelected = string.Empty;
            m_PropositionsList = new ObservableCollection<SegmentISBNPropositionViewModel>();
            // ToList gives the dialog its own list instance rather than the shared global one.
            NationaliteList = ClientLayer.InstanceData.Instance.Global.NationaliteList.ToList();
            // Segment sizes offered: powers of ten, as the remaining count of a segment is.
            NombreList = new[] { 10, 100, 1000, 10000, 100000 }.Select(n => IdLibelle.New(n, n.ToString())).ToList();
            // Proposer can run only while CanProposer holds, that is, for the IdFrance or
            // IdBelgique values of IdNationalite.
            ProposerCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(Proposer, CanProposer);
            AjouterCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(Ajouter);
            // EndDialog is called with true, and only while IsValid holds, so the dialog cannot
            // close with a missing selection or a bad typed segment.
            CloseDialogCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(() => this.EndDialog(true), IsValid);
        }

        #endregion

        #region Commands

        public ICommand CloseDialogCommand { get; private set; }

        #endregion

        public List<IdLibelle<int>> NationaliteList { get; private set; }
        public IList<IdLibelle<int>> NombreList { get; private set; }

        public ICommand ProposerCommand { get; private set; }
        public ICommand AjouterCommand { get; private set; }

        public string UIdSelected
        {
            get
            {
                return m_UIdSelected;
            }
            set
            {
                // No change notification is raised for this property itself. Instead each row is
                // told to refresh, so the view re-evaluates its SegmentRight validation, which
                // depends on whether that row is the selected one.
                m_UIdSelected = value;
                foreach (SegmentISBNPropositionViewModel propositionVm in m_PropositionsList)
                {
                    propositionVm.RefreshingState();
                }
            }
        }
        public int IdNationalite
        {
            get { return m_IdNationalite; }
            set
            {
                if (value != m_IdNationalite)
                {
                    m_IdNationalite = value;
                    OnPropertyChanged("IdNationalite");
                }
            }
        }

        public int Nombre
        {
            get { return m_Nombre; }
            set
            {
                if (value != m_Nombre)
                {
                    m_Nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        public bool IsProposition
        {
            get { return m_IsProposition; }
            set
            {
                if (value != m_IsProposition)
                {
                    m_IsProposition = value;
                    OnPropertyChanged("IsProposition");
                }
            }
        }

        /// <summary>
        /// Loads the proposals with the service flag set to false, rebuilds the rows, selects the
        /// first row and sets IsProposition to false. Nombre must be set before the call, because
        /// each row's constructor reads the parent's Nombre to split its segment.
        /// </summary>
        private void Ajouter()
        {
            // récupération des propositions
            using (var svc = ServiceFactory.CreateService<IMarqueDomainService>())
            {
                m_PropositionsData = svc.Proxy.GetPropositionSegment(IdNationalite, Nombre, false);
            }
            //create new viewmodel
            m_PropositionsList.Clear();
            // The rows are created before UIdSelected is set, so the refresh in its setter reaches
            // every new row.
            foreach (SegmentISBNPropositionData segmentISBNPropositionData in m_PropositionsData.Segment)
            {
                m_PropositionsList.Add(new SegmentISBNPropositionViewModel(segmentISBNPropositionData, this));
            }
            // Set du premier seg. à la sélection
            if (m_PropositionsList.Count > 0)
            {
                UIdSelected = m_PropositionsList[0].UId;
            }   
            IsProposition = false;

            OnPropertyChanged("PropositionsList");
        }
        private bool CanProposer()
        {
            return IdNationalite == Constants.Global.Localite.IdFrance || IdNationalite == Constants.Global.Localite.IdBelgique;
        }

        /// <summary>
        /// Read by the view to show the Proposer action only to clients in the "Velralor.Ecriture"
        /// role; CanProposer separately limits when it can run.
        /// </summary>
        public bool VisibilityProposer
        {
            get
            {
                return CustomPrincipal.ClientIsInRole("Velralor.Ecriture");
            }
        }

        /// <summary>
        /// Follows the same steps as Ajouter, but with the service flag set to true and
        /// IsProposition set to true afterwards.
        /// </summary>
        private void Proposer()
        {
            // récupération des propositions
            using (var svc = ServiceFactory.CreateService<IMarqueDomainService>())
            {
                m_PropositionsData = svc.Proxy.GetPropositionSegment(IdNationalite, Nombre, true);
            }
            //create new viewmodel
            m_PropositionsList.Clear();
            foreach (SegmentISBNPropositionData segmentISBNPropositionData in m_PropositionsData.Segment)
            {
                m_PropositionsList.Add(new SegmentISBNPropositionViewModel(segmentISBNPropositionData, this));
            }
            // Set du premier seg. à la sélection
            if (m_PropositionsList.Count > 0)
            {
                UIdSelected = m_PropositionsList[0].UId;
            }
            IsProposition = true;

            OnPropertyChanged("PropositionsList");
        }

        public ObservableCollection<SegmentISBNPropositionViewModel> PropositionsList
        {
            get { return m_PropositionsList; }
        }

        public SegmentISBNPropositionData GetPropositionData()
        {
            // Returns null when UIdSelected is null, empty or matches no row; throws if several
            // rows share the same UId.
            if (string.IsNullOrEmpty(UIdSelected))
            {
                return null;
            }
            SegmentISBNPropositionViewModel selected = m_PropositionsList.SingleOrDefault(s => s.UId == UIdSelected);
            return selected == null ? null : selected.Model;
        }


        public void BeginEdit()
        {
        }

        public void CancelEdit()
        {
        }

        public void EndEdit()
        {
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get
            {
                // A selection that matches no current row counts as missing, for example after a
                // reload that returned no segments.
                if (string.IsNullOrEmpty(UIdSelected) || !m_PropositionsList.Any(p => p.UId == UIdSelected))
                {
                    return "Sélection d'un segment obligatoire";
                }

                // Each row's errors go on their own line. With no errors the result is an empty
                // string, which IsValid treats as valid.
                StringBuilder result = new StringBuilder();
                foreach (SegmentISBNPropositionViewModel propositionWrapper in m_PropositionsList)
                {
                    string error = propositionWrapper.Error;
                    if (!string.IsNullOrEmpty(error))
                    {
                        result.AppendLine(error);
                    }
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Column-level checks are done in the rows; the parent reports nothing per column.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return (null);
            }
        }

        #endregion

        #region Validation (exécuté par la vue)
        private bool IsValid() { return string.IsNullOrEmpty(Error); }

        #endregion

        #region View-specific SegmentISBNPropositionViewModel
        /// <summary>
        /// SegmentISBNPropositionViewModel ou view-specific SegmentISBNPropositionViewModel
        /// </summary>
        public class SegmentISBNPropositionViewModel : ViewModelBase, IDataErrorInfo
        {
            /// <summary>
            /// The proposal data. The SegmentRight setter writes SegmentVoulu into it, so the
            /// instance returned by GetPropositionData carries the user's value.
            /// </summary>
            private SegmentISBNPropositionData m_Model;
            /// <summary>
            /// Used for the shared selection through UIdSelected, and in the constructor for the
            /// parent's Nombre.
            /// </summary>
            private AttributionSegmentISBNViewModel m_ParentViewModel;

            public string UId
            {
                // The selection key, made by concatenating IdSequence with SegmentAttribue.
                get { return (m_Model.IdSequence + m_Model.SegmentAttribue); }
            }

            public SegmentISBNPropositionData Model
            {
                get { return m_Model; }
            }

            public bool AncienVelralor
            {
                get { return m_Model.AncienVelralor; }
            }

            public FontStyle SegmentFontStyle
            {
                // Rows flagged AncienVelralor are shown in italics.
                get { return m_Model.AncienVelralor ? FontStyles.Italic : FontStyles.Normal; }
            }

      /// <summary>
      /// Constructor
      /// </summary>
            public SegmentISBNPropositionViewModel(SegmentISBNPropositionData model, AttributionSegmentISBNViewModel parentViewModel)
            {
                m_Model = model;
                m_ParentViewModel = parentViewModel;

                // Only rows with no SegmentAttribue need a typed segment, so only they get a fixed
                // left part. For the other rows SegmentLeft stays empty, and RefreshingState does
                // nothing for them.
                if (m_Model.SegmentAttribue == string.Empty)
                {
                    // The parent's Nombre is read only once, here, so changing it later does not
                    // recompute SegmentLeft for existing rows. With Nombre 1 the whole
                    // SegmentDebut becomes the fixed left part.
                    if (parentViewModel.Nombre == 1)
                    {
                        m_SegmentLeft = m_Model.SegmentDebut;
                    }
                    else
                    {
                        // Finds the longest common prefix of SegmentDebut and SegmentFin, which
                        // becomes the fixed left part. Example: "12300" and "12399" match at
                        // positions 0 to 2, so min ends at 2 and SegmentLeft is "123". min stays
                        // -1 when the first characters differ, which gives an empty prefix.
                        // SegmentFin is indexed at the same positions, so it must be at least as
                        // long as SegmentDebut.
                        int min = -1;
                        for (int intSegment = 0; intSegment < m_Model.SegmentDebut.Length; intSegment++)
                        {
                            if (m_Model.SegmentDebut[intSegment] != m_Model.SegmentFin[intSegment])
                            {
                                break;
                            }
                            min = intSegment;
                        }
                        m_SegmentLeft = m_Model.SegmentDebut.Substring(0, min + 1);
                        // gestion du cas segments identiques
                        if (m_SegmentLeft.Length == m_Model.SegmentDebut.Length)
                        {
                            m_SegmentRightVisible = false;
                            m_Model.SegmentVoulu = m_Model.SegmentDebut;
                        }
                    }
                }
            }


            #region properties

            public string SegmentAttribue
            {
                get
                {
                    return m_Model.SegmentAttribue;
                }
            }

            public string SegmentDebut
            {
                get
                {
                    return m_Model.SegmentDebut;
                }
            }

            public string SegmentFin
            {
                get
                {
                    return m_Model.SegmentFin;
                }
            }

            public string DernierAttribue
            {
                get
                {
                    return m_Model.DernierAttribue;
                }
            }

            public string Commentaire
            {
                get
                {
                    return m_Model.Commentaire;
                }
            }

            public int Nombre
            {
                get
                {
                    return m_Model.Nombre;
                }
            }

            #region seg uses

            private string m_SegmentLeft = string.Empty;
            private string m_SegmentRight = string.Empty;
            private bool m_SegmentRightVisible = true;

            public string SegmentLeft
            {
                get
                {
                    return m_SegmentLeft;
                }
            }

            public string SegmentRight
            {
                get
                {
                    return m_SegmentRight;
                }
                set
                {
                    if (value != m_SegmentRight)
                    {
                        m_SegmentRight = value;
                        // SegmentVoulu is updated on every change, so the model always holds the
                        // left part plus the typed part.
                        m_Model.SegmentVoulu = SegmentLeft + m_SegmentRight;
                        OnPropertyChanged("SegmentRight");
                    }
                }
            }

            public bool SegmentRightVisible
            {
                get
                {
                    return m_SegmentRightVisible;
                }
            }

            #endregion


            public bool IsChecked
            {
                get
                {
                    return (UId == m_ParentViewModel.UIdSelected);
                }
                set
                {
                    // Setting false is ignored, so a row is unchecked only by checking another
                    // one, as with radio buttons.
                    if (value && (UId != m_ParentViewModel.UIdSelected))
                    {
                        m_ParentViewModel.UIdSelected = UId;
                        OnPropertyChanged("IsChecked");
                    }
                }
            }

            /// <summary>
            /// Raises a SegmentRight change so the view re-runs that validation after the selection
            /// moves; rows with no left part are skipped.
            /// </summary>
            public void RefreshingState() { if (SegmentLeft.Length != 0) { OnPropertyChanged("SegmentRight"); } }

            #endregion

            #region IDataErrorInfo Members

            public string Error
            {
                // Row errors come only from the SegmentRight column passed to the extension.
                get { return IDataErrorInfoExtensions.ConcatenatedColumnErrors(this, "SegmentRight"); }
            }

            public string this[string columnName]
            {
                get
                {
                    // Validation (exécuté par la vue)
                    if (columnName == "SegmentRight")
                    {
                        // Si on a sélectionné un segment, on ne vérifie pas le segment droit
                        if (SegmentAttribue.Length != 0)
                        {
                            return null;
                        }
                        // Si le seg. prop. n'est pas sélectionné, on ne vérifie pas le segment droit
                        if (!IsChecked)
                        {
                            return null;
                        }
                        // Si au moins un seg. prop. est sélectionné
                        string segmentVoulu = SegmentLeft + SegmentRight;
                        // The row's own Nombre is used here, not the parent's Nombre that the
                        // constructor read. With Nombre 1 the typed code must be 12 characters
                        // long and must not sort above DernierAttribue.
                        if (Nombre == 1)
                        {
                            if (segmentVoulu.Length != 12)
                            {
                                return "Le code n'a pas la bonne longueur";
                            }
                            else if (segmentVoulu.CompareTo(DernierAttribue) > 0)
                            {
                                return "Le code n'est pas dans les bornes";
                            }
                        }
                        // s'il y a plus d'un seg. prev.
                        else
                        {
                            // The length check comes first, so the bound checks compare strings of
                            // equal length. Example: with bounds "12300" and "12399", typing "45"
                            // gives "12345", which lies within the bounds, but it is rejected when
                            // DernierAttribue is "12340".
                            if (segmentVoulu.Length != SegmentDebut.Length)
                            {
                                return "Le code n'a pas la bonne longueur";
                            }
                            else if (segmentVoulu.CompareTo(SegmentDebut) < 0 || segmentVoulu.CompareTo(SegmentFin) > 0 || (DernierAttribue.Length != 0 && segmentVoulu.CompareTo(DernierAttribue) > 0))
                            {
                                return "Le code n'est pas dans les bornes";
                            }
                        }
                    }

                    return null;
                }
            }

            #endregion
        }
        #endregion
    }
}

/*
 * Lets the user compare the current matière with a second one they pick, then either move
 * enregistrements between the two or merge one completely into the other. The constructor wraps
 * the given matière as ThisSynthese and calls MyReload. MyReload reads m_OtherIdMatiere: when it
 * is null, the merge state is emptied; otherwise it loads the other matière and fetches a
 * MatiereMerge from the domain service. That MatiereMerge sets Ready, CanMerge and the error and
 * warning lists. Each move or merge command asks for confirmation, sets flags on that MatiereMerge
 * and calls MySave. MySave sends it to the service and raises FicheChanged with the kind of
 * change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Configuration;
using System.Reflection;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;

using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Matiere;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Models;

using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;

using WelnoliaUtility;

using SynoVex.Welnolia.Refonte.Constants.Matiere;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class MatiereCompareMergeViewModel : ViewModelBase, IDataErrorInfo, INotifyFicheChanged
    {
        private bool m_MergeCompletelySet;
        private bool m_MergeCompletelyToThisSet;
        private bool m_MergeCompletelyToOtherSet;
        private bool m_Ready;
        private bool m_CanMerge;
        private bool m_CannotMerge;
        private MatiereSyntheseViewModel m_ThisSynthese;
        private MatiereSyntheseViewModel m_OtherSynthese;
        private IList<string> m_MergeWarningList;
        private IList<string> m_MergeErrorList;

        /// <summary>
        /// Merge description returned by the domain service for the pair of matières. It is
        /// assigned only by MyReload when an other matière is chosen, and MySave writes the chosen
        /// flags back into it, so it must be loaded before any move or merge runs.
        /// </summary>
        private MatiereMerge m_MatiereMerge;

        /// <summary>
        /// Id of the matière compared with this one; null means none is chosen. PickOtherMatiere
        /// sets it, and MySave clears it after a complete merge.
        /// </summary>
        private int? m_OtherIdMatiere;

        public bool Ready
        {
            get
            {
                return m_Ready;
            }
            set
            {
                if (value != m_Ready)
                {
                    m_Ready = value;
                    OnPropertyChanged("Ready");
                }
            }
        }
        
        public bool CanMerge
        {
            get
            {
                return m_CanMerge;
            }
            set
            {
                if (value != m_CanMerge)
                {
                    m_CanMerge = value;
                    OnPropertyChanged("CanMerge");
                }
            }
        }

        public bool CannotMerge
        {
            get
            {
                return m_CannotMerge;
            }
            set
            {
                if (value != m_CannotMerge)
                {
                    m_CannotMerge = value;
                    OnPropertyChanged("CannotMerge");
                }
            }
        }

        public MatiereSyntheseViewModel ThisSynthese
        {
            get
            {
                return m_ThisSynthese;
            }
            private set
            {
                m_ThisSynthese = value;
                OnPropertyChanged("ThisSynthese");
            }
        }

        public ObservableCollection<Enregistrement.EnregistrementLineViewModel> ThisEnregistrementList { get; private set; }
        public ObservableCollection<Oeuvre.OeuvreLineViewModel> ThisOeuvreList { get; private set; }

        public MatiereSyntheseViewModel OtherSynthese
        {
            get
            {
                return m_OtherSynthese;
            }
            private set
            {
                m_OtherSynthese = value;
                OnPropertyChanged("OtherSynthese");
            }
        }

        public ObservableCollection<Enregistrement.EnregistrementLineViewModel> OtherEnregistrementList { get; private set; }
        public ObservableCollection<Oeuvre.OeuvreLineViewModel> OtherOeuvreList { get; private set; }

        public ICommand PickOtherMatiereCommand { get; private set; }
        public ICommand EditOtherMatiereCommand { get; private set; }

        public ICommand MoveEnregistrementToOtherCommand { get; private set; }
        public ICommand MoveEnregistrementToThisCommand { get; private set; }

        public ICommand MergeCompletelyToThisCommand { get; private set; }
        public ICommand MergeCompletelyToOtherCommand { get; private set; }

        public bool MergeCompletelySet
        {
            get
            {
                return m_MergeCompletelySet;
            }
            private set
            {
                if (value != m_MergeCompletelySet)
                {
                    m_MergeCompletelySet = value;
                    OnPropertyChanged("MergeCompletelySet");
                }
            }
        }

        public bool MergeCompletelyToThisSet
        {
            get
            {
                return m_MergeCompletelyToThisSet;
            }
            private set
            {
                if (value != m_MergeCompletelyToThisSet)
                {
                    m_MergeCompletelyToThisSet = value;
                    OnPropertyChanged("MergeCompletelyToThisSet");
                }
            }
        }

        public bool MergeCompletelyToOtherSet
        {
            get
            {
                return m_MergeCompletelyToOtherSet;
            }
            private set
            {
                if (value != m_MergeCompletelyToOtherSet)
                {
                    m_MergeCompletelyToOtherSet = value;
                    OnPropertyChanged("MergeCompletelyToOtherSet");
                }
            }
        }

        public IList<string> MergeErrorList
        {
            get
            {
                return m_MergeErrorList;
            }
            set
            {
                if (value != m_MergeErrorList)
                {
                    m_MergeErrorList = value;
                    OnPropertyChanged("MergeErrorList");
                }
            }
        }

        /// <summary>
        /// The setter compares references, so assigning any new list (even an equal one) raises
        /// both MergeWarningList and HasMergeWarnings notifications.
        /// </summary>
        public IList<string> MergeWarningList
        {
            get
            {
                return m_MergeWarningList;
            }
            set
            {
                if (value != m_MergeWarningList)
                {
                    m_MergeWarningList = value;
                    OnPropertyChanged("MergeWarningList");
                    OnPropertyChanged("HasMergeWarnings");
                }
            }
        }

        /// <summary>
        /// Reads Count directly, so it needs MergeWarningList to be non-null; the constructor's
        /// MyReload call always assigns a list, empty when no other matière is chosen.
        /// </summary>
        public bool HasMergeWarnings
        {
            get
            {
                return MergeWarningList.Count != 0;
            }
        }

        /// <summary>
        /// Starts with an empty handler, so SignalFicheChanged can raise the event without a null
        /// check even when nobody subscribed.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (_, __) => { };

        /// <summary>
        /// The other side stays empty here: m_OtherIdMatiere is still null, so the closing MyReload
        /// takes its empty branch, leaving Ready, CanMerge and CannotMerge false and both message
        /// lists empty.
        /// </summary>
        public MatiereCompareMergeViewModel(MatiereViewModel matiereViewModel)
        {
            this.ThisSynthese = new MatiereSyntheseViewModel()
            {
                Content = matiereViewModel
            };

            PickOtherMatiereCommand = new DelegateCommand(PickOtherMatiere);
            EditOtherMatiereCommand = new DelegateCommand(EditOtherMatiere);

            ThisEnregistrementList = new ObservableCollection<Enregistrement.EnregistrementLineViewModel>();
            ThisOeuvreList = new ObservableCollection<Oeuvre.OeuvreLineViewModel>();

            OtherEnregistrementList = new ObservableCollection<Enregistrement.EnregistrementLineViewModel>();
            OtherOeuvreList = new ObservableCollection<Oeuvre.OeuvreLineViewModel>();

            // The can-execute predicates read Ready and the loaded merge, so moving is offered
            // only after an other matière has been loaded and only in a direction where
            // enregistrements exist.
            MoveEnregistrementToOtherCommand = new DelegateCommand(MoveEnregistrementToOther, CanMoveEnregistrementToOther);
            MoveEnregistrementToThisCommand = new DelegateCommand(MoveEnregistrementToThis, CanMoveEnregistrementToThis);

            MergeCompletelyToThisCommand = new DelegateCommand(MergeCompletelyToThis, CanMergeCompletely);
            MergeCompletelyToOtherCommand = new DelegateCommand(MergeCompletelyToOther, CanMergeCompletely);

            this.Ready = false;

            MyReload();
        }

        protected void SignalFicheChanged(EventArgs eventArgs)
        {
            this.FicheChanged(this, eventArgs);
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// No validation is reported: both IDataErrorInfo members return null for every property.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        #endregion IDataErrorInfo Members

        /// <summary>
        /// Pushes the merge choices to the service, then tells listeners what kind of change
        /// happened. Precondition: m_MatiereMerge is loaded, which holds only after MyReload ran
        /// with a non-null m_OtherIdMatiere. The service holder is disposed by the using block once
        /// the update returns.
        /// </summary>
        public void MySave()
        {
            m_MatiereMerge.MergeCompletelyToThis = m_MergeCompletelyToThisSet;
            m_MatiereMerge.MergeCompletelyToOther = m_MergeCompletelyToOtherSet;

            m_MatiereMerge.PrepareForUpdate();

            using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                matiereService.Proxy.UpdateMatiereMerge(m_MatiereMerge);
            }

            // A complete merge into this matière leaves no other matière to compare with, so the
            // id is cleared before notifying.
            if (m_MergeCompletelyToThisSet)
            {
                m_OtherIdMatiere = null;

                this.SignalFicheChanged(new MatiereChangedExtraInfo()
                {
                    Change = MatiereChangedExtraInfo.ChangeType.CompareMergedFully
                });
            }
            else
                if (m_MergeCompletelyToOtherSet)
                {
                    // The extra info captures the other id before it is cleared, so listeners
                    // learn which matière now holds the merged data.
                    MatiereChangedExtraInfo extraInfo = new MatiereChangedExtraInfo()
                    {
                        Change = MatiereChangedExtraInfo.ChangeType.CompareMergedFullyToOther,
                        IdMatiere = m_OtherIdMatiere
                    };

                    m_OtherIdMatiere = null;

                    this.SignalFicheChanged(extraInfo);
                }
                else
                {
                    // Neither complete merge flag is set, so this was an enregistrement move and
                    // the comparison stays on the same pair.
                    this.SignalFicheChanged(new MatiereChangedExtraInfo()
                    {
                        Change = MatiereChangedExtraInfo.ChangeType.CompareMerge
                    });
                }

        }

        /// <summary>
        /// Rebuilds the whole comparison state from m_OtherIdMatiere. It is called on construction
        /// and after each pick of an other matière.
        /// </summary>
        public void MyReload()
        {
            ThisSynthese.Reload();

            OnPropertyChanged("ThisSynthese");

            if (m_OtherIdMatiere == null)
            {
                this.MergeErrorList = CollectionUtils.EmptyReadOnlyList<string>();
                this.MergeWarningList = CollectionUtils.EmptyReadOnlyList<string>();
                CanMerge = false;
                CannotMerge = false;
                Ready = false;
            }
            else
            {
                // The other matière is looked up as an authority matière by its id; FindOrCreate
                // is called with false, the same flag the summary view model passes.
                this.OtherSynthese = new MatiereSyntheseViewModel()
                {
                    Content = MatiereViewModel.FindOrCreate(new Welnolia.Refonte.DataContracts.Data.EntiteReference(Constants.Global.TypeEntite.IdMatiereAutorite, (int)m_OtherIdMatiere), false)
                };

                using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                {
                    // Fetches the merge for the pair (this id, other id); the result decides
                    // CanMerge and lists the conflicts.
                    m_MatiereMerge = matiereService.Proxy.GetMatiereMerge(this.ThisSynthese.Content.Data.EntiteReferenceLibelle.EntiteReference.Id, (int)m_OtherIdMatiere);
                }
                CanMerge = m_MatiereMerge._CanMerge;
                // CannotMerge is the negation only when an other matière is loaded; with none
                // chosen both flags are false, so the view can show neither state.
                CannotMerge = !CanMerge;

                this.MergeErrorList = TranslateMergeConflicts(m_MatiereMerge._MergeErrors);
                this.MergeWarningList = TranslateMergeConflicts(m_MatiereMerge._MergeWarnings);
                Ready = true;
            }

            OnPropertyChanged("CanMoveEnregistrementToThis");
            OnPropertyChanged("CanMoveEnregistrementToOther");
        }

        /// <summary>
        /// Turns each conflict byte code into its label through MergeConflict.GetLibelle, keeping
        /// the order; an empty code list gives an empty label list.
        /// </summary>
        private List<string> TranslateMergeConflicts(IList<byte> mergeConflicts)
        {
            return mergeConflicts.Select((id) => MergeConflict.GetLibelle(id)).ToList<string>();
        }

        /// <summary>
        /// Empties the other side and every merge flag. m_OtherIdMatiere and m_MatiereMerge keep
        /// their values, so a later MyReload reloads the same other matière.
        /// </summary>
        public void Clear()
        {
            this.OtherSynthese = null;
            
            this.ThisEnregistrementList.Clear();
            this.ThisOeuvreList.Clear();
            
            this.OtherEnregistrementList.Clear();
            this.OtherOeuvreList.Clear();

            CanMerge = false;
            CannotMerge = false;
            MergeCompletelySet = false;
            MergeCompletelyToThisSet = false;
            MergeCompletelyToOtherSet = false;

            Ready = false;
        }

        private void PickOtherMatiere()
        {
            MatiereQuery query = new MatiereQuery();
            // First throws when FormesAutorites is empty, so the current matière needs at least
            // one authority form for picking to work.
            query.Forme = this.ThisSynthese.Content.Data.FormesAutorites.First<string>(); //la premiere
            // Parentheses become spaces before the search, so for example "Paris (France)" is
            // searched as "Paris  France ".
            query.Forme = query.Forme.Replace('(', ' ').Replace(')', ' ');

            MatierePickerViewModel otherMatierePicker = new MatierePickerViewModel(null, new RapideQueryViewModel(query, false), true);
            otherMatierePicker.List.OpenLink += OpenLinkCommand.PopupSynthese;
            // A null dialog result is treated like a cancel, and then the current selection and
            // state stay as they were.
            if (otherMatierePicker.ExecuteDialog("MatierePicker", "DialogWindow", "Rechercher une matière").GetValueOrDefault())
            {
                MatiereListData selectedMatiere = otherMatierePicker.List.CheckedListData;

                // Choosing the current matière itself, or confirming with nothing checked, clears
                // the other id instead of comparing a matière with itself.
                if (selectedMatiere != null && selectedMatiere.EntiteReference.Id != this.m_ThisSynthese.Content.Data.EntiteReferenceLibelle.EntiteReference.Id)
                
                    m_OtherIdMatiere = selectedMatiere.EntiteReference.Id;

                else
                
                    m_OtherIdMatiere = null;

                // ne deviendra reellement deux matieres a fusionner que lorsqu'on aura sauvegardee.
                // si on ne sauve pas, les choses ne changeront pas.
                MyReload();
            }
        }

        private void EditOtherMatiere()
        {
            // Nothing to open until an other matière has been picked.
            if (m_OtherIdMatiere == null)
            {
                return;
            }

            GlobalCommands.CreateEntityFicheCommand.Execute(OtherSynthese.Content.Data.EntiteReferenceLibelle.EntiteReference);
        }

        /// <summary>
        /// Asks for confirmation, then sets exactly one direction flag so the service moves
        /// enregistrements from this matière to the other, and saves right away.
        /// </summary>
        private void MoveEnregistrementToOther()
        {
            string message = "Vous allez transférer les enregistrements sur la fiche de droite.";
            MessageBoxReply reponse = UIVisualizerService.ShowQuestion(MessageBoxReply.Yes | MessageBoxReply.No, message, "Transfert");
            if (reponse != MessageBoxReply.Yes)
            {
                return;
            }

            m_MatiereMerge.MoveEnregistrementToOther = true;
            m_MatiereMerge.MoveEnregistrementToThis = false;
            MySave();

        }

        private bool CanMoveEnregistrementToOther()
        {
            // Ready is checked first; it is true only after a merge was loaded, so the
            // short-circuit keeps m_MatiereMerge from being read while it is still null.
            return Ready && m_MatiereMerge.ThisHasEnregistrement;
        }

        /// <summary>
        /// Mirror of MoveEnregistrementToOther: the direction flags are swapped so the
        /// enregistrements move from the other matière to this one.
        /// </summary>
        private void MoveEnregistrementToThis()
        {
            string message = "Vous allez transférer les enregistrements sur la fiche de gauche.";
            MessageBoxReply reponse = UIVisualizerService.ShowQuestion(MessageBoxReply.Yes | MessageBoxReply.No, message, "Transfert");
            if (reponse != MessageBoxReply.Yes)
            {
                return;
            }

            m_MatiereMerge.MoveEnregistrementToOther = false;
            m_MatiereMerge.MoveEnregistrementToThis = true;
            MySave();
        }

        private bool CanMoveEnregistrementToThis()
        {
            return Ready && m_MatiereMerge.OtherHasEnregistrement;
        }

        /// <summary>
        /// After confirmation, records a trace around the save. The trace settings fall back to
        /// empty strings when they are missing from the configuration. MergeCompletelySet becomes
        /// true, which makes CanMergeCompletely false and disables both merge commands.
        /// </summary>
        private void MergeCompletelyToThis()
        {
            string message = "Vous allez fusionner la fiche de droite vers celle de gauche.";
            MessageBoxReply reponse = UIVisualizerService.ShowQuestion(MessageBoxReply.Yes | MessageBoxReply.No, message, "Fusion");
            if (reponse != MessageBoxReply.Yes)
            {
                return;
            }


            String lMethodName = "Matiere/Comparer-Fusionner/Fusionner(To This)";
            TraceIt oTracelog = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? String.Empty, this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? String.Empty, lMethodName);
            oTracelog.BeginTrace();

            this.MergeCompletelyToThisSet = true;
            this.MergeCompletelySet = true;
            MySave();
            oTracelog.EndTrace();
        }

        /// <summary>
        /// Same flow as MergeCompletelyToThis, except that the other matière's fiche is opened
        /// before saving, because that matière is the one that remains.
        /// </summary>
        private void MergeCompletelyToOther()
        {
            string message = "Vous allez fusionné la fiche de gauche vers celle de droite.";
            MessageBoxReply reponse = UIVisualizerService.ShowQuestion(MessageBoxReply.Yes | MessageBoxReply.No, message, "Fusion");
            if (reponse != MessageBoxReply.Yes)
            {
                return;
            }


            String lMethodName = "Matiere/Comparer-Fusionner/Fusionner(To Other)";

            TraceIt oTracelog = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? String.Empty, this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? String.Empty, lMethodName);
            oTracelog.BeginTrace();

            GlobalCommands.CreateEntityFicheCommand.Execute(OtherSynthese.Content.Data.EntiteReferenceLibelle.EntiteReference);

            this.MergeCompletelyToOtherSet = true;
            this.MergeCompletelySet = true;
            MySave();
            oTracelog.EndTrace();
        }

        /// <summary>
        /// A complete merge is allowed once, and only when the service said the pair can merge.
        /// </summary>
        private bool CanMergeCompletely()
        {
            return CanMerge && !MergeCompletelySet;
        }
    
    }
}

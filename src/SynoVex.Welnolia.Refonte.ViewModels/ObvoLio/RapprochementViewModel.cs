/*
 * Drives the matching screen for one auteur or matière autorité. Reload fetches candidate matches
 * through IObvoLioService on a background process, fills CandidatsList and checks its first row.
 * RapprocherCommand is enabled while any row is checked; it takes the checked candidate, asks the
 * matching domain service for a merge preview, and publishes its verdict with error and warning
 * labels. When the merge is allowed, it sends the merge back and raises RapprochementDone. The
 * entity reference and the loaded data are kept in fields shared by the load and the merge, and
 * the editing and validation interfaces do nothing.
 */
using System;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.Linq;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
    public class RapprochementViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        private EntiteReference m_EntiteReference;
        private RapprochementData m_RapprochementData;

        /// <summary>
        /// One candidate row: its check state, its data, and a command that opens the synthesis of
        /// the candidate's auteur or autorité.
        /// </summary>
        public class CandidatItem
        {
            public CandidatItem(RapprochementData.CandidatData data)
            {
                // Rows start unchecked; the Reload callback checks the first one.
                Checker = new Checker(false);                
                ViewSyntheseCommand = new DelegateCommand(ViewSynthese, CanViewSynthese);

                Data = data;
            }
            public Checker Checker { get; set; }
            public ICommand ViewSyntheseCommand { get; set; }
            public RapprochementData.CandidatData Data { get; set; }

            void ViewSynthese()
            {
                // An auteur id is used when both ids are set; with neither, the command does
                // nothing.
                if (Data.IdAuteur.HasValue)
                    OpenLinkCommand.PopupSynthese(new EntiteReferenceLibelle(Constants.Global.TypeEntite.IdAuteur, Data.IdAuteur.Value, ""));
                else if (Data.IdAutorite.HasValue)
                    OpenLinkCommand.PopupSynthese(new EntiteReferenceLibelle(Constants.Global.TypeEntite.IdMatiereAutorite, Data.IdAutorite.Value, ""));
            }

            /// <summary>
            /// Always true, so the command stays enabled even for a row with no id.
            /// </summary>
            bool CanViewSynthese()
            {
                return true;
            }

            /// <summary>
            /// The labels are looked up from the row's type ids on every read.
            /// </summary>
            public String TypeRapprochement { get { return Constants.ObvoLio.TypeRapprochement.GetLibelle(Data.IdTypeRapprochement); } }
            public String TypeEquivalence { get { return Constants.ObvoLio.TypeEquivalence.GetLibelle(Data.IdTypeEquivalence);} }
            public String TypeRejet { get { return Constants.ObvoLio.TypeRejet.GetLibelle(Data.IdTypeRejet); } }
        }
        public ObservableCollection<CandidatItem> CandidatsList { get; private set; }

        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        /// <summary>
        /// Starting with an empty handler lets the class raise the event without a null check, even
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler RapprochementDone = (a,b) => {};

        public RapprochementViewModel(EntiteReference entiteReference)
        {
            // The background process must exist before Reload, which runs the load through it.
            m_BackgroundProcess = new BackgroundProcessViewModel();
            CandidatsList = new ObservableCollection<CandidatItem>();
            Reload(entiteReference);
            RapprocherCommand = new DelegateCommand(Rapprocher, CanRapprocher);
        }

        /// <summary>
        /// Sets the entity at once, but the candidates come in the background callback. The list is
        /// cleared before rows are added, so calling Reload twice keeps only the new rows.
        /// </summary>
        public void Reload(EntiteReference entiteReference)
        {
            m_EntiteReference = entiteReference;
            Waiting = true;
            m_BackgroundProcess.Run(
                () =>
                {
                    using (var service = ServiceFactory.CreateService<IObvoLioService>())
                    {
                        return service.Proxy.GetRapprochementData(entiteReference);
                    }
                },
                (RapprochementData data) =>
                {
                    Waiting = false;
                    m_RapprochementData = data;

                    // The list is cleared here, not before Run, so the old rows stay visible until
                    // the new data arrives.
                    CandidatsList.Clear();
                    foreach (var candidat in data.CandidatsList)
                    {
                        CandidatsList.Add(new CandidatItem(candidat));
                    }
                    // FirstOrDefault gives null on an empty result, so no row is checked then.
                    var selected = CandidatsList.FirstOrDefault();
                    if (selected != null)
                    {
                        selected.Checker.IsChecked = true;
                    }
                }
                );
        }

        public ICommand RapprocherCommand { get; set; }

        private void Rapprocher()
        {
            // SingleOrDefault returns null when no row is checked and throws if more than one is.
            // Before the first load completes the list is empty, so this returns early and
            // m_RapprochementData is not read while unset.
            var checkedOne = CandidatsList.SingleOrDefault(c => c.Checker.IsChecked);
            if (checkedOne == null)
                return;

            // For an auteur, the preview takes the entity first and the candidate's auteur second;
            // IdAuteur.Value throws if the candidate has no auteur id.
            if (m_EntiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdAuteur)
            {
                AuteurMerge mergeAuteur;
                using (var service = ServiceFactory.CreateService<IAuteurDomainService>())
                {
                    mergeAuteur = service.Proxy.GetAuteurMerge(m_EntiteReference.Id, checkedOne.Data.IdAuteur.Value);
                }
                // The verdict and both lists are published whether or not the merge goes ahead, so
                // a refused merge still shows its reasons.
                CanMerge = mergeAuteur._CanMerge;
                CannotMerge = !CanMerge;

                MergeErrorList = TranslateMergeConflicts(mergeAuteur._MergeErrors);
                MergeWarningList = TranslateMergeConflicts(mergeAuteur._MergeWarnings);

                if (CanMerge)
                {
                    // The fetched preview object is reused for the update after setting
                    // MergeCompletelyToThis and then calling PrepareForUpdate.
                    mergeAuteur.MergeCompletelyToThis = true;
                    mergeAuteur.PrepareForUpdate();

                    using (var service = ServiceFactory.CreateService<IAuteurDomainService>())
                    {
                        // TraceLog and TraceLogPath fall back to empty strings when absent; in
                        // this branch the trace wraps only the update call.
                        var trace = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", "Auteur/OBVOLIO/Rapprocher");
                        trace.BeginTrace();
                        service.Proxy.UpdateAuteurMerge(mergeAuteur);
                        trace.EndTrace();
                    }
                    // Raised only after the update is sent; a refused merge does not raise the
                    // event.
                    RapprochementDone(this, null);
                }
            }

            if (m_EntiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdMatiereAutorite)
            {
                int id1 = m_EntiteReference.Id;
                int id2 = checkedOne.Data.IdAutorite.Value;

                // The side with more records goes first, and a tie also puts the candidate first.
                // Example: an entity with 3 records and a candidate with 5 give
                // GetMatiereMerge(candidate, entity); with 5 and 3 the order stays
                // GetMatiereMerge(entity, candidate).
                if (checkedOne.Data.NbEnregistrementSurAutorite >= m_RapprochementData.NbEnregistrementSurAutorite)
                {
                    id1 = checkedOne.Data.IdAutorite.Value;
                    id2 = m_EntiteReference.Id;
                }

                MatiereMerge mergeMatiere;
                using (var service = ServiceFactory.CreateService<IMatiereDomainService>())
                {
                    // Here the trace wraps the preview fetch, not the update.
                    var trace = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", "Matiere/OBVOLIO/Rapprocher");
                    trace.BeginTrace();
                    mergeMatiere = service.Proxy.GetMatiereMerge(id1, id2);
                    trace.EndTrace();
                }
                
                CanMerge = mergeMatiere._CanMerge;
                CannotMerge = !CanMerge;

                MergeErrorList = TranslateMergeConflicts(mergeMatiere._MergeErrors);
                MergeWarningList = TranslateMergeConflicts(mergeMatiere._MergeWarnings);

                if (CanMerge)
                {
                    mergeMatiere.MergeCompletelyToThis = true;
                    mergeMatiere.PrepareForUpdate();

                    using (var service = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        service.Proxy.UpdateMatiereMerge(mergeMatiere);
                    }
                    RapprochementDone(this, null);
                }
            }
        }

        /// <summary>
        /// Maps each conflict code to its label in the same order; a null list makes Select throw.
        /// </summary>
        private List<string> TranslateMergeConflicts(IList<byte> mergeConflicts)
        {
            return mergeConflicts.Select(id => MergeConflict.GetLibelle(id)).ToList();
        }

        bool CanRapprocher()
        {
            return CandidatsList.Any(c => c.Checker.IsChecked);
        }

        private bool m_CanMerge;
        /// <summary>
        /// Rapprocher sets CanMerge and CannotMerge together as opposites, so a binding can use
        /// either sense.
        /// </summary>
        public bool CanMerge
        {
            get { return m_CanMerge; }
            set
            {
                if (value != m_CanMerge)
                {
                    m_CanMerge = value;
                    OnPropertyChanged("CanMerge");
                }
            }
        }

        private bool m_CannotMerge;
        public bool CannotMerge
        {
            get { return m_CannotMerge; }
            set
            {
                if (value != m_CannotMerge)
                {
                    m_CannotMerge = value;
                    OnPropertyChanged("CannotMerge");
                }
            }
        }

        private bool m_Waiting;
        public bool Waiting
        {
            get { return m_Waiting; }
            set
            {
                if (value != m_Waiting)
                {
                    m_Waiting = value;
                    OnPropertyChanged("Waiting");
                }
            }
        }

        private IList<string> m_MergeWarningList;

        private IList<string> m_MergeErrorList;
        /// <summary>
        /// Compared by reference, so a new list from Rapprocher raises the notification even when
        /// its labels match the old ones.
        /// </summary>
        public IList<string> MergeErrorList
        {
            get { return m_MergeErrorList; }
            set
            {
                if (value != m_MergeErrorList)
                {
                    m_MergeErrorList = value;
                    OnPropertyChanged("MergeErrorList");
                }
            }
        }

        public IList<string> MergeWarningList
        {
            get { return m_MergeWarningList; }
            set
            {
                if (value != m_MergeWarningList)
                {
                    m_MergeWarningList = value;
                    OnPropertyChanged("MergeWarningList");
                    // HasMergeWarnings has no setter, so its change is announced here whenever the
                    // warning list is replaced.
                    OnPropertyChanged("HasMergeWarnings");
                }
            }
        }

        /// <summary>
        /// False while the list is null, which is its state before the first Rapprocher call.
        /// </summary>
        public bool HasMergeWarnings { get { return MergeWarningList != null && MergeWarningList.Count > 0; } }

        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }

        /// <summary>
        /// These IEditableObject members do nothing, so edits are neither buffered nor rolled back.
        /// </summary>
        public void BeginEdit()
        {
        }

        public void CancelEdit()
        {
        }

        public void EndEdit()
        {
        }

        /// <summary>
        /// Returning null here and from the indexer means the object and every column report no
        /// validation error.
        /// </summary>
        public string Error { get { return null; } }

        public string this[string columnName] { get { return null; } }
    }
}

/*
 * Lets the user compare the work shown by ThisSynthese with a second work chosen through a picker,
 * move recordings between the two, or mark one to absorb the other completely, then sends the
 * result to the domain service. The constructor wires the commands and calls Reload.
 * ReloadImplementation fetches an OeuvreMerge for the pair only when m_OtherIdOeuvre is set, fills
 * the four recording lists from its id sets and turns its conflict codes into messages. The move
 * and full-merge commands change only the local lists and flags. SaveImplementation copies them
 * back into that same OeuvreMerge, so a reload with a chosen work must come first. m_OtherIdOeuvre
 * is shared state: the picker sets it, ReloadImplementation reads it and SaveImplementation clears
 * it after a full merge.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
	public class OeuvreCompareMergeViewModel : FichePartEditViewModelBase
	{
		#region ctor
		public OeuvreCompareMergeViewModel(OeuvreSyntheseViewModel thisSyntheseViewModel)
		{
			ThisSynthese = thisSyntheseViewModel;

			// Picking is disabled while IsChanged is true, so the lists are not refilled for a new
			// pair on top of moves that have not been saved.
			PickOtherOeuvreCommand = new DelegateCommand(PickOtherOeuvre, () => !IsChanged);
			EditOtherOeuvreCommand = new DelegateCommand(EditOtherOeuvre);

			ThisEnregistrementList = new System.Collections.ObjectModel.ObservableCollection<Enregistrement.EnregistrementLineViewModel>();
			ThisEnregistrementOctList = new System.Collections.ObjectModel.ObservableCollection<Enregistrement.EnregistrementLineViewModel>();
			OtherEnregistrementList = new System.Collections.ObjectModel.ObservableCollection<Enregistrement.EnregistrementLineViewModel>();
			OtherEnregistrementOctList = new System.Collections.ObjectModel.ObservableCollection<Enregistrement.EnregistrementLineViewModel>();

			MoveToOtherCommand = new DelegateCommand(MoveToOther, CanMoveToOther);
			MoveToThisCommand = new DelegateCommand(MoveToThis, CanMoveToThis);

			MergeCompletelyToThisCommand = new DelegateCommand(MergeCompletelyToThis, CanMergeCompletely);
			MergeCompletelyToOtherCommand = new DelegateCommand(MergeCompletelyToOther, CanMergeCompletely);

			// m_OtherIdOeuvre is still null here, so ReloadImplementation takes its empty branch
			// and Ready stays false until a work is picked.
			Ready = false;
			Reload();
		}


		#endregion


		#region Bindings

		private bool m_MergeCompletelySet;
		private bool m_MergeCompletelyToThisSet;
		private bool m_MergeCompletelyToOtherSet;
		private bool m_Ready;
		private bool m_CanMerge;
		private bool m_CannotMerge;
		private OeuvreSyntheseViewModel m_ThisSynthese;
		private OeuvreSyntheseViewModel m_OtherSynthese;
		private IList<string> m_MergeWarningList;
		private IList<string> m_MergeErrorList;
		private OeuvreMerge m_OeuvreMerge;
		private int? m_OtherIdOeuvre; // used to transport the value from SaveImplementation() to the caller

		public bool Ready
		{
			get { return m_Ready; }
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

		/// <summary>
		/// CannotMerge is not simply the inverse of CanMerge. Both are false when no other work is
		/// loaded, so the view can tell "nothing to compare" apart from "merge refused by the
		/// server".
		/// </summary>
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

		public OeuvreSyntheseViewModel ThisSynthese
		{
			get { return m_ThisSynthese; }
			private set
			{
				m_ThisSynthese = value;
				OnPropertyChanged("ThisSynthese");
			}
		}
		public System.Collections.ObjectModel.ObservableCollection<EnregistrementLineViewModel> ThisEnregistrementList { get; private set; }
		public System.Collections.ObjectModel.ObservableCollection<EnregistrementLineViewModel> ThisEnregistrementOctList { get; private set; }

		public OeuvreSyntheseViewModel OtherSynthese
		{
			get { return m_OtherSynthese; }
			private set
			{
				m_OtherSynthese = value;
				OnPropertyChanged("OtherSynthese");
			}
		}
		public System.Collections.ObjectModel.ObservableCollection<EnregistrementLineViewModel> OtherEnregistrementList { get; private set; }
		public System.Collections.ObjectModel.ObservableCollection<EnregistrementLineViewModel> OtherEnregistrementOctList { get; private set; }

		public System.Windows.Input.ICommand PickOtherOeuvreCommand { get; private set; }
		public System.Windows.Input.ICommand EditOtherOeuvreCommand { get; private set; }

		public System.Windows.Input.ICommand MoveToOtherCommand { get; private set; }
		public System.Windows.Input.ICommand MoveToThisCommand { get; private set; }

		public System.Windows.Input.ICommand MergeCompletelyToThisCommand { get; private set; }
		public System.Windows.Input.ICommand MergeCompletelyToOtherCommand { get; private set; }

		/// <summary>
		/// This is set once either full-merge command succeeds. It disables the move commands and
		/// both full-merge commands, so only one full merge can be requested before a clear.
		/// </summary>
		public bool MergeCompletelySet
		{
			get { return m_MergeCompletelySet; }
			private set
			{
				if (value != m_MergeCompletelySet)
				{
					m_MergeCompletelySet = value;
					OnPropertyChanged("MergeCompletelySet");
				}
			}
		}

		/// <summary>
		/// SaveImplementation copies this flag and the next one into the MergeCompletelyToThis and
		/// MergeCompletelyToOther fields of OeuvreMerge.
		/// </summary>
		public bool MergeCompletelyToThisSet
		{
			get { return m_MergeCompletelyToThisSet; }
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
			get { return m_MergeCompletelyToOtherSet; }
			private set
			{
				if (value != m_MergeCompletelyToOtherSet)
				{
					m_MergeCompletelyToOtherSet = value;
					OnPropertyChanged("MergeCompletelyToOtherSet");
				}
			}
		}

		/// <summary>
		/// The comparison is by reference, not by content. Each list from TranslateMergeConflicts
		/// is newly built, so assigning it raises the notification even when the messages are the
		/// same.
		/// </summary>
		public IList<string> MergeErrorList
		{
			get { return m_MergeErrorList; }
			set
			{
				if (!ReferenceEquals(value, m_MergeErrorList))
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
				if (!ReferenceEquals(value, m_MergeWarningList))
				{
					m_MergeWarningList = value;
					OnPropertyChanged("MergeWarningList");
					// HasMergeWarnings is derived from this list, so its notification is raised
					// together with the list's.
					OnPropertyChanged("HasMergeWarnings");
				}
			}
		}

		public bool HasMergeWarnings
		{
			// This needs MergeWarningList to be non-null. ReloadImplementation sets it in both
			// branches, to an empty list when no other work is loaded.
			get { return MergeWarningList.Count != 0; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// There is no field-level validation here; merge conflicts are reported through
		/// MergeErrorList and CanMerge instead.
		/// </summary>
		public override string Error
		{
			get { return null; }
		}

		public override string this[string columnName]
		{
			get { return null; }
		}

		/// <summary>
		/// Only the two main recording lists are written back; the Oct lists are not copied, and a
		/// full merge is sent as the two direction flags. m_OeuvreMerge must come from an earlier
		/// reload with a chosen work.
		/// </summary>
		protected override EventArgs SaveImplementation()
		{
			// Each displayed line is turned back into its recording id and the sequence is handed
			// to m_OeuvreMerge through AssignTo, so the server receives the distribution as it
			// stands after any moves.
			ThisEnregistrementList.Select(elvm => elvm.Content.EntiteReference.Id).AssignTo(m_OeuvreMerge.ThisIdsEnregistrement);
			OtherEnregistrementList.Select(elvm => elvm.Content.EntiteReference.Id).AssignTo(m_OeuvreMerge.OtherIdsEnregistrement);
			m_OeuvreMerge.MergeCompletelyToThis = m_MergeCompletelyToThisSet;
			m_OeuvreMerge.MergeCompletelyToOther = m_MergeCompletelyToOtherSet;
			m_OeuvreMerge.PrepareForUpdate();
			using (var WCFService = ServiceFactory.CreateService<IOeuvreDomainService>())
			{

				string TraceMethod = "Oeuvre/Comparer-Fusionner/Enregistrer";
				// A missing TraceLog or TraceLogPath setting is passed to TraceIt as an empty
				// string rather than null.
				TraceIt t = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", TraceMethod);

				// If UpdateOeuvreMerge throws, EndTrace is not reached and the exception leaves
				// this method before any result is built.
				t.BeginTrace(); WCFService.Proxy.UpdateOeuvreMerge(m_OeuvreMerge); t.EndTrace();
			}

			// The returned info tells the caller which kind of merge was saved. A merge into the
			// other work also carries that work's id, after which m_OtherIdOeuvre is cleared.
			if (m_MergeCompletelyToThisSet)
			{
				m_OtherIdOeuvre = null; // user intended to delete, so no notification of merge.
				return new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.CompareMergedFully };
			}
			else if (m_MergeCompletelyToOtherSet)
			{
				var extra = new FicheChangedExtraInfo();
				extra.Change = FicheChangedExtraInfo.ChangeType.CompareMergedFullyToOther;
				extra.IdOeuvre = m_OtherIdOeuvre;
				m_OtherIdOeuvre = null;
				return extra;
			}
			else
				return new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.CompareMerge };
		}

		/// <summary>
		/// This work is refreshed in both branches. Everything else is rebuilt from a single
		/// GetOeuvreMerge call for the pair, and the method returns true in both branches.
		/// </summary>
		protected override bool ReloadImplementation()
		{
			ThisSynthese.Reload();
			// The notification is raised explicitly because ThisSynthese keeps the same instance,
			// so its setter never runs here.
			OnPropertyChanged("ThisSynthese");
			if (m_OtherIdOeuvre != null)
			{
				OtherSynthese = OeuvreSyntheseViewModel.FindOrCreate(new EntiteReference(Constants.Global.TypeEntite.IdOeuvre, m_OtherIdOeuvre.Value));
				using (var service = ServiceFactory.CreateService<IOeuvreDomainService>())
				{
					m_OeuvreMerge = service.Proxy.GetOeuvreMerge(ThisSynthese.Data.IdOeuvre, m_OtherIdOeuvre.Value);
				}

				// Each list is refilled from the server's id set. The lines are looked up through
				// _EnregistrementListDataDict, so m_OeuvreMerge must be assigned before these
				// calls.
				FillEnregistrementsList(ThisEnregistrementList, m_OeuvreMerge.ThisIdsEnregistrement);
				FillEnregistrementsList(ThisEnregistrementOctList, m_OeuvreMerge.ThisIdsEnregistrementOct);
				FillEnregistrementsList(OtherEnregistrementList, m_OeuvreMerge.OtherIdsEnregistrement);
				FillEnregistrementsList(OtherEnregistrementOctList, m_OeuvreMerge.OtherIdsEnregistrementOct);

				CanMerge = m_OeuvreMerge._CanMerge;
				CannotMerge = !CanMerge;

				MergeErrorList = TranslateMergeConflicts(m_OeuvreMerge._MergeErrors);
				MergeWarningList = TranslateMergeConflicts(m_OeuvreMerge._MergeWarnings);
				Ready = true;
			}
			else
			{
				// When no other work is chosen, the four recording lists keep what they held; only
				// the messages and flags are reset.
				MergeErrorList = CollectionUtils.EmptyReadOnlyList<string>();
				MergeWarningList = CollectionUtils.EmptyReadOnlyList<string>();
				CanMerge = false;
				CannotMerge = false;
				Ready = false;
			}

			return true;
		}

		/// <summary>
		/// One line is built per id from _EnregistrementListDataDict, sorted by Titre with the
		/// recording id as tie-break, and given Index values 0, 1, 2 and so on in that order. For
		/// example, ids {7, 3} with titles "B" and "A" give recording 3 Index 0 and recording 7
		/// Index 1.
		/// </summary>
		private void FillEnregistrementsList(IList<EnregistrementLineViewModel> dst, ICollection<int> ids)
		{
			var byTitre = from id in ids
						  select new EnregistrementLineViewModel(-1, null, m_OeuvreMerge._EnregistrementListDataDict[id]) into elvm
						  orderby elvm.Content.Titre, elvm.Content.EntiteReference.Id
						  select elvm;
			// The query is lazy, so the dictionary lookups run in the loop below, after dst has
			// been cleared. A failing lookup leaves dst partly filled.
			dst.Clear();
			int index = 0;
			foreach (var elvm in byTitre)
			{
				elvm.Index = index++;
				dst.Add(elvm);
			}
		}

		/// <summary>
		/// Produces one message per conflict code, in input order and including duplicates. A code
		/// without a case falls back to its enum name via ToString.
		/// </summary>
		private List<string> TranslateMergeConflicts(IList<MergeConflict> mergeConflicts)
		{
			var ret = new List<string>();
			foreach (var mergeError in mergeConflicts)
			{
				switch (mergeError)
				{
					case MergeConflict.CategorieDifferentError: ret.Add("Les catégories en correspondent pas"); break;
					case MergeConflict.ContributionsDoNotMatchError: ret.Add("Les contributions ne correspondent pas"); break;
					case MergeConflict.ContributionsDifferentOrderWarning: ret.Add("Les contributions sont dans une ordre différente"); break;
					case MergeConflict.NoContributionsWarning: ret.Add("Les œuvres n'ont pas de contributions!"); break;
					case MergeConflict.TitresDifferentWarning: ret.Add("Les titres ne sont pas identiques"); break;
					case MergeConflict.OppsDifferentWarning: ret.Add("Les œuvres sont regroupées dans des OPP différentes"); break;
					case MergeConflict.OeuvresContenusDifferentError: ret.Add("Les œuvres contenues ne correspondent pas"); break;
					case MergeConflict.HasOeuvreIdentiqueWarning: ret.Add("Seulement une des œuvres a une œuvre identique déclarée"); break;
					case MergeConflict.HasOeuvreIdentiqueError: ret.Add("Les œuvres identiques ne correspondent pas"); break;

					default: ret.Add(mergeError.ToString()); break;
				}
			}
			return ret;
		}

		/// <summary>
		/// This resets the display to the unpicked state, but m_OtherIdOeuvre and m_OeuvreMerge
		/// keep their values.
		/// </summary>
		protected override void ClearImplementation()
		{
			OtherSynthese = null;
			ThisEnregistrementList.Clear();
			ThisEnregistrementOctList.Clear();
			OtherEnregistrementList.Clear();
			OtherEnregistrementOctList.Clear();
			CanMerge = false;
			CannotMerge = false;
			MergeCompletelySet = false;
			m_MergeCompletelyToThisSet = false;
			m_MergeCompletelyToOtherSet = false;
			Ready = false;
		}

		/// <summary>
		/// The search is limited to this work's category and that filter is locked. If nothing is
		/// checked, or the pick is this work itself, m_OtherIdOeuvre becomes null and nothing
		/// reloads.
		/// </summary>
		private void PickOtherOeuvre()
		{
			OeuvreQuery q = new OeuvreQuery();
			q.IdCategorie.Add(m_ThisSynthese.Data.IdCategorie);
			OeuvrePickerViewModel popupViewModel = new OeuvrePickerViewModel(true, q);
			popupViewModel.Query.IsIdCategorieEnabled = false;
			if (popupViewModel.ExecuteDialog("OeuvrePicker", "DialogWindow", title: "Rechercher une œuvre") == true)
			{
				OeuvreListData oeuvreListData = popupViewModel.List.CheckedListData;
				int? previousIdOeuvre = m_OtherIdOeuvre;
				m_OtherIdOeuvre = (oeuvreListData != null && oeuvreListData.EntiteReference.Id != m_ThisSynthese.Data.IdOeuvre) ?
					oeuvreListData.EntiteReference.Id : default(int?)
					;

				if (m_OtherIdOeuvre != null)
				{
					// Walks from the picked work up its IdOeuvreMaitre chain, with one service
					// call per step, collecting each id on the way. For example, picking 12, whose
					// master is 5, whose master is null, gives idBranch {12, 5}.
					var idBranch = new List<int>(); // verify here if a branch is selected

					int? curOeuvreId = m_OtherIdOeuvre.Value;
					while (curOeuvreId != null)
					{
						using (var WCFService = ServiceFactory.CreateService<IOeuvreService>())
						{
							var summary = WCFService.Proxy.GetOeuvreSummaryData(curOeuvreId.Value);
							idBranch.Add(curOeuvreId.Value);
							curOeuvreId = summary.IdOeuvreMaitre;
						}
					}

					// If this work is the picked one or one of its masters, the choice is rejected
					// and the previous id is restored, so the pair already shown stays loaded.
					if (idBranch.Contains(m_ThisSynthese.Data.IdOeuvre))
					{
						m_OtherIdOeuvre = previousIdOeuvre;
						UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Impossible de fusionner ces œuvres liées dans la même branche ", "Erreur de fusion");
					}
					else
					{
						Reload();
					}
				}
			}
		}

		private void EditOtherOeuvre()
		{
			// There is nothing to open until a work is picked. After that, the other work's entity
			// reference is handed to the global fiche command.
			if (m_OtherIdOeuvre == null) return;
			GlobalCommands.CreateEntityFicheCommand.Execute(m_OtherSynthese.Data.EntiteReferenceLibelle.EntiteReference);
		}

		private void MoveToOther()
		{
			// ToList snapshots the checked lines first, because removing items from the collection
			// while Where is still enumerating it would throw.
			foreach (var elvm in ThisEnregistrementList.Where(elvm => elvm.IsChecked).ToList())
			{
				ThisEnregistrementList.Remove(elvm);
				elvm.IsChecked = false; // just for nicety
				OtherEnregistrementList.Add(elvm);
				OnPropertyChanged("ThisEnregistrementList");
				OnPropertyChanged("OtherEnregistrementList");
			}
		}

		private bool CanMoveToOther()
		{
			// The command is enabled only when the server allowed the merge, no full merge is
			// pending and at least one line on this side is checked.
			return CanMerge && !MergeCompletelySet && ThisEnregistrementList.Any(elvm => elvm.IsChecked);
		}

		private void MoveToThis()
		{
			foreach (var elvm in OtherEnregistrementList.Where(elvm => elvm.IsChecked).ToList())
			{
				OtherEnregistrementList.Remove(elvm);
				elvm.IsChecked = false; // just for nicety
				ThisEnregistrementList.Add(elvm);
				OnPropertyChanged("ThisEnregistrementList");
				OnPropertyChanged("OtherEnregistrementList");
			}
		}

		private bool CanMoveToThis()
		{
			return CanMerge && !MergeCompletelySet && OtherEnregistrementList.Any(elvm => elvm.IsChecked);
		}

		/// <summary>
		/// The check walks up the master chain from this work and refuses when the other work is on
		/// it. Otherwise every recording of both kinds moves to this side and the direction is
		/// recorded; nothing reaches the server until save.
		/// </summary>
		private void MergeCompletelyToThis()
		{
			var idBranch = new List<int>(); // verify here if a branch is selected

			int? curOeuvreId = m_OeuvreMerge.ThisIdOeuvre;
			while (curOeuvreId != null)
			{
				using (var WCFService = ServiceFactory.CreateService<IOeuvreService>())
				{
					var summary = WCFService.Proxy.GetOeuvreSummaryData(curOeuvreId.Value);
					idBranch.Add(curOeuvreId.Value);
					curOeuvreId = summary.IdOeuvreMaitre;
				}
			}

			if (idBranch.Contains(m_OeuvreMerge.OtherIdOeuvre))
			{
				UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Impossible de fusionner ces œuvres liées dans la même branche ", "Erreur de fusion");
			}
			else
			{
				string TraceMethod = "Oeuvre/Comparer-Fusionner/Fusionner(To This)";
				TraceIt t = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", TraceMethod);

				t.BeginTrace();

				foreach (var elvm in OtherEnregistrementList)
				{
					ThisEnregistrementList.Add(elvm);
				}
				OtherEnregistrementList.Clear();

				foreach (var elvm in OtherEnregistrementOctList)
				{
					ThisEnregistrementOctList.Add(elvm);
				}
				OtherEnregistrementOctList.Clear();

				// MergeCompletelySet then disables the move commands and both full-merge commands
				// until the next clear.
				m_MergeCompletelyToThisSet = true;
				MergeCompletelySet = true;

				t.EndTrace();
			}

        }

		/// <summary>
		/// This moves everything to the other side. Its master-chain check also starts from this
		/// work and refuses when the other work is found on it.
		/// </summary>
		private void MergeCompletelyToOther()
		{
			var idBranch = new List<int>(); // verify here if a branch is selected

			int? curOeuvreId = m_OeuvreMerge.ThisIdOeuvre;
			while (curOeuvreId != null)
			{
				using (var WCFService = ServiceFactory.CreateService<IOeuvreService>())
				{
					var summary = WCFService.Proxy.GetOeuvreSummaryData(curOeuvreId.Value);
					idBranch.Add(curOeuvreId.Value);
					curOeuvreId = summary.IdOeuvreMaitre;
				}
			}

			if (idBranch.Contains(m_OeuvreMerge.OtherIdOeuvre))
			{
				UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Impossible de fusionner ces œuvres liées dans la même branche ", "Erreur de fusion");
			}
			else
			{ 
				string TraceMethod = "Oeuvre/Comparer-Fusionner/Fusionner(To Other)";
				TraceIt t = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", TraceMethod);

				t.BeginTrace();

				foreach (var elvm in ThisEnregistrementList)
				{
					OtherEnregistrementList.Add(elvm);
				}
				ThisEnregistrementList.Clear();

				foreach (var elvm in ThisEnregistrementOctList)
				{
					OtherEnregistrementOctList.Add(elvm);
				}
				ThisEnregistrementOctList.Clear();

				m_MergeCompletelyToOtherSet = true;
				MergeCompletelySet = true;

				t.EndTrace();
			}
		}

		/// <summary>
		/// Both full-merge directions share this condition, so once either one has run, both are
		/// disabled.
		/// </summary>
		private bool CanMergeCompletely()
		{
			return CanMerge && !MergeCompletelySet;
		}

		#endregion
	}
}

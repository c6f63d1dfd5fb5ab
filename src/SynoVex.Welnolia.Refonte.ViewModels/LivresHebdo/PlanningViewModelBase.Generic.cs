/*
 * Keeps the line view models in an observable list, fills it from a completed search, then fills
 * in each line's record count in the background. A search result holds a Planning whose lines are
 * cast to TModel and wrapped by the derived Create, plus a value handed to TrySetSelectedIndex.
 * The shared count worker then sends the pending lines in batches to the derived
 * GetEnregistrementCount and stops early on cancellation.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.ViewModels;
using System.Collections;
using SynoVex.Welnolia.Refonte.Models;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.WCF;


using SynoVex.Utility.ViewModels.ServiceInterfaces;

using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
	public abstract class PlanningViewModelBase<TLineViewModel, TModel> : PlanningViewModelBase
        where TLineViewModel : PlanningLineViewModelBase
        where TModel : LineBase
	{
		#region Members

		/// <summary>
		/// Readonly and created once, so views bound to List keep the same collection; reloads
		/// clear it rather than replace it.
		/// </summary>
		private readonly ObservableCollection<TLineViewModel> m_List;
		private ICommand m_ViewEnregistrementsCommand;
		private Planning m_Planning;

		#endregion

		#region Constructors

		protected PlanningViewModelBase()
		{
			m_List = new ObservableCollection<TLineViewModel>();
		}

		#endregion

		#region Methods

		protected sealed override void ClearList()
		{
			List.Clear();
		}

		protected sealed override void EnregistrementCounts_DoWork(object sender, DoWorkEventArgs e)
		{
			// Only lines without a defined count are queued, so lines already counted are skipped
			// on a later run.
			List<TLineViewModel> list = new List<TLineViewModel>();

			foreach (TLineViewModel line in List)
			{
				if (!line.IsEnregistrementCountDefined)
				{
					list.Add(line);
				}
			}

			try
			{
				int startIndex = 0;
				while (startIndex < list.Count)
				{
					// Cancellation is checked only between batches, so a batch already sent still
					// completes.
					if (m_EnregistrementCountsBackgroundWorker.CancellationPending)
					{
						break;
					}

					// Batches hold at most five lines; e.g. 12 pending lines give batches of 5, 5
					// and 2.
					int count = Math.Min(5, list.Count - startIndex);
					Tuple<int, bool>[] results = GetEnregistrementCount(list, startIndex, count);

					for (int j = 0; j < count; j++)
					{
						Tuple<int, bool> result = results[j];
						// Results are matched to lines by position, so the derived method must
						// return them in input order.
						list[startIndex + j].SetEnregistrementCount(result.Item1, result.Item2);
					}

					startIndex += count;
				}
			}
			catch (ObjectDisposedException)
			{
				// Ignore exception
			}
			catch (Exception ex)
			{
				// Any other failure stops the remaining batches and is reported in an exception
				// dialog.
				ExceptionDialogViewModel.ShowDialog(ex);
			}
		}
		
		protected abstract Tuple<int, bool>[] GetEnregistrementCount(IList<TLineViewModel> list, int startIndex, int count);

		protected sealed override void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			IsSearching = false;
			CommandManager.InvalidateRequerySuggested();

			// On error or cancellation the list stays empty, since LoadPlanning cleared it before
			// starting the search.
			if ((e.Error != null) || e.Cancelled)
			{
				if (e.Error != null)
				{
					UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
				}
				else
				{
					UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
				}
				return;
			}

			Tuple<int, Planning> result = (Tuple<int, Planning>)e.Result;
			m_Planning = result.Item2;

			foreach (LineBase lineBase in m_Planning.Lines)
			{
				// Each line must be a TModel; any other line type throws InvalidCastException
				// here.
				TModel line = (TModel)lineBase;
				List.Add(Create(line));
			}

			// Item1 of the search result picks the line to select once the list is filled.
			TrySetSelectedIndex(result.Item1);

			// A count run starts only if no earlier run is still busy.
			if (!m_EnregistrementCountsBackgroundWorker.IsBusy)
			{
				m_EnregistrementCountsBackgroundWorker.RunWorkerAsync();
			}
		}

		protected abstract void ViewEnregistrements(TLineViewModel line);

		protected abstract TLineViewModel Create(TModel line);

		protected abstract void TrySetSelectedIndex(int year);

		#endregion

		#region Properties

		public ObservableCollection<TLineViewModel> List
		{
			get { return m_List; }
		}

		#endregion

		#region Commands

		public ICommand ViewEnregistrementsCommand
		{
			get
			{
				if (m_ViewEnregistrementsCommand == null)
				{
					// Enabled only for a non-null line whose HasEnregistrements is true.
					m_ViewEnregistrementsCommand = new DelegateCommand<TLineViewModel>(ViewEnregistrements, line =>
						(line != null) && (line.HasEnregistrements), false);
				}
				return m_ViewEnregistrementsCommand;
			}
		}

		#endregion
	}
}

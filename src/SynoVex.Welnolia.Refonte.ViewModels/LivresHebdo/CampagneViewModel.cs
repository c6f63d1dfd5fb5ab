/*
 * Shows the campaign entries of one planning dossier as a virtualized list of
 * CampagneLineViewModel rows. Any property change on the observed dossier line causes a reload:
 * right away if this view is active, otherwise the next Activate performs it. Reloads run on the
 * background process and replace m_Campagne before resetting the list. Load builds rows from
 * m_Campagne on demand. Editing a row opens a dialog, sends the changed brand data to the service,
 * and clears the list cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
	public class CampagneViewModel : TitledViewModel
	{
		private readonly PropertyObserver<DossierConstitueLineViewModel> m_LineObserver;
		private readonly int m_IdPlanningDossier;
		private readonly BackgroundProcessViewModel m_BackgroundProcess;
		private readonly VirtualList<CampagneLineViewModel> m_List;
		/// <summary>
		/// Holds the last fetched result. Rows wrap these same entries, so edits made through a row
		/// change this data in place.
		/// </summary>
		private IList<CampagneEntry> m_Campagne;
		/// <summary>
		/// Set when a reload is pending. It is cleared only after a fetch completes.
		/// </summary>
		private bool m_TriggerSearch;
		private bool m_IsActive;
		private ICommand m_EditCommand;

		public CampagneViewModel(DossierConstitueLineViewModel line)
		{
			m_IdPlanningDossier = line.Line.Id.Value;
			m_LineObserver = new PropertyObserver<DossierConstitueLineViewModel>(line);
			m_LineObserver.RegisterHandler(Refresh);

			m_BackgroundProcess = new BackgroundProcessViewModel();
			Title = "Campagne";

			m_TriggerSearch = true;
			m_List = new VirtualList<CampagneLineViewModel>(Load);
		}

		/// <summary>
		/// Fills data starting at startIndex and returns the total count. For example, with 25
		/// entries, a buffer of 10 and startIndex 20, count = min(10, 5) = 5, data[0..4] are
		/// filled, and 25 is returned. Before the first fetch it returns 0.
		/// </summary>
		private int Load(SortDescriptionCollection sort, Predicate<object> filter, CampagneLineViewModel[] data, int startIndex)
		{
			IList<CampagneEntry> campagne = m_Campagne;
			if (campagne == null)
				return 0;

			int count = Math.Min(data.Length, campagne.Count - startIndex);
			for (int i = 0; i < count; i++)
			{
				data[i] = new CampagneLineViewModel(campagne[startIndex + i]);
			}

			return campagne.Count;
		}

		private IList<CampagneEntry> GetCampagne()
		{
			// Uses a 20-minute timeout for this fetch.
			using (ServiceHolder<ILivresHebdoService> service = ServiceFactory.CreateService<ILivresHebdoService>(TimeSpan.FromMinutes(20)))
				return service.Proxy.GetCampagne(m_IdPlanningDossier);
		}

		/// <summary>
		/// Reacts to any property change on the line; propertyName is not checked.
		/// </summary>
		void Refresh(DossierConstitueLineViewModel line, string propertyName)
		{
			if (m_IsActive)
			{
				Refresh();
			}
			else
			{
				m_TriggerSearch = true;
			}
		}

		void Refresh()
		{
			// A refresh requested while a fetch is already running is dropped, not queued.
			if (BackgroundProcess.IsIdle)
			{
				BackgroundProcess.Run(GetCampagne, campagne =>
				{
					m_Campagne = campagne;
					List.Reset();
					m_TriggerSearch = false;
				});
			}
		}

		public override void Activate()
		{
			base.Activate();
			m_IsActive = true;

			if (m_TriggerSearch)
			{
				Refresh();
			}
		}

		public override void Deactivate()
		{
			base.Deactivate();
			m_IsActive = false;
		}

		private void Edit(CampagneLineViewModel entry)
		{
			// A null dialog result counts as not confirmed.
			bool ok = EditDialogViewModel.ExecuteDialog("CampagneLine", entry, "Edition") ?? false;

			if (ok)
			{
				using (ServiceHolder<ILivresHebdoService> service = ServiceFactory.CreateService<ILivresHebdoService>())
					service.Proxy.UpdateMarqueData(m_IdPlanningDossier, entry.Marque.EntiteReference.Id, entry.LienContact, entry.MarqueData);

				// Rows are recreated from m_Campagne. The dialog edited those entries in place, so
				// the new rows show the saved values.
				List.ClearCache();
			}
		}

		public BackgroundProcessViewModel BackgroundProcess
		{
			get
			{
				return m_BackgroundProcess;
			}
		}

		public VirtualList<CampagneLineViewModel> List
		{
			get
			{
				return m_List;
			}
		}

		public ICommand EditCommand
		{
			get
			{
				if (m_EditCommand == null)
					m_EditCommand = new DelegateCommand<CampagneLineViewModel>(Edit);

				return m_EditCommand;
			}
		}
	}
}

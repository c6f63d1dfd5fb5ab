/*
 * Drives a dialog where the user searches Matiere authorities and picks one, exposing the chosen
 * id, its label and its detail data. The GestionQuery and SimpleQuery view models both edit the
 * shared MatiereQuery m_Model. Search then finalizes that query and loads the results into
 * m_MatiereList on a BackgroundWorker. Checking a row sets IdMatiere, which drops the cached
 * MatiereData and FormeBaseData so the services are called again on the next read. IEditableObject
 * restores the previous selection on cancel, IDataErrorInfo reports a missing selection while
 * IsMandatory is set, and subclasses change the criteria panel by overriding
 * CreateSearchViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class SimpleSearchViewModel : TitledViewModel, IEditableObject, IDataErrorInfo
	{
		private MatiereData m_MatiereData;
        private FormeBaseData m_MatiereFormeAutoriteData;
		private int? m_IdMatiere;
        private bool m_IsMandatory;

        private GestionQueryViewModel m_GestionQuery;
		private SimpleSearchQueryViewModel m_QueryViewModel;
		private readonly MatiereQuery m_Model;
		public readonly MatiereListViewModel m_MatiereList;
		private bool m_IsSearching;
		private int? m_BackupIdMatiere;

		 #region Commandes
		/// <summary>
		/// Commande de recherche sur l'autorité
		/// </summary>
		public ICommand SearchCommand { get; private set; }

		/// <summary>
		/// Commande de réinitialisation des critères de recherche sur l'autorité
		/// </summary>
		public ICommand ReinitCommand { get; private set; }
		#endregion


		public SimpleSearchViewModel(int? idMatiere)
		{
			Title = "Recherche";
			// Both commands are disabled while a search is running.
			SearchCommand = new DelegateCommand(Search, () => CanSearch);
			ReinitCommand = new DelegateCommand(Reinit, () => CanSearch);

			m_IdMatiere = idMatiere;
			m_Model = new MatiereQuery();
			m_GestionQuery = new GestionQueryViewModel(m_Model.Gestion, false /*editionMode*/);
			m_MatiereList = new MatiereListViewModel(true/*addRankCheckColumn*/, false/*editionMode*/);
			m_MatiereList.OpenLink += OpenLinkCommand.PopupSynthese;
			// This subscription is what turns a checked result row into IdMatiere.
			m_MatiereList.PropertyChanged += MatiereList_PropertyChanged;
			// Selection is required by default, so Error reports a missing selection until one is
			// made.
			m_IsMandatory = true;
		}

		private void MatiereList_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CheckedListData")
			{
				MatiereListData listData = m_MatiereList.CheckedListData;
				// When no row is checked, CheckedListData is null and the selection is cleared.
				IdMatiere = listData == null ? null : listData.EntiteReference.Id;
			}
		}

		#region Properties

		/// <summary>
		/// MatiereData de la sélection 
		/// </summary>
		public MatiereData MatiereData
		{
			get
			{
				// Loaded lazily, once per IdMatiere; the IdMatiere setter clears this cache.
				if (IdMatiere.HasValue && m_MatiereData == null)
				{
					try
					{
						using (var serviceHolder = ServiceFactory.CreateService<IMatiereService>())
						{
							m_MatiereData = serviceHolder.Proxy.GetMatiereData(IdMatiere.Value);
						}
					}
					catch (Exception ex)
					{
						// On failure the error is shown and null is returned. The cache stays
						// null, so the next read calls the service again.
						ExceptionDialogViewModel.ShowDialog(ex);
					}
				}
				return m_MatiereData;
			}
		}

        /// <summary>
        /// FormeBaseData de la sélection
        /// </summary>
        public FormeBaseData GetMatiereFormeAutoriteData()
        {
            // Fetched once per selection; the cache is cleared when IdMatiere changes.
            if (IdMatiere.HasValue && m_MatiereFormeAutoriteData == null)
            {
                try
                {
                    using (var serviceHolder = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
						// withSubdivision is true so that the result carries the Subdivisions list
						// that the subdivision editor copies.
						m_MatiereFormeAutoriteData = serviceHolder.Proxy.GetMatiereFormeAutorite(IdMatiere.Value /*idMatiere*/, true /*withSubdivision*/);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionDialogViewModel.ShowDialog(ex);
                }
            }
            return m_MatiereFormeAutoriteData;
        }

		/// <summary>
		/// IsMandatory
		/// </summary>
		public bool IsMandatory
		{
			get { return m_IsMandatory; }
			set
			{
				if (value != m_IsMandatory)
				{
					m_IsMandatory = value;
					OnPropertyChanged("IsMandatory");
					// When nothing is selected, Titre depends on IsMandatory, so Titre is raised
					// as well.
					OnPropertyChanged("Titre");
				}
			}
		}

		/// <summary>
		/// Code et libellé de l'autorité
		/// </summary>
		public string Titre
		{
			get
			{
				// Reading MatiereData may call the service, so a binding on Titre can trigger a
				// fetch.
				MatiereData matiereData = MatiereData;
				if (matiereData == null)
				{
                    if (!IsMandatory)
                    {
                        return string.Empty;
                    }
					return "A spécifier obligatoirement";
				}
				return matiereData.EntiteReferenceLibelle.Libelle;
			}
		}

		/// <summary>
		/// IdCategorieMatiere
		/// </summary>
		public byte? IdCategorieMatiere
		{
			get
			{
				MatiereData matiereData = MatiereData;
				return matiereData != null ? matiereData.IdCategorie : null;
			}
		}

		/// <summary>
		/// Identifiant de l'autorité
		/// </summary>
		public int? IdMatiere
		{
			get { return m_IdMatiere; }
			set
			{
				if (value != m_IdMatiere)
				{
					m_IdMatiere = value;
					// Clearing both caches makes MatiereData and GetMatiereFormeAutoriteData fetch
					// data for the new id.
					m_MatiereData = null;
					m_MatiereFormeAutoriteData = null;
					
					OnPropertyChanged("IdMatiere");
					OnPropertyChanged("MatiereData");
					OnPropertyChanged("Titre");
				}
			}
		}
          
			/// <summary>
		/// QueryViewModel pour la gestion
		/// </summary>
		public GestionQueryViewModel GestionQuery
		{
			get { return m_GestionQuery; }
		}

		/// <summary>
		/// QueryViewModel pour la recherche simple
		/// </summary>
		public SimpleSearchQueryViewModel SimpleQuery
		{
			get
			{
				if (m_QueryViewModel == null)
				{
					// Created on first read through the overridable factory, then reset to its
					// initial criteria.
					m_QueryViewModel = CreateSearchViewModel(m_Model);
					m_QueryViewModel.Reinit();
				}
				return m_QueryViewModel;
			}
		}
		/// <summary>
		/// Subclasses override this to restrict categories. It is called from the SimpleQuery
		/// getter, not from the constructor, so subclass fields are already set when it runs.
		/// </summary>
		protected virtual SimpleSearchQueryViewModel CreateSearchViewModel(MatiereQuery model)
        {
            return new SimpleSearchQueryViewModel(model);
        }
		
		/// <summary>
		/// Indique si la recherche sur l'autorité peut être effectuée
		/// </summary>
		private bool CanSearch
		{
			get { return !IsSearching; }
		}

		/// <summary>
		/// Indique si la recherche est en cours d'exécution
		/// </summary>
		public bool IsSearching
		{
			get { return m_IsSearching; }
			set
			{
				if (value != IsSearching)
				{
					m_IsSearching = value;
					OnPropertyChanged("IsSearching");
				}
			}
		}

		#endregion

		#region Actions
		private void Search()
		{
			// The selection is cleared before searching because the result list is about to be
			// replaced.
			IdMatiere = null;
			// m_QueryViewModel exists only after SimpleQuery has been read, so the criteria panel
			// must have been bound before Search runs.
			m_QueryViewModel.FinalizeQueryBeforeSearch();
			
			// Setting IsSearching makes CanSearch false, which disables both commands until the
			// worker completes.
			IsSearching = true;
			System.ComponentModel.BackgroundWorker searchBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			searchBackgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
			searchBackgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
			searchBackgroundWorker.RunWorkerAsync();
		}

		private void Reinit()
		{
			SimpleQuery.Reinit();
		}

		void SearchBackgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			// Runs on the thread that started the worker. InvalidateRequerySuggested makes WPF
			// query CanExecute again so the buttons become enabled.
			IsSearching = false;
			CommandManager.InvalidateRequerySuggested();

			if (e.Error != null || e.Cancelled)
			{
				if (e.Error != null)
				{
					UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
				}
				else
				{
					UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
				}
				// On error or cancellation, the list is refreshed with nulls instead of results.
				m_MatiereList.Refresh(null, null);
				return;
			}

			m_MatiereList.Refresh(m_Model, (ResultList<MatiereListData>)e.Result);
		}

		void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a worker thread and reads the shared m_Model; the loaded list is passed to
			// the completion handler through e.Result.
			e.Result = m_MatiereList.Load(m_Model);
		}
		#endregion

		#region IEditableObject Implementation
		public MatiereListViewModel List
		{
			get { return m_MatiereList; }
		}

		public void BeginEdit()
		{
			// Snapshot for CancelEdit. EndEdit keeps the current selection, so it has nothing to
			// do.
			m_BackupIdMatiere = IdMatiere;
		}

		public void CancelEdit()
		{
			// Restoring through the setter also clears the caches and raises the change
			// notifications.
			IdMatiere = m_BackupIdMatiere;
		}

		public void EndEdit()
		{
		}
		#endregion

		#region IDataErrorInfo Members

		public string Error
		{
			get
			{
                // Checks the field directly, so validation never triggers a service call.
                if (IsMandatory && !m_IdMatiere.HasValue)
                {
                     return "Pas d'autorité sélectionnée";
                }
                return string.Empty;
			}
		}

		public string this[string columnName]
		{
			get
			{
				// Only Titre and IdMatiere carry the error; every other column reports none.
				if (columnName == "Titre" || columnName == "IdMatiere")
				{
					return Error;
				}
				return string.Empty;
			}
		}
		#endregion
	}
}

/*
 * Shows one product as an entity sheet. The constructor starts a background load through the
 * product service; when it completes, InitializeFiche builds one sheet part per result, plus a
 * statistics part when the product has statistics. It then opens the first result, or the
 * statistics if there are no results. Each part's command calls ActivateResults, which replaces
 * MainContent with a tab set and marks that command as selected, found by its index in
 * m_ActivateResults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
	public class ProduitViewModel : FicheEntiteViewModel
	{
		private readonly BackgroundProcessViewModel m_Background;
		/// <summary>
		/// Holds one command per result, in the order of produit.Resultats. ActivateResults looks
		/// its own command up here by index.
		/// </summary>
		private readonly IList<ICommand> m_ActivateResults;
		private ICommand m_ActivateStatistics;

		public ProduitViewModel(EntiteReference entiteReference) :
			base(entiteReference)
		{
			m_Background = new BackgroundProcessViewModel();
			// Created once and reused across reloads of the sheet.
			m_ActivateStatistics = new DelegateCommand(ActivateStatistics);
			m_ActivateResults = new List<ICommand>();
			Load();
		}

		/// <summary>
		/// Sheet changes trigger no action here.
		/// </summary>
		protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
		{
		}

		private DataContracts.Combined.Produit.Produit LoadProduit(int idProduit)
		{
			// A new service is created for each call and disposed by the using block.
			using (var service = ServiceFactory.CreateService<IProduitService>())
			{
				return service.Proxy.GetProduit(idProduit);
			}
		}

		/// <summary>
		/// Random-type results open as a searchable list filtered on this result id; other types use a
		/// paged read-only list sized by selectedCount. A proofreading tab is always added.
		/// </summary>
		private void ActivateResults(int index, int idResultat, byte idTypeResultat, int selectedCount)
		{
			var tabs = new TabbedViewModel();
			if (idTypeResultat == Constants.Produit.TypeResultat.IdAleatoire)
			{
				var query = EnregistrementQuery.CreateSingle();
				query.Parameters[0].IdResultatProduit = idResultat;
				var listViewModel = new EnregistrementListWithVentilator(false, query) { Title = "Format Liste" };
				listViewModel.List.OpenLink += EnregistrementListWithVentilator.Default_CreateEntityFiche;
				tabs.Tabs.Add(listViewModel);
				listViewModel.Search(query);
			}
			else
			{
				tabs.Tabs.Add(new ReadOnlyEnregistrementListViewModel(idResultat, selectedCount) { Title = "Format Liste" });
			}
			tabs.Tabs.Add(new ProduitRelectureViewModel(idResultat));
			MainContent = tabs;
			// The index must be valid in m_ActivateResults; InitializeFiche guarantees this
			// because it fills the list before any command can run.
			SetSelectedIndexTo(m_ActivateResults[index]);
		}

		private void ActivateStatistics()
		{
			// The statistics content is a plain string.
			MainContent = "A définir";
			SetSelectedIndexTo(m_ActivateStatistics);
		}

		private void InitializeFiche(DataContracts.Combined.Produit.Produit produit)
		{
			Title = string.Format("Produit {0}", produit.Settings.Nom);
			
			// Parts and commands are cleared together so indices left over from a previous load
			// cannot point at stale commands.
			FicheParts.Clear();
			m_ActivateResults.Clear();
			// Only the first result's preview starts expanded.
			bool first = true;
			foreach (var produitResultat in produit.Resultats)
			{
				// Values are copied into locals so each lambda captures its own result. The index
				// equals the command's position in the list.
				var index = m_ActivateResults.Count;
				var idResultat = produitResultat.IdResultat;
				var idTypeResultat = produitResultat.IdTypeResultat;
				var selectedCount = produitResultat.SelectedCount;
				var activateCommand = new DelegateCommand(() =>
					{
						ActivateResults(index, idResultat, idTypeResultat, selectedCount);
					});
				m_ActivateResults.Add(activateCommand);
				FicheParts.Add(new FichePartViewModel(activateCommand)
				{
					Apercu = new HeaderedApercuViewModel { Header = string.Format("Recherche du {0}", produitResultat.DateCreation), Content = new ResultatApercuViewModel(produitResultat), IsExpanded = first }
				});
				first = false;
			}
			if (produit.HasStatistics)
			{
				FicheParts.Add(new FichePartViewModel(m_ActivateStatistics) { Apercu = "Statistiques" });
			}

			Header = new ProduitHeaderViewModel(produit);

			// Opens result 0 by default, otherwise the statistics; with neither, MainContent is
			// left unchanged.
			if (m_ActivateResults.Count > 0)
			{
				var produitResultat = produit.Resultats[0];
				ActivateResults(0, produitResultat.IdResultat, produitResultat.IdTypeResultat, produitResultat.SelectedCount);
			}
			else if (produit.HasStatistics)
			{
				ActivateStatistics();
			}

			ShowProgressBar = false;
		}

		private void Load()
		{
			ShowProgressBar = true;
			// LoadProduit receives the entity id, and the product it returns is handed to
			// InitializeFiche, which hides the progress bar again.
			m_Background.Run(LoadProduit, InitializeFiche, EntiteReference.Id);
		}

	}
}

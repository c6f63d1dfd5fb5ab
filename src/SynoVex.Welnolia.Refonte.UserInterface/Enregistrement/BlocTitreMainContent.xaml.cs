/*
 * Edits one title block of a record in the right pane of the fiche. The block is loaded from the
 * domain service, then the user validates its sections in a fixed order: Oeuvre link, titre forme,
 * titles, contributions, mentions. Each panel is enabled only once the one before it is validated.
 * The furthest validated stage lives in m_SectionValidée and is mirrored into the block's
 * IdNiveauCompletudeTitre, so a reload resumes at the same stage. An embedded search runs on a
 * BackgroundWorker to find an Oeuvre to link; picking one rebuilds contributions and titles from
 * it. Edits stay in m_BlocTitre and local row lists until Submit copies them back and sends the
 * block, after which the parent view model is asked to refresh, or to reload with UpdateFailed on
 * InvalidStateException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using Categorie = SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.RechercheControle;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.RechercheControle;
using ContributionAuteur = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.ContributionAuteur;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.RechercheControle;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Comparers;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.UIControls.FlowDocuments;
using SynoVex.Welnolia.Refonte.UserInterface.Isu.Util;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Welnolia.Refonte.ViewModels.TitreForme;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.UserInterface.Enregistrement
{
	/// <summary>
	/// Content of the Bloc de Titre, i.e. the right pane of the fiche.
	/// </summary>
	public partial class BlocTitreMainContent : UserControl, IDataErrorInfo
	{
		/// <summary>
		/// Stages of the fiche in validation order. The code compares them with &gt;= and &lt;, so
		/// the declaration order is the stage order and must not change. Each stage maps to one
		/// byte level through m_NiveauCompletudeTitreToSectionValidée.
		/// </summary>
		private enum SectionValidée
		{
			Aucun,
			LienOeuvre,
			TitreForme,
			Titres,
			Contributions,
			Mentions,
		}

		/// <summary>
		/// Row item for the titles list views: wraps one SingleTitre with its label and per-row
		/// arrow visibilities, which UpdateTitresListViewButtons or InitialiseOeuvreTitres set
		/// after each change.
		/// </summary>
		public class LocalTitre
		{
			public Visibility ArrowUpVisibility { get; set; }
			public Visibility ArrowDownVisibility { get; set; }
			/// <summary>
			/// Delete follows the up arrow, so row 0 (the native titre, whose up arrow is hidden)
			/// never shows a delete button.
			/// </summary>
			public Visibility DeleteVisibility { get { return ArrowUpVisibility; } }

			public string TypeTitre { get; set; }

			public DataContracts.Domain.TitreDetails.SingleTitre SingleTitre { get; set; }
		} // LocalTitre

		/// <summary>
		/// Row item for the titres d'ensemble list; only the arrow visibilities are kept beside the
		/// property, set by UpdateTitresEnsembleListViewButtons.
		/// </summary>
		public class LocalTitreEnsemble
		{
			public Visibility ArrowUpVisibility { get; set; }
			public Visibility ArrowDownVisibility { get; set; }

			public BlocTitre.TitreEnsembleProperties TitreEnsemble { get; set; }
		} // LocalTitreEnsemble

		/// <summary>
		/// Row item for the titres contenus list, with arrows set by
		/// UpdateTitresContenusListViewButtons.
		/// </summary>
		public class LocalTitreContenu
		{
			public Visibility ArrowUpVisibility { get; set; }
			public Visibility ArrowDownVisibility { get; set; }

			public BlocTitre.TitreContenuProperties TitreContenu { get; set; }
		} // LocalTitreContenu

		/// <summary>
		/// Keys Refresh uses to fetch the block; being readonly, Reload always reloads the same
		/// block.
		/// </summary>
		private readonly int m_IdEnregistrement;
		private readonly long m_IdBlocTitre;
		private readonly MentionsCalculeesFactory m_MentionsCalculeesFactory;
		/// <summary>
		/// Parent edit view model: every service action here ends by asking it to Refresh, with
		/// ExtraInfo telling it what to select or that the update failed.
		/// </summary>
		private readonly Enregistrement.EnregistrementEditViewModel m_EnregistrementEditViewModel;
		/// <summary>
		/// Replaced by a new mapper on each Refresh, so models built for a previous load are not
		/// reused.
		/// </summary>
		private IModelMapper m_ModelMapper;

		/// <summary>
		/// Working copy of the block; null until the first Refresh, which UserControl_Loaded checks
		/// so data loads only once.
		/// </summary>
		private BlocTitre m_BlocTitre;

		/// <summary>
		/// Furthest validated stage; changed only through ValidateSection, which also enables the
		/// panels and shows the next Valider button.
		/// </summary>
		private SectionValidée m_SectionValidée;

		/// <summary>
		/// Rebuilt on each Refresh and then used as this control's DataContext.
		/// </summary>
		private BlocTitreTransitionalEditViewModel m_BlocTitreEditViewModel;

		private readonly AutoWidthViewModel m_TitresAutoWidthViewModel = new AutoWidthViewModel();

		/// <summary>
		/// Runs the Oeuvre search off the UI thread; callers check IsBusy so a second search is
		/// ignored while one runs.
		/// </summary>
		private readonly BackgroundWorker m_SearchBackgroundWorker;
		private Window m_ProgressWindow;
		/// <summary>
		/// Query shared with the ventilation view model, whose facets are applied to it before each
		/// search.
		/// </summary>
		private RechercheControleQuery m_RechercheControleQuery;

		private LiaisonTitreFormeListModel m_LiaisonTitreFormeListModel;
		/// <summary>
		/// Set while code itself changes XamlTitreFormeEnabledCheckbox, so its Checked handler
		/// ignores those changes.
		/// </summary>
		private bool m_XamlTitreFormeEnabledCheckbox_InEventHandler;

		/// <summary>
		/// Editable titles: index 0 is the native titre, the rest are titres parallèles;
		/// SubmitTitres writes them back in this order.
		/// </summary>
		private List<LocalTitre> m_Titres;
		/// <summary>
		/// True once titles were reordered, deleted, edited or added, or when the block was already
		/// flagged modified; with a linked Oeuvre it makes the variante checkbox appear.
		/// </summary>
		private bool m_TitreModified;
		/// <summary>
		/// When true, typed mentions are not overwritten by computed ones, and Submit tells the
		/// block to keep the mentions of title groups.
		/// </summary>
		private bool m_KeepMentionsNatives;
		private List<LocalTitreEnsemble> m_TitresEnsemble;
		private List<LocalTitreContenu> m_TitresContenus;

		private ICommand m_SaveCommand;
		private ICommand m_ReloadCommand;

		/// <summary>
		/// Only wires objects; no data is loaded here. A null parent throws before
		/// InitializeComponent. The block is fetched by Refresh on the first Loaded, and the save
		/// and reload commands built here are handed to each new edit view model.
		/// </summary>
		public BlocTitreMainContent(int idEnregistrement, long idBlocTitre, Enregistrement.EnregistrementEditViewModel enregistrementEditViewModel)
		{
			if(enregistrementEditViewModel == null)
			{
				throw new ArgumentNullException("enregistrementEditViewModel");
			} // null parameter
			this.m_EnregistrementEditViewModel = enregistrementEditViewModel;
			this.m_ModelMapper = new StrongReferenceModelMapper();

			this.InitializeComponent();

			this.m_IdEnregistrement = idEnregistrement;
			this.m_IdBlocTitre = idBlocTitre;
			this.m_MentionsCalculeesFactory = new MentionsCalculeesFactory(InstanceData.Instance.Global, InstanceData.Instance.Auteur);

			this.m_SearchBackgroundWorker = new BackgroundWorker();
			this.m_SearchBackgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
			this.m_SearchBackgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;

			this.m_RechercheControleQuery = new RechercheControleQuery();
			this.RechercheControleVentilateurViewModel = new RechercheControleVentilateurViewModel(this.m_RechercheControleQuery);
			this.RechercheControleVentilateurViewModel.Ventilated += Ventilateur_Ventilated;

			this.m_SaveCommand = new DelegateCommand(Save, CanSave);
			this.m_ReloadCommand = new DelegateCommand(Reload);
		} // BlocTitreMainContent()

		/// <summary>
		/// Always shows the button; enable drives both IsEnabled and the tooltip, so a disabled
		/// button still tells why.
		/// </summary>
		private void ShowConvertirTitreEnsembleButton(bool enable)
		{
			this.XamlConvertTitreEnsembleButton.Visibility = Visibility.Visible;
			this.XamlConvertTitreEnsembleButton.IsEnabled = enable;
			this.XamlConvertTitreEnsembleButton.ToolTip = enable ? "Convertir en titre d'ensemble" : "Ne peut pas être converti en titre d'ensemble";
		} // ShowConvertirTitreEnsembleButton()

		/// <summary>
		/// Same as the other convert buttons, plus content, which sets the icon matching the
		/// current block kind.
		/// </summary>
		private void ShowConvertirTitreCourantButton(bool enable, object content)
		{
			this.XamlConvertTitreCourantButton.Visibility = Visibility.Visible;
			this.XamlConvertTitreCourantButton.IsEnabled = enable;
			this.XamlConvertTitreCourantButton.Content = content;
			this.XamlConvertTitreCourantButton.ToolTip = enable ? "Convertir en titre courant" : "Ne peut pas être converti en titre courant";
		} // ShowConvertirTitreCourantButton()

		private void ShowConvertirTitreContenuButton(bool enable)
		{
			this.XamlConvertTitreContenuButton.Visibility = Visibility.Visible;
			this.XamlConvertTitreContenuButton.IsEnabled = enable;
			this.XamlConvertTitreContenuButton.ToolTip = enable ? "Convertir en titre contenu" : "Ne peut pas être converti en titre contenu";
		} // ShowConvertirTitreContenuButton()

		/// <summary>
		/// Sets the toolbar for the three block kinds: titre d'ensemble, titre contenu, or titre
		/// courant. Converting back to titre courant is enabled only when no Oeuvre is linked
		/// (IdOeuvre null), and the delete icon differs for each kind.
		/// </summary>
		private void InitialiseToolBarButtons()
		{
			if(this.m_BlocTitre.IsTitreEnsemble)
			{
				this.XamlAddTitreEnsembleButton.Visibility = Visibility.Visible;
				this.XamlConvertTitreEnsembleButton.Visibility = Visibility.Collapsed;
				this.ShowConvertirTitreCourantButton(this.m_BlocTitre.IdOeuvre == null, this.FindResource("Icons.Toolbar.OPP.Down"));
				this.XamlDeleteTitreButton.Content = this.FindResource("Icons.Toolbar.OPP.Delete");
				this.XamlAddTitreContenuButton.Visibility = Visibility.Collapsed;
				this.XamlConvertTitreContenuButton.Visibility = Visibility.Collapsed;
			} // titre d'ensemble
			else if(this.m_BlocTitre.IsTitreContenu)
			{
				this.XamlAddTitreEnsembleButton.Visibility = Visibility.Collapsed;
				this.XamlConvertTitreEnsembleButton.Visibility = Visibility.Collapsed;
				this.ShowConvertirTitreCourantButton(this.m_BlocTitre.IdOeuvre == null, this.FindResource("Icons.Toolbar.OCT.Up"));
				this.XamlDeleteTitreButton.Content = this.FindResource("Icons.Toolbar.OCT.Delete");
				this.XamlAddTitreContenuButton.Visibility = Visibility.Visible;
				this.XamlConvertTitreContenuButton.Visibility = Visibility.Collapsed;
			} // titre contenu
			else
			{
				this.XamlAddTitreEnsembleButton.Visibility = Visibility.Visible;
				this.ShowConvertirTitreEnsembleButton(this.m_BlocTitre.IdOeuvre == null);
				this.XamlConvertTitreCourantButton.Visibility = Visibility.Collapsed;
				this.XamlDeleteTitreButton.Content = this.FindResource("Icons.Toolbar.Delete");
				this.XamlAddTitreContenuButton.Visibility = Visibility.Visible;

				// A titre courant whose linked Oeuvre node has categorie IdOCT cannot be converted
				// to titre contenu; with no link, or when the node is not found in the tree,
				// conversion stays enabled.
				bool oeuvreIsAlreadyAContent = false;

				if(this.m_BlocTitre.IdOeuvre != null)
				{
					RechercheControleResultTree.OeuvreNode oeuvreNode = FindOeuvreNode(this.m_BlocTitre._OeuvreTreeInfo, this.m_BlocTitre.IdOeuvre.Value);
					if(oeuvreNode != null)
					{
						oeuvreIsAlreadyAContent = oeuvreNode.IdCategorie == Constants.Oeuvre.Categorie.IdOCT;
					} // oeuvreNode found
				} // there is a linked Oeuvre

				this.ShowConvertirTitreContenuButton(!oeuvreIsAlreadyAContent);
			} // titre courant
		} // InitialiseToolBarButtons()

		/// <summary>
		/// Asks the service for a new titre d'ensemble block on this record, then has the parent
		/// refresh and select the last one. InvalidStateException warns that the fiche is stale and
		/// refreshes with UpdateFailed instead; any other failure shows a message and still reaches
		/// the refresh below.
		/// </summary>
		private void AddTitreEnsemble()
		{
			try
			{
				using(var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
				{
					// The two flags after the record id choose the block kind: (true, false) here,
					// (false, true) in AddTitreContenu.
					serviceHolder.Proxy.AddBlocTitre(this.m_BlocTitre.IdEnregistrement, true, false);
				}
			} // try
			catch(InvalidStateException exc)
			{
				UIVisualizerService.ShowWarning(MessageBoxReply.OK, "Cette fiche n'est plus à jour et doit être rechargée", exc.Message);
				this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
				{
					Change = ExtraInfo.ChangeType.UpdateFailed
				});
				return;
			}
			catch(Exception exc)
			{
				ExceptionDiagnostics.ShowExceptionMessageBox("Ajouter un titre d'ensemble", exc);
			} // catch
			this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
			{
				SelectLastTitreEnsemble = true
			});
		} // AddTitreEnsemble()

		/// <summary>
		/// Same flow as AddTitreEnsemble with the contenu flag set, selecting the last titre
		/// contenu after the refresh.
		/// </summary>
		private void AddTitreContenu()
		{
			try
			{
				using(var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
				{
					serviceHolder.Proxy.AddBlocTitre(this.m_BlocTitre.IdEnregistrement, false, true);
				}
			} // try
			catch(InvalidStateException exc)
			{
				UIVisualizerService.ShowWarning(MessageBoxReply.OK, "Cette fiche n'est plus à jour et doit être rechargée", exc.Message);
				this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
				{
					Change = ExtraInfo.ChangeType.UpdateFailed
				});
				return;
			}
			catch(Exception exc)
			{
				ExceptionDiagnostics.ShowExceptionMessageBox("Ajouter un titre contenu", exc);
			} // catch
			this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
			{
				SelectLastTitreContenu = true
			});
		} // AddTitreContenu()

		private void ConvertTitreEnsemble()
		{
			// A block whose native title is empty cannot become a titre d'ensemble; the conversion
			// also turns on IsMentionGlobaleOPP before saving.
			if(this.m_Titres[0].SingleTitre.Libelle == "")
			{
				UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK,
					"Convertir en titre d'ensemble nécessite un titre non vide", "");
				return;
			}
			this.m_BlocTitre.IsMentionGlobaleOPP = true;
			ConvertTitre(titreEnsemble: true);
		} // ConvertTitreEnsemble()

		private void ConvertTitreCourant()
		{
			ConvertTitre();
		} // ConvertTitreCourant()

		private void ConvertTitreContenu()
		{
			// Same empty-title check as ConvertTitreEnsemble, without touching the OPP mention
			// flag.
			if(this.m_Titres[0].SingleTitre.Libelle == "")
			{
				UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK,
					"Convertir en titre contenu nécessite un titre non vide", "");
				return;
			}
			ConvertTitre(titreContenu: true);
		} // ConvertTitreContenu()

		private void ConvertTitre(bool titreEnsemble = false, bool titreContenu = false)
		{
			// Both kind flags come from the arguments, so a call with no argument makes a titre
			// courant. The block is sent and the parent refreshes selecting it by IdBlocTitre; the
			// flags and Rang are changed on m_BlocTitre first and are not restored if the call
			// fails.
			this.m_BlocTitre.IsTitreEnsemble = titreEnsemble;
			this.m_BlocTitre.IsTitreContenu = titreContenu;
			// Rang 255 is set for every conversion; ValidateSection treats any Rang other than 1
			// like a titre d'ensemble or contenu and skips the LienOeuvre stop.
			this.m_BlocTitre.Rang = 255;
			try
			{
				using(var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
				{
					serviceHolder.Proxy.UpdateBlocTitre(this.m_BlocTitre);
				}
			} // try
			catch(InvalidStateException exc)
			{
				UIVisualizerService.ShowWarning(MessageBoxReply.OK, "Cette fiche n'est plus à jour et doit être rechargée", exc.Message);
				this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
				{
					Change = ExtraInfo.ChangeType.UpdateFailed
				});
				return;
			}
			catch(Exception exc)
			{
				ExceptionDiagnostics.ShowExceptionMessageBox("Changer un type de titre", exc);
			} // catch
			this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
			{
				SelectIdBlocTitre = this.m_BlocTitre.IdBlocTitre
			});
		} // ConvertTitre()

		private void DeleteTitre()
		{
			// Deletes this block and asks the parent to refresh with DeletedIdBlocTitre;
			// InvalidStateException is handled as in the add methods.
			try
			{
				using(var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
				{
					serviceHolder.Proxy.DeleteBlocTitre(this.m_BlocTitre);
				}
			} // try
			catch(InvalidStateException exc)
			{
				UIVisualizerService.ShowWarning(MessageBoxReply.OK, "Cette fiche n'est plus à jour et doit être rechargée", exc.Message);
				this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
				{
					Change = ExtraInfo.ChangeType.UpdateFailed,
				});
				return;
			}
			catch(Exception exc)
			{
				ExceptionDiagnostics.ShowExceptionMessageBox("Supprimer un titre", exc);
			} // catch
			this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
			{
				DeletedIdBlocTitre = this.m_BlocTitre.IdBlocTitre
			});
		} // DeleteTitre()

		private void InitialiseLiaisonOeuvreCommands()
		{
			// Binds the search, cancel, unlink and validate commands of the edit view model to
			// this control; must run after each new view model is created in Refresh.
			this.m_BlocTitreEditViewModel.RechercherOeuvreCommand = new DelegateCommand(ExecuteSearch, this.m_BlocTitreEditViewModel.CanRechercherOeuvre);
			this.m_BlocTitreEditViewModel.AbandonnerOeuvreQueryCommand = new DelegateCommand(HideRechercherOeuvre);
			this.m_BlocTitreEditViewModel.SupprimerLienOeuvreCommand = new DelegateCommand(RemoveLiaisonOeuvre);
			this.m_BlocTitreEditViewModel.ValiderLienOeuvreCommand = new DelegateCommand(ValidateLienOeuvreSection);
		} // InitialiseLiaisonOeuvreCommands()

		// Called by Reload()
		private void InitialiseLiaisonOeuvreSection()
		{
			// Two modes follow _OeuvreTreeInfo: without a tree the block is an Oeuvre ex nihilo
			// and the tree view is set for searching, filtered by block kind; with a tree the
			// linked Oeuvre's tree is shown so the link can be changed.
			this.XamlLiaisonOeuvreTreeView.Items.Clear();

			if(this.m_BlocTitre._OeuvreTreeInfo == null)
			{
				// Édition d'OEUVRE_EX_NIHILO

				this.m_BlocTitreEditViewModel.InitAsOeuvreExNihilo();
				this.XamlLiaisonOeuvreTreeView.TreeType = "rechercherOeuvre";

				// Example: a titre d'ensemble sets OnlyOpp only; a titre contenu sets NoOpp and
				// OnlyOs; a titre courant sets NoOpp only.
				this.XamlLiaisonOeuvreTreeView.OnlyOpp = this.m_BlocTitre.IsTitreEnsemble;
				this.XamlLiaisonOeuvreTreeView.NoOpp = !this.m_BlocTitre.IsTitreEnsemble;
				this.XamlLiaisonOeuvreTreeView.OnlyOs = this.m_BlocTitre.IsTitreContenu;
			} // new Oeuvre
			else
			{
				// Édition de LIEN_VERS_OEUVRE

				this.m_BlocTitreEditViewModel.InitAsLienOeuvre();
				this.XamlLiaisonOeuvreTreeView.TreeType = "liaisonOeuvre";
				ResultTreeUtil.ConvertTree(this.XamlLiaisonOeuvreTreeView.Items, this.m_BlocTitre._OeuvreTreeInfo);
			} // LIEN_VERS_OEUVRE
		} // InitialiseLiaisonOeuvreSection()

		/// <summary>
		/// Do not invoke on rootNode before initialisation.
		/// </summary>
		private static RechercheControleResultTree.OeuvreNode FindOeuvreNode(RechercheControleResultTree.OeuvreNode rootNode, int idOeuvre)
		{
			// Depth-first: the node itself is checked before its children, and children in order,
			// so the first node whose IdsOeuvre contains idOeuvre is returned; null when none
			// matches. rootNode must not be null.
			if(rootNode.IdsOeuvre.Contains(idOeuvre))
			{
				return rootNode;
			} // idOeuvre in rootNode

			foreach(RechercheControleResultTree.OeuvreNode childOeuvre in rootNode.Oeuvres)
			{
				RechercheControleResultTree.OeuvreNode oeuvre = FindOeuvreNode(childOeuvre, idOeuvre);
				if(oeuvre != null)
				{
					return oeuvre;
				} // oeuvre found
			} // for each Oeuvre

			return null;
		} // FindOeuvreNode()

		private void ChangeLiaisonOeuvre(SynoVex.Welnolia.Refonte.UserInterface.Isu.Util.OeuvreNode oeuvreNode)
		{
			// Relinks the block to the clicked Oeuvre, asking first when a stage is already
			// validated. Contributions are rebuilt from the node's data, privilege flags reset,
			// match marks and toolbar updated, then the Oeuvre's titles are fetched and become the
			// block's titles.
			if(!this.WarnLienOeuvreEdit(includeTitres: false))
			{
				return;
			}
			// LIEN_VERS_OEUVRE

			int idOeuvre = oeuvreNode.Data.IdsOeuvre[0];

			// Set new IdOeuvre
			this.m_BlocTitre.IdOeuvre = idOeuvre;

			this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.Clear();
			foreach(ContributionAuteurData cad in oeuvreNode.Data.ContributionsAuteur)
			{
				// Each node contribution becomes a domain ContributionAuteur; IsAuteurInconnu
				// comes from the contribution's categorie, and the model is put in m_ModelMapper
				// before joining the list.
				DataContracts.Domain.Enregistrement.ContributionAuteur ca = new ContributionAuteur
				{
					IdCodeContribution = cad.IdContribution,
					IdLanguesTraduction = cad.IdLanguesTraductionList.ToList(),
					IdAuteur = cad.Auteur.Id,
					IsAuteurInconnu = cad.IdCategorie == Constants.Auteur.Categorie.IdInconnu,
					FormeNormeeAuteur = cad.Auteur.Libelle,
					FormeNominaleAuteur = cad.FormeNominaleAuteur,
				};
				ContributionAuteurModel2 cam = this.m_ModelMapper.Put(ca, new ContributionAuteurModel2(ca, this.m_ModelMapper));
				this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.Add(cam);
			}
			this.SetPrivilegeFlagsAtDefault();

			this.UpdateListViewContributionsButtons();
			UpdateIsMatch(this.m_BlocTitre._OeuvreTreeInfo);
			ResultTreeUtil.RefreshTree(this.XamlLiaisonOeuvreTreeView.Items);
			this.InitialiseToolBarButtons();

			try
			{
				using(var serviceHolder = ServiceFactory.CreateService<IOeuvreService>())
				{
					// _IsTitreModifie is cleared because the titles now come from the Oeuvre;
					// InitialiseTitresSection copies it into m_TitreModified, which hides the
					// variante checkbox. If the call fails, the previous TitreDetails stay and are
					// shown below.
					this.m_BlocTitre.TitreDetails = serviceHolder.Proxy.GetOeuvreTitreDetails(idOeuvre);
					this.m_BlocTitre._IsTitreModifie = false;
				}
			} // try
			catch(Exception exc)
			{
				ExceptionDiagnostics.ShowExceptionMessageBox("Changer le lien vers une œuvre", exc);
			} // try catch
			this.InitialiseOeuvreTitres(this.m_BlocTitre.TitreDetails);

			this.InitialiseTitresSection();
		} // ChangeLiaisonOeuvre()

		private void UpdateIsMatch(RechercheControleResultTree.OeuvreNode oeuvreNode)
		{
			// Marks every node of the tree, recursively, as a match when its first id equals the
			// linked IdOeuvre; with IdOeuvre null no node matches.
			oeuvreNode.IsMatch = oeuvreNode.IdsOeuvre[0] == this.m_BlocTitre.IdOeuvre;
			foreach(RechercheControleResultTree.OeuvreNode childOeuvreNode in oeuvreNode.Oeuvres)
			{
				this.UpdateIsMatch(childOeuvreNode);
			} // for each child
		} // UpdateIsMatch()

		private void RemoveLiaisonOeuvre()
		{
			// Asks with titles included since they are reset too. Then drops the link and tree,
			// empties titles and contributions, and rebuilds the link section, which switches to
			// search mode because _OeuvreTreeInfo is now null.
			if(!this.WarnLienOeuvreEdit(includeTitres: true))
			{
				return;
			}
			this.m_BlocTitre.IdOeuvre = null;
			this.m_BlocTitre._OeuvreTreeInfo = null;

			this.InitialiseToolBarButtons();

			this.m_BlocTitre.TitreDetails = new TitreDetails();
			this.InitialiseOeuvreTitres(null);

			this.InitialiseTitresSection();

			this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.Clear();
			this.UpdateListViewContributionsButtons();

			this.InitialiseLiaisonOeuvreSection();
		} // RemoveLiaisonOeuvre()

		private void HideRechercherOeuvre()
		{
			// Facets are cleared before the search panel is hidden.
			this.RechercheControleVentilateurViewModel.Clear();
			this.m_BlocTitreEditViewModel.HideRechercherOeuvre();
		} // HideRechercherOeuvre()

		private void CreateLiaisonOeuvre(SynoVex.Welnolia.Refonte.UserInterface.Isu.Util.OeuvreNode oeuvreNode)
		{
			// Links a search result: loads the master tree of the chosen Oeuvre into
			// _OeuvreTreeInfo, then reuses ChangeLiaisonOeuvre. The user is asked only once, since
			// this first check resets the stage to Aucun and the check inside ChangeLiaisonOeuvre
			// then returns true at once.
			if(!this.WarnLienOeuvreEdit(includeTitres: false))
			{
				return;
			}
			this.RechercheControleVentilateurViewModel.Clear();

			this.m_BlocTitreEditViewModel.IsRechercherOeuvreVisible = false;
			int idOeuvre = oeuvreNode.Data.IdsOeuvre[0];
			try
			{
				using(var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
				{
					this.m_BlocTitre._OeuvreTreeInfo = serviceHolder.Proxy.GetOeuvreMaitreTree(idOeuvre);
				}

				this.ChangeLiaisonOeuvre(oeuvreNode); // done again because we overwrote _OeuvreTreeInfo

				this.InitialiseLiaisonOeuvreSection(); // needed to reset IDs

				this.InitialiseToolBarButtons();
			} // try
			catch(Exception exc)
			{
				ExceptionDiagnostics.ShowExceptionMessageBox("Création d'un lien vers une œuvre", exc);
				// On failure the message is shown and the parent is asked to refresh with no extra
				// info.
				this.m_EnregistrementEditViewModel.Refresh(null);
			} // try catch
		} // CreateLiaisonOeuvre()

		private bool WarnLienOeuvreEdit(bool includeTitres)
		{
			// Returns true without asking when nothing is validated yet. Otherwise asks OK/Cancel,
			// naming titles only when includeTitres is set; on OK the stage drops back to Aucun,
			// which disables every later panel.
			if(this.m_SectionValidée == SectionValidée.Aucun)
			{
				return true;
			}

			if(includeTitres)
			{
				if(UIVisualizerService.ShowWarning(MessageBoxReply.OKCancel,
					"Vous allez perdre toutes les modifications dans Titre, Contributions et Mentions", "Êtes-vous sûr")
					!= MessageBoxReply.OK)
				{
					return false;
				}
			} // with titres
			else
			{
				if(UIVisualizerService.ShowWarning(MessageBoxReply.OKCancel,
					"Vous allez perdre toutes les modifications dans Contributions et Mentions", "Êtes-vous sûr")
					!= MessageBoxReply.OK)
				{
					return false;
				}
			} // without titres

			// No switch from outside (directly from XAML)
			this.ValidateSection(SectionValidée.Aucun);

			return true;
		} // WarnLienOeuvreEdit()

		#region Recherche Control embedded

		public RechercheControleVentilateurViewModel RechercheControleVentilateurViewModel { get; private set; }

		/// <summary>
		/// Builds the query from the typed titles and authors and runs it on the worker. The
		/// control is disabled and a progress window shown until RunWorkerCompleted re-enables it.
		/// Ean is cleared, only Oeuvres are searched, and OnlyOpp follows the block kind.
		/// </summary>
		private void ExecuteSearch()
		{
			if(this.m_SearchBackgroundWorker.IsBusy)
			{
				return;
			} // busy

			// Clear current result tree
			this.XamlLiaisonOeuvreTreeView.Items.Clear();
			UIControls.Utils.ScrollToTop(this.XamlLiaisonOeuvreTreeView, 2);

			// Clear facets
			this.RechercheControleVentilateurViewModel.Clear();

			this.m_RechercheControleQuery.Titres = Isu.RechercheControle.SplitAndTrim(this.m_BlocTitreEditViewModel.TitresOeuvre);
			this.m_RechercheControleQuery.Auteurs = Isu.RechercheControle.SplitAndTrim(this.m_BlocTitreEditViewModel.AuteursOeuvre);
			this.m_RechercheControleQuery.Ean = "";
			this.m_RechercheControleQuery.OnlyOpp = this.m_BlocTitre.IsTitreEnsemble;
			this.m_RechercheControleQuery.IncludeOeuvres = true;
			this.m_RechercheControleQuery.IncludeRevues = false;
			this.m_RechercheControleQuery.IncludeProduits = false;
			// Facet choices of a previous search are cleared so only the new terms apply.
			this.m_RechercheControleQuery.VentilationIdMarque.Clear();
			this.m_RechercheControleQuery.VentilationIdSerie.Clear();

			// Source and fournisseur filters are copied into new sets rather than shared with the
			// block; Refresh fills both with Welnolia.
			if(this.m_BlocTitre.SourceCollection != null)
			{
				this.m_RechercheControleQuery.SourceCollection = new HashSet<Source>(this.m_BlocTitre.SourceCollection);
			} // source collection is set

			if(this.m_BlocTitre.FournisseurCollection != null)
			{
				this.m_RechercheControleQuery.FournisseurCollection = new HashSet<SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur>(this.m_BlocTitre.FournisseurCollection);
			} // fournisseur collection is set

			this.IsEnabled = false;
			this.m_ProgressWindow = new SimpleProgressWindow(this, false)
			{
				Title = "Recherche en cours",
			};
			this.m_ProgressWindow.Show();

			this.m_SearchBackgroundWorker.RunWorkerAsync();
		} // ExecuteSearch()

		private void Ventilateur_Ventilated(object query)
		{
			// Also fired by RechercneControleVentilateurViewModel
			if(this.m_SearchBackgroundWorker.IsBusy)
			{
				return;
			} // busy

			// Clear current result tree
			this.XamlLiaisonOeuvreTreeView.Items.Clear();
			UIControls.Utils.ScrollToTop(this.XamlLiaisonOeuvreTreeView, 2);

			this.IsEnabled = false;
			this.m_ProgressWindow = new SimpleProgressWindow(this, false)
			{
				Title = "Recherche en cours",
			};
			this.m_ProgressWindow.Show();

			this.m_SearchBackgroundWorker.RunWorkerAsync();
		} // Ventilateur_Ventilated()

		private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread; the result tree goes into e.Result, and an exception
			// thrown here arrives as e.Error in RunWorkerCompleted.
			RechercheControleQuery query = this.RechercheControleVentilateurViewModel.Apply(this.m_RechercheControleQuery);
			using(var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
			{
				e.Result = serviceHolder.Proxy.SearchRechercheControle(query);
			} // using
		} // SearchBackgroundWorker_DoWork()

		private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Progress window is closed and the control re-enabled on every outcome, before any
			// message is shown.
			this.m_ProgressWindow.Close();
			this.m_ProgressWindow = null;
			this.IsEnabled = true;

			if(e.Error != null)
			{
				// A QueryParserException gets its own error display; any other error shows its
				// message under a search error title.
				QueryParserException queryParserException = e.Error as QueryParserException;
				if(queryParserException != null)
				{
					UIVisualizerService.ShowError(queryParserException);
					return;
				} // if QueryParserException
				UIVisualizerService.ShowError(MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
				return;
			} // if e.Error

			if(e.Result != null)
			{
				RechercheControleResultTree resultTree = (RechercheControleResultTree)e.Result;

				// No Oeuvres, records or serial revues counts as no result; the tree then stays
				// cleared.
				if(resultTree.Oeuvres.Count == 0 && resultTree.Enregistrements.Count == 0 && resultTree.SerieRevues.Count == 0)
				{
					UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Pas de résultats pour cette recherche", "");
					return;
				} // No results

				// Show result in XamlLiaisonOeuvreTreeView as a tree
				ResultTreeUtil.ConvertTree(this.XamlLiaisonOeuvreTreeView.Items, resultTree);
				this.m_BlocTitreEditViewModel.IsRechercherOeuvreResultVisible = true;

				// Facets are reloaded from the result so they offer the values found.
				this.RechercheControleVentilateurViewModel.Reload(resultTree);
			} // if data from thread
		} // SearchBackgroundWorker_RunWorkerCompleted()

		#endregion Recherche Control embedded

		private void ValidateLienOeuvreSection()
		{
			this.ValidateSection(SectionValidée.LienOeuvre);
		} // ValidateLienOeuvreSection()

		private void InitialiseTitreFormeSection()
		{
			// Gets from m_ModelMapper, or creates through the factory, the list model for the
			// block's LiaisonTitreFormeList and shares it with the edit view model. With no model
			// the panel is hidden. Otherwise the checkbox is checked and locked when links exist,
			// and unchecked but free when the list is empty; the guard flag keeps the Checked
			// handler out.
			this.m_LiaisonTitreFormeListModel = this.m_ModelMapper.Get<IList<LiaisonTitreForme>, LiaisonTitreFormeListModel>(
				this.m_BlocTitre.LiaisonTitreFormeList, data => new LiaisonTitreFormeListModel(data, this.m_ModelMapper));
			this.m_BlocTitreEditViewModel.LiaisonTitreFormeListModel = this.m_LiaisonTitreFormeListModel;
			if(this.m_LiaisonTitreFormeListModel == null)
			{
				this.XamlTitreFormeContentControl.Content = null;
				this.XamlTitreFormeStackPanel.Visibility = Visibility.Collapsed;
			} // null
			else
			{
				// WarnTitreFormeEdit is handed to the list view model so its edits can ask before
				// later stages are lost.
				this.XamlTitreFormeContentControl.Content = new LiaisonTitreFormeListViewModel(this.m_LiaisonTitreFormeListModel, this.WarnTitreFormeEdit, this.m_ModelMapper);
				this.XamlTitreFormeStackPanel.Visibility = Visibility.Visible;

				bool enable = this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList.Count != 0;
				this.m_XamlTitreFormeEnabledCheckbox_InEventHandler = true;
				this.XamlTitreFormeEnabledCheckbox.IsChecked = enable;
				this.XamlTitreFormeEnabledCheckbox.IsEnabled = !enable;
				this.m_XamlTitreFormeEnabledCheckbox_InEventHandler = false;
			} // non-null
		} // InitialiseTitreFormeSection()

		private void XamlTitreFormeEnabledCheckbox_Checked(object sender, RoutedEventArgs e)
		{
			// Reacts only to a user check: programmatic changes are stopped by the guard and
			// unchecking does nothing. If the user cancels the warning the box is unchecked again;
			// otherwise it is locked and the stage becomes LienOeuvre, which for a titre courant
			// of Rang 1 is kept because the box is now checked.
			if(this.m_XamlTitreFormeEnabledCheckbox_InEventHandler)
			{
				return;
			}
			if(!this.XamlTitreFormeEnabledCheckbox.IsChecked.GetValueOrDefault())
			{
				return;
			} // just unchecked
			if(!this.WarnTitreFormeEdit())
			{
				this.m_XamlTitreFormeEnabledCheckbox_InEventHandler = true;
				this.XamlTitreFormeEnabledCheckbox.IsChecked = false;
				this.m_XamlTitreFormeEnabledCheckbox_InEventHandler = false;
				return;
			}
			this.XamlTitreFormeEnabledCheckbox.IsEnabled = false;
			this.ValidateSection(SectionValidée.LienOeuvre);
		} // XamlTitreFormeEnabledCheckbox_Checked()

		private bool WarnTitreFormeEdit()
		{
			// No question when the stage is already LienOeuvre or when there are no contributions
			// yet; otherwise OK/Cancel, and OK brings the stage back to LienOeuvre.
			if(this.m_SectionValidée == SectionValidée.LienOeuvre) // we're up to date
			{
				return true;
			}
			if(this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.Count == 0) // edit not yet possible
			{
				return true;
			}

			string msg = "Vous allez perdre des modifications";

			if(UIVisualizerService.ShowWarning(MessageBoxReply.OKCancel, msg, "Êtes-vous sûr") != MessageBoxReply.OK)
			{
				return false;
			}

			// No switch from outside (directly from XAML)
			this.ValidateSection(SectionValidée.LienOeuvre);

			return true;
		} // WarnTitreFormeEdit()

		private void OnTitreFormeValidated()
		{
			// Runs when TitreForme is validated. An empty link list unchecks and unlocks the
			// checkbox. Otherwise the first Exposition link flagged as catalogue gives a
			// conventional title put into the native title's first free sous-titre.
			if(this.m_LiaisonTitreFormeListModel == null) // should not happen
			{
				return;
			} // null

			if(this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList.Count == 0)
			{
				this.XamlTitreFormeEnabledCheckbox.IsChecked = false;
				this.XamlTitreFormeEnabledCheckbox.IsEnabled = true;
				return;
			} // empty

			// && binds tighter than ?:, so the filter reads (Exposition and HasValue) ? Value :
			// false, keeping Exposition links whose CatalogueExposition is true.
			List<LiaisonTitreFormeModel2> exhibitionLiaisonList = this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList.Where(
				ltfm => ltfm.Categorie == Categorie.Exposition && ltfm.CatalogueExposition.HasValue ? ltfm.CatalogueExposition.Value : false)
				.ToList();
			if(exhibitionLiaisonList.Count == 0)
			{
				return; // nothing to do
			} // empty

			string formeConventionelle = CreateTitreConventionnel(exhibitionLiaisonList[0]);

			// Titre is in edition mode, because state is not yet validated
			// therefore we may manipulate the Titre object of BlocTitre
			if(this.m_Titres.Count == 0) // should not happen
			{
				throw new NotImplementedException();
			}
			BlocTitreMainContent.LocalTitre titreNatif = this.m_Titres[0];
			// Example: SousTitre1 empty takes the form; SousTitre1 "Guide" with SousTitre2 empty
			// puts the form in SousTitre2; when SousTitre1 already equals the form, or both are
			// filled, nothing changes.
			if(string.IsNullOrWhiteSpace(titreNatif.SingleTitre.SousTitre1))
			{
				titreNatif.SingleTitre.SousTitre1 = formeConventionelle;
			}
			else if(titreNatif.SingleTitre.SousTitre1 != formeConventionelle
				&& string.IsNullOrWhiteSpace(titreNatif.SingleTitre.SousTitre2))
			{
				titreNatif.SingleTitre.SousTitre2 = formeConventionelle;
			}
			this.UpdateTitresListViewButtons();
		} // OnTitreFormeValidated()

		private string CreateTitreConventionnel(LiaisonTitreFormeModel ltfm)
		{
			StringBuilder sb = new StringBuilder();
			// Only Exposition is handled; Traite, Melanges and any other categorie throw
			// NotImplementedException, which OnTitreFormeValidated avoids by passing only
			// Exposition links.
			switch(ltfm.Categorie)
			{
				case Categorie.Exposition:
					DateUtils.Cleanup(ltfm.DateDebut);
					DateUtils.Cleanup(ltfm.DateFin);
					// Example: Ville Paris with a collectivité gives "exposition, Paris, " then
					// the collectivité, followed by ", du D1 au D2" when DateFin is set, or ", du
					// D1" when only DateDebut is; with neither date nothing more is added.
					sb.Append("exposition, ").Append(ltfm.Ville).AppendWithSeparatorIf(", ", ltfm.FormeNominaleCollectiviteAccueil);
					if(!string.IsNullOrWhiteSpace(ltfm.DateFin))
					{
						sb.Append(", du ").Append(DateUtils.ToDisplayDateString(ltfm.DateDebut)).Append(" au ").Append(DateUtils.ToDisplayDateString(ltfm.DateFin));
					} // end date
					else if(!string.IsNullOrWhiteSpace(ltfm.DateDebut))
					{
						sb.Append(", du ").Append(DateUtils.ToDisplayDateString(ltfm.DateDebut));
					} // no end date
					break;
				case Categorie.Traite:
				case Categorie.Melanges:
				default:
					throw new NotImplementedException();
			} // switch Categorie
			return sb.ToString();
		} // CreateTitreConventionnel()

		private void InitialiseOeuvreTitres(TitreDetails oeuvreTitreDetails)
		{
			// Shows the linked Oeuvre's titles for reference; null hides the panel. The first
			// title is labelled Titre, the rest Titre parallèle.
			if(oeuvreTitreDetails == null)
			{
				this.XamlOeuvreTitresListView.ItemsSource = null;
				this.XamlOeuvreTitreStackPanel.Visibility = Visibility.Collapsed;
				return;
			} // null

			var titres = CreateLocalTitres(oeuvreTitreDetails);

			for (int i = 0; i < titres.Count; i++)
				titres[i].TypeTitre = i == 0 ? "Titre" : "Titre parallèle";

			this.XamlOeuvreTitresListView.ItemsSource = null;
			this.XamlOeuvreTitresListView.ItemsSource = titres;

			this.XamlOeuvreTitreStackPanel.Visibility = Visibility.Visible;
		} // InitialiseOeuvreTitres()

		private void InitialiseTitresSection()
		{
			// Rebuilds the editable titles from the block's TitreDetails, dropping unsaved local
			// edits, and takes the modified flag from the block. TitreDetails must not be null,
			// since index 0 is read at once.
			this.m_Titres = CreateLocalTitres(this.m_BlocTitre.TitreDetails);
			this.m_TitreModified = this.m_BlocTitre._IsTitreModifie;

			// Valider needs a non-empty native title; Refresh overrides this for a titre courant.
			this.XamlValiderTitreButton.IsEnabled = this.m_Titres[0].SingleTitre.Libelle != "";

			this.XamlTitresListView.DataContext = this.m_TitresAutoWidthViewModel;
			this.UpdateTitresListViewButtons();
		} // InitialiseTitresSection()

		private static List<LocalTitre> CreateLocalTitres(TitreDetails titreDetails)
		{
			// Native title first, then each parallel title in order; null input gives null.
			if(titreDetails == null)
			{
				return null;
			} // null
			List<LocalTitre> localTitres = new List<LocalTitre>();
			localTitres.Add(ToLocalTitre(titreDetails.Titre));
			foreach(TitreDetails.SingleTitre titreParallele in titreDetails.TitresParalleles)
			{
				localTitres.Add(ToLocalTitre(titreParallele));
			} // foreach
			return localTitres;
		} // CreateLocalTitres()

		private static LocalTitre ToLocalTitre(TitreDetails.SingleTitre titre)
		{
			return new LocalTitre
			{
				SingleTitre = titre,
			};
		} // ToLocalTitre()

		private void UpdateTitresListViewButtons()
		{
			// Labels and arrows follow position. Example with three titles: row 0 is Titre with up
			// hidden, rows 1 and 2 are Titre parallèle, and row 2 has down hidden. A single title
			// hides both arrows.
			int countp1 = this.m_Titres.Count;
			for(int i = 0; i < countp1; i++)
			{
				LocalTitre info = this.m_Titres[i];
				info.TypeTitre = i == 0 ? "Titre" : "Titre parallèle";
				info.ArrowUpVisibility = i == 0 ? Visibility.Hidden : Visibility.Visible;
				info.ArrowDownVisibility = i == countp1 - 1 ? Visibility.Hidden : Visibility.Visible;
			} // foreach

			// Resetting to null forces the ListView to re-read the same List, which raises no
			// change notifications itself.
			this.XamlTitresListView.ItemsSource = null;
			this.XamlTitresListView.ItemsSource = this.m_Titres;

			this.m_TitresAutoWidthViewModel.TriggerAutoWidth();

			// The variante checkbox appears only for a linked Oeuvre whose titles were changed; it
			// is checked when the block is not a correction, and SubmitTitres writes back the
			// inverse.
			this.XamlTitreIsVarianteCheckBox.Visibility = this.m_BlocTitre.IdOeuvre.HasValue && this.m_TitreModified ? Visibility.Visible : Visibility.Collapsed;
			this.XamlTitreIsVarianteCheckBox.IsChecked = !this.m_BlocTitre.IsCorrection;
		} // UpdateTitresListViewButtons()

		private void TitreMoveUp(LocalTitre lvt)
		{
			// Swaps the row with the one above by remove and insert; null, unknown or first rows
			// are ignored. Moving row 1 up makes it the native titre.
			if(lvt == null)
			{
				return;
			} // null

			int i = this.m_Titres.IndexOf(lvt);
			if(i <= 0)
			{
				return;
			} // non-existent or already first

			this.m_Titres.RemoveAt(i);
			this.m_Titres.Insert(i - 1, lvt);
			this.m_TitreModified = true;

			this.UpdateTitresListViewButtons();
		} // TitreMoveUp()

		private void TitreMoveDown(LocalTitre lvt)
		{
			// Mirror of TitreMoveUp; the last row and unknown rows are ignored.
			if(lvt == null)
			{
				return;
			} // null

			int i = this.m_Titres.IndexOf(lvt);
			if(i < 0 || i >= this.m_Titres.Count - 1)
			{
				return;
			} // non-existent or already last

			this.m_Titres.RemoveAt(i);
			this.m_Titres.Insert(i + 1, lvt);
			this.m_TitreModified = true;

			this.UpdateTitresListViewButtons();
		} // TitreMoveDown()

		private void TitreDelete(LocalTitre lvt)
		{
			// Removes the row from the local list; the UI hides delete on row 0, but this method
			// accepts any index found.
			if(lvt == null)
			{
				return;
			} // null

			int i = this.m_Titres.IndexOf(lvt);
			if(i < 0)
			{
				return;
			} // non-existent

			this.m_Titres.RemoveAt(i);
			this.m_TitreModified = true;

			this.UpdateTitresListViewButtons();
		} // TitreDelete()

		private void TitreEdit(LocalTitre lvt, Point? leftTop)
		{
			// Edits the row through the SingleTitreEdit dialog; on OK the row is replaced by a new
			// LocalTitre built from the model's data and the titles are marked modified. zeroOrOne
			// stays true only for a titre courant with exactly one title.
			if(lvt == null)
			{
				return;
			} // null
			int i = this.m_Titres.IndexOf(lvt);
			if(i < 0)
			{
				return;
			} // non-existent

			bool zeroOrOne = true;
			if(this.m_Titres.Count > 1)
			{
				zeroOrOne = false;
			} //  already a titre parallele

			if(this.m_BlocTitre.IsTitreEnsemble)
			{
				zeroOrOne = false;
			} // titre d'ensemble

			if(this.m_BlocTitre.IsTitreContenu)
			{
				zeroOrOne = false;
			} // titre contenu

			SingleTitreModel model = new SingleTitreModel(lvt.SingleTitre, zeroOrOne);
			SingleTitreEditViewModel singleTitreEditViewModel = new SingleTitreEditViewModel(model);
			// Index 0 is the native titre, which picks the dialog title.
			string dialogTitle = i == 0 ? "Modifier le titre natif" :  "Modifier un titre parallèle";
			if(EditDialogViewModel.ExecuteDialog("SingleTitreEdit", singleTitreEditViewModel, dialogTitle).GetValueOrDefault())
			{
				this.m_Titres[i] = ToLocalTitre(model.GetData());
				this.m_TitreModified = true;

				this.UpdateTitresListViewButtons();

				// A confirmed edit always enables Valider, even when it was off for an empty
				// native title.
				this.XamlValiderTitreButton.IsEnabled = true;
			} // OK
		} // TitreEdit()

		private void ShowAddTitreDialog(Point? pt)
		{
			// Parallel titles need a non-empty native title; a confirmed new one is appended at
			// the end.
			if(this.m_Titres[0].SingleTitre.Libelle == "")
			{
				UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK,
					"Ajouter un titre parallèle nécessite un titre non vide", "");
				return;
			} // natif vide

			SingleTitreModel model = new SingleTitreModel(new TitreDetails.SingleTitre(), false);
			SingleTitreEditViewModel singleTitreEditViewModel = new SingleTitreEditViewModel(model);
			if(EditDialogViewModel.ExecuteDialog("SingleTitreEdit", singleTitreEditViewModel, "Ajouter un titre parallèle").GetValueOrDefault())
			{
				this.m_Titres.Add(ToLocalTitre(model.GetData()));
				this.m_TitreModified = true;

				this.UpdateTitresListViewButtons();
			} // OK
		} // ShowAddTitreDialog()

		private void SubmitTitres()
		{
			// Writes the local titles back as a new TitreDetails: row 0 becomes Titre and later
			// rows go to TitresParalleles in order. IsCorrection is the inverse of the variante
			// checkbox, read even when it is collapsed.
			TitreDetails td = new TitreDetails();
			td.Titre = this.m_Titres[0].SingleTitre;
			for(int i = 1; i < this.m_Titres.Count; i++)
			{
				td.TitresParalleles.Add(this.m_Titres[i].SingleTitre);
			} // for each titre parallele
			this.m_BlocTitre.TitreDetails = td;

			this.m_BlocTitre.IsCorrection = !this.XamlTitreIsVarianteCheckBox.IsChecked.GetValueOrDefault();
		} // SubmitTitres()

		private void InitialiseContributionsSection()
		{
			// Builds the contributions list view model from the block's contributions, all
			// contributions and, when present, the titre forme links, then subscribes to its warn
			// and change events.
			this.m_BlocTitreEditViewModel.ContributionsAuteursListVM = new ContributionAuteurListViewModel(
				this.m_BlocTitre.ContributionsAuteurs,
				this.m_BlocTitre._AllContributionsAuteurs,
				this.m_LiaisonTitreFormeListModel.IfNotNull(l => l.LiaisonTitreFormeModelList), this.m_ModelMapper);
			this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.WarnEdit += this.ContributionsAuteursListVM_WarnEdit;
			this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.SignalChange += this.ContributionsAuteursListVM_SignalChange;

			// Native mentions are kept only for a titre contenu already validated up to Mentions;
			// this relies on InitialiseSectionValidée running first in Refresh.
			this.m_KeepMentionsNatives = this.m_BlocTitre.IsTitreContenu && this.m_SectionValidée >= SectionValidée.Mentions;

			this.UpdateListViewContributionsButtons();
		} // InitialiseContributionsSection()

		private bool ContributionsAuteursListVM_WarnEdit(bool cancelable)
		{
			// Returning false tells the list view model to refuse the edit.
			return this.WarnContributionsEdit(cancelable);
		} // ContributionsAuteursListVM_WarnEdit()

		private void ContributionsAuteursListVM_SignalChange()
		{
			this.UpdateListViewContributionsButtons();
		} // ContributionsAuteursListVM_SignalChange()

		private void UpdateListViewContributionsButtons()
		{
			// Prepare XamlValiderContributions button
			var contributionIsValid = false;

			// Computes CreateOeuvreDeriveePossible: true when the block's principal contributions
			// differ from the linked Oeuvre's, or when one has no IdAuteur; false with no linked
			// Oeuvre. Both sides are sorted by role code then author id and walked in step.
			if(this.m_BlocTitre.IdOeuvre != null)
			{
				var auteurInstanceData = InstanceData.Instance.Auteur;

				var contributions = from lca in this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.List
									where auteurInstanceData.CodeContributionRoleDictionary[lca.Content.IdCodeContribution] == RoleContribution.Principal
									select lca.Content;
				// A principal contribution without author counts as a difference at once.
				if(contributions.Any(ca => ca.IdAuteur == null))
				{
					contributionIsValid = true;
				} // null auteur
				else
				{
					var contributinosHorsOeuvre = from ca in this.m_BlocTitre._OeuvreTreeInfo.ContributionsAuteur
												  where auteurInstanceData.CodeContributionRoleDictionary[ca.IdContribution] == RoleContribution.Principal
												  orderby ca.IdContribution, ca.Auteur.Id
												  select ca;

					var sortedContributions = from ca in contributions
											  orderby ca.IdCodeContribution, ca.IdAuteur
											  select ca;

					// Example: the block has (code 5, auteur 10) and the Oeuvre (5, 10) and (5,
					// 11); the pair matches and the loop ends, then the final MoveNext finds (5,
					// 11), so the result is true. Equal lists leave it false.
					var enumHorsOeuvre = contributinosHorsOeuvre.GetEnumerator();
					foreach(var contribution in sortedContributions)
					{
						// The block has more principal contributions than the Oeuvre.
						if(!enumHorsOeuvre.MoveNext())
						{
							contributionIsValid = true;
							break;
						} // different number of elements
						var contributionHorsOeuvre = enumHorsOeuvre.Current;
						if(contribution.IdCodeContribution == contributionHorsOeuvre.IdContribution)
						{
							if(contribution.IdAuteur == contributionHorsOeuvre.Auteur.Id)
							{
								continue;
							} // same ContributionAuteur
						} // same roles
						contributionIsValid = true;
						break;
					} // for
					if(!contributionIsValid)
					{
						contributionIsValid = enumHorsOeuvre.MoveNext();
					} // still hors OEUVRE element
				} // non null auteur
			} // link to Oeuvre

			this.m_BlocTitreEditViewModel.CreateOeuvreDeriveePossible = contributionIsValid;

			{
				// A titre courant with titres contenus, empty TitreDetails and no contributions
				// cannot validate contributions; the tooltip says why.
				if(!this.m_BlocTitre.IsTitreEnsemble
					&& !this.m_BlocTitre.IsTitreContenu
					&& this.m_BlocTitre.TitreContenuPropertyList.Count > 0
					&& this.m_BlocTitre.TitreDetails.IsEmpty()
					&& this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.Count == 0
					)
				{
					this.XamlValiderContributions.IsEnabled = false;
					this.XamlValiderContributions.ToolTip = "Une OCT sans titre général doit avoir des contributions renseignées";
				}
				else
				{
					// Detect duplicate ContributionAuteurModel2

					HashSet<IContributionAuteur> set = new HashSet<IContributionAuteur>(LenientContributionAndAuteurEqualityComparer.Instance);
					// The lenient comparer finds duplicates: a second entry equal to an earlier
					// one makes Add return false, which disables the button.
					bool hasDuplicate = false;
					int count = this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.Count;
					for(int i = 0; i < count; ++i)
					{
						var contributionModel = this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.List[i].Content;
						hasDuplicate |= !set.Add(contributionModel);
					} // for

					this.XamlValiderContributions.IsEnabled = !hasDuplicate;
					this.XamlValiderContributions.ToolTip = null;
				}
			} // OCT with empty Titre

			// Every contribution change ends by refreshing the computed mentions.
			this.UpdateMentionsCalculees();
		} // UpdateListViewContributionsButtons()

		private bool WarnContributionsEdit(bool cancelable)
		{
			// Called by the list view model before a contribution edit. At stage Titres the edit
			// is allowed silently. Otherwise the user chooses whether computed mentions replace
			// native ones: Cancel, offered only when cancelable, refuses the edit; No keeps native
			// mentions; Yes lets them be replaced. Both answers drop the stage back to Titres.
			if(this.m_SectionValidée == SectionValidée.Titres)
			{
				return true; // not showing warning
			}

			string currentStateWarning = this.m_BlocTitre.IsTitreContenu ?
				"Voulez-vous remplacer les mentions natives par les mentions calculées dans les groupes de titres?" :
				"Voulez-vous remplacer les mentions natives par les mentions calculées?";

			var reply = UIVisualizerService.ShowWarning(cancelable ?
				MessageBoxReply.YesNoCancel : MessageBoxReply.YesNo, currentStateWarning, "La liste des contributions a changé");
			if(reply == MessageBoxReply.Cancel)
			{
				return false;
			} // cancel
			this.m_KeepMentionsNatives = reply == MessageBoxReply.No;

			this.ValidateSection(SectionValidée.Titres);

			return true;
		} // WarnContributionsEdit()

		public bool ArePrivilegeFlagsAtDefault()
		{
			// Privilege helpers act on the current contribution models; SetPrivilegeFlagsAtDefault
			// runs after ChangeLiaisonOeuvre rebuilds the list.
			return Privilege.ArePrivilegeFlagsAtDefault(this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.List.Select(ca => ca.Content));
		} // ArePrivilegeFlagsAtDefault()

		public void SetPrivilegeFlagsAtDefault()
		{
			Privilege.SetPrivilegeFlagsAtDefault(this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.List.Select(ca => ca.Content));
		} // SetPrivilegeFlagsAtDefault()

		private void UpdateMentionsCalculees()
		{
			// Computed mentions are built from the contributions using each FormeNominaleAuteur
			// and shown in the bound run.
			var contributions = from x in this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.List select x.Content;
			var idsMentionCalculees = this.m_MentionsCalculeesFactory.BuildMentionsCalculees(
				contributions, ca => ca.FormeNominaleAuteur, true);

			string bound = StringUtils.IdsToString(idsMentionCalculees, mc => mc);
			this.XamlMentionsCalculeesBindableRun.BoundText = bound;

			// Do not overwrite user's input by updating the native mentions
			// as soon as the contribution changes.
			// We will copy at the validation.
			if(this.m_SectionValidée < SectionValidée.Mentions && !this.m_KeepMentionsNatives)
			{
				// Before Mentions is validated and unless native mentions are kept, the editable
				// text follows the computed mentions; Refresh then overwrites it with the stored
				// mentions.
				this.XamlMentionsTextBox.Text = bound;
			} // not yet validated
		} // UpdateMentionsCalculees()

		private void InitialiseTitresEnsembleListView()
		{
			// Wraps each titre d'ensemble property in a row; a null or empty list hides the panel
			// and leaves m_TitresEnsemble empty, so Submit writes nothing back.
			this.m_TitresEnsemble = new List<LocalTitreEnsemble>();

			if(this.m_BlocTitre.TitreEnsemblePropertyList == null
				|| this.m_BlocTitre.TitreEnsemblePropertyList.Count == 0)
			{
				this.XamlTitresEnsembleStackPanel.Visibility = Visibility.Collapsed;
				return;
			} // no titre d'ensemble


			this.XamlTitresEnsembleStackPanel.Visibility = Visibility.Visible;
			foreach(var titreEnsemble in this.m_BlocTitre.TitreEnsemblePropertyList)
			{
				LocalTitreEnsemble info = new LocalTitreEnsemble
				{
					TitreEnsemble = titreEnsemble
				};
				this.m_TitresEnsemble.Add(info);
			}

			this.UpdateTitresEnsembleListViewButtons();
		} // InitialiseTitresEnsembleListView()

		private void UpdateTitresEnsembleListViewButtons()
		{
			// Same arrow rule as the titles: first row hides up, last row hides down.
			bool first = true;
			int nb = this.m_TitresEnsemble.Count;
			for(int i = 0; i < nb; i++)
			{
				LocalTitreEnsemble info = this.m_TitresEnsemble[i];
				info.ArrowUpVisibility = first ? Visibility.Hidden : Visibility.Visible;
				info.ArrowDownVisibility = i == nb - 1 ? Visibility.Hidden : Visibility.Visible;
				first = false;
			}

			this.XamlTitresEnsembleListView.ItemsSource = null;
			this.XamlTitresEnsembleListView.ItemsSource = this.m_TitresEnsemble;
		} // UpdateTitresEnsembleListViewButtons()

		private void TitreEnsembleMoveUp(LocalTitreEnsemble ltc)
		{
			// Reorders locally only; Submit sends the new order.
			if(ltc == null)
			{
				return;
			} // null

			int i = this.m_TitresEnsemble.IndexOf(ltc);
			if(i <= 0)
			{
				return;
			} // non-existent or already first

			this.m_TitresEnsemble.RemoveAt(i);
			this.m_TitresEnsemble.Insert(i - 1, ltc);

			this.UpdateTitresEnsembleListViewButtons();
		} // TitreEnsembleMoveUp()

		private void TitreEnsembleMoveDown(LocalTitreEnsemble ltc)
		{
			// Mirror of TitreEnsembleMoveUp; the last and unknown rows are ignored.
			if(ltc == null)
			{
				return;
			} // null

			int i = this.m_TitresEnsemble.IndexOf(ltc);
			if(i < 0 || i >= this.m_TitresEnsemble.Count - 1)
			{
				return;
			} // non-existent or already last

			this.m_TitresEnsemble.RemoveAt(i);
			this.m_TitresEnsemble.Insert(i + 1, ltc);

			this.UpdateTitresEnsembleListViewButtons();
		} // TitreEnsembleMoveDown()

		private void TitreEnsembleDelete(LocalTitreEnsemble ltc)
		{
			// Removal is local until Submit rewrites the property list.
			if(ltc == null)
			{
				return;
			} // null

			int i = this.m_TitresEnsemble.IndexOf(ltc);
			if(i < 0)
			{
				return;
			} // non-existent

			this.m_TitresEnsemble.RemoveAt(i);

			this.UpdateTitresEnsembleListViewButtons();
		} // TitreEnsembleDelete()

		private void InitialiseTitresContenusListView()
		{
			// Same setup as the titres d'ensemble, for the block's titres contenus.
			this.m_TitresContenus = new List<LocalTitreContenu>();

			if(this.m_BlocTitre.TitreContenuPropertyList == null
				|| this.m_BlocTitre.TitreContenuPropertyList.Count == 0)
			{
				this.XamlTitresContenusStackPanel.Visibility = Visibility.Collapsed;
				return;
			} // no titre contenu

			this.XamlTitresContenusStackPanel.Visibility = Visibility.Visible;
			foreach(var titreContenu in this.m_BlocTitre.TitreContenuPropertyList)
			{
				LocalTitreContenu info = new LocalTitreContenu
				{
					TitreContenu = titreContenu
				};
				this.m_TitresContenus.Add(info);
			}

			this.UpdateTitresContenusListViewButtons();
		} // InitialiseTitresContenusListView()

		private void UpdateTitresContenusListViewButtons()
		{
			bool first = true;
			int nb = this.m_TitresContenus.Count;
			for(int i = 0; i < nb; i++)
			{
				LocalTitreContenu info = this.m_TitresContenus[i];
				info.ArrowUpVisibility = first ? Visibility.Hidden : Visibility.Visible;
				info.ArrowDownVisibility = i == nb - 1 ? Visibility.Hidden : Visibility.Visible;
				first = false;
			}

			this.XamlTitresContenusListView.ItemsSource = null;
			this.XamlTitresContenusListView.ItemsSource = this.m_TitresContenus;
		} // UpdateTitresContenusListViewButtons()

		private void TitreContenuMoveUp(LocalTitreContenu ltc)
		{
			// Reorders locally; Submit sends the order.
			if(ltc == null)
			{
				return;
			} // null

			int i = this.m_TitresContenus.IndexOf(ltc);
			if(i <= 0)
			{
				return;
			} // non-existent or already first

			this.m_TitresContenus.RemoveAt(i);
			this.m_TitresContenus.Insert(i - 1, ltc);

			this.UpdateTitresContenusListViewButtons();
		} // TitreContenuMoveUp()

		private void TitreContenuMoveDown(LocalTitreContenu ltc)
		{
			if(ltc == null)
			{
				return;
			} // null

			int i = this.m_TitresContenus.IndexOf(ltc);
			if(i < 0 || i >= this.m_TitresContenus.Count - 1)
			{
				return;
			} // non-existent or already last

			this.m_TitresContenus.RemoveAt(i);
			this.m_TitresContenus.Insert(i + 1, ltc);

			this.UpdateTitresContenusListViewButtons();
		} // TitreContenuMoveDown()

		private void TitreContenuDelete(LocalTitreContenu ltc)
		{
			if(ltc == null)
			{
				return;
			} // null

			int i = this.m_TitresContenus.IndexOf(ltc);
			if(i < 0)
			{
				return;
			} // non-existent

			this.m_TitresContenus.RemoveAt(i);

			this.UpdateTitresContenusListViewButtons();
		} // TitreContenuDelete()

		private void Submit()
		{
			// Copies every section back into m_BlocTitre, then sends it. The titre forme model
			// writes its data first, then titles, contributions and mentions, then the ensemble
			// and contenu lists, and PrepareForUpdate runs last before the call.
			if(this.m_LiaisonTitreFormeListModel != null)
			{
				this.m_LiaisonTitreFormeListModel.GetDataForUpdate();
			} // non null
			this.SubmitTitres();
			// Contributions are replaced wholesale by the data of each current model.
			this.m_BlocTitre.ContributionsAuteurs.Clear();
			foreach(var c in this.m_BlocTitreEditViewModel.ContributionsAuteursListVM.List)
			{
				this.m_BlocTitre.ContributionsAuteurs.Add(c.Content.GetData());
			} // for each contribution
			this.m_BlocTitre.KeepMentionsGroupesDeTitres = this.m_KeepMentionsNatives;
			// One mention per line of the text box, trimmed by SplitAndTrimLines.
			this.m_BlocTitre.Mentions = StringUtils.SplitAndTrimLines(this.XamlMentionsTextBox.Text);

			// Serialize titres d'ensemble
			if(this.m_BlocTitre.TitreEnsemblePropertyList != null)
			{
				// The property list is cleared and refilled in the user's order; a null list is
				// left untouched.
				this.m_BlocTitre.TitreEnsemblePropertyList.Clear();
				foreach(var titreEnsemble in this.m_TitresEnsemble)
				{
					this.m_BlocTitre.TitreEnsemblePropertyList.Add(titreEnsemble.TitreEnsemble);
				}
			}

			// Serialize titres contenus
			if(this.m_BlocTitre.TitreContenuPropertyList != null)
			{
				this.m_BlocTitre.TitreContenuPropertyList.Clear();
				foreach(var titreContenu in this.m_TitresContenus)
				{
					this.m_BlocTitre.TitreContenuPropertyList.Add(titreContenu.TitreContenu);
				}
			}

			this.m_BlocTitre.PrepareForUpdate();

			try
			{
				using(var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
				{
					serviceHolder.Proxy.UpdateBlocTitre(this.m_BlocTitre);
				}
			} // try
			catch(OptimisticLockViolationException exc)
			{
				// An optimistic lock violation shows the error and returns without refresh, so
				// local edits stay on screen.
				UIVisualizerService.ShowExceptionError(exc, true);
				return;
			}
			catch(InvalidStateException exc)
			{
				UIVisualizerService.ShowWarning(MessageBoxReply.OK,
					"Cette fiche n'est plus à jour et doit être rechargée", exc.Message);
				this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
				{
					Change = ExtraInfo.ChangeType.UpdateFailed
				});
				return;
			}
			catch(Exception exc)
			{
				// This server message is matched by its exact text to show a specific hint; every
				// other failure gets the generic message. Both fall through to the refresh below,
				// as success does.
				if(exc.Message == "';' n'est pas permis à l'intérieur d'une ligne d'une mention")
				{
					UIVisualizerService.ShowError(MessageBoxReply.OK,
						"Enregistrement impossible. Merci de retirer le ; des mentions natives", "Erreur de syntaxe");
				} // specific exception for ;
				else
				{
					ExceptionDiagnostics.ShowExceptionMessageBox("Envoyer", exc);
				} // unspecific exception
			} // try catch

			this.m_EnregistrementEditViewModel.Refresh(null);
		} // Submit()

		private void Refresh()
		{
			// Loads the block and rebuilds the whole pane in a set order: the stage is restored
			// before sections read it, titre forme before contributions, which read its list
			// model, and the mentions text after contributions so the stored mentions show. A load
			// failure leaves the control disabled.
			try
			{
				using(var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
				{
					this.m_BlocTitre = serviceHolder.Proxy.GetBlocTitre(this.m_IdEnregistrement, this.m_IdBlocTitre);
				}

				this.IsEnabled = true;

				// Searches from this pane are limited to the Welnolia source and fournisseur.
				this.m_BlocTitre.SourceCollection = new Collection<Source>(new List<Source> { Source.Welnolia });
				this.m_BlocTitre.FournisseurCollection = new Collection<SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur>(
					new List<SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur> { SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur.Welnolia });
			} // try
			catch(InvalidStateException exc)
			{
				UIVisualizerService.ShowWarning(MessageBoxReply.OK, "Cette fiche n'est plus à jour et doit être rechargée", exc.Message);
				this.m_EnregistrementEditViewModel.Refresh(new ExtraInfo
				{
					Change = ExtraInfo.ChangeType.UpdateFailed
				});
				this.IsEnabled = false;
				return;
			}
			catch(Exception exc)
			{
				ExceptionDiagnostics.ShowExceptionMessageBox("Chargement du titre", exc);
				this.IsEnabled = false;
				return;
			} // catch

			// Create a shared Model layer
			this.m_ModelMapper = new StrongReferenceModelMapper();
			// A fresh mapper per load; the block's model is put into it before the edit view model
			// is built from that model.
			var bugToRemove = this.m_ModelMapper.Put(this.m_BlocTitre, new BlocTitreTransitionalModel(this.m_BlocTitre));

			this.m_BlocTitreEditViewModel = new BlocTitreTransitionalEditViewModel(bugToRemove,
				this.ValidateSectionTitreForme, this.m_BlocTitre._FichesDialogueList, this.m_BlocTitre.GetRangTitreForFicheDialogue(),
				this.m_SaveCommand, this.m_ReloadCommand);
			// Commands need the new view model, and the stage must be set before sections read
			// m_SectionValidée.
			this.InitialiseLiaisonOeuvreCommands();
			this.InitialiseSectionValidée();

			this.XamlTitreSignificatifCheckBox.DataContext = this.m_BlocTitre;
			this.XamlMentionGlobaleOPPCheckBox.DataContext = this.m_BlocTitre;
			this.XamlMentionGlobaleOPPCheckBox.Visibility = this.m_BlocTitre.IsTitreEnsemble ? Visibility.Visible : Visibility.Collapsed;

			this.InitialiseLiaisonOeuvreSection();

			this.InitialiseToolBarButtons();

			this.InitialiseTitreFormeSection();

			this.InitialiseOeuvreTitres(this.m_BlocTitre._OeuvreTitreDetails);
			// _OeuvreTitreDetails is used once for display, then cleared on the block.
			this.m_BlocTitre._OeuvreTitreDetails = null;
			this.InitialiseTitresSection();
			if(this.m_BlocTitre.IsTitreEnsemble
				|| this.m_BlocTitre.IsTitreContenu)
			{
				// Send button follows titres
				this.XamlValiderTitreButton.IsEnabled = this.m_Titres[0].SingleTitre.Libelle != "";
			} // titre d'ensemble or titre contenu
			else
			{
				// Always enabled for a titre courant
				this.XamlValiderTitreButton.IsEnabled = true;
			} // titre courant

			this.InitialiseContributionsSection();

			// Mentions are hidden for a titre contenu.
			this.XamlMentionsStackPanel.Visibility = this.m_BlocTitre.IsTitreContenu ?
				Visibility.Collapsed : Visibility.Visible;

			this.XamlMentionsTextBox.Text = StringUtils.IdsToString(this.m_BlocTitre.Mentions, m => m);

			this.InitialiseTitresEnsembleListView();
			this.InitialiseTitresContenusListView();

			// DataContext is swapped last, once every section is ready.
			this.DataContext = this.m_BlocTitreEditViewModel;
		} // Refresh()

		private void ValidateSectionTitreForme()
		{
			this.ValidateSection(SectionValidée.TitreForme);
		} // ValidateSectionTitreForme()

		private void ValidateSection(SectionValidée sectionValidée)
		{
			// Moves to a stage, possibly adjusted, then updates the level and UI. LienOeuvre is
			// kept only for a titre courant of Rang 1 with the titre forme box checked; otherwise
			// it jumps to TitreForme without running OnTitreFormeValidated. Example: validating
			// the link of a titre d'ensemble gives stage TitreForme and level 4. Contributions on
			// a titre contenu jumps to Mentions.
			switch(sectionValidée)
			{
				case SectionValidée.LienOeuvre:
					if(this.m_BlocTitre.IsTitreEnsemble || this.m_BlocTitre.IsTitreContenu
						|| this.m_BlocTitre.Rang != 1)
					{
						sectionValidée = SectionValidée.TitreForme;
					} // titre Oeuvre and titre propre
					else
					{
						if(!this.XamlTitreFormeEnabledCheckbox.IsChecked.GetValueOrDefault())
						{
							sectionValidée = SectionValidée.TitreForme;
						} // neither LIAISON_OPPS_TITRE nor LIAISON_EXPOSITION_TITRE
					} // titre Oeuvre and titre natif, not OPP
					break;
				case SectionValidée.TitreForme:
					this.OnTitreFormeValidated();
					break;
				case SectionValidée.Contributions:
					if(this.m_BlocTitre.IsTitreContenu)
					{
						sectionValidée = SectionValidée.Mentions;
					} // automatic validation of mentions
					break;
				case SectionValidée.Titres:
				case SectionValidée.Aucun:
				case SectionValidée.Mentions:
					break;
				default:
					throw new NotImplementedException();
			} // switch sectionValide

			this.m_SectionValidée = sectionValidée;

			// The level stored on the block follows the stage, so a reload resumes here.
			this.m_BlocTitre.IdNiveauCompletudeTitre = m_SectionValidéeToNiveauCompletudeTitre[sectionValidée];

			// Each panel opens once the stage before it is validated; titres d'ensemble and
			// contenus open only at Mentions.
			this.XamlTitreFormeStackPanel.IsEnabled = this.m_SectionValidée >= SectionValidée.LienOeuvre;
			this.XamlTitresStackPanel.IsEnabled = this.m_SectionValidée >= SectionValidée.TitreForme;
			this.XamlContributionsStackPanel.IsEnabled = this.m_SectionValidée >= SectionValidée.Titres;
			this.XamlMentionsStackPanel.IsEnabled = this.m_SectionValidée >= SectionValidée.Contributions;
			this.XamlTitresEnsembleStackPanel.IsEnabled = this.m_SectionValidée >= SectionValidée.Mentions;
			this.XamlTitresContenusStackPanel.IsEnabled = this.m_SectionValidée >= SectionValidée.Mentions;

			// Only the Valider button of the next stage is visible.
			this.XamlValiderLienOeuvre.Visibility = this.m_SectionValidée == SectionValidée.Aucun ?
				Visibility.Visible : Visibility.Collapsed;
			this.XamlValiderTitreForme.Visibility = this.m_SectionValidée == SectionValidée.LienOeuvre ?
				Visibility.Visible : Visibility.Collapsed;
			this.XamlValiderTitre.Visibility = this.m_SectionValidée == SectionValidée.TitreForme ?
				Visibility.Visible : Visibility.Collapsed;
			this.XamlValiderContributions.Visibility = this.m_SectionValidée == SectionValidée.Titres ?
				Visibility.Visible : Visibility.Collapsed;
			this.XamlValiderMentions.Visibility = this.m_SectionValidée == SectionValidée.Contributions ?
				Visibility.Visible : Visibility.Collapsed;
		} // ValidateSection()

		private void InitialiseSectionValidée()
		{
			// Restores the stage from the stored level through ValidateSection, so the same
			// adjustments apply; an unknown level throws KeyNotFoundException.
			this.ValidateSection(m_NiveauCompletudeTitreToSectionValidée[this.m_BlocTitre.IdNiveauCompletudeTitre]);
		} // InitialiseSectionValidée()

		/// <summary>
		/// Level bytes are not in stage order: TitreForme is 4 while Titres is 2, and Mentions is
		/// 255; only the enum order drives the UI.
		/// </summary>
		private static readonly Dictionary<byte, SectionValidée> m_NiveauCompletudeTitreToSectionValidée = new Dictionary<byte, SectionValidée>
		{
			{ 0, SectionValidée.Aucun },
			{ 1, SectionValidée.LienOeuvre },
			{ 4, SectionValidée.TitreForme },
			{ 2, SectionValidée.Titres },
			{ 3, SectionValidée.Contributions },
			{ 255, SectionValidée.Mentions },
		};

		/// <summary>
		/// Reverse of the map above, built in the static constructor.
		/// </summary>
		private static readonly Dictionary<SectionValidée, byte> m_SectionValidéeToNiveauCompletudeTitre;

		static BlocTitreMainContent()
		{
			// Runs once for the type: publishes the type titre list as an application resource,
			// builds the reverse map and registers the dialog window. ToDictionary throws if two
			// levels share a stage, so each stage must keep one level.
			Application.Current.Resources["TableData.Enregistrement.TypeTitreList"] = InstanceData.Instance.Enregistrement.TypeTitreList;

			m_SectionValidéeToNiveauCompletudeTitre = m_NiveauCompletudeTitreToSectionValidée.ToDictionary(kv => kv.Value, kv => kv.Key);

			// Prepare the dialog based on the modal SynoVex.Welnolia.Refonte.Views.Dialog that support ESCAPE to close the dialog
			// with a Cancel button. In the XAML, you must name the sizing grid "SizingGridName".
			SynoVex.Welnolia.Refonte.Views.DialogWindow.Register();
		} // static constructor

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Loaded can fire more than once; only the first loads data.
			if(this.m_BlocTitre == null)
			{
				this.Refresh();
			} // first Dataload
		} // UserControl_Loaded()

		private void XamlAddTitreEnsembleButton_Click(object sender, RoutedEventArgs e)
		{
			this.AddTitreEnsemble();
		} // XamlAddTitreEnsembleButton_Click()

		private void XamlConvertTitreEnsembleButton_Click(object sender, RoutedEventArgs e)
		{
			this.ConvertTitreEnsemble();
		} // XamlConvertTitreEnsembleButton_Click()

		private void XamlConvertTitreCourantButton_Click(object sender, RoutedEventArgs e)
		{
			this.ConvertTitreCourant();
		} // XamlConvertTitreCourantButton_Click()

		private void XamlAddTitreContenuButton_Click(object sender, RoutedEventArgs e)
		{
			this.AddTitreContenu();
		} // XamlAddTitreContenuButton_Click()

		private void XamlConvertTitreContenuButton_Click(object sender, RoutedEventArgs e)
		{
			this.ConvertTitreContenu();
		} // XamlConvertTitreContenuButton_Click()

		private void XamlDeleteTitreButton_Click(object sender, RoutedEventArgs e)
		{
			this.DeleteTitre();
		} // XamlDeleteTitreButton_Click()

		private void XamlTreeButton_Click(object sender, RoutedEventArgs e)
		{
			// Tree buttons carry a Tag naming the action and an OeuvreNode as DataContext; clicks
			// without tag or node are ignored, and an unknown tag shows a notice.
			Button button = e.OriginalSource as Button;
			if(button == null)
			{
				return;
			} // no button?

			string tag = button.Tag as string;
			if(tag == null)
			{
				return;
			} // no tag?

			OeuvreNode oeuvreNode = button.DataContext as OeuvreNode;
			if(oeuvreNode != null)
			{
				switch(tag)
				{
					case "changeLiaisonOeuvre":
						this.ChangeLiaisonOeuvre(oeuvreNode);
						break;
					case "createLiaisonOeuvre":
						this.CreateLiaisonOeuvre(oeuvreNode);
						break;
					default:
						UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "cette fonctionnalité n'existe pas", "");
						break;
				}
				return;
			}

		} // XamlTreeButton_Click()

		private void XamlQueryTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			UIControls.Utils.TextBox_PreviewKeyDown_AltEnterHandler(sender, e);
		} // XamlQueryTextBox_PreviewKeyDown()

		private void XamlValiderTitreFormeButton_Click(object sender, RoutedEventArgs e)
		{
			// Same path as the TitreForme callback handed to the edit view model.
			this.ValidateSection(SectionValidée.TitreForme);
		} // XamlValiderTitreFormeButton_Click()

		private void XamlTitreArrowUp_Click(object sender, RoutedEventArgs rea)
		{
			this.TitreMoveUp(GetOriginalSourceDataContext<LocalTitre>(rea));
		} // XamlTitreArrowUp_Click()

		private void XamlTitreArrowDown_Click(object sender, RoutedEventArgs rea)
		{
			this.TitreMoveDown(GetOriginalSourceDataContext<LocalTitre>(rea));
		} // XamlTitreArrowDown_Click()

		private void XamlTitreDelete_Click(object sender, RoutedEventArgs rea)
		{
			this.TitreDelete(GetOriginalSourceDataContext<LocalTitre>(rea));
		} // XamlTitreDelete_Click()

		private void XamlTitreEdit_Click(object sender, RoutedEventArgs rea)
		{
			FrameworkElement fe = rea.OriginalSource as FrameworkElement;
			this.TitreEdit(GetOriginalSourceDataContext<LocalTitre>(rea), GetScreenBottomLeft(fe));
		} // XamlTitreEdit_Click()

		private static T GetOriginalSourceDataContext<T>(RoutedEventArgs rea)
			where T : class
		{
			// Returns the clicked element's DataContext as T, or null when the source is not a
			// FrameworkElement or its context is another type; the row methods ignore null.
			FrameworkElement fe = rea.OriginalSource as FrameworkElement;
			if(fe == null)
			{
				return null;
			} // null fe
			return fe.DataContext as T;
		} // GetOriginalSourceDataContext

		private void XamlAddTitreParalleleButton_Click(object sender, RoutedEventArgs rea)
		{
			FrameworkElement fe = rea.OriginalSource as FrameworkElement;
			this.ShowAddTitreDialog(GetScreenBottomLeft(fe));
		} // XamlAddTitreParalleleButton_Click()

		private void XamlValiderTitreButton_Click(object sender, RoutedEventArgs e)
		{
			// Validate first titre
			string error = new SingleTitreModel(this.m_Titres[0].SingleTitre, this.m_Titres.Count == 1).Error;
			if(!string.IsNullOrEmpty(error))
			{
				UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Titre invalide", "");
				return;
			} // invalid validation

			this.ValidateSection(SectionValidée.Titres);
		} // XamlValiderTitreButton_Click()

		private void XamlValiderContributionsButton_Click(object sender, RoutedEventArgs e)
		{
			this.ValidateSection(SectionValidée.Contributions);
		} // XamlValiderContributionsButton_Click()

		private void XamlRestorerMentionsButton_Click(object sender, RoutedEventArgs e)
		{
			// Restores the stored mentions, undoing typed and computed changes.
			this.XamlMentionsTextBox.Text = StringUtils.IdsToString(this.m_BlocTitre.Mentions, mc => mc);
		} // XamlRestorerMentionsButton_Click()

		private void XamlValiderMentionsButton_Click(object sender, RoutedEventArgs e)
		{
			this.ValidateSection(SectionValidée.Mentions);
		} // XamlValiderMentionsButton_Click()

		private void XamlTitreEnsembleArrowUp_Click(object sender, RoutedEventArgs e)
		{
			LocalTitreEnsemble lbt = GetOriginalSourceDataContext<LocalTitreEnsemble>(e);
			this.TitreEnsembleMoveUp(lbt);
		}

		private void XamlTitreEnsembleArrowDown_Click(object sender, RoutedEventArgs e)
		{
			LocalTitreEnsemble lbt = GetOriginalSourceDataContext<LocalTitreEnsemble>(e);
			this.TitreEnsembleMoveDown(lbt);
		}

		private void XamlTitreContenuArrowUp_Click(object sender, RoutedEventArgs e)
		{
			LocalTitreContenu locTitreContenu = GetOriginalSourceDataContext<LocalTitreContenu>(e);
			this.TitreContenuMoveUp(locTitreContenu);
		}

		private void XamlTitreContenuArrowDown_Click(object sender, RoutedEventArgs e)
		{
			LocalTitreContenu locTitreContenu = GetOriginalSourceDataContext<LocalTitreContenu>(e);
			this.TitreContenuMoveDown(locTitreContenu);
		}

		private void XamlTitreEnsembleDelete_Click(object sender, RoutedEventArgs e)
		{
			LocalTitreEnsemble localTitreEsemble = GetOriginalSourceDataContext<LocalTitreEnsemble>(e);
			this.TitreEnsembleDelete(localTitreEsemble);
		}
		
		private void XamlTitreContenuDelete_Click(object sender, RoutedEventArgs e)
		{
			LocalTitreContenu localTitreContenu = GetOriginalSourceDataContext<LocalTitreContenu>(e);
			this.TitreContenuDelete(localTitreContenu);
		}


		#region ICommands

		protected void Save()
		{
			// Bound to the save command; CanSave allows it only while the edit view model reports
			// no error.
			this.Submit();
		} // Save()

		protected bool CanSave()
		{
			return (string.IsNullOrEmpty(this.Error));
		} // CanSave()

		public void Reload()
		{
			// Reloads the block from the service, discarding local edits.
			this.Refresh();
		} // Reload()

		#endregion ICommands

		/// <summary>
		/// When the screen does not suffice, the element that has the focus does not
		/// cover the resulting window by more than a few pixel,
		/// and the top-left corner is not available any ore.
		/// </summary>
		private static Point? GetScreenBottomLeft(FrameworkElement frameworkElement)
		{
			if(frameworkElement == null)
			{
				return null;
			}
			// Example: an element 20 pixels high whose top-left is at screen (100, 200) gives
			// (100, 220).
			return frameworkElement.PointToScreen(new Point(0, frameworkElement.ActualHeight));
		} // GetScreenBottomLeft()

		#region Error Reporting

		public string Error
		{
			get
			{
				// Null before the first Refresh, so CanSave allows saving then.
				if(this.m_BlocTitreEditViewModel == null)
				{
					return null;
				}
				return this.m_BlocTitreEditViewModel.Error;
			} // getter
		} // Error

		public string this[string columnName]
		{
			// No per-property errors; validation is reported only through Error.
			get { return null; }
		} // indexed getter

		#endregion Error Reporting
	} // partial class BlocTitreMainContent
} // SynoVex.Welnolia.Refonte.UserInterface.Enregistrement

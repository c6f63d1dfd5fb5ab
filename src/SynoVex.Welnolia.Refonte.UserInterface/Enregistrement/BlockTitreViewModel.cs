/*
 * Holds the editing state of one title block of a registration. Refresh loads the block through
 * the registration domain service, using the parent's entity id and this block's id, then turns
 * the block's stored completeness level into a SectionValidée step. That step is exposed for
 * binding both as cumulative "reached" flags and as "exactly at" flags. ValidateSection writes a
 * step back into the block as a completeness level, so the two lookup dictionaries must stay exact
 * inverses. The work-link section builds a work tree view and a computed title from the block's
 * tree info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Welnolia.Refonte.ViewModels.Oeuvre;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using OeuvreNode = SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree.OeuvreNode;

namespace SynoVex.Welnolia.Refonte.UserInterface.Enregistrement
{
	[Obsolete("Not used yet")]
	public class BlockTitreViewModel : ViewModelBase
	{
		#region Fields
		/// <summary>
		/// Maps a stored completeness level to a section step. The levels jump from 3 to 255 for
		/// the last step, so a level that is not one of these five keys makes the indexer in
		/// InitialiseSectionValidée throw KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<byte, SectionValidée> m_NiveauCompletudeTitreToSectionValidée = new Dictionary<byte, SectionValidée>
		{
			{ 0, SectionValidée.Aucun },
			{ 1, SectionValidée.LienOeuvre },
			{ 2, SectionValidée.Titres },
			{ 3, SectionValidée.Contributions },
			{ 255, SectionValidée.Mentions }
		};

		/// <summary>
		/// Reverse of the map above. ToDictionary throws at type initialisation if two levels map
		/// to the same step, so each step may appear only once. For example, Mentions maps back to
		/// 255.
		/// </summary>
		private static readonly Dictionary<SectionValidée, byte> m_SectionValidéeToNiveauCompletudeTitre = m_NiveauCompletudeTitreToSectionValidée.ToDictionary(kv => kv.Value, kv => kv.Key);

		private readonly EnregistrementEditViewModel m_ParentViewModel;
		private readonly EnregistrementViewModel m_Synthese;
		private readonly MentionsCalculeesFactory m_MentionsCalculeesFactory;

		/// <summary>
		/// Identifies the block within the parent entity. It is fixed at construction and passed to
		/// GetBlocTitre on each Refresh.
		/// </summary>
		private readonly long m_IdBlocTitre;

		private bool m_IsEnabled;
		private BlocTitre m_BlocTitre;

		private SectionValidée m_SectionValidée;

		private bool m_IsRechercheOeuvreShown;
		private OeuvreTreeViewModel m_OeuvreTreeView;
		private string m_ValiderLienOeuvre;
		private string m_TitreCalcule;
		#endregion Fields

		#region Constructor
		/// <summary>
		/// Only stores references. BlocTitre stays null until Refresh succeeds, and every member
		/// that reads m_BlocTitre needs a loaded block first.
		/// </summary>
		public BlockTitreViewModel(EnregistrementEditViewModel parentViewModel, long idBlockTitre)
		{
			m_ParentViewModel = parentViewModel;
			m_Synthese = parentViewModel.Model;
			m_MentionsCalculeesFactory = new MentionsCalculeesFactory(ClientLayer.InstanceData.Instance.Global, ClientLayer.InstanceData.Instance.Auteur);
			m_IdBlocTitre = idBlockTitre;
		}
		#endregion Constructor

		#region Public properties
		public bool IsEnabled
		{
			get { return m_IsEnabled; }
			set
			{
				if (value != m_IsEnabled)
				{
					m_IsEnabled = value;
					OnPropertyChanged(() => IsEnabled);
				}
			}
		}

		/// <summary>
		/// A new step also raises notifications for every Has and Is flag, because those flags are
		/// computed from it and have no backing fields.
		/// </summary>
		public SectionValidée SectionValidee
		{
			get { return m_SectionValidée; }
			set
			{
				if (value != m_SectionValidée)
				{
					m_SectionValidée = value;
					OnPropertyChanged(() => SectionValidee);
					OnPropertyChanged(() => HasOeuvreValides);
					OnPropertyChanged(() => HasTitresValides);
					OnPropertyChanged(() => HasContributionsValides);
					OnPropertyChanged(() => HasMentionsValides);

					OnPropertyChanged(() => IsAucunValides);
					OnPropertyChanged(() => IsOeuvreValides);
					OnPropertyChanged(() => IsTitresValides);
					OnPropertyChanged(() => IsContributionsValides);
				}
			}
		}

		/// <summary>
		/// The Has flags rely on the enum's declared order, from Aucun lowest to Mentions highest,
		/// and each is true once that step or a later one is reached. For example, Contributions
		/// makes HasOeuvreValides and HasTitresValides true but HasMentionsValides false.
		/// </summary>
		public bool HasOeuvreValides => SectionValidee >= SectionValidée.LienOeuvre;

		public bool HasTitresValides => SectionValidee >= SectionValidée.Titres;

		public bool HasContributionsValides => SectionValidee >= SectionValidée.Contributions;

		public bool HasMentionsValides => SectionValidee >= SectionValidée.Mentions;
		
		/// <summary>
		/// Unlike the cumulative Has flags, the Is flags are true only for one exact step.
		/// </summary>
		public bool IsAucunValides => SectionValidee == SectionValidée.Aucun;
		
		public bool IsOeuvreValides => SectionValidee == SectionValidée.LienOeuvre;

		public bool IsTitresValides => SectionValidee == SectionValidée.Titres;

		public bool IsContributionsValides => SectionValidee == SectionValidée.Contributions;

		/// <summary>
		/// Replacing the block also notifies the flags that read through it.
		/// </summary>
		public BlocTitre BlocTitre
		{
			get { return m_BlocTitre; }
			set
			{
				if (value != m_BlocTitre)
				{
					m_BlocTitre = value;
					OnPropertyChanged(() => BlocTitre);
					OnPropertyChanged(() => IsTitreEnsemble);
					OnPropertyChanged(() => IsTitreContenu);
					OnPropertyChanged(() => HasOeuvreTreeInfo);
				}
			}
		}

		/// <summary>
		/// Both read through m_BlocTitre and throw NullReferenceException while no block is loaded.
		/// </summary>
		public bool IsTitreEnsemble => m_BlocTitre.IsTitreEnsemble;
		public bool IsTitreContenu => m_BlocTitre.IsTitreContenu;

		private bool IsRechercheOeuvreShown
		{
			get { return m_IsRechercheOeuvreShown; }
			set
			{
				if (value != m_IsRechercheOeuvreShown)
				{
					m_IsRechercheOeuvreShown = value;
					OnPropertyChanged(() => IsRechercheOeuvreShown);
				}
			}
		}

		/// <summary>
		/// True when the loaded block carries a work tree, which decides the branch taken in
		/// InitialiseLiaisonOeuvreSection.
		/// </summary>
		public bool HasOeuvreTreeInfo => m_BlocTitre._OeuvreTreeInfo != null;

		public OeuvreTreeViewModel OeuvreTreeView
		{
			get { return m_OeuvreTreeView; }
			set
			{
				if (value != m_OeuvreTreeView)
				{
					m_OeuvreTreeView = value;
					OnPropertyChanged(() => OeuvreTreeView);
				}
			}
		}

		public string ValiderLienOeuvre
		{
			get { return m_ValiderLienOeuvre; }
			set
			{
				if (value != m_ValiderLienOeuvre)
				{
					m_ValiderLienOeuvre = value;
					OnPropertyChanged(() => ValiderLienOeuvre);
				}
			}
		}

		public string TitreCalcule
		{
			get { return m_TitreCalcule; }
			set
			{
				if (value != m_TitreCalcule)
				{
					m_TitreCalcule = value;
					OnPropertyChanged(() => TitreCalcule);
				}
			}
		}
		#endregion Public properties

		#region Private methods
		/// <summary>
		/// Records a step and stores its level in the block. A content title (IsTitreContenu) goes
		/// from Contributions straight to Mentions, so such a block stores 255 rather than 3. The
		/// field is assigned directly, so no SectionValidee notification is raised here.
		/// </summary>
		private void ValidateSection(SectionValidée sectionValidée)
		{
			if (sectionValidée == SectionValidée.Contributions && m_BlocTitre.IsTitreContenu)
				sectionValidée = SectionValidée.Mentions;
			m_SectionValidée = sectionValidée;
			BlocTitre.IdNiveauCompletudeTitre = m_SectionValidéeToNiveauCompletudeTitre[sectionValidée];
		}

		/// <summary>
		/// Depth-first, pre-order search. It checks a node before its children and the children in
		/// list order, and returns the first node whose IdsOeuvre contains the id, or null when
		/// nothing in the subtree matches.
		/// </summary>
		private static OeuvreNode FindOeuvreNode(OeuvreNode rootNode, int idOeuvre)
		{
			if (rootNode.IdsOeuvre.Contains(idOeuvre))
				return rootNode;

			foreach (OeuvreNode curNode in rootNode.Oeuvres)
			{
				OeuvreNode foundNode = FindOeuvreNode(curNode, idOeuvre);
				if (foundNode != null)
					return foundNode;
			}

			return null;
		}
		#endregion Private methods

		#region Methods
		#region Initialisation section
		private void InitialiseSectionValidée()
		{
			// Goes through ValidateSection, so a freshly loaded Contributions level on a content
			// title is rewritten to the Mentions level in the block.
			ValidateSection(m_NiveauCompletudeTitreToSectionValidée[m_BlocTitre.IdNiveauCompletudeTitre]);
		}

		private void InitialiseLiaisonOeuvreSection()
		{
			IsRechercheOeuvreShown = false;
			// Shown when there is no tree info or no node holds the block's work id.
			string titreCalcule = "(Néant)";

			if (!HasOeuvreTreeInfo)
				ValiderLienOeuvre = "Valider création ex-nihilo";
			else
			{
				// Set the values used in the visuals
				OeuvreTreeView = new OeuvreTreeViewModel(m_BlocTitre._OeuvreTreeInfo) { Type = OeuvreTreeViewModel.TreeType.LiaisonOeuvre };
				ValiderLienOeuvre = "Valider lien œuvre";

				// Search for the node in which the match was found
				OeuvreNode matchNode = FindOeuvreNode(m_BlocTitre._OeuvreTreeInfo, m_BlocTitre.IdOeuvre.Value);
				// The matched node's ListTitre becomes the computed title. The search reads
				// IdOeuvre.Value, which throws InvalidOperationException if the block has tree
				// info but no work id.
				if (matchNode != null)
					titreCalcule = matchNode.ListTitre;
			}

			TitreCalcule = titreCalcule;
		}
		#endregion Initialisation section

		private void Refresh()
		{
			try
			{
				// The service holder is disposed right after the call. If the call fails, the
				// previously held block stays in place.
				using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
					BlocTitre = serviceHolder.Proxy.GetBlocTitre(m_ParentViewModel.EntiteReference.Id, m_IdBlocTitre);
				IsEnabled = true;
			}
			catch (InvalidStateException ex)
			{
				// A stale-state error warns the user and asks the parent to reload with
				// UpdateFailed. Unlike the general catch it does not return, so
				// InitialiseSectionValidée then runs on whatever block is currently held.
				UIVisualizerService.ShowWarning(MessageBoxReply.OK, "Cette fiche n'est plus à jour et doit être rechargée", ex.Message);
				m_ParentViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.UpdateFailed });
			}
			catch (Exception ex)
			{
				// Any other failure disables the block and skips section initialisation.
				ExceptionDiagnostics.ShowExceptionMessageBox("Chargement du titre", ex);
				IsEnabled = false;
				return;
			}

			InitialiseSectionValidée();
		}
		#endregion Methods

		#region Subclasses
		/// <summary>
		/// Ordered steps of title validation; the Has flags compare against this numeric order.
		/// </summary>
		public enum SectionValidée
		{
			Aucun,
			LienOeuvre,
			Titres,
			Contributions,
			Mentions
		}
		#endregion Subclasses
	}
}

/*
 * Builds WPF tree view items from a search-control result tree. Works, series/reviews and
 * registrations become TreeViewItems whose headers are the OeuvreNode, SerieRevueNode and
 * EnregistrementNode wrappers, grouped under string headers. Works recurse through their child
 * works and registrations, carrying a set of contribution keys down each branch so every work
 * knows which contributions are new compared with its ancestors. After building, UpdateIsExpanded
 * walks every item and expands the paths that lead to matched nodes. RefreshTree later gives work
 * headers new copies without rebuilding the tree.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using OeuvreNodeData = SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree.OeuvreNode;
using SerieRevueNodeData = SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree.SerieRevueNode;
using EnregistrementNodeData = SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree.EnregistrementNode;

namespace SynoVex.Welnolia.Refonte.UserInterface.Isu.Util
{
	internal static class ResultTreeUtil
	{
		#region Static methods
		/// <summary>
		/// Builds a key from the contribution role and author, adding the translation languages
		/// only for the translator role. For example, a non-translator role 5 with author 42 gives
		/// "5:42". For a translator, "(" and the joined language ids are inserted before the colon,
		/// so one author translating from different languages gets different keys.
		/// </summary>
		public static string CreateCompareKey(short idCodeContribution, IList<short> idLanguesTraduction, int idAuteur)
		{
			var sb = new StringBuilder();

			sb.Append(idCodeContribution);
			const short traduction = Constants.Auteur.CodeContribution.IdTraducteur;
			if (idCodeContribution == traduction)
			{
				sb.Append('(')
				  .Append(idLanguesTraduction.IdsToString(id => id.ToString()));
			}
			sb.Append(':')
			  .Append(idAuteur);

			return sb.ToString();
		}

		/// <summary>
		/// Adds up to three group items: works, reviews and products. Each is added only when its
		/// list is non-empty, with a TruncatedNode child when that list was truncated. All root
		/// works receive the same empty key set, but each work copies it before adding keys, so the
		/// roots do not affect each other.
		/// </summary>
		public static void ConvertTree(ItemCollection itemCollection, RechercheControleResultTree rcrt)
		{
			var knownContributionAuteur = new HashSet<string>();

			if (rcrt.Oeuvres.Count != 0)
			{
				var oeuvresItem = new TreeViewItem { Header = "Œuvres" };
				foreach (OeuvreNodeData oeuvreNode in rcrt.Oeuvres)
					oeuvresItem.Items.Add(ConvertOeuvreNode(oeuvreNode, knownContributionAuteur, null, false));

				if (rcrt.OeuvresWasTruncated)
					oeuvresItem.Items.Add(new TreeViewItem {Header = new TruncatedNode("oeuvres")});

				itemCollection.Add(oeuvresItem);
			}

			if (rcrt.SerieRevues.Count != 0)
			{
				var revuesItem = new TreeViewItem { Header = "Revues" };
				foreach (SerieRevueNodeData revueNode in rcrt.SerieRevues)
					revuesItem.Items.Add(ConvertSerieRevueNode(revueNode));

				if (rcrt.RevuesWasTruncated)
					revuesItem.Items.Add(new TreeViewItem { Header = new TruncatedNode("revues") });

				itemCollection.Add(revuesItem);
			}

			if (rcrt.Enregistrements.Count != 0)
			{
				// Only registrations without a file format go under Produits. If every
				// registration has a format, no group is added, even when the list was truncated.
				if (rcrt.Enregistrements.Any(e => !e.IdFormatFichier.HasValue))
				{
					var progsItem = new TreeViewItem { Header = "Produits" };
					foreach (EnregistrementNodeData enregistrementNode in rcrt.Enregistrements)
					{
						if (enregistrementNode.IdFormatFichier.HasValue)
							continue;
						progsItem.Items.Add(ConvertEnregistrementNode(enregistrementNode));
					}

					if (rcrt.EnregistrementsWasTruncated)
						progsItem.Items.Add(new TreeViewItem { Header = new TruncatedNode("enregistrements") });

					itemCollection.Add(progsItem);
				}
			}

			// Expand the paths to matches
			foreach (TreeViewItem tvi in itemCollection.OfType<TreeViewItem>())
				UpdateIsExpanded(tvi);
		}

		/// <summary>
		/// Builds the tree for a single root work in master-child mode, where child works sit
		/// directly under their parent and collective works are not grouped. A null root adds
		/// nothing. Every TreeViewItem already in the list is also re-expanded.
		/// </summary>
		public static void ConvertTree(IList itemCollection, OeuvreNodeData oeuvreNode)
		{
			if (oeuvreNode == null)
				return;

			var knownContributionAuteur = new HashSet<string>();

			itemCollection.Add(ConvertOeuvreNode(oeuvreNode, knownContributionAuteur, null, true));

			// Expand the paths to matches
			foreach (TreeViewItem tvi in itemCollection.OfType<TreeViewItem>())
				UpdateIsExpanded(tvi);
		}

		/// <summary>
		/// Walks all items recursively and replaces each OeuvreNode header with a new copy. The
		/// Header then holds a different object with the same data and contribution lists.
		/// </summary>
		public static void RefreshTree(ItemCollection itemCollection)
		{
			foreach (TreeViewItem tvi in itemCollection.OfType<TreeViewItem>())
			{
				if (tvi.Header is OeuvreNode)
					tvi.Header = new OeuvreNode((OeuvreNode) tvi.Header);

				RefreshTree(tvi.Items);
			}
		}

		#region Convert to TreeViewItem
		/// <summary>
		/// Builds the item for one work and its subtree. ExtraContributionsAuteur gets a
		/// contribution only when its key is not in the set inherited from the ancestors or already
		/// seen on this work, so a key repeated within the work appears once there but twice in
		/// AllContributionsAuteur. The children receive the copied set, so siblings share their
		/// ancestors' keys without seeing each other's.
		/// </summary>
		private static TreeViewItem ConvertOeuvreNode(OeuvreNodeData oeuvreNode, HashSet<string> knownContributionAuteur, OeuvreNode parentNode, bool isMaitreEnfantTree)
		{
            // make working copies:
			var knownContributionAuteur2 = new HashSet<string>(knownContributionAuteur);

            // create new OeuvreNode, that wraps oeuvreNode
			var oeuvre2 = new OeuvreNode(oeuvreNode, parentNode);
			foreach (ContributionAuteurData contribution in oeuvreNode.ContributionsAuteur)
			{
				string key = CreateCompareKey(contribution.IdContribution, contribution.IdLanguesTraductionList, contribution.Auteur.Id);

                StringBuilder sb = new StringBuilder();
                // The display text is "(role label [languages]) author label", and the languages
                // part appears only for translators whose language string is non-empty.
                sb.Append('(').Append(InstanceData.Instance.Auteur.CodeContribution.GetLibelle(contribution.IdContribution));
                
                if(contribution.IdContribution == Constants.Auteur.CodeContribution.IdTraducteur)
                {
                    var lang = InstanceData.Instance.Global.IdLanguesToString(contribution.IdLanguesTraductionList);
                    if(!string.IsNullOrEmpty(lang))
                    {
                        sb.Append(' ').Append(lang);
                    }
                }
                sb.Append(") ").Append(contribution.Auteur.Libelle);

				var contributionDisplay = new EntiteReferenceLibelle(contribution.EntiteReference, sb.ToString());

				oeuvre2.AllContributionsAuteur.Add(contributionDisplay);

				if(knownContributionAuteur2.Add(key))
					oeuvre2.ExtraContributionsAuteur.Add(contributionDisplay);
			}

		    var item = new TreeViewItem { Header = oeuvre2 };

		    if (oeuvreNode.Oeuvres.Count != 0)
			{
                var currentOeuvresItem = item;
                // Outside master-child mode, the children of a collective work go under an extra
                // "Œuvres contenues" group item.
                if (!isMaitreEnfantTree)
                {
                    const byte categorieCollective = 2;
                    if (oeuvreNode.IdCategorie == categorieCollective)
                    {
                        // The IsExpanded values set here are overwritten when ConvertTree runs
                        // UpdateIsExpanded over the finished tree.
                        var oeuvresItem = new TreeViewItem { Header = "Œuvres contenues", IsExpanded = false };
                        item.Items.Add(oeuvresItem);
                        currentOeuvresItem = oeuvresItem;
                    }
                }

				foreach (OeuvreNodeData curNode in oeuvreNode.Oeuvres)
                    currentOeuvresItem.Items.Add(ConvertOeuvreNode(curNode, knownContributionAuteur2, oeuvre2, isMaitreEnfantTree));
			}

			// The work's registrations go under their own group, after any child works.
			if (oeuvreNode.Enregistrements.Count != 0)
			{
				var enregistrementsItem = new TreeViewItem { Header = "Enregistrements", IsExpanded = false };
				foreach (EnregistrementNodeData curNode in oeuvreNode.Enregistrements)
					enregistrementsItem.Items.Add(ConvertEnregistrementNode(curNode));

				item.Items.Add(enregistrementsItem);
			}

			return item;
		}

		/// <summary>
		/// A review holds only registrations, so no child works are converted here.
		/// </summary>
		private static TreeViewItem ConvertSerieRevueNode(SerieRevueNodeData revueNode)
		{
			var revue2 = new SerieRevueNode(revueNode);
			var item = new TreeViewItem { Header = revue2 };

			if (revueNode.Enregistrements.Count != 0)
			{
				var enregistrementsItem = new TreeViewItem { Header = "Enregistrements", IsExpanded = true };
				foreach (EnregistrementNodeData curNode in revueNode.Enregistrements)
					enregistrementsItem.Items.Add(ConvertEnregistrementNode(curNode));

				item.Items.Add(enregistrementsItem);
			}

			return item;
		}

		private static TreeViewItem ConvertEnregistrementNode(EnregistrementNodeData enregistrementNode)
		{
			var enregistrement2 = new EnregistrementNode(enregistrementNode);
			return new TreeViewItem { Header = enregistrement2 };
		}
		#endregion Convert to TreeViewItem

		/// <summary>
		/// Post-order walk. An item is expanded when its header is a matched work, review or
		/// registration, or when any descendant returns true. The |= with the recursive call always
		/// evaluates it, so every child is visited, and group items with string or TruncatedNode
		/// headers expand only through their children. For example, a matching registration expands
		/// itself, its Enregistrements group, its work and the top group.
		/// </summary>
		private static bool UpdateIsExpanded(TreeViewItem tvi)
		{
			// First, check if the children are to be expanded
			bool isExpanded = false;

			var oeuvreNode = tvi.Header as OeuvreNode;
			if (oeuvreNode != null)
				// Is this node a match ?
				isExpanded |= oeuvreNode.Data.IsMatch;
			else
			{
				var serieRevueNode = tvi.Header as SerieRevueNode;
				if (serieRevueNode != null)
					// Is this node a match ?
					isExpanded |= serieRevueNode.Data.IsMatch;
				else
				{
					var enregistrementNode = tvi.Header as EnregistrementNode;
					if (enregistrementNode != null)
						isExpanded |= enregistrementNode.Data.IsMatch;
				}
			}

			foreach (TreeViewItem curTvi in tvi.Items)
				isExpanded |= UpdateIsExpanded(curTvi);

			tvi.IsExpanded = isExpanded;
			return isExpanded;
		}
		#endregion Static methods
	}
}

/*
 * Wraps one work node of a search-control result tree for display. Category, type and genre codes
 * are resolved through the shared work table data, and a link to the parent work node is kept.
 * Both contribution lists start empty and are filled by ResultTreeUtil: one with all of the work's
 * contributions, the other with those not already shown on an ancestor. The copy constructor gives
 * RefreshTree a new header object that shares the same data and lists.
 */
using System.Collections.Generic;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using OeuvreNodeData = SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree.OeuvreNode;

namespace SynoVex.Welnolia.Refonte.UserInterface.Isu.Util
{
	public class OeuvreNode
	{
		#region Public properties
		public OeuvreNodeData Data { get; private set; }
		public string CategorieCode { get; private set; }
		public string CategorieType { get; private set; }
		public string NosCalipse { get; private set; }
		public List<EntiteReferenceLibelle> AllContributionsAuteur { get; private set; }
		public List<EntiteReferenceLibelle> ExtraContributionsAuteur { get; private set; }
		public string Date1erePublication { get; private set; }
		public string DateFinPublication { get; private set; }
		public string Genres { get; private set; }
		public Visibility GenresV { get; private set; }
		/// <summary>
		/// Null for a root work.
		/// </summary>
		public OeuvreNode ParentNode { get; private set; }

		public bool isSourceFluxAuto
		{
            get { return Data.IdSource == Source.FluxAuto.GetId(); }
		}
		#endregion Public properties

		#region Constructor
		internal OeuvreNode(OeuvreNodeData data, OeuvreNode parentNode)
		{
		    Data = data;
            ParentNode = parentNode;

		    OeuvreTableData oeuvreTableData = InstanceData.Instance.Oeuvre;
			CategorieCode = oeuvreTableData.GetCategorieCode(data.IdCategorie);
			string typeCode = oeuvreTableData.GetTypeCode(data.IdType);
            // Joins the two codes with a char, so category code A and type code B give "A-B".
            CategorieType = CategorieCode + '-' + typeCode;
			NosCalipse = StringUtils.IdsToString(data.NosCalipse, nc => nc);
			Date1erePublication = data.Date1erePublication;
			DateFinPublication = data.DateFinPublication;
			// An empty genre list collapses the field and leaves Genres null. Otherwise each genre
			// id is turned into its label and the labels are joined.
			if (data.IdGenre.Count == 0)
				GenresV = Visibility.Collapsed;
			else
				Genres = StringUtils.IdsToString(data.IdGenre, id => oeuvreTableData.GetGenre(id));
			AllContributionsAuteur = new List<EntiteReferenceLibelle>();
			ExtraContributionsAuteur = new List<EntiteReferenceLibelle>();
		}

		/// <summary>
		/// Shallow copy: the contribution lists are the same List instances, so adding to one
		/// node's list shows in its copy. ParentNode still points at the original parent node, not
		/// at a copy.
		/// </summary>
		internal OeuvreNode(OeuvreNode oeuvreNode)
		{
			Data = oeuvreNode.Data;
			ParentNode = oeuvreNode.ParentNode;
			CategorieCode = oeuvreNode.CategorieCode;
			CategorieType = oeuvreNode.CategorieType;
			NosCalipse = oeuvreNode.NosCalipse;
		    AllContributionsAuteur = oeuvreNode.AllContributionsAuteur;
			ExtraContributionsAuteur = oeuvreNode.ExtraContributionsAuteur;
			Date1erePublication = oeuvreNode.Date1erePublication;
			DateFinPublication = oeuvreNode.DateFinPublication;
			Genres = oeuvreNode.Genres;
			GenresV = oeuvreNode.GenresV;
			ParentNode = oeuvreNode.ParentNode;
		}
		#endregion Constructor
	}
}

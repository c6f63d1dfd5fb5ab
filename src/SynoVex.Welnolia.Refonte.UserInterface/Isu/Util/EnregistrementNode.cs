/*
 * Wraps one registration node of a search-control result tree as a tree view header, computing its
 * display strings and their visibilities once in the constructor. A missing date, or an empty EAN,
 * brand or series list, collapses the matching field. Visibility defaults to Visible, so any field
 * left unassigned is shown, while Revues is always collapsed.
 */
using System;
using System.Windows;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using EnregistrementNodeData = SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree.EnregistrementNode;

namespace SynoVex.Welnolia.Refonte.UserInterface.Isu.Util
{
	public class EnregistrementNode
	{
		#region Public properties
		public EnregistrementNodeData Data { get; private set; }

		public Visibility ISBDZone6V { get; set; }
		public string EANs { get; private set; }
		public Visibility EANsV { get; private set; }
		public string DateParution { get; private set; }
		public Visibility DateParutionV { get; private set; }
		public string Marques { get; private set; }
		public Visibility MarquesV { get; private set; }
		public string Series { get; private set; }
		public Visibility SeriesV { get; private set; }
		public string Revues { get; private set; }
		public Visibility RevuesV { get; private set; }
		public FormatFichierViewModel FormatFichierVM { get; private set; }

		public bool isSourceFluxAuto
		{
			// True when the node's source id equals the automatic-feed source id.
			get { return Data.IdSource == Source.FluxAuto.GetId(); }
		}
		#endregion Public properties

		#region Constructor
		/// <summary>
		/// Expects data and its EAN, Marques and Series lists to be non-null, because Count is read
		/// on each of them.
		/// </summary>
		internal EnregistrementNode(EnregistrementNodeData data)
		{
			Data = data;

			// ISBDZone6V is the only visibility with a public setter, so callers can change it
			// after construction.
			ISBDZone6V = String.IsNullOrEmpty(data.ISBDZone6) ? Visibility.Collapsed : Visibility.Visible;

			if (data.DateParution.HasValue)
				DateParution = DateUtils.ToDisplayDate(data.DateParution.Value);
			else
				DateParutionV = Visibility.Collapsed;

			// For an empty list the string stays null and only the visibility changes. Otherwise
			// IdsToString joins the items, using Libelle for brands and series.
			if (data.EAN.Count == 0)
				EANsV = Visibility.Collapsed;
			else
				EANs = StringUtils.IdsToString(data.EAN, ean => ean);

			if (data.Marques.Count == 0)
				MarquesV = Visibility.Collapsed;
			else
				Marques = StringUtils.IdsToString(data.Marques, m => m.Libelle);

			if (data.Series.Count == 0)
				SeriesV = Visibility.Collapsed;
			else
				Series = StringUtils.IdsToString(data.Series, s => s.Libelle);

			RevuesV = Visibility.Collapsed;
			FormatFichierVM = new FormatFichierViewModel(data.IdFormatFichier);
		}
		#endregion Constructor
	}
}

/*
 * Collects the data of a new series proposal (signalétique, titles, marques and links) and sends
 * it to the series domain service when EndEdit is called. The constructor builds the child view
 * models with defaults, and their PropertyChanged events are relayed under this class's property
 * names. Marques come either from an editable empty part or, when marques are supplied, from a
 * picker over them; exactly one of the two is created. The first EndEdit creates the series and
 * stores its id, so later calls pass that id back and update the same series.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
	public class SerieExNihiloViewModel : TitledViewModel, IEditableObject, IDataErrorInfo
	{
		// Result
		SerieListData m_SerieListData;
		/// <summary>
		/// Result of the last EndEdit, null until then.
		/// </summary>
		public SerieListData SerieListData { get { return m_SerieListData; } }

		// extra data
		SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie.SerieLiens m_ModelLiens;
		/// <summary>
		/// Null until the first EndEdit, then the id of the created series.
		/// </summary>
		int? m_IdSerie;

		#region View model
		private readonly SerieMarquesPartViewModel m_Marques;
		public SerieMarquesPartViewModel Marques { get { return m_Marques; } }
		private readonly SerieMarquesPickerViewModel m_MarquesPreDef;
		public SerieMarquesPickerViewModel MarquesPreDef { get { return m_MarquesPreDef; } }

		private readonly SerieSignaletiqueBaseViewModel m_Signaletique;
		public SerieSignaletiqueBaseViewModel Signaletique { get { return m_Signaletique; } }
		
		private readonly SerieTitresBaseViewModel m_Titres;
		public SerieTitresBaseViewModel Titres { get { return m_Titres; } }
		
		private readonly SerieLiensListViewModel m_Liens;
		public SerieLiensListViewModel Liens { get { return m_Liens; } }

		/// <summary>
		/// Links are shown only for the collection category, and EndEdit discards them otherwise.
		/// </summary>
		public bool IsLienVisible
		{
			get
			{
				int? signaletiqueCategorie = Signaletique.IdCategorieSerieWelnolia;
				return signaletiqueCategorie == Constants.Serie.Categorie.IdCollection;
			}
		}
		#endregion

		/// <summary>
		/// The same set instance is given to the links list, and each EndEdit adds the series id to
		/// it.
		/// </summary>
		private HashSet<int> m_IdsPropositions;

		public SerieExNihiloViewModel(IEnumerable<EntiteReferenceLibelle> marques, bool onlyCollection, HashSet<int> idsPropositions = null)
		{
			Title = "_Proposition série";

			// Signaletique
			m_Signaletique = new SerieSignaletiqueBaseViewModel();
            // Starts from an empty signalétique, then sets collection category, periodicity id 0
            // and no numbering.
            m_Signaletique.UpdateViewModel(new SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie.SerieSignaletique());
			m_Signaletique.IdLangueWelnolia = new List<short> { 19 };
			m_Signaletique.IdCategorieSerieWelnolia = Constants.Serie.Categorie.IdCollection;
			m_Signaletique.IdPeriodiciteWelnolia = 0;
			m_Signaletique.IdTypeNumerotationWelnolia = Constants.Serie.TypeNumerotation.IdNon;
			m_Signaletique.PropertyChanged += Signaletique_PropertyChanged;

			m_Titres = new SerieTitresBaseViewModel();
			m_Titres.PropertyChanged += Titres_PropertyChanged;
            m_Titres.UpdateViewModel(new SerieTitres { Appellations = new List<Appellation>(), TitreSignificatif = true });

			// With no marques supplied, the editable part is used and MarquesPreDef stays null.
			// Otherwise Marques stays null.
			if (marques == null || marques.Count() == 0)
			{
				m_Marques = new SerieMarquesPartViewModel();
                m_Marques.SetModel(new SerieMarqueLiaisonsData { Actives = new List<SerieMarqueLiaisonData>(), Historiques = new List<SerieMarqueLiaisonData>() });
				m_Marques.PropertyChanged += Marques_PropertyChanged;
			}
			else
			{
				m_MarquesPreDef = new SerieMarquesPickerViewModel(marques);
				
				// select the first marque
				if (m_MarquesPreDef.List.Count == 1)
					m_MarquesPreDef.List[0].IsChecked = true;

				m_MarquesPreDef.PropertyChanged += MarquesPreDef_PropertyChanged;
			}

			m_ModelLiens = new SerieLiens();
            m_Liens = new SerieLiensListViewModel(m_ModelLiens, marques, true, idsPropositions);
			m_Liens.PropertyChanged += Liens_PropertyChanged;

			// Raised once so bindings read the visibility derived from the default category.
			OnPropertiesChanged("IsLienVisible");

			m_IdsPropositions = idsPropositions;
		}

		void Signaletique_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("Signaletique");

			// Only a category change can alter IsLienVisible.
			if (e.PropertyName == "IdCategorieSerieWelnolia")
			{
				OnPropertiesChanged("IsLienVisible");
			}
		}

		void Marques_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("Marques");
		}

		void MarquesPreDef_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("MarquesPreDef");
		}

		void Titres_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("Titres");
		}

		void Liens_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("Liens");
		}

		#region IEditableObject
		public void BeginEdit()
		{
		}

		public void CancelEdit()
		{
		}

		public void EndEdit()
		{
			// Links are dropped from the model when the category is not collection, so hidden
			// links are not sent.
			if (!IsLienVisible)
				Liens.Model.Liens.Clear();

			using (var service = ServiceFactory.CreateService<ISerieDomainService>())
			{
				// Passes m_IdSerie, which is null on the first call, and the marques from
				// whichever of the two view models exists.
				m_SerieListData = service.Proxy.CreateOrUpdateNewSerie(m_IdSerie, Signaletique.Model, Titres.GetModel(), Marques != null ? Marques.GetModel() : MarquesPreDef.GetModel(), Liens.Model);
			}

			// Stored so that a second EndEdit updates this series instead of creating another.
			m_IdSerie = m_SerieListData.EntiteReference.Id;
			if (m_IdsPropositions != null)
				m_IdsPropositions.Add(m_IdSerie.Value);

			OnPropertyChanged("SerieListData");
		}
		#endregion

		#region IDataErrorInfo
		public string Error
		{
			get
			{
				// Joins the messages of the four columns handled by the indexer below.
				return this.ConcatenatedColumnErrors("Marques", "Signaletique", "Titres", "Liens");
			}
		}

		public string this[string columnName]
		{

			get
			{
				switch (columnName)
				{
					case "Marques":
						// When the picker is in use there is no marques error. The links column
						// reports the list's Message.
						return Marques != null ? Marques.Error : null;
					case "Signaletique":
						return Signaletique.Error;
					case "Titres":
						return Titres.Error;
					case "Liens":
						return Liens.Message;
					default:
						return null;
				}
			}
		}
		#endregion
	}
}

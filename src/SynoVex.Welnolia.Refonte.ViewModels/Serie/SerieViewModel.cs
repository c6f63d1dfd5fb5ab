using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
	/// <summary>
	/// Représente une fiche Série + informations complémentaires dans le modèle MVVM.
	/// </summary>
	public class SerieViewModel : ViewModelBase, IDataErrorInfo, IReloadable
	{
		#region Fields

		private readonly int m_IdSerie;
		private SerieData m_Model;
		private bool m_IsDeleted;
		private SerieIndexationViewModel m_Indexation;
		private SyntheseEnregistrementListViewModel m_Enregistrements;
		private SerieMarquesViewModel m_Marques;
		private SerieTitresViewModel m_Titres;
		private SerieSignaletiqueViewModel m_Signaletique;
		private SerieLiensFichePartViewModel m_Liens;
		private SerieAuteursViewModel m_Auteurs;
		private SerieObvoLioViewModel m_ObvoLio;
		private SerieModelesViewModel m_Modele;
		private List<SyntheseModele> m_SyntheseModeleList;
		private string m_HeaderBottomLeft;
		private string m_HeaderBottomRight;

		#endregion Fields

		#region Static methods

		/// <summary>
		/// Marks the cached Série record for this id as deleted, if one is cached; does nothing
		/// when none is in the cache, so no record is loaded just to be dropped.
		/// </summary>
		public static void Delete(int id)
		{
			SerieViewModel serieVM = FindOrNull(EntiteReference.NewForSerie(id));

			if (serieVM != null)
			{
				serieVM.IsDeleted = true;
			}
		}

		#endregion Static methods

		#region Properties

		/// <summary>
		/// Obtient le modèle de la fiche Série.
		/// </summary>
		public SerieData Data
		{
			get { return m_Model; }
		}

		public bool IsDeleted
		{
			get { return m_IsDeleted; }
			// Clearing the model and the cached sections makes every section getter return null
			// from then on, since each one refuses to rebuild while IsDeleted is true.
			private set
			{
				if (value != m_IsDeleted)
				{
					m_IsDeleted = value;
					m_Model = null;
					m_Indexation = null;
					m_Enregistrements = null;
					m_Marques = null;
					m_Titres = null;
					m_Signaletique = null;
					m_Liens = null;
					m_Auteurs = null;
					m_ObvoLio = null;
					// Raised only on an actual change, so setting the same value twice does not
					// refresh the bindings again.
					OnAllPropertiesChanged();
				}
			}
		}

		/// <summary>
		/// Obtient le libellé de la source
		/// </summary>
		public string SourceLibelle
		{
			get
			{
				// Data is null before the first Reload and after deletion; the labels then show as
				// empty text instead of failing.
				if (Data == null)
					return "";
				return InstanceData.Instance.Global.GetSource(Data.Source);
			}
		}

		/// <summary>
		/// Obtient le libellé de la périodicité
		/// </summary>
		public string PeriodiciteLibelle
		{
			get
			{
				if (Data == null)
					return "";
				return InstanceData.Instance.Serie.GetPeriodicite(Data.IdPeriodicite);
			}
		}

		/// <summary>
		/// Obtient le libellé de la catégorie
		/// </summary>
		public string CategorieSerieLibelle
		{
			get
			{
				if (Data == null)
					return "";
				return InstanceData.Instance.Serie.GetCategorie(Data.IdCategorieSerie);
			}
		}

		/// <summary>
		/// Obtient le libellé du type de numérotation
		/// </summary>
		public string TypeNumerotationLibelle
		{
			get
			{
				if (Data == null)
					return "";
				return InstanceData.Instance.Serie.GetTypeNumerotation(Data.IdTypeNumerotation);
			}
		}

		/// <summary>
		/// Obtient le libellé de la langue.
		/// </summary>
		public string LangueLibelle
		{
			get
			{
				if (Data == null)
					return "";
				return InstanceData.Instance.Global.IdLanguesXmlToString(Data.IdLangue);
			}
		}

		public Visibility AuteursVisibility { get; private set; }

		#endregion Properties

		#region Static Methods

		/// <summary>
		/// Renvoie la fiche Série de la liste des fiches en cache, ou null si elle n'y est pas présente.
		/// </summary>
		/// <param name="entiteReference">Référence de l'entité recherchée</param>
		/// <returns>La fiche Série en cache si elle existe, null sinon</returns>
		public static SerieViewModel FindOrNull(EntiteReference entiteReference)
		{
			return EntiteViewModelCache.Instance.FindOrNull<SerieViewModel>(entiteReference);
		}

		/// <summary>
		/// Renvoie la fiche Série de référence <paramref name="entiteReference"/> de la liste des fiches en cache
		/// ou la crée, puis appelle <see cref="Reload"/>.
		/// </summary>
		/// <param name="entiteReference">Identifiant de l'entité recherchée</param>
		/// <returns>La fiche Série de la liste s'il est présent ou une fiche nouvellement créée</returns>
		public static SerieViewModel FindOrCreate(EntiteReference entiteReference)
		{
			// The cache hands back an existing instance when there is one, so Reload runs on every
			// call and always fetches fresh data from the service.
			SerieViewModel retour = EntiteViewModelCache.Instance.FindOrCreate(entiteReference, er => new SerieViewModel(er), true);
			retour.Reload();
			return retour;
		}

		#endregion Static Methods

		#region Indexation

		/// <summary>
		/// Dropping the cached section forces the getter to rebuild it from the service; the same
		/// pattern is used by every GetFresh method below.
		/// </summary>
		public SerieIndexationViewModel GetFreshIndexation()
		{
			m_Indexation = null;
			return Indexation;
		}

		/// <summary>
		/// Obtient le ViewModel de la partie de la fiche série relativ à l'indexation.
		/// </summary>
		public SerieIndexationViewModel Indexation
		{
			get
			{
				if (m_Indexation == null && !IsDeleted)
					m_Indexation = new SerieIndexationViewModel(m_IdSerie);
				return m_Indexation;
			}
		}

		#endregion Indexation

		#region Enregistrements liés

		public SyntheseEnregistrementListViewModel GetFreshEnregistrements()
		{
			m_Enregistrements = null;
			return Enregistrements;
		}

		/// <summary>
		/// Obtient le ViewModel de la partie de la fiche série relativ aux enregistrements liés.
		/// </summary>
		public SyntheseEnregistrementListViewModel Enregistrements
		{
			get
			{
				if (m_Enregistrements == null && !IsDeleted)
				{
					// The record list is filtered on this series id before the summary is
					// generated; adding the filter after GenerateSummaryList would not restrict
					// the list already built.
					m_Enregistrements = new SyntheseEnregistrementListViewModel(OpenLinkCommand.GoToPage);
					m_Enregistrements.EnregistrementQuery.VentilationIdSerie.Add(m_IdSerie);
					m_Enregistrements.GenerateSummaryList();
				}
				return m_Enregistrements;
			}
		}

		#endregion Enregistrements liés

		#region Marques

		public SerieMarquesViewModel GetFreshMarques()
		{
			m_Marques = null;
			return Marques;
		}

		/// <summary>
		/// Obtient le ViewModel de la partie de la fiche série relativ aux marques.
		/// </summary>
		public SerieMarquesViewModel Marques
		{
			get
			{
				if (m_Marques == null && !IsDeleted)
					m_Marques = new SerieMarquesViewModel(m_IdSerie);
				return m_Marques;
			}
		}

		#endregion Marques

		#region Titres

		public SerieTitresViewModel GetFreshTitres()
		{
			m_Titres = null;
			return Titres;
		}

		public SerieTitresViewModel Titres
		{
			get
			{
				if (m_Titres == null && !IsDeleted)
					m_Titres = new SerieTitresViewModel(m_IdSerie);
				return m_Titres;
			}
		}

		#endregion Titres

		#region Signaletique

		public SerieSignaletiqueViewModel GetFreshSignaletique()
		{
			m_Signaletique = null;
			return Signaletique;
		}

		public SerieSignaletiqueViewModel Signaletique
		{
			get
			{
				if (m_Signaletique == null && !IsDeleted)
					m_Signaletique = new SerieSignaletiqueViewModel(m_IdSerie);
				return m_Signaletique;
			}
		}

		#endregion Signaletique

		#region Liens

		public SerieLiensFichePartViewModel GetFreshLiens()
		{
			m_Liens = null;
			return Liens;
		}

		public SerieLiensFichePartViewModel Liens
		{
			get
			{
				if (m_Liens == null && !IsDeleted)
					m_Liens = new SerieLiensFichePartViewModel(m_IdSerie);
				return m_Liens;
			}
		}

		#endregion Liens

		#region Auteurs

		public SerieAuteursViewModel GetFreshAuteurs()
		{
			m_Auteurs = null;
			return Auteurs;
		}

		public SerieAuteursViewModel Auteurs
		{
			get
			{
				if (m_Auteurs == null && !IsDeleted)
					m_Auteurs = new SerieAuteursViewModel(m_IdSerie);
				return m_Auteurs;
			}
		}

		#endregion Auteurs

		#region ObvoLio

		public SerieObvoLioViewModel GetFreshObvoLio()
		{
			m_ObvoLio = null;
			return ObvoLio;
		}

		public SerieObvoLioViewModel ObvoLio
		{
			get
			{
				// Unlike the other sections, ObvoLio is built from the loaded Data and not from the
				// id, so it reflects the model fetched by the latest Reload.
				return IsDeleted
					? null
					: m_ObvoLio ?? (m_ObvoLio = new SerieObvoLioViewModel(Data));
			}
		}

		#endregion ObvoLio

		#region Modèle

		public SerieModelesViewModel GetFreshModele()
		{
			m_Modele = null;
			// The summary list is built from Modele, so both are cleared together to keep them
			// from holding different model sets.
			m_SyntheseModeleList = null;
			return Modele;
		}

		/// <summary>
		/// Obtient le ViewModel de la partie de la fiche série relatif à la description physique de ses modèles éditoriaux.
		/// </summary>
		public SerieModelesViewModel Modele
		{
			get
			{
				if (m_Modele == null && !IsDeleted)
					m_Modele = new SerieModelesViewModel(m_IdSerie);
				return m_Modele;
			}
		}

		/// <summary>
		/// La liste des descriptions physiques de chaque modèle de la série.
		/// </summary>
		public List<SyntheseModele> SyntheseModeleList
		{
			get
			{
				if (m_SyntheseModeleList == null && !IsDeleted)
				{
					m_SyntheseModeleList = new List<SyntheseModele>();
					// Sequence numbers start at 1 and follow the order of Modele.Modeles.List, for
					// example three models give 1, 2, 3.
					int noWelnoliaModele = 1;
					foreach (ModeleBaseViewModel model in Modele.Modeles.List)
					{
						var descriptionPhysiqueVM = new DescriptionPhysiqueViewModel(null, Modele.ModelesData, null, false, false, model.Model.IdCategorie);
						descriptionPhysiqueVM.InitializeFromModel();
						m_SyntheseModeleList.Add(
								new SyntheseModele(noWelnoliaModele++, descriptionPhysiqueVM));
					}
				}
				return m_SyntheseModeleList;
			}
		}

		/// <summary>
		/// Classe retournant la description physique d'un modèle plus quelques informations annexes
		/// (libellé NoWelnolia, HasContent, etc.).
		/// </summary>
		public class SyntheseModele
		{
			#region Constructors

			internal SyntheseModele(int seqNr, DescriptionPhysiqueViewModel descriptionPhysiqueVM)
			{
				SeqNr = seqNr;
				DescriptionPhysiqueVM = descriptionPhysiqueVM;
			}

			#endregion Constructors

			#region Properties

			public int SeqNr { get; private set; }

			public bool HasContent
			{
				get { return true; }
			}

			public bool IsProduit
			{
				get { return false; }
			}

			public DescriptionPhysiqueViewModel DescriptionPhysiqueVM { get; private set; }

			#endregion Properties
		}

		#endregion Modèle

		private SerieViewModel(EntiteReference entiteReference)
		{
			m_IdSerie = entiteReference.Id;
		}

		#region Reload

		/// <summary>
		/// Recrée les sous-ViewModels de la fiche Série.
		/// </summary>
		public void Reload()
		{
			// A deleted record is never fetched again; the cache entry stays deleted for as long
			// as it lives.
			if (IsDeleted)
				return;

			using (
				var serieService =
					ServiceFactory.CreateService<ISerieService>())
			{
				m_Model = serieService.Proxy.GetSerieData(m_IdSerie);
			}

			// A null from the service means the series no longer exists; this clears every section
			// and raises the change notifications.
			if (m_Model == null)
				IsDeleted = true;

			// Reset the cache
			m_Enregistrements = null;
			m_Indexation = null;
			m_Marques = null;
			m_Titres = null;
			m_Signaletique = null;
			m_Liens = null;
			m_Auteurs = null;
			m_ObvoLio = null;
			m_Modele = null;
			m_SyntheseModeleList = null;

			OnAllPropertiesChanged();

			// Headers are not rebuilt when the record is gone, so they keep their last values.
			if (m_Model == null)
				return;

			// Mets à jour l'entête de la fenêtre
			var headerBottomBuilder = new NameValueStringBuilder { Separator = " - ", NameValueSeparator = ": " };
			headerBottomBuilder.Append(InstanceData.Instance.Global.GetTypeEntite(m_Model.EntiteReferenceLibelle.EntiteReference.IdTypeEntite));
			headerBottomBuilder.AppendValueIf(InstanceData.Instance.Serie.GetCategorie(m_Model.IdCategorieSerie));
			headerBottomBuilder.AppendValueIf(InstanceData.Instance.Global.GetSource(m_Model.Source.GetId()));
			HeaderBottomLeft = headerBottomBuilder.ToString();
			// The same builder is reused for the right header, so it has to be cleared after the
			// left header text is taken.
			headerBottomBuilder.Clear();
			headerBottomBuilder.AppendNameValueIf("N°Ingres", m_Model.Ingres_co_cnonotice);
			headerBottomBuilder.AppendNameValueIf("N°Ingres", m_Model.Ingres_ds_cnodoc);
			headerBottomBuilder.AppendNameValueIf("N°Calipse", m_Model.NoCalipse);
			headerBottomBuilder.AppendNameValueIf("N°ObvoLio", m_Model.IdObvoLio);
			HeaderBottomRight = headerBottomBuilder.ToString();

			// Affichage de la zone auteur ?
			if (!string.IsNullOrEmpty(m_Model.MentionWelnolia) || m_Model.MentionsObvoLio.Count != 0 )
				AuteursVisibility = Visibility.Visible;
			else
				AuteursVisibility = Visibility.Collapsed;
			OnPropertyChanged("AuteursVisibility");
		}

		#endregion Reload

		#region Header

		public string HeaderBottomLeft
		{
			get { return m_HeaderBottomLeft; }
			private set
			{
				m_HeaderBottomLeft = value;
				OnPropertyChanged("HeaderBottomLeft");
			}
		}

		public string HeaderBottomRight
		{
			get { return m_HeaderBottomRight; }
			private set
			{
				m_HeaderBottomRight = value;
				OnPropertyChanged("HeaderBottomRight");
			}
		}

		#endregion Header

		#region IDataErrorInfo members

		public string Error
		{
			get { return null; }
		}

		public string this[string columnName]
		{
			get { return null; }
		}

		#endregion IDataErrorInfo members

	}

}

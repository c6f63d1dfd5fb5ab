namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
	using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
	using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
	using SynoVex.Utility;
	using SynoVex.Utility.ViewModels;
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;

	/// <summary>
	/// A ne pas utiliser.
	/// </summary>
	[Obsolete("Not used yet")]
	public class BlocTitreModel : ObservableObject
	{
		#region Champs

		/// <summary>
		/// Every property below reads and writes this object directly. The model holds no separate
		/// copy of those values.
		/// </summary>
		private BlocTitre m_BlocTitre;
		/// <summary>
		/// Mentions is kept as a single text, in a field of its own. It is written back to the data
		/// object only by GetData.
		/// </summary>
		private string m_Mentions;

		#endregion

		#region Propriétés actuelles

		/// <summary>
		/// Id du niveau de détail de la notice titre
		/// </summary>
		public byte IdNiveauCompletudeTitre
		{
			// This is a byte, so the values range from 0 to 255.
			get { return m_BlocTitre.IdNiveauCompletudeTitre; }
			set
			{
				if (value != m_BlocTitre.IdNiveauCompletudeTitre)
				{
					m_BlocTitre.IdNiveauCompletudeTitre = value;
					OnPropertyChanged("IdNiveauCompletudeTitre");
				}
			}
		}

		/// <summary>
		/// Rang du titre dans le regroupement de la notice
		/// </summary>
		public byte Rang
		{
			// Rang is a byte as well, limited to 0 to 255.
			get { return m_BlocTitre.Rang; }
			set
			{
				if (value != m_BlocTitre.Rang)
				{
					m_BlocTitre.Rang = value;
					OnPropertyChanged("Rang");
				}
			}
		}

		/// <summary>
		/// Le titre est-il le dernier du regroupement ?
		/// </summary>
		public bool IsLast { get; private set; }

		/// <summary>
		/// Propriété du titre de type d'ensemble
		/// </summary>
		public bool IsTitreEnsemble
		{
			get { return m_BlocTitre.IsTitreEnsemble; }
			set
			{
				if (value != m_BlocTitre.IsTitreEnsemble)
				{
					m_BlocTitre.IsTitreEnsemble = value;
					OnPropertyChanged("IsTitreEnsemble");
				}
			}
		}

		/// <summary>
		/// Propriété du titre de type de contenu
		/// </summary>
		public bool IsTitreContenu
		{
			get { return m_BlocTitre.IsTitreContenu; }
			set
			{
				if (value != m_BlocTitre.IsTitreContenu)
				{
					m_BlocTitre.IsTitreContenu = value;
					OnPropertyChanged("IsTitreContenu");
				}
			}
		}
		
		/// <summary>
		/// Id de l'oeuvre du titre
		/// </summary>
		public int? IdOeuvre
		{
			get { return m_BlocTitre.IdOeuvre; }
			set
			{
				if (value != m_BlocTitre.IdOeuvre)
				{
					m_BlocTitre.IdOeuvre = value;
					OnPropertyChanged("IdOeuvre");
				}
			}
		}

		/// <summary>
		/// Résultat de recherche de l'oeuvre
		/// </summary>
		public RechercheControleResultTree.OeuvreNode OeuvreTreeInfo { get; private set; }

		/// <summary>
		/// Id de la série de revue du titre
		/// </summary>
		public int? IdSerieRevue
		{
			get { return m_BlocTitre.IdSerieRevue; }
			set
			{
				if (value != m_BlocTitre.IdSerieRevue)
				{
					m_BlocTitre.IdSerieRevue = value;
					OnPropertyChanged("IdSerieRevue");
				}
			}
		}

		/// <summary>
		/// Modèle du titre de la notice
		/// </summary>
		public TitreDetailsModel TitreDetailsModel { get; private set; }

		/// <summary>
		/// Modèle du titre de l'oeuvre du titre
		/// </summary>
		public TitreDetailsModel OeuvreTitreDetailsModel { get; private set; }

		/// <summary>
		/// Le titre a-t-il été modifié
		/// </summary>
		public bool IsTitreModifie { get; private set; }

		/// <summary>
		/// Propriété de significativité.
		/// </summary>
		public bool IsSignificatif
		{
			get { return m_BlocTitre.IsSignificatif; }
			set
			{
				if (value != m_BlocTitre.IsSignificatif)
				{
					m_BlocTitre.IsSignificatif = value;
					OnPropertyChanged("IsSignificatif");
				}
			}
		}

		/// <summary>
		/// Id du type de titre
		/// </summary>
		public byte IdTypeTitre
		{
			get { return m_BlocTitre.IdTypeTitre; }
			set
			{
				if (value != m_BlocTitre.IdTypeTitre)
				{
					m_BlocTitre.IdTypeTitre = value;
					OnPropertyChanged("IdTypeTitre");
				}
			}
		}

		/// <summary>
		/// Propriété de correction du titre.
		/// </summary>
		public bool IsCorrection
		{
			get { return m_BlocTitre.IsCorrection; }
			set
			{
				if (value != m_BlocTitre.IsCorrection)
				{
					m_BlocTitre.IsCorrection = value;
					OnPropertyChanged("IsCorrection");
				}
			}
		}
		
		/// <summary>
		/// Liste de View model de contributions d'auteurs de ce titre.
		/// </summary>
		public ObservableCollection<ContributionAuteurModel> ContributionAuteurModelList { get; private set; }

		/// <summary>
		/// Liste de View model de toutes les contributions d'auteurs de la notice.
		/// </summary>
		public ReadOnlyCollection<ContributionAuteurModel> AllContributionAuteurModelList { get; private set; }

		/// <summary>
		/// Propriété du titre de mention globale OPP
		/// </summary>
		public bool IsMentionGlobaleOPP
		{
			get { return m_BlocTitre.IsMentionGlobaleOPP; }
			set
			{
				if (value != m_BlocTitre.IsMentionGlobaleOPP)
				{
					m_BlocTitre.IsMentionGlobaleOPP = value;
					OnPropertyChanged("IsMentionGlobaleOPP");
				}
			}
		}

		/// <summary>
		/// Mentions globales.
		/// </summary>
		public string Mentions
		{
			get { return m_Mentions; }
			set
			{
				if (value != m_Mentions)
				{
					m_Mentions = value;
					OnPropertyChanged("Mentions");
				}
			}
		}

		/// <summary>
		/// Liste de modèle d'infos globales type titre ensemble.
		/// Ne peuvent pas être modifiées, mais leurs valeurs peuvent être éventuellement changées.
		/// </summary>
		public ReadOnlyCollection<TitreEnsemblePropertiesModel> TitreEnsemblePropertiesModelList { get; private set; }

		/// <summary>
		/// Liste de modèle d'infos globales type titre contenu.
		/// Ne peuvent pas être modifiées, mais leurs valeurs peuvent être éventuellement changées.
		/// </summary>
		public ReadOnlyCollection<TitreContenuPropertiesModel> TitreContenuPropertiesModelList { get; private set; }

		/// <summary>
		/// Classe de modèle d'info global type titre ensemble
		/// </summary>
		public class TitreEnsemblePropertiesModel : ObservableObject
		{
			/// <summary>
			/// Titre de l'oeuvre.
			/// </summary>
			public string Titre { get { return TitreEnsembleProperties._Titre; } }

			/// <summary>
			/// Numérotation de l'oeuvre.
			/// </summary>
			public string Numerotation
			{
				// Numerotation reads and writes the wrapped properties object, so the change
				// reaches the object held in BlocTitre.
				get { return TitreEnsembleProperties.Numerotation; }
				set
				{
					if (value != TitreEnsembleProperties.Numerotation)
					{
						TitreEnsembleProperties.Numerotation = value;
						OnPropertyChanged("Numerotation");
					}
				}
			}

			/// <summary>
			/// Id du type de numérotation
			/// </summary>
			public byte IdTypeNumerotation
			{
				get { return TitreEnsembleProperties.IdTypeNumerotation; }
				set
				{
					if (value != TitreEnsembleProperties.IdTypeNumerotation)
					{
						TitreEnsembleProperties.IdTypeNumerotation = value;
						OnPropertyChanged("IdTypeNumerotation");
					}
				}
			}

			/// <summary>
			/// Indique si le titre de la notice est indépendant ou non par rapport au TitreMere.
			/// </summary>
			public bool IsTitreDependant
			{
				get { return TitreEnsembleProperties.IsTitreDependant; }
				set
				{
					if (value != TitreEnsembleProperties.IsTitreDependant)
					{
						TitreEnsembleProperties.IsTitreDependant = value;
						OnPropertyChanged("IsTitreDependant");
					}
				}
			}

			/// <summary>
			/// The constructor is internal, so only this assembly creates these wrappers. It keeps
			/// a reference to the object it is given and does not copy it.
			/// </summary>
			internal TitreEnsemblePropertiesModel(BlocTitre.TitreEnsembleProperties titreEnsembleProperties)
			{
				TitreEnsembleProperties = titreEnsembleProperties;
			}

			public BlocTitre.TitreEnsembleProperties TitreEnsembleProperties { get; private set; }
		}

		/// <summary>
		/// Classe de modèle d'info global type titre contenu
		/// </summary>
		public class TitreContenuPropertiesModel : ObservableObject
		{
			/// <summary>
			/// Titre de l'oeuvre.
			/// </summary>
			public string Titre { get { return TitreContenuProperties._Titre; } }

			/// <summary>
			/// Id du type de l'oeuvre.
			/// </summary>
			public byte IdTypeTitre
			{
				// The type id is written into the wrapped properties object, which is the same
				// instance held in BlocTitre.
				get { return TitreContenuProperties.IdTypeTitre; }
				set
				{
					if (value != TitreContenuProperties.IdTypeTitre)
					{
						TitreContenuProperties.IdTypeTitre = value;
						OnPropertyChanged("IdTypeTitre");
					}
				}
			}

			/// <summary>
			/// The constructor is internal and keeps a reference, so setters change the BlocTitre
			/// data directly.
			/// </summary>
			internal TitreContenuPropertiesModel(BlocTitre.TitreContenuProperties titreContenuProperties)
			{
				TitreContenuProperties = titreContenuProperties;
			}

			public BlocTitre.TitreContenuProperties TitreContenuProperties { get; private set; }
		}
			
		#endregion

		#region Publics

		public BlocTitre GetData()
		{
			// The contribution models are converted back to data and assigned into the block's own
			// collection, so the list in BlocTitre ends up matching the model's list.
			ContributionAuteurModelList.Select(cam => cam.GetData()).AssignTo(m_BlocTitre.ContributionsAuteurs);
			// The single Mentions text is split into lines and trimmed before it is stored in the
			// block. This happens on every GetData call.
			m_BlocTitre.Mentions = Mentions.SplitAndTrimLines(true);

			// The same BlocTitre instance is returned each time, together with all edits made
			// through the setters.
			return m_BlocTitre;
		}

		#endregion

		#region constructeur interne

		/// <summary>
		/// The constructor is internal, so only this assembly creates the model. The block is held
		/// by reference.
		/// </summary>
		internal BlocTitreModel(BlocTitre blocTitre, IModelMapper modelMapper)
		{
			m_BlocTitre = blocTitre;
		}

		#endregion
	}
}

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
	using SynoVex.Welnolia.Refonte.Constants;
	using TitreForme = SynoVex.Welnolia.Refonte.Constants.TitreForme;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
	using SynoVex.Utility.Extensions;
	using SynoVex.Utility.ViewModels;
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Classe de view-model d'un lien titre-forme EDITION.
	/// Ne pas mettre directement dans une view-model de liste.
	/// </summary>
	public abstract class LiaisonTitreFormeModel : ObservableObject, IDataErrorInfo
	{
		#region Champs

		private string m_FormeNormeeCollectiviteAccueil;
		private string m_FormeNominaleCollectiviteAccueil;
		private string m_FormeNormeePersonne;
		private string m_FormeNominalePersonne;
		private string m_TitreExposition;
		protected LiaisonTitreForme m_LiaisonTitreForme;
		private bool m_ModelIsValid;

		#endregion

		#region Constructeur

		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="liaisonTitreForme"></param>
		/// <param name="modelMapper"></param>
		public LiaisonTitreFormeModel(LiaisonTitreForme liaisonTitreForme, IModelMapper modelMapper)
		{
			// The data object is required because every property getter reads from it.
			if (liaisonTitreForme == null)
				throw new ArgumentNullException("liaisonTitreForme");

			// The data object is held by reference, not copied. Setters write straight into the
			// caller's instance.
			m_LiaisonTitreForme = liaisonTitreForme;

			// The four display forms are copied into fields. Edits to them stay in the model and
			// do not reach the data object. Backup and Restore work on the data object's copies
			// instead.
			m_FormeNormeeCollectiviteAccueil = liaisonTitreForme._FormeNormeeCollectiviteAccueil;
			m_FormeNominaleCollectiviteAccueil = liaisonTitreForme._FormeNominaleCollectiviteAccueil;
			m_FormeNormeePersonne = liaisonTitreForme._FormeNormeePersonne;
			m_FormeNominalePersonne = liaisonTitreForme._FormeNominalePersonne;

			// The nested title model exists only when the data has a title. Without one it stays
			// null and the mapper is not called.
			if (liaisonTitreForme.Titre != null)
			{
				TitreDetailsModel = modelMapper.Get<TitreDetails, TitreDetailsModel>(
					liaisonTitreForme.Titre, 
					data => new TitreDetailsModel(data));
			}

			// A new model is valid until GetDataForUpdate marks it stale.
			m_ModelIsValid = true;
		}

		#endregion

		#region Propriétés

		/// <summary>
		/// Id de la forme utilisée pour le lien (si titre par forme), null sinon.
		/// </summary>
		public int? IdTitreForme
		{
			get { return m_LiaisonTitreForme.IdTitreForme; }
			set
			{
				// Setters raise PropertyChanged only when the value really changes, so setting the
				// same value again sends no notification.
				if (value != m_LiaisonTitreForme.IdTitreForme)
				{
					m_LiaisonTitreForme.IdTitreForme = value;
					OnPropertyChanged("IdTitreForme");
				}
			}
		}

		/// <summary>
		/// Catégorie de forme.
		/// </summary>
		public TitreForme.Categorie Categorie
		{
			get { return m_LiaisonTitreForme.Categorie; }
			set
			{
				if (value != m_LiaisonTitreForme.Categorie)
				{
					m_LiaisonTitreForme.Categorie = value;
					OnPropertyChanged("Categorie");
				}
			}
		}

		/// <summary>
		/// Id de la collectivité d'accueil de l'exposition collective.
		/// </summary>
		public int? IdCollectiviteAccueil
		{
			get { return m_LiaisonTitreForme.IdCollectiviteAccueil; }
			set
			{
				if (value != m_LiaisonTitreForme.IdCollectiviteAccueil)
				{
					m_LiaisonTitreForme.IdCollectiviteAccueil = value;
					OnPropertyChanged("IdCollectiviteAccueil");
				}
			}
		}

		/// <summary>
		/// Forme vedette de la collectivité d'accueil de l'exposition collective.
		/// </summary>
		public string FormeNormeeCollectiviteAccueil
		{
			get { return m_FormeNormeeCollectiviteAccueil; }
			set
			{
				if (value != m_FormeNormeeCollectiviteAccueil)
				{
					m_FormeNormeeCollectiviteAccueil = value;
					OnPropertyChanged("FormeNormeeCollectiviteAccueil");
				}
			}
		}

		/// <summary>
		/// Forme variante de la collectivité organisatrice de l'exposition collective.
		/// </summary>
		public string FormeNominaleCollectiviteAccueil
		{
			get { return m_FormeNominaleCollectiviteAccueil; }
			set
			{
				if (value != m_FormeNominaleCollectiviteAccueil)
				{
					m_FormeNominaleCollectiviteAccueil = value;
					OnPropertyChanged("FormeNominaleCollectiviteAccueil");
				}
			}
		}


		/// <summary>
		/// Ville de l'exposition.
		/// Paramètre obligatoire.
		/// </summary>
		public string Ville
		{
			get { return m_LiaisonTitreForme.Ville; }
			set
			{
				if (value != m_LiaisonTitreForme.Ville)
				{
					m_LiaisonTitreForme.Ville = value;
					OnPropertyChanged("Ville");
				}
			}
		}

		/// <summary>
		/// Date de l'évènement indépendant.
		/// </summary>
		public string Date
		{
			get { return m_LiaisonTitreForme.Date; }
			set
			{
				if (value != m_LiaisonTitreForme.Date)
				{
					m_LiaisonTitreForme.Date = value;
					OnPropertyChanged("Date");
				}
			}
		}

		/// <summary>
		/// Id de la personne organisatrice (ou faisant l'objet) de l'évènement indépendant.
		/// </summary>
		public int? IdPersonne
		{
			get { return m_LiaisonTitreForme.IdPersonne; }
			set
			{
				if (value != m_LiaisonTitreForme.IdPersonne)
				{
					m_LiaisonTitreForme.IdPersonne = value;
					OnPropertyChanged("IdPersonne");
				}
			}
		}

		/// <summary>
		/// Forme vedette de la personne organisatrice (ou faisant l'objet) de l'évènement indépendant.
		/// </summary>
		public string FormeNormeePersonne
		{
			get { return m_FormeNormeePersonne; }
			set
			{
				if (value != m_FormeNormeePersonne)
				{
					m_FormeNormeePersonne = value;
					OnPropertyChanged("FormeNormeePersonne");
				}
			}
		}

		/// <summary>
		/// Forme variante de la personne organisatrice (ou faisant l'objet) de l'évènement indépendant.
		/// </summary>
		public string FormeNominalePersonne
		{
			get { return m_FormeNominalePersonne; }
			set
			{
				if (value != m_FormeNominalePersonne)
				{
					m_FormeNominalePersonne = value;
					OnPropertyChanged("FormeNominalePersonne");
				}
			}
		}

		/// <summary>
		/// Id de l'exposition (partiellement ou complètement cataloguée) ou d'une autre liaison titre-forme (partie de l'exposition, ou autre liaison conceptuellement liée).
		/// </summary>
		public int? IdExposition
		{
			get { return m_LiaisonTitreForme.IdExposition; }
			set
			{
				if (value != m_LiaisonTitreForme.IdExposition)
				{
					m_LiaisonTitreForme.IdExposition = value;
					OnPropertyChanged("IdExposition");
				}
			}
		}

		/// <summary>
		/// Modèle de l'exposition (partiellement ou complètement catalogué) ou d'une autre liaison titre-forme (partie de l'exposition, ou autre liaison conceptuellement liée).
		/// </summary>
		public TitreDetailsModel TitreDetailsModel { get; private set; }


		/// <summary>
		/// Titre de l'exposition.
		/// </summary>
		public string TitreExposition
		{
			get { return m_TitreExposition; }
			set
			{
				if (value != m_TitreExposition)
				{
					m_TitreExposition = value;
					OnPropertyChanged("TitreExposition");
				}
			}
		}

		/// <summary>
		/// Indication que l'exposition est catalogué ou en partie.
		/// :True exposition catalogué en entier
		/// :False exposition catalogué en partie
		/// :Null Pas de catalogue pour cette expo
		/// </summary>
		public bool? CatalogueExposition
		{
			get { return m_LiaisonTitreForme.CatalogueExposition; }
			set
			{
				if (value != m_LiaisonTitreForme.CatalogueExposition)
				{
					m_LiaisonTitreForme.CatalogueExposition = value;
					OnPropertyChanged("CatalogueExposition");
				}
			}
		}

		/// <summary>
		/// Date de début de l'exposition.
		/// </summary>
		public string DateDebut
		{
			get { return m_LiaisonTitreForme.DateDebut; }
			set
			{
				if (value != m_LiaisonTitreForme.DateDebut)
				{
					m_LiaisonTitreForme.DateDebut = value;
					OnPropertyChanged("DateDebut");
				}
			}
		}

		/// <summary>
		/// Date de fin de l'exposition.
		/// </summary>
		public string DateFin
		{
			get { return m_LiaisonTitreForme.DateFin; }
			set
			{
				if (value != m_LiaisonTitreForme.DateFin)
				{
					m_LiaisonTitreForme.DateFin = value;
					OnPropertyChanged("DateFin");
				}
			}
		}

		#endregion

		#region Publics

		/// <summary>
		/// Retourne les données (du modèle) de la liaison titre-forme.
		/// </summary>
		/// <returns></returns>
		public virtual LiaisonTitreForme GetDataForUpdate()
		{
			// This method works only once per editing cycle. The flag is set back to true only in
			// the constructor, so a second call throws until a new model is built.
			if (!m_ModelIsValid)
				throw new InvalidOperationException();

			// Before saving, each category keeps only the fields it uses and nulls the rest, so
			// values left over from another category are never sent.
			switch (Categorie)
			{
			// AEU keeps the exhibition data and drops the person. The exhibition's title is
			// re-read from the nested model, or set to null if there is none.
			case TitreForme.Categorie.Exposition:
				m_LiaisonTitreForme.Date = null;
				m_LiaisonTitreForme.IdPersonne = null;
				m_LiaisonTitreForme.PropositionPersonneForme = null;
				m_LiaisonTitreForme.Titre = TitreDetailsModel != null ? TitreDetailsModel.GetData() : null;

				// When linked through a form, the form carries the host collectivity and city, so
				// the free values are dropped.
				if (m_LiaisonTitreForme.IdTitreForme.HasValue)
				{
					m_LiaisonTitreForme.IdCollectiviteAccueil = null;
					m_LiaisonTitreForme.PropositionCollectiviteAccueilForme = null;
					m_LiaisonTitreForme.Ville = null;
				}
				else if (m_LiaisonTitreForme.IdCollectiviteAccueil.HasValue)
				{
					m_LiaisonTitreForme.PropositionCollectiviteAccueilForme = null;
				}
				break;

			// EI never has a host collectivity, person, exhibition or title, whatever path is
			// used.
			case TitreForme.Categorie.Traite:
				m_LiaisonTitreForme.IdCollectiviteAccueil = null;
				m_LiaisonTitreForme.PropositionCollectiviteAccueilForme = null;

				// City and date are kept only when no form id is set. With a form id, the form
				// supplies them.
				if (m_LiaisonTitreForme.IdTitreForme.HasValue)
				{
					m_LiaisonTitreForme.Ville = null;
					m_LiaisonTitreForme.Date = null;
				}

				m_LiaisonTitreForme.IdPersonne = null;
				m_LiaisonTitreForme.PropositionPersonneForme = null;
				m_LiaisonTitreForme.IdExposition = null;
				m_LiaisonTitreForme.Titre = null;
				break;

			// EC drops collectivity, city and date every time. It keeps the person only when no
			// form id is set.
			case TitreForme.Categorie.Melanges:
				m_LiaisonTitreForme.IdCollectiviteAccueil = null;
				m_LiaisonTitreForme.PropositionCollectiviteAccueilForme = null;
				m_LiaisonTitreForme.Ville = null;
				m_LiaisonTitreForme.Date = null;

				if (m_LiaisonTitreForme.IdTitreForme.HasValue)
				{
					m_LiaisonTitreForme.IdPersonne = null;
					m_LiaisonTitreForme.PropositionPersonneForme = null;
				}

				m_LiaisonTitreForme.IdExposition = null;
				m_LiaisonTitreForme.Titre = null;
				break;

			// Any category other than AEU, EI or EC throws here. The data is then left partly
			// cleared, and the model stays valid.
			default:
				throw new InvalidOperationException(); // On ne gère pas ce cas
			}

			// This runs after the clearing, so it sees only the fields the category keeps.
			m_LiaisonTitreForme.PrepareForUpdate();

			// Ce modèle est périssable, on ne doit plus l'utiliser jusqu'à son édition
			m_ModelIsValid = false;

			return m_LiaisonTitreForme;
		}


		#region Backup / Restore pour cancel / revert

		/// <summary>
		/// This takes a snapshot into a fresh object, so later edits do not change it. The result
		/// is a Tuple of the snapshot and the nested title backup, or null in place of the title
		/// backup when there is no title model. Restore depends on exactly this shape.
		/// </summary>
		protected object Backup()
		{
			var liaisonTitreForme = new LiaisonTitreForme();

			liaisonTitreForme.IdTitreForme = m_LiaisonTitreForme.IdTitreForme;
			liaisonTitreForme.Categorie = m_LiaisonTitreForme.Categorie;
			liaisonTitreForme.IdCollectiviteAccueil = m_LiaisonTitreForme.IdCollectiviteAccueil;
			liaisonTitreForme._FormeNormeeCollectiviteAccueil = m_LiaisonTitreForme._FormeNormeeCollectiviteAccueil;
			liaisonTitreForme._FormeNominaleCollectiviteAccueil = m_LiaisonTitreForme._FormeNominaleCollectiviteAccueil;
			liaisonTitreForme.Ville = m_LiaisonTitreForme.Ville;
			liaisonTitreForme.Date = m_LiaisonTitreForme.Date;
			liaisonTitreForme.IdPersonne = m_LiaisonTitreForme.IdPersonne;
			liaisonTitreForme._FormeNormeePersonne = m_LiaisonTitreForme._FormeNormeePersonne;
			liaisonTitreForme._FormeNominalePersonne = m_LiaisonTitreForme._FormeNominalePersonne;
			liaisonTitreForme.IdExposition = m_LiaisonTitreForme.IdExposition;
			liaisonTitreForme.CatalogueExposition = m_LiaisonTitreForme.CatalogueExposition;
			liaisonTitreForme.DateDebut = m_LiaisonTitreForme.DateDebut;
			liaisonTitreForme.DateFin = m_LiaisonTitreForme.DateFin;

			object titreDetailsModelBackup = null;
			if (TitreDetailsModel != null)
			{
				titreDetailsModelBackup = TitreDetailsModel.Backup();
			}

			return Tuple.Create<LiaisonTitreForme, object>(liaisonTitreForme, titreDetailsModelBackup);
		}

		protected void Restore(object backup)
		{
			// Any object other than one made by Backup fails this cast with InvalidCastException.
			var tuple = (Tuple<LiaisonTitreForme, object>)backup;

			var liaisonTitreForme = tuple.Item1;

			// Values go straight into the data object and bypass the property setters, so no
			// PropertyChanged is raised. Bound views must be refreshed some other way.
			m_LiaisonTitreForme.IdTitreForme = liaisonTitreForme.IdTitreForme;
			m_LiaisonTitreForme.Categorie = liaisonTitreForme.Categorie;
			m_LiaisonTitreForme.IdCollectiviteAccueil = liaisonTitreForme.IdCollectiviteAccueil;
			m_LiaisonTitreForme._FormeNormeeCollectiviteAccueil = liaisonTitreForme._FormeNormeeCollectiviteAccueil;
			m_LiaisonTitreForme._FormeNominaleCollectiviteAccueil = liaisonTitreForme._FormeNominaleCollectiviteAccueil;
			m_LiaisonTitreForme.Ville = liaisonTitreForme.Ville;
			m_LiaisonTitreForme.Date = liaisonTitreForme.Date;
			m_LiaisonTitreForme.IdPersonne = liaisonTitreForme.IdPersonne;
			m_LiaisonTitreForme._FormeNormeePersonne = liaisonTitreForme._FormeNormeePersonne;
			m_LiaisonTitreForme._FormeNominalePersonne = liaisonTitreForme._FormeNominalePersonne;
			m_LiaisonTitreForme.IdExposition = liaisonTitreForme.IdExposition;
			m_LiaisonTitreForme.CatalogueExposition = liaisonTitreForme.CatalogueExposition;
			m_LiaisonTitreForme.DateDebut = liaisonTitreForme.DateDebut;
			m_LiaisonTitreForme.DateFin = liaisonTitreForme.DateFin;

			// The nested model is restored only if it was backed up, that is, only if it existed
			// at backup time.
			if (tuple.Item2 != null)
			{
				TitreDetailsModel.Restore(tuple.Item2);
			}
		}

		#endregion

		#endregion


		#region IDataErrorInfo

		/// <summary>
		/// Ensemble des erreurs de validation.
		/// </summary>
		public string Error { get { return this.ConcatenatedColumnErrors("Ville", "Date", "DateDebut", "TitreExposition"); } }

		/// <summary>
		/// Validation d'une erreur.
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public string this[string columnName]
		{
			get
			{
				// A null return means the column is valid. Unknown column names are always valid.
				switch (columnName)
				{
				case "Ville":
					// City is required for EI and AEU. EC never requires it.
					if (Categorie == TitreForme.Categorie.Traite || Categorie == TitreForme.Categorie.Exposition)
					{
						if (String.IsNullOrEmpty(Ville))
						{
							return "Ville obligatoire";
						}
					}
					break;

				case "Date":
					// Date is required only for EI.
					if (Categorie == TitreForme.Categorie.Traite)
					{
						if (String.IsNullOrEmpty(Date))
						{
							return "Date obligatoire";
						}
					}
					break;

				case "DateDebut":
					if (Categorie == TitreForme.Categorie.Exposition)
					{
						// A start date is needed only when an end date is given. For example, an
						// empty start with an end of "1998" is an error. Two empty dates are
						// accepted.
						if (String.IsNullOrEmpty(DateDebut) && !String.IsNullOrEmpty(DateFin))
						{
							return "Date de début obligatoire si date de fin";
						}
					}
					break;

				case "TitreExposition":
					// For AEU the exhibition title must not be empty.
					if (Categorie == TitreForme.Categorie.Exposition)
					{
						if (String.IsNullOrEmpty(TitreExposition))
						{
							return "Titre exposition obligatoire";
						}
					}
					break;
				}

				return null;
			}
		}

		#endregion

		/// <summary>
		/// Modèle de collectivité organisatrice.
		/// </summary>
		public abstract class CollectiviteOrganisatriceModel : ObservableObject
		{
			private string m_FormeNormeeCollectivite;
			private string m_FormeNominaleCollectivite;
			private LiaisonTitreForme.CollectiviteOrganisatrice m_CollectiviteOrganisatrice;

			/// <summary>
			/// Constructeur.
			/// </summary>
			/// <param name="collectiviteOrganisatrice"></param>
			public CollectiviteOrganisatriceModel(LiaisonTitreForme.CollectiviteOrganisatrice collectiviteOrganisatrice)
			{
				// The argument is not checked. A null value fails with NullReferenceException on
				// the next line.
				m_CollectiviteOrganisatrice = collectiviteOrganisatrice;

				// The display forms are copied into fields. GetData returns the data object
				// without them, so edits to these forms do not appear in the returned data.
				m_FormeNormeeCollectivite = collectiviteOrganisatrice._FormeNormeeCollectivite;
				m_FormeNominaleCollectivite = collectiviteOrganisatrice._FormeNominaleCollectivite;
			}


			/// <summary>
			/// Id de la collectivité organisatrice de l'exposition.
			/// </summary>
			public int? IdCollectivite
			{
				// Reads and writes go straight to the data object, so changes to the id appear in
				// what GetData returns.
				get { return m_CollectiviteOrganisatrice.IdCollectivite; }
				set
				{
					if (value != m_CollectiviteOrganisatrice.IdCollectivite)
					{
						m_CollectiviteOrganisatrice.IdCollectivite = value;
						OnPropertyChanged("IdCollectivite");
					}
				}
			}

			/// <summary>
			/// Forme vedette de la collectivité organisatrice de l'exposition.
			/// </summary>
			public string FormeNormeeCollectivite
			{
				get { return m_FormeNormeeCollectivite; }
				set
				{
					if (value != m_FormeNormeeCollectivite)
					{
						m_FormeNormeeCollectivite = value;
						OnPropertyChanged("FormeNormeeCollectivite");
					}
				}
			}

			/// <summary>
			/// Forme variante de la collectivité organisatrice de l'exposition.
			/// </summary>
			public string FormeNominaleCollectivite
			{
				get { return m_FormeNominaleCollectivite; }
				set
				{
					if (value != m_FormeNominaleCollectivite)
					{
						m_FormeNominaleCollectivite = value;
						OnPropertyChanged("FormeNominaleCollectivite");
					}
				}
			}


			/// <summary>
			/// Retourne les données du model.
			/// </summary>
			/// <returns></returns>
			public virtual LiaisonTitreForme.CollectiviteOrganisatrice GetData()
			{
				// On assume que les données n'ont pas besoin d'être préparées pour l'update

				return m_CollectiviteOrganisatrice;
			}
		}
	}
}

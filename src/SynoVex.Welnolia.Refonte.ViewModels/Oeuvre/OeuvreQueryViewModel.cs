/*
 * Holds the editable criteria of a work (œuvre) search and exposes them to the UI. Scalar
 * properties read and write straight through to the wrapped OeuvreQuery, and most of them raise a
 * change notification only when the value differs. Multi-select criteria are checked-id collection
 * view models, built once in the constructor over reference lists from InstanceData and bound to
 * the query's own id collections. The overrides supply the summary text (GetSearchExpressionText),
 * the emptiness test (HasValueInternal) and two reset paths (ReinitInternal), and both resets end
 * by clearing the Model's ventilation lists.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
	using ClientLayer;
	using DataContracts;
	using Models;
	using Search;
	using Search.Oeuvre;
	using Shared;
	using Shared.Security;
	using Shared.TableData;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using System.Text;
	using Utility;

	public class OeuvreQueryViewModel : CommonQueryViewModel<OeuvreQuery>
	{
		#region Fields
		/// <summary>
		/// Static and built once, so every instance shares the same contribution list, which
		/// carries an extra "-" entry added by Undefined.GetListWithUndefinedLibelle.
		/// </summary>
		private static readonly IList<IdLibelle<Int16>> m_CodeContributionList;
		private CheckedIdCollectionViewModelShort m_MediaSet;
		private CheckedIdCollectionViewModelShort m_LangueInitialeSet;
		private CheckedIdCollectionViewModelShort m_LangueOriginaleSet;
		private CheckedIdCollectionViewModelShort m_PrixLitteraireObtenuSet;
		/// <summary>
		/// Public despite the m_ prefix, and assigned only in InitializeCheckedIdCollections; it
		/// stays null when the query has no SourceCollection, as does the Fournisseur one below
		/// when the query has no FournisseurCollection.
		/// </summary>
		public CheckedIdCollectionViewModel<Constants.Global.Source> m_SourceCollection { get; private set; }
		public CheckedIdCollectionViewModel<Constants.Systeme.Fournisseur> m_FournisseurCollection { get; private set; }
		private OeuvreQuery m_OeuvreQuery;
		/// <summary>
		/// Wraps m_OeuvreQuery.Gestion; its change events are re-raised on this object as
		/// "Gestion".
		/// </summary>
		private GestionQueryViewModel m_GestionQueryViewModel;
		private CheckedIdCollectionViewModelByte m_IdCategorie;
		private CheckedIdCollectionViewModelByte m_IdType;
		private CheckedIdCollectionViewModelShort m_IdGenre;
		private bool m_IsIdCategorieEnabled;
		#endregion Fields
		#region Constructors
		/// <summary>
		/// Runs once, before the first instance is created, so InstanceData.Instance must already
		/// hold the contribution codes by then.
		/// </summary>
		static OeuvreQueryViewModel()
		{
			m_CodeContributionList = Undefined.GetListWithUndefinedLibelle(InstanceData.Instance.Auteur.CodeContribution.List
				.Select(item => new IdLibelle<short>(item.Id, item.Libelle))
				.ToList(), "-");
		}
		public OeuvreQueryViewModel(OeuvreQuery oeuvreQuery)
			: base(oeuvreQuery, false)
		{
			// Assigned first because every scalar property below reads and writes through this
			// reference.
			m_OeuvreQuery = oeuvreQuery;

			m_GestionQueryViewModel = new GestionQueryViewModel(m_OeuvreQuery.Gestion, false);
			m_GestionQueryViewModel.PropertyChanged += GestionQueryViewModel_PropertyChanged;

			// Set on the field rather than the property, so no notification fires while the object
			// is still being built.
			m_IsIdCategorieEnabled = true;

			// The collection setters called from here raise PropertyChanged during construction,
			// before any listener can be attached.
			InitializeCheckedIdCollections(Model);

			// GetSearchExpressionText finds a label here by Id with Single, so each of null, false
			// and true must appear exactly once.
			IsCalculéeList = new[]
			{
				new IdLibelle<bool?>(null, "-"),
				new IdLibelle<bool?>(false, "Avec enregistrements"),
				new IdLibelle<bool?>(true, "Sans enregistrements (œuvres calculées)"),
			};
		}
		#endregion Constructors

		#region Properties

		#region Context
		public string Titre
		{
			get { return m_OeuvreQuery.Titre; }
			set
			{
				if (value != m_OeuvreQuery.Titre)
				{
					m_OeuvreQuery.Titre = value;
					OnPropertyChanged("Titre");
				}
			}
		}
		#region Auteur
		/// <summary>
		/// The query stores a nullable id while the bound value is a plain Int16; the comparison is
		/// made on the nullable form, so picking the same entry again raises nothing.
		/// </summary>
		public Int16 IdCodeContribution
		{
			get
			{
				return Undefined.FromNullable(m_OeuvreQuery.IdCodeContribution);
			}
			set
			{
				var idCodeContribution = Undefined.ToNullable(value);
				if (idCodeContribution != m_OeuvreQuery.IdCodeContribution)
				{
					m_OeuvreQuery.IdCodeContribution = idCodeContribution;
					OnPropertyChanged("IdCodeContribution");
				}
			}
		}
		public IList<IdLibelle<Int16>> CodeContributionList
		{
			get { return m_CodeContributionList; }
		}
		/// <summary>
		/// Reads and writes the Text of the query's Auteur object, which must therefore exist.
		/// </summary>
		public string Auteur
		{
			get { return m_OeuvreQuery.Auteur.Text; }
			set
			{
				if (value != m_OeuvreQuery.Auteur.Text)
				{
					m_OeuvreQuery.Auteur.Text = value;
					OnPropertyChanged("Auteur");
				}
			}
		}
		#endregion Auteur
		/// <summary>
		/// Compares references only: assigning a different instance raises "IdCategorie", while
		/// changing checks inside the current one does not go through here.
		/// </summary>
		public CheckedIdCollectionViewModelByte IdCategorie
		{
			get { return m_IdCategorie; }
			set
			{
				if (value != m_IdCategorie)
				{
					m_IdCategorie = value;
					OnPropertyChanged("IdCategorie");
				}
			}
		}
		/// <summary>
		/// Raises a notification on every assignment, even when the value is unchanged.
		/// </summary>
		public bool IsIdCategorieEnabled
		{
			get { return m_IsIdCategorieEnabled; }
			set
			{
				m_IsIdCategorieEnabled = value;
				OnPropertyChanged("IsIdCategorieEnabled");
			}
		}
		public CheckedIdCollectionViewModelByte IdType
		{
			get { return m_IdType; }
			set
			{
				if (value != m_IdType)
				{
					m_IdType = value;
					OnPropertyChanged("IdType");
				}
			}
		}
		public CheckedIdCollectionViewModelShort IdGenre
		{
			get { return m_IdGenre; }
			set
			{
				if (value != m_IdGenre)
				{
					m_IdGenre = value;
					OnPropertyChanged("IdGenre");
				}
			}
		}
		public IList<IdLibelle<bool?>> IsCalculéeList { get; set; }
		/// <summary>
		/// Goes through the base Model rather than m_OeuvreQuery; null means no filter and matches
		/// the "-" entry of IsCalculéeList.
		/// </summary>
		public bool? IsCalculée
		{
			get { return Model.IsCalculee; }
			set
			{
				if (value != Model.IsCalculee)
				{
					Model.IsCalculee = value;
					OnPropertyChanged("IsCalculée");
				}
			}
		}
		public string NoCalipse
		{
			get { return m_OeuvreQuery.NoCalipse; }
			set
			{
				if (value != m_OeuvreQuery.NoCalipse)
				{
					m_OeuvreQuery.NoCalipse = value;
					OnPropertyChanged("NoCalipse");
				}
			}
		}
		public CheckedIdCollectionViewModelShort MediaSet
		{
			get { return m_MediaSet; }
			set
			{
				if (value != m_MediaSet)
				{
					m_MediaSet = value;
					OnPropertyChanged("MediaSet");
				}
			}
		}
		public string ISTC
		{
			get { return m_OeuvreQuery.ISTC; }
			set
			{
				if (value != m_OeuvreQuery.ISTC)
				{
					m_OeuvreQuery.ISTC = value;
					OnPropertyChanged("ISTC");
				}
			}
		}
		public string Date1erePublication
		{
			get { return m_OeuvreQuery.Date1erePublication; }
			set
			{
				if (value != m_OeuvreQuery.Date1erePublication)
				{
					m_OeuvreQuery.Date1erePublication = value;
					OnPropertyChanged("Date1erePublication");
				}
			}
		}
		public string DateFinPublication
		{
			get { return m_OeuvreQuery.DateFinPublication; }
			set
			{
				if (value != m_OeuvreQuery.DateFinPublication)
				{
					m_OeuvreQuery.DateFinPublication = value;
					OnPropertyChanged("DateFinPublication");
				}
			}
		}
		public CheckedIdCollectionViewModelShort LangueInitialeSet
		{
			get { return m_LangueInitialeSet; }
			set
			{
				if (value != m_LangueInitialeSet)
				{
					m_LangueInitialeSet = value;
					OnPropertyChanged("LangueInitialeSet");
				}
			}
		}
		public CheckedIdCollectionViewModelShort LangueOriginaleSet
		{
			get { return m_LangueOriginaleSet; }
			set
			{
				if (value != m_LangueOriginaleSet)
				{
					m_LangueOriginaleSet = value;
					OnPropertyChanged("LangueOriginaleSet");
				}
			}
		}
		public string Resume
		{
			get { return m_OeuvreQuery.Resume; }
			set
			{
				if (value != m_OeuvreQuery.Resume)
				{
					m_OeuvreQuery.Resume = value;
					OnPropertyChanged("Resume");
				}
			}
		}
		/// <summary>
		/// Tri-state: null leaves the criterion out of the summary, while true and false print as
		/// "Oui" and "Non".
		/// </summary>
		public bool? UniformeTextuelle
		{
			get { return m_OeuvreQuery.UniformeTextuelle; }
			set
			{
				if (value != m_OeuvreQuery.UniformeTextuelle)
				{
					m_OeuvreQuery.UniformeTextuelle = value;
					OnPropertyChanged("UniformeTextuelle");
				}
			}
		}
		public CheckedIdCollectionViewModelShort PrixLitteraireObtenuSet
		{
			get { return m_PrixLitteraireObtenuSet; }
			set
			{
				if (value != m_PrixLitteraireObtenuSet)
				{
					m_PrixLitteraireObtenuSet = value;
					OnPropertyChanged("PrixLitteraireObtenuSet");
				}
			}
		}
		#endregion Context
		#region  Gestion
		/// <summary>
		/// Whatever property changed on the gestion view model, listeners here get one "Gestion"
		/// notification and must re-read it themselves.
		/// </summary>
		private void GestionQueryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("Gestion");
		}
		#endregion  Gestion
		#endregion Properties

		#region Functions
		/// <summary>
		/// Each collection wraps one id collection of the query together with a reference list from
		/// InstanceData, with the entry whose Id is 0 filtered out.
		/// </summary>
		private void InitializeCheckedIdCollections(OeuvreQuery query)
		{
			var instanceData = InstanceData.Instance.Oeuvre;
			this.IdCategorie = new CheckedIdCollectionViewModelByte(query.IdCategorie, instanceData.CategorieAndCodeList.Where(x => x.Id != 0).ToList(), false);
			this.IdType = new CheckedIdCollectionViewModelByte(query.IdType, instanceData.TypeAndCodeList.Where(x => x.Id != 0).ToList(), false);
			// Genre 34 is also left out of the choices, which is why ReinitInternal(query) maps it
			// before applying a saved query.
			this.IdGenre = new CheckedIdCollectionViewModelShort(query.IdGenre, instanceData.GenreList.Where(x => x.Id != 0 && x.Id != 34).ToList(), true);
			this.MediaSet = new CheckedIdCollectionViewModelShort(query.IdMediaSet, instanceData.MediaList.Where(x => x.Id != 0).ToList(), false);
			// The same filtered list instance backs both language collections.
			var langueList = InstanceData.Instance.Global.LangueList.Where(x => x.Id != 0).ToList();
			this.LangueInitialeSet = new CheckedIdCollectionViewModelShort(query.IdLangueInitialeSet, langueList, true);
			this.LangueOriginaleSet = new CheckedIdCollectionViewModelShort(query.IdLangueOriginaleSet, langueList, true);
			var prixLitteraireList = InstanceData.Instance.Global.PrixLitteraireList.Where(x => x.Id != 0).ToList();
			this.PrixLitteraireObtenuSet = new CheckedIdCollectionViewModelShort(query.IdPrixLitteraireObtenuSet, prixLitteraireList, false);

			#region src / fourn
			// Users with the Enregistrement.SourceMultiple role are offered every source from
			// InstanceData; anyone else gets a single entry, value 1, labelled with its enum name.
			IList<IdLibelle<Constants.Global.Source>> lstSources = new List<IdLibelle<Constants.Global.Source>>();
			Collection<Constants.Global.Source> cSources = new Collection<Constants.Global.Source>();
			if (CustomPrincipal.ClientIsInRole("Enregistrement.SourceMultiple"))
			{
				InstanceData.Instance.Global.SourceList.ToList().ForEach(Elem => lstSources.Add(new IdLibelle<Constants.Global.Source>((Welnolia.Refonte.Constants.Global.Source)Elem.Id, Elem.Libelle)));
			}
			else
			{
				lstSources.Add(new IdLibelle<Constants.Global.Source>((Welnolia.Refonte.Constants.Global.Source)1, ((Welnolia.Refonte.Constants.Global.Source)1).ToString()));
			}
			// Value 1 is checked by default in both branches, through SetCheckedIds once the
			// collection exists.
			cSources.Add((Welnolia.Refonte.Constants.Global.Source)1);

			// With no collection on the query, no view model is created, so later code has to
			// null-check m_SourceCollection.
			if (query.SourceCollection != null)
			{
				m_SourceCollection = new CheckedIdCollectionViewModel<Constants.Global.Source>(query.SourceCollection, lstSources, false);
				if (cSources.Count > 0)
				{
					m_SourceCollection.SetCheckedIds(cSources);
				}
			}

			// Same pattern as the sources, gated by the Enregistrement.FournisseurMulti role, with
			// value 1 checked by default.
			IList<IdLibelle<Constants.Systeme.Fournisseur>> lstFourn = new List<IdLibelle<Constants.Systeme.Fournisseur>>();

			Collection<Constants.Systeme.Fournisseur> cFournisseurs = new Collection<Constants.Systeme.Fournisseur>();
			if (CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti"))
			{
				InstanceData.Instance.Global.FournisseurList.ToList().ForEach(Elem => lstFourn.Add(new IdLibelle<Constants.Systeme.Fournisseur>((Welnolia.Refonte.Constants.Systeme.Fournisseur)Elem.Id, Elem.Libelle)));
			}
			else
			{
				lstFourn.Add(new IdLibelle<Constants.Systeme.Fournisseur>((Welnolia.Refonte.Constants.Systeme.Fournisseur)1, ((Welnolia.Refonte.Constants.Systeme.Fournisseur)1).ToString()));
			}
			cFournisseurs.Add((Welnolia.Refonte.Constants.Systeme.Fournisseur)1);

			if (query.FournisseurCollection != null)
			{
				m_FournisseurCollection = new CheckedIdCollectionViewModel<Constants.Systeme.Fournisseur>(query.FournisseurCollection, lstFourn, false);
				if (cFournisseurs.Count > 0)
				{
					m_FournisseurCollection.SetCheckedIds(cFournisseurs);
				}
			}
			#endregion src / fourn
		}
		/// <summary>
		/// Appends a readable summary of the criteria in a fixed order; the title goes in without a
		/// label, and Auteur goes through AddNameValue rather than the If variant.
		/// </summary>
		protected override void GetSearchExpressionText(StringBuilder sb)
		{
			var instanceData = InstanceData.Instance;

			SearchExpressionUtils.AddValueIf(sb, this.Titre);
			SearchExpressionUtils.AddNameValue(sb, "Auteur ", this.Auteur);
			SearchExpressionUtils.AddNameValueIf(sb, "Contribution ", instanceData.Auteur.CodeContribution.GetCodeLibelle(this.IdCodeContribution));
			SearchExpressionUtils.AddNameValueIf(sb, "Catégorie ", this.IdCategorie);
			SearchExpressionUtils.AddNameValueIf(sb, "Type ", this.IdType);
			SearchExpressionUtils.AddNameValueIf(sb, "Genre ", this.IdGenre);
			if (this.IsCalculée != null)
			{
				// Looks up the label for the current tri-state value, for example true gives "Sans
				// enregistrements (œuvres calculées)".
				SearchExpressionUtils.AddNameValue(sb, "Calculée ", this.IsCalculéeList.Where(idLibelle => idLibelle.Id == this.IsCalculée).Single().Libelle);
			}
			SearchExpressionUtils.AddNameValueIf(sb, "NoCalipse ", this.NoCalipse);
			SearchExpressionUtils.AddNameValueIf(sb, "Média ", this.MediaSet);
			SearchExpressionUtils.AddNameValueIf(sb, "ISTC ", this.ISTC);
			SearchExpressionUtils.AddNameValueIf(sb, "Date prem. Publ. ", this.Date1erePublication);
			SearchExpressionUtils.AddNameValueIf(sb, "Date fin Publ. ", this.DateFinPublication);
			SearchExpressionUtils.AddNameValueIf(sb, "Langue initiale ", this.LangueInitialeSet);
			SearchExpressionUtils.AddNameValueIf(sb, "Langue originale ", this.LangueOriginaleSet);
			SearchExpressionUtils.AddNameValueIf(sb, "Résumé ", this.Resume);
			if (this.UniformeTextuelle != null)
			{
				SearchExpressionUtils.AddNameValueIf(sb, "Uniforme textuelle ", this.UniformeTextuelle.Value ? "Oui" : "Non");
			}
			SearchExpressionUtils.AddNameValueIf(sb, "Prix littéraire obtenu ", this.PrixLitteraireObtenuSet);

			// When the collection is missing or has no value, an empty string is passed as the
			// Source value.
			if (m_SourceCollection != null && m_SourceCollection.HasValue)
			{
				SearchExpressionUtils.AddNameValueIf(sb, "Source ", m_SourceCollection.Content.ToString());
			}
			else
			{
				SearchExpressionUtils.AddNameValueIf(sb, "Source ", string.Empty);
			}
			if (m_FournisseurCollection != null && m_FournisseurCollection.HasValue)
			{
				SearchExpressionUtils.AddNameValueIf(sb, "Fournisseur ", m_FournisseurCollection.Content.ToString());
			}
			else
			{
				SearchExpressionUtils.AddNameValueIf(sb, "Fournisseur ", string.Empty);
			}
		}
		#endregion Functions

		#region Interface
		/// <summary>
		/// True as soon as any one of these is set: Auteur, Titre, either publication date, a
		/// defined contribution code, or a non-empty category, genre or type list. Media,
		/// languages, ISTC, NoCalipse, summary and the remaining criteria are not checked, so a
		/// query with only ISTC filled counts as empty here.
		/// </summary>
		protected override Boolean HasValueInternal
		{
			get
			{
				return !(StringUtils.IsNullOrWhiteSpace(this.Auteur)
					&& (this.IdCategorie == null || this.IdCategorie.List.List.Count <= 0)
					&& (this.IdGenre == null || this.IdGenre.List.List.Count <= 0)
					&& (this.IdType == null || this.IdType.List.List.Count <= 0)
					&& Undefined.IsUndefined(this.IdCodeContribution)
					&& StringUtils.IsNullOrWhiteSpace(this.Titre)
					&& StringUtils.IsNullOrWhiteSpace(this.Date1erePublication)
					&& StringUtils.IsNullOrWhiteSpace(this.DateFinPublication));
			}
		}

		/// <summary>
		/// Resets every criterion through its property so the UI is notified, then restores value 1
		/// as the only checked source and supplier, the same default as at construction.
		/// </summary>
		protected override void ReinitInternal()
		{
			this.Titre = "";
			// The setter passes -1 through Undefined.ToNullable before storing it on the query.
			this.IdCodeContribution = -1;
			this.Auteur = "";
			this.IdCategorie.Clear();
			this.IdType.Clear();
			this.IdGenre.Clear();
			this.IsCalculée = null;
			this.NoCalipse = "";
			this.MediaSet.Clear();
			this.ISTC = "";
			this.Date1erePublication = "";
			this.DateFinPublication = "";
			this.LangueInitialeSet.Clear();
			this.LangueOriginaleSet.Clear();
			this.Resume = "";
			this.UniformeTextuelle = null;
			this.PrixLitteraireObtenuSet.Clear();
			//source / fournisseur
			this.m_SourceCollection.Clear();
			Collection<Constants.Global.Source> cSources = new Collection<Constants.Global.Source>();
			cSources.Add((Welnolia.Refonte.Constants.Global.Source)1);
			m_SourceCollection.SetCheckedIds(cSources);

			this.m_FournisseurCollection.Clear();
			Collection<Constants.Systeme.Fournisseur> cFournisseurs = new Collection<Constants.Systeme.Fournisseur>();
			cFournisseurs.Add((Welnolia.Refonte.Constants.Systeme.Fournisseur)1);
			m_FournisseurCollection.SetCheckedIds(cFournisseurs);

			this.ClearVentilators();
		}

		/// <summary>
		/// Copies the criteria of another query into the existing view models instead of replacing
		/// them, so current bindings stay attached.
		/// </summary>
		protected override void ReinitInternal(OeuvreQuery query)
		{
			this.Titre = query.Titre;
			this.IdCodeContribution = Undefined.FromNullable(query.IdCodeContribution);
			this.Auteur = query.Auteur.Text;
			this.IdCategorie.SetCheckedIds(query.IdCategorie);
			this.IdType.SetCheckedIds(query.IdType);
			// The HashSet also drops duplicate genre ids before the remap below.
			var genres = new HashSet<Int16>(query.IdGenre);
			// on remplace le genre 34(essai et memoire) par 2(solo)
			if (genres.Remove(34))
				genres.Add(2);
			this.IdGenre.SetCheckedIds(genres);
			this.IsCalculée = query.IsCalculee;
			this.NoCalipse = query.NoCalipse;
			this.MediaSet.SetCheckedIds(query.IdMediaSet);
			this.ISTC = query.ISTC;
			this.Date1erePublication = query.Date1erePublication;
			this.DateFinPublication = query.DateFinPublication;
			this.LangueInitialeSet.SetCheckedIds(query.IdLangueInitialeSet);
			this.LangueOriginaleSet.SetCheckedIds(query.IdLangueOriginaleSet);
			this.Resume = query.Resume;
			this.UniformeTextuelle = query.UniformeTextuelle;
			this.PrixLitteraireObtenuSet.SetCheckedIds(query.IdPrixLitteraireObtenuSet);

			//source / fournisseur
			if (query.SourceCollection != null)
			{
				// When the incoming query has no source collection, the current checks are kept as
				// they are; the supplier block below behaves the same way.
				this.m_SourceCollection.SetCheckedIds(query.SourceCollection);
			}

			if (query.FournisseurCollection != null)
			{
				this.m_FournisseurCollection.SetCheckedIds(query.FournisseurCollection);
			}

			this.ClearVentilators();
		}

		/// <summary>
		/// Visible only when the collection has a value and the user holds the
		/// Enregistrement.SourceMultiple role; the value is tested first.
		/// </summary>
		public bool VisibilitySource
		{
			get
			{
				if (!m_SourceCollection.HasValue) return false;

				return CustomPrincipal.ClientIsInRole("Enregistrement.SourceMultiple");
			}
		}

		/// <summary>
		/// Same rule as VisibilitySource, with the Enregistrement.FournisseurMulti role.
		/// </summary>
		public bool VisibilityFournisseur
		{
			get
			{
				if (!m_FournisseurCollection.HasValue) return false;
				return CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti");
			}
		}
		#endregion Interface

		/// <summary>
		/// Empties the five ventilation lists of the Model; both reset paths call it last, after
		/// the criteria have been replaced.
		/// </summary>
		private void ClearVentilators()
		{
			this.Model.VentilationIdAuteur.Clear();
			this.Model.VentilationIdGenre.Clear();
			this.Model.VentilationIdLangueInitiale.Clear();
			this.Model.VentilationIdLangueOriginale.Clear();
			this.Model.VentilationIdTheme.Clear();
		}
	}
}

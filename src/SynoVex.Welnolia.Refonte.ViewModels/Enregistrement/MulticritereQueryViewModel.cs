/*
 * Builds the multi-criteria record search form as seven collapsible sections, each a view model
 * over the same QueryParameters object taken from the first entry of the query's Parameters. Most
 * section properties read and write that shared object directly, so it always holds the current
 * criteria, and each section's PropertyChanged is forwarded to QueryViewModel_PropertyChanged.
 * Reset (ReinitInternal with no argument), loading a saved model (ReinitInternal with a model),
 * the non-empty test and the readable summary are each passed on to the sections in one fixed
 * order, which is also the order of the summary text. Several pickers call remote services through
 * ServiceFactory to build their labels, and one section loads ISBN/EAN numbers from a file on a
 * background process.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels.Components.FournisseurTreeComboBox;
using SynoVex.Welnolia.Refonte.ViewModels.Matiere;
using SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique;
using SynoVex.Welnolia.Refonte.ViewModels.Serie;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using WelnoliaUtility;
using Microsoft.Win32;
using Source = SynoVex.Welnolia.Refonte.Constants.Global.Source;
using Fournisseur = SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// Query view model for the multi-criteria record search; it owns the seven section view models
    /// and hands every reset, load, emptiness test and summary on to them.
    /// </summary>
    public class MulticritereQueryViewModel : EnregistrementQueryViewModel
    {
        /// <summary>
        /// Every section receives the same QueryParameters instance, so a value set in one section
        /// is part of the query as a whole; only Parameters[0] is edited by this form.
        /// </summary>
        public MulticritereQueryViewModel(EnregistrementQuery enregistrementQuery)
            : base(enregistrementQuery)
        {
            var queryParams = enregistrementQuery.Parameters[0];

            OeuvreProduit = new OeuvreProduitSection(queryParams);
            Indexation = new IndexationsSection(queryParams);
            InformationsCommerciales = new InformationsCommercialesSection(queryParams);
            DescriptionPhysique = new DescriptionPhysiqueSection(queryParams);
            // base.Gestion names the base class's gestion view model, not the GestionSection
            // property declared below, which hides it; the section keeps it as CommonGestion and
            // uses it in its own summary and HasValue.
            Gestion = new GestionSection(queryParams, base.Gestion);
            Produit = new ProduitSection(queryParams);
            Couverture = new CouvertureSection(queryParams);

            // One shared handler receives changes from all seven sections; no matching
            // unsubscription appears in this class, so the sections stay attached for the life of
            // this view model.
            OeuvreProduit.PropertyChanged += QueryViewModel_PropertyChanged;
            Indexation.PropertyChanged += QueryViewModel_PropertyChanged;
            InformationsCommerciales.PropertyChanged += QueryViewModel_PropertyChanged;
            DescriptionPhysique.PropertyChanged += QueryViewModel_PropertyChanged;
            Gestion.PropertyChanged += QueryViewModel_PropertyChanged;
            Produit.PropertyChanged += QueryViewModel_PropertyChanged;
            Couverture.PropertyChanged += QueryViewModel_PropertyChanged;
        }

        /// <summary>
        /// Resets the form to an empty search; sections that set ForceInitialExpand in their reset
        /// reopen expanded.
        /// </summary>
        protected override void ReinitInternal()
        {
            OeuvreProduit.ReinitInternal();
            Indexation.ReinitInternal();
            InformationsCommerciales.ReinitInternal();
            DescriptionPhysique.ReinitInternal();
            Gestion.ReinitInternal();
            Produit.ReinitInternal();
            Couverture.ReinitInternal();
            // The lot category is cleared here because GestionSection.ReinitInternal() does not
            // clear it; 255 is the "no restriction" entry.
            Gestion.IdCategorieLot = 255;
        }

        /// <summary>
        /// Loads a saved model into the form; sections that force expansion unforce it here, so
        /// after a load only sections holding a value report IsExpanded.
        /// </summary>
        protected override void ReinitInternal(EnregistrementQuery.QueryParameters model)
        {
            OeuvreProduit.ReinitInternal(model);
            Indexation.ReinitInternal(model);
            InformationsCommerciales.ReinitInternal(model);
            DescriptionPhysique.ReinitInternal(model);
            Gestion.ReinitInternal(model);
            Produit.ReinitInternal(model);
            Couverture.ReinitInternal(model);
            // GestionSection.ReinitInternal(model) does not copy the lot category, so it is
            // written onto m_Query directly, bypassing the Gestion.IdCategorieLot setter and its
            // IdCategorieLot notification.
            m_Query.IdCategorieLot = model.IdCategorieLot;
            // Runs only after every section has copied its fields from model.
            m_EnregistrementQuery.ClearVentilation();
        }

        public OeuvreProduitSection OeuvreProduit { get; private set; }
        public IndexationsSection Indexation { get; private set; }
        public InformationsCommercialesSection InformationsCommerciales { get; private set; }
        public DescriptionPhysiqueSection DescriptionPhysique { get; private set; }
        public GestionSection Gestion { get; private set; }
        public ProduitSection Produit { get; private set; }
        public CouvertureSection Couverture { get; private set; }

        /// <summary>
        /// True when any section holds a criterion.
        /// </summary>
        protected override bool HasValueInternal
        {
            get
            {
                // For the Gestion section only HasValueInternal is consulted, that is LivreEnMain
                // and the completeness level; its embargo dates and CommonGestion do not count
                // here.
                return OeuvreProduit.HasValue ||
                       Indexation.HasValue ||
                       InformationsCommerciales.HasValue ||
                       DescriptionPhysique.HasValue ||
                       Gestion.HasValueInternal ||
                       Produit.HasValue ||
                       Couverture.HasValue;
            }
        }

        /// <summary>
        /// The Gestion part added here is only its own criteria, since
        /// GestionSection.SearchExpressionText, which also prepends the shared gestion values, is
        /// not called.
        /// </summary>
        protected override void GetSearchExpressionText(StringBuilder sb)
        {
            OeuvreProduit.GetSearchExpressionText(sb);
            Indexation.GetSearchExpressionText(sb);
            InformationsCommerciales.GetSearchExpressionText(sb);
            DescriptionPhysique.GetSearchExpressionText(sb);
            Gestion.GetSearchExpressionText(sb);
            Produit.GetSearchExpressionText(sb);
            Couverture.GetSearchExpressionText(sb);
        }

        /// <summary>
        /// Base for the sections: holds the shared criteria object, declares the four operations
        /// the outer view model passes on, and derives the expansion state the view binds to.
        /// </summary>
        public abstract class QuerySectionViewModel : ViewModelBase
        {
            /// <summary>
            /// Readonly, so a section stays bound to the same criteria object for its whole life.
            /// </summary>
            protected readonly EnregistrementQuery.QueryParameters m_Query;
            private bool m_ForceInitialExpand;

            protected QuerySectionViewModel(EnregistrementQuery.QueryParameters query)
            {
                m_Query = query;
            }

            public abstract void ReinitInternal();
            public abstract void ReinitInternal(EnregistrementQuery.QueryParameters query);
            public abstract bool HasValue { get; }
            public abstract void GetSearchExpressionText(StringBuilder sb);

            /// <summary>
            /// Builds a new summary on every read by running GetSearchExpressionText on an empty
            /// builder; GestionSection overrides it to prepend shared values.
            /// </summary>
            public virtual string SearchExpressionText
            {
                get
                {
                    var builder = new StringBuilder();
                    GetSearchExpressionText(builder);
                    return builder.ToString();
                }
            }

            // peut forcer l'affichage déplié initial, soit à l'init, soit dans un reinit
            protected bool ForceInitialExpand
            {
                set
                {
                    // The flag has no getter, so this notification is the only way the view learns
                    // of a change; an unchanged value raises nothing.
                    if (value != m_ForceInitialExpand)
                    {
                        m_ForceInitialExpand = value;
                        OnPropertyChanged("IsExpanded");
                    }
                }
            }

            /// <summary>
            /// Expanded when forced or when the section holds a value; only a change of the forced
            /// flag raises IsExpanded in this class. ProduitSection and CouvertureSection never set
            /// the flag, so they depend on HasValue alone.
            /// </summary>
            public bool IsExpanded
            {
                get { return m_ForceInitialExpand || HasValue; }
            }
        }

        /// <summary>
        /// Title and author criteria; expanded by default, and it asks the view to focus the title
        /// box.
        /// </summary>
        public class OeuvreProduitSection : QuerySectionViewModel
        {
            private readonly PickerBoxViewModel<int> m_Auteur;
            private bool m_IsTitreFocused;

            public OeuvreProduitSection(EnregistrementQuery.QueryParameters query)
                : base(query)
            {
                // The author picker is built on query.Auteur, so its selection is stored in the
                // shared criteria object.
                m_Auteur = new AuteurPickerBoxViewModel(query.Auteur);
                ForceInitialExpand = true;
                IsTitreFocused = true;
            }

            public bool IsTitreFocused
            {
                get { return m_IsTitreFocused; }
                set
                {
                    // Equal values raise nothing, so setting true while already true sends no
                    // notification.
                    if (value != m_IsTitreFocused)
                    {
                        m_IsTitreFocused = value;
                        OnPropertyChanged("IsTitreFocused");
                    }
                }
            }

            public string Titre
            {
                get { return m_Query.Titre; }
                set
                {
                    // Writes straight into the shared criteria, so the title is part of the query
                    // as soon as it is set.
                    if (value != m_Query.Titre)
                    {
                        m_Query.Titre = value;
                        OnPropertyChanged("Titre");
                    }
                }
            }

            public PickerBoxViewModel<int> Auteur
            {
                get { return m_Auteur; }
            }

            /// <summary>
            /// Clears title and author and reopens the section expanded; a null Titre counts as no
            /// value.
            /// </summary>
            public override void ReinitInternal()
            {
                ForceInitialExpand = true;
                Titre = null;
                Auteur.Clear();
                IsTitreFocused = true;
            }

            /// <summary>
            /// Copies title and author from model with expansion unforced, so the section opens
            /// only if the copied title or author is non-empty.
            /// </summary>
            public override void ReinitInternal(EnregistrementQuery.QueryParameters model)
            {
                ForceInitialExpand = false;
                Titre = model.Titre;
                Auteur.CopyFrom(model.Auteur);
                IsTitreFocused = true;
            }

            public override bool HasValue
            {
                // A title of only whitespace does not count: "  " with no author gives false.
                get { return !Titre.IsNullOrWhiteSpace() || Auteur.HasValue; }
            }

            public override void GetSearchExpressionText(StringBuilder sb)
            {
                sb.AddNameQuotedValueIf("Titre", Titre);
                sb.AddNameQuotedValueIf("Auteur", Auteur);
            }
        }

        /// <summary>
        /// Indexing criteria: eleven picker boxes, each built on a list in the shared criteria; the
        /// section never forces expansion, so it opens only when a picker holds a value.
        /// </summary>
        public class IndexationsSection : QuerySectionViewModel
        {
            public PickerBoxViewModel<int> Theme { get; private set; }
            public PickerBoxViewModel<int> Genre { get; private set; }
            public PickerBoxViewModel<int> Public { get; private set; }
            public PickerBoxViewModel<LienDewey> Dewey { get; private set; }
            public PickerBoxViewModel<int> Lexique { get; private set; }
            public PickerBoxViewModel<short> DeweyLH { get; private set; }
            public PickerBoxViewModel<int> Matiere { get; private set; }
            public PickerBoxViewModel<int> ClilCalculé { get; private set; }
            public PickerBoxViewModel<int> ClilFel { get; private set; }
            public PickerBoxViewModel<int> Thema { get; private set; }
            public PickerBoxViewModel<int> Qualificatif { get; private set; }

            public IndexationsSection(EnregistrementQuery.QueryParameters query)
                : base(query)
            {
                // Most pickers are dedicated subclasses; Lexique, DeweyLH and Matiere use the
                // generic picker with an opener and a summarizer defined in this class.
                Dewey = new DeweyPickerBoxViewModel(query.Dewey);
                Theme = new ThemePickerBoxViewModel(query.Theme);
                Genre = new GenrePickerBoxViewModel(query.Genre);
                Public = new PublicPickerBoxViewModel(query.Public);
                Lexique = new PickerBoxViewModel<int>(parameter: query.Lexique, openPicker: OpenLexiquePicker, summarize: SummarizePickedLexique);
                DeweyLH = new PickerBoxViewModel<short>(parameter: query.DeweyLH,
                    openPicker: OpenDeweyLHPicker, summarize: SummarizePickedDeweyLH);
                Matiere = new PickerBoxViewModel<int>(parameter: query.Matiere,
                    openPicker: OpenMatierePicker, summarize: SummarizePickedMatiere);
                ClilCalculé = new ClilCalculéePickerBoxViewModel(query.ClilCalculé);
                ClilFel = new ClilFELPickerBoxViewModel(query.ClilFel);
                Thema = new ThemaPickerBoxViewModel(query.Thema);
                Qualificatif = new QualificatifPickerBoxViewModel(query.Qualificatif);
                InitPickerStates();
            }

            /// <summary>
            /// UseIds is true on every picker except Matiere; it is run from the constructor and
            /// again after the Clear calls in ReinitInternal, so a reset leaves the pickers as
            /// constructed.
            /// </summary>
            public void InitPickerStates()
            {
                Dewey.UseIds = true;
                Theme.UseIds = true;
                Genre.UseIds = true;
                Public.UseIds = true;
                DeweyLH.UseIds = true;
                Lexique.UseIds = true;
                Matiere.UseIds = false;
                ClilCalculé.UseIds = true;
                ClilFel.UseIds = true;
                Thema.UseIds = true;
                Qualificatif.UseIds = true;
            }

            private static void OpenDeweyLHPicker(PickerParameter<short> parameter)
            {
                // The selection changes only when the dialog returns true; cancel or a null result
                // leaves parameter.Ids untouched, and clearing first keeps old ids from mixing
                // with the new checks.
                var vm = new DeweyLHPickerViewModel(false, parameter.Ids, true);
                if (vm.ExecuteDialog("DeweyLHPicker", "ExtendibleDialogWindow", "Choix de Dewey LH", null, -1).GetValueOrDefault())
                {
                    parameter.Ids.Clear();
                    vm.CollectChecked(parameter.Ids);
                }
            }

            private static void OpenLexiquePicker(PickerParameter<int> parameter)
            {
                // Same pattern as the Dewey LH opener: replace the ids only on a true dialog
                // result.
                var vm = new LexiquePickerViewModel(null, false, parameter.Ids, true);
                if (vm.ExecuteDialog("LexiquePicker", "ExtendibleDialogWindow", "Choix de lexique", null, -1).GetValueOrDefault())
                {
                    parameter.Ids.Clear();
                    vm.CollectChecked(parameter.Ids);
                }
            }

            private static void OpenMatierePicker(PickerParameter<int> parameter)
            {
                // The dialog result is not checked here; the picker view model is given
                // parameter.Ids itself.
                new MatierePickerViewModel(parameter.Ids).ExecuteDialog("MatierePicker", "ExtendibleDialogWindow", "Choix de matière", null, null);
            }

            private static string SummarizePickedDeweyLH(ICollection<short> ids)
            {
                // Labels come from the in-memory indexing data in InstanceData, so no service call
                // is made.
                return ids.Summarize(id => InstanceData.Instance.Indexation.GetDeweyLHCodeLibelle(id));
            }

            private static string SummarizePickedLexique(ICollection<int> ids)
            {
                return ids.Summarize(id => InstanceData.Instance.Indexation.GetLexiqueMotCleLibelle(id));
            }

            /// <summary>
            /// An empty selection returns "" before any service call; otherwise a single
            /// GetFullTitre call fetches every label, the holder is disposed, and an id absent from
            /// the reply maps to null.
            /// </summary>
            private static string SummarizePickedMatiere(ICollection<int> ids)
            {
                if (ids.Count == 0)
                    return "";

                IDictionary<int, string> idLibelleDict;
                using (var serviceHolder = ServiceFactory.CreateService<IMatiereService>())
                {
                    idLibelleDict = serviceHolder.Proxy.GetFullTitre(ids);
                }
                return ids.Summarize(id =>
                                     {
                                         string libelle;
                                         return idLibelleDict.TryGetValue(id, out libelle) ? libelle : null;
                                     });
            }

            /// <summary>
            /// Clears all eleven pickers, then reapplies InitPickerStates; this section has no
            /// forced expansion to restore.
            /// </summary>
            public override void ReinitInternal()
            {
                Theme.Clear();
                Genre.Clear();
                Dewey.Clear();
                Public.Clear();
                DeweyLH.Clear();
                Matiere.Clear();
                Lexique.Clear();
                ClilCalculé.Clear();
                ClilFel.Clear();
                Thema.Clear();
                Qualificatif.Clear();
                InitPickerStates();
            }

            /// <summary>
            /// Copies each picker's selection from model; InitPickerStates is not run here, so
            /// UseIds keeps its current values.
            /// </summary>
            public override void ReinitInternal(EnregistrementQuery.QueryParameters model)
            {
                Theme.CopyFrom(model.Theme);
                Genre.CopyFrom(model.Genre);
                Dewey.CopyFrom(model.Dewey);
                Public.CopyFrom(model.Public);
                DeweyLH.CopyFrom(model.DeweyLH);
                Matiere.CopyFrom(model.Matiere);
                Lexique.CopyFrom(model.Lexique);
                ClilCalculé.CopyFrom(model.ClilCalculé);
                ClilFel.CopyFrom(model.ClilFel);
                Thema.CopyFrom(model.Thema);
                Qualificatif.CopyFrom(model.Qualificatif);
            }

            public override bool HasValue
            {
                get
                {
                    // True as soon as any of the eleven pickers holds a selection.
                    return Theme.HasValue || Genre.HasValue || Dewey.HasValue || Public.HasValue || DeweyLH.HasValue || Matiere.HasValue || Lexique.HasValue || ClilCalculé.HasValue || ClilFel.HasValue || Thema.HasValue || Qualificatif.HasValue;
                }
            }

            /// <summary>
            /// The summary order differs from the declaration order: Clil Fel comes before Clil
            /// calculée.
            /// </summary>
            public override void GetSearchExpressionText(StringBuilder sb)
            {
                sb.AddNameQuotedValueIf("Theme", Theme);
                sb.AddNameQuotedValueIf("Genre", Genre);
                sb.AddNameQuotedValueIf("Dewey", Dewey);
                sb.AddNameQuotedValueIf("Public", Public);
                sb.AddNameQuotedValueIf("Dewey LH", DeweyLH);
                sb.AddNameQuotedValueIf("Matiere", Matiere);
                sb.AddNameQuotedValueIf("Lexique", Lexique);
                sb.AddNameQuotedValueIf("Clil Fel", ClilFel);
                sb.AddNameQuotedValueIf("Clil calculée", ClilCalculé);
                sb.AddNameQuotedValueIf("Thema", Thema);
                sb.AddNameQuotedValueIf("Qualificatif", Qualificatif);
            }
        }

        /// <summary>
        /// Commercial criteria: identifiers, ISBN/EAN typed or loaded from a file, publication
        /// dates, availability, brand, distributor, series, tracker, source and supplier;
        /// publication dates, availability and market country live on the first Disponibilite entry
        /// of query.Disponible rather than on the query itself.
        /// </summary>
        public class InformationsCommercialesSection : QuerySectionViewModel
        {
            private readonly CheckedIdCollectionViewModelByte m_IdDisponibilite;
            /// <summary>
            /// Public properties despite the field-style names; each is created only when the
            /// matching collection in the query is non-null.
            /// </summary>
            public CheckedIdCollectionViewModel<Source> m_SourceCollection { get; private set; }
            public CheckedIdCollectionViewModel<Fournisseur> m_FournisseurCollection { get; private set; }
            private readonly CheckedIdCollectionViewModelByte m_IdCategorieSerie;
            private readonly MarquePickerBoxViewModel m_Marque;
            private readonly PickerBoxViewModel<int> m_Serie;
            private readonly PickerBoxViewModel<EntiteReference> m_Distributeur;
            /// <summary>
            /// Set in the constructor only when query.IdUtilisateurSuiviPar is non-null; otherwise
            /// it stays null.
            /// </summary>
            private CheckedIdCollectionViewModelInt m_SuiviParList;

            public InformationsCommercialesSection(EnregistrementQuery.QueryParameters query)
                : base(query)
            {
                // GetDisponibilite adds an empty Disponibilite when the list is empty, so the
                // availability checklist is built on an existing entry.
                m_IdDisponibilite = new CheckedIdCollectionViewModelByte(GetDisponibilite(query).IdDisponibilite, InstanceData.Instance.Enregistrement.DisponibiliteList);
                m_IdCategorieSerie = new CheckedIdCollectionViewModelByte(query.IdCategorieSerie, InstanceData.Instance.Serie.CategorieList);
                m_Marque = new MarquePickerBoxViewModel(query.Marque);
                m_Serie = new PickerBoxViewModel<int>(query.Serie, OpenSeriePicker, SummarizePickedSeries);
                m_Distributeur = new PickerBoxViewModel<EntiteReference>(query.Distributeur, OpenDistributeurPicker, SummarizePickedDistributeurs);
                // The tracker choices start with id 0 labelled "Aucun", followed by each user
                // returned by GetUtilisateursPP with its Code as label; the service holder is
                // disposed once the list is built.
                var fdList = new List<IdLibelle<int>>();
                using (var systemeService = ServiceFactory.CreateService<ISystemeService>())
                {
                    var utilisateursId = systemeService.Proxy.GetUtilisateursPP("CRE", null);
                    fdList.Add(new IdLibelle<int>(0, "Aucun"));
                    foreach (var u in utilisateursId)
                    {
                        fdList.Add(new IdLibelle<int>(u.Id, u.Code));
                    }
                }
                // The checklist is built over a copy of the choices made by ToList.
                if (query.IdUtilisateurSuiviPar != null)
                    this.SuiviParList = new CheckedIdCollectionViewModelInt(query.IdUtilisateurSuiviPar, fdList.ToList(), true);
                IList<IdLibelle<Source>> SL = new List<IdLibelle<Source>>();
                Collection<Source> PossibleSource = new Collection<Source>();
                // Users with the Enregistrement.SourceMultiple role may choose among every global
                // source; others get a list holding only one source.
                if (CustomPrincipal.ClientIsInRole("Enregistrement.SourceMultiple"))
                {
                    InstanceData.Instance.Global.SourceList.ToList().ForEach(Elem => SL.Add(new IdLibelle<Source>((Source)Elem.Id, Elem.Libelle)));
                }
                else
                {
                    SL.Add(new IdLibelle<Source>(Source.Welnolia, Source.Welnolia.ToString()));
                }
                // Whatever the role, that single source is the one checked at start.
                PossibleSource.Add(Source.Welnolia);
                if (query.SourceCollection != null)
                {
                    // The checklist is built on query.SourceCollection and then given the start
                    // selection.
                    this.m_SourceCollection = new CheckedIdCollectionViewModel<Source>(query.SourceCollection, SL);
                    if (PossibleSource.Count > 0)
                    {
                        this.m_SourceCollection.SetCheckedIds(PossibleSource);
                    }
                }

                IList<IdLibelle<Fournisseur>> FF = new List<IdLibelle<Fournisseur>>();
                Collection<Fournisseur> PossibleFournisseur = new Collection<Fournisseur>();
                // Same scheme for suppliers, gated by the Enregistrement.FournisseurMulti role,
                // with the one supplier checked at start.
                if (CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti"))
                {
                    InstanceData.Instance.Global.FournisseurList.ToList().ForEach(Elem => FF.Add(new IdLibelle<Fournisseur>((Fournisseur)Elem.Id, Elem.Libelle)));
                }
                else
                {
                    FF.Add(new IdLibelle<Fournisseur>(Fournisseur.Welnolia, Fournisseur.Welnolia.ToString()));
                }
                PossibleFournisseur.Add(Fournisseur.Welnolia);
                if (query.FournisseurCollection != null)
                {
                    this.m_FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(query.FournisseurCollection, FF);
                    if (PossibleFournisseur.Count > 0)
                    {
                        this.m_FournisseurCollection.SetCheckedIds(PossibleFournisseur);
                    }
                }

                // Starts in manual-entry mode: no file loaded and no load message.
                BackgroundProcess = new BackgroundProcessViewModel();
                m_IsbnsEansFileLoadResult = null;
                IsIsbnsEansFileLoaded = false;
                LoadIsbnsEansFileCommand = new DelegateCommand(LoadIsbnsEansFile);
                SaisirIsbnEanCommand = new DelegateCommand(SaisirIsbnEan);

                this.MarchePays = 74; // France
                // The setter raises nothing when the value is already 74, so the explicit
                // notification keeps the binding refreshed.
                OnPropertyChanged("MarchePays");

                // A new form starts with IsbnEanPropre set to true.
                IsbnEanPropre = true;
                ForceInitialExpand = true;
            }

            /// <summary>
            /// Switches the ISBN/EAN criterion to file mode; a cancelled dialog (null) leaves the
            /// current mode as it is.
            /// </summary>
            private void LoadIsbnsEansFile()
            {
                var filename = DialogService.ChooseFile("Choisissez un fichier contenant des numéros ISBN ou EAN");
                if (filename == null)
                    return;

                // The typed number is cleared first, so it does not count alongside the file.
                IsbnEan = null;
                IsIsbnsEansFileLoaded = true;
                IsbnsEansFileLoadResult = "Chargement en cours...";

                // Extraction runs on BackgroundProcess; the callback stores the numbers in
                // m_Query.IsbnsEans and shows their count, so a file yielding 12 numbers shows
                // "Numéros ISBN ou EAN chargés: 12".
                BackgroundProcess.Run(() => FileUploadQueryViewModel.ExtractIsbnsEansFromFile(filename),
                    result =>
                    {
                        m_Query.IsbnsEans = result;
                        IsbnsEansFileLoadResult = "Numéros ISBN ou EAN chargés: " + result.Count;
                    });
            }

            /// <summary>
            /// Returns to manual entry: hides the load message and drops any list loaded from a
            /// file, so it no longer reaches the query.
            /// </summary>
            private void SaisirIsbnEan()
            {
                IsbnsEansFileLoadResult = null;
                IsIsbnsEansFileLoaded = false;
                m_Query.IsbnsEans = null;
            }

            private void LoadIsbnsEansFile(string filename)
            {
            }

            private static void OpenSeriePicker(PickerParameter<int> parameter)
            {
                // The dialog result is not checked; the picker view model is given parameter.Ids
                // itself.
                new SeriePickerViewModel(parameter.Ids, false).ExecuteDialog("SeriePicker", "ExtendibleDialogWindow", "Choix de série", null, null);
            }

            private static void OpenDistributeurPicker(PickerParameter<EntiteReference> parameter)
            {
                new DistributeurPickerViewModel(parameter.Ids).ExecuteDialog("DistributeurPicker", "ExtendibleDialogWindow", "Choix de distributeur", null, null);
            }

            /// <summary>
            /// Returns "" for an empty selection without a service call; otherwise the labels come
            /// back from GetLibelles as a list read by position.
            /// </summary>
            private static string SummarizePickedDistributeurs(ICollection<EntiteReference> ids)
            {
                if (ids.Count == 0)
                    return "";

                IList<string> idLibelles;
                using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
                {
                    idLibelles = serviceHolder.Proxy.GetLibelles(ids);
                }
                // For each id the lambda finds its index in ids and takes idLibelles at that
                // index, so the third id gets the third label; a repeated id takes the label at
                // its first position, and each lookup walks the whole selection.
                return ids.Summarize(id =>
                {
                    int idx = 0;
                    foreach (var id2 in ids)
                    {
                        if (id == id2)
                            return idLibelles[idx];
                        idx++;
                    }
                    return null;
                });
            }

            /// <summary>
            /// Returns "" for an empty selection; otherwise one GetIssnTitresAutorites call fetches
            /// an array of strings per id.
            /// </summary>
            private static string SummarizePickedSeries(ICollection<int> ids)
            {
                if (ids.Count == 0)
                    return "";

                IDictionary<int, string[]> idLibelleDict;
                using (var serviceHolder = ServiceFactory.CreateService<ISerieService>())
                {
                    idLibelleDict = serviceHolder.Proxy.GetIssnTitresAutorites(ids);
                }
                return ids.Summarize(id =>
                {
                    string[] libelles;
                    // Only the element at index 1 is used as the label, so an array of length 0 or
                    // 1, or an id absent from the reply, yields null.
                    return idLibelleDict.TryGetValue(id, out libelles) && libelles.Length > 1 ? libelles[1] : null;
                });
            }

            /// <summary>
            /// Guarantees a Disponibilite entry exists and returns the first one; every accessor
            /// below that goes through it may add an entry, and calls made with a loaded model may
            /// add one to that model.
            /// </summary>
            private static EnregistrementQuery.QueryParameters.Disponibilite GetDisponibilite(EnregistrementQuery.QueryParameters query)
            {
                if (query.Disponible.Count == 0)
                    query.Disponible.Add(new EnregistrementQuery.QueryParameters.Disponibilite());
                return query.Disponible.First();
            }

            /// <summary>
            /// Hidden when no source is checked; otherwise shown only to users with the
            /// Enregistrement.SourceMultiple role.
            /// </summary>
            public bool VisibilitySource { get
            {
                if (!this.m_SourceCollection.HasValue) return false;
                return CustomPrincipal.ClientIsInRole("Enregistrement.SourceMultiple");
            }
            }

            /// <summary>
            /// Hidden when no supplier is checked; otherwise shown only to users with the
            /// Enregistrement.FournisseurMulti role.
            /// </summary>
            public bool VisibilityFournisseur
            {
                get
                {
                    if (!this.m_FournisseurCollection.HasValue) return false;
                    return CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti");
                }
            }

            public string NoCalipse
            {
                get { return m_Query.NoCalipse; }
                set
                {
                    if (value != m_Query.NoCalipse)
                    {
                        m_Query.NoCalipse = value;
                        OnPropertyChanged("NoCalipse");
                    }
                }
            }

            public bool IsbnEanPropre
            {
                get { return m_Query.IsbnEanPropre; }
                set
                {
                    if (value != m_Query.IsbnEanPropre)
                    {
                        m_Query.IsbnEanPropre = value;
                        OnPropertyChanged("IsbnEanPropre");
                    }
                }
            }

            public string IsbnEan
            {
                get { return m_Query.IsbnEan; }
                set
                {
                    if (value != m_Query.IsbnEan)
                    {
                        m_Query.IsbnEan = value;
                        OnPropertyChanged("IsbnEan");
                    }
                }
            }

            public BackgroundProcessViewModel BackgroundProcess { get; private set; }

            private bool m_IsIsbnsEansFileLoaded;
            public bool IsIsbnsEansFileLoaded
            {
                get { return m_IsIsbnsEansFileLoaded; }
                set
                {
                    if (value != m_IsIsbnsEansFileLoaded)
                    {
                        m_IsIsbnsEansFileLoaded = value;
                        OnPropertyChanged("IsIsbnsEansFileLoaded");
                    }
                }
            }

            private string m_IsbnsEansFileLoadResult;
            public string IsbnsEansFileLoadResult
            {
                get { return m_IsbnsEansFileLoadResult; }
                set
                {
                    if (value != m_IsbnsEansFileLoadResult)
                    {
                        m_IsbnsEansFileLoadResult = value;
                        OnPropertyChanged("IsbnsEansFileLoadResult");
                    }
                }
            }

            public ICommand LoadIsbnsEansFileCommand { get; private set; }
            public ICommand SaisirIsbnEanCommand { get; private set; }

            /// <summary>
            /// Stored on the first Disponibilite entry; the setter compares with the getter, so
            /// both go through GetDisponibilite.
            /// </summary>
            public DateTime? MinDateParution
            {
                get { return GetDisponibilite(m_Query).DateParution.Min; }
                set
                {
                    if (value != MinDateParution)
                    {
                        GetDisponibilite(m_Query).DateParution.Min = value;
                        OnPropertyChanged("MinDateParution");
                    }
                }
            }

            /// <summary>
            /// Upper bound of the publication range, stored beside MinDateParution on the same
            /// entry.
            /// </summary>
            public DateTime? MaxDateParution
            {
                get { return GetDisponibilite(m_Query).DateParution.Max; }
                set
                {
                    if (value != MaxDateParution)
                    {
                        GetDisponibilite(m_Query).DateParution.Max = value;
                        OnPropertyChanged("MaxDateParution");
                    }
                }
            }

            public CheckedIdCollectionViewModelByte IdDisponibilite
            {
                get { return m_IdDisponibilite; }
            }

            public string AnneeEdition
            {
                get { return m_Query.AnneeEdition; }
                set
                {
                    if (value != m_Query.AnneeEdition)
                    {
                        m_Query.AnneeEdition = value;
                        OnPropertyChanged("AnneeEdition");
                    }
                }
            }

            public IList<IdLibelle<int>> MarchePaysList { get; private set; }

            /// <summary>
            /// The market country id is the IdPays of the first Disponibilite entry.
            /// </summary>
            public int MarchePays
            {
                get { return GetDisponibilite(m_Query).IdPays; }
                set
                {
                    if (value != MarchePays)
                    {
                        GetDisponibilite(m_Query).IdPays = value;
                        OnPropertyChanged("MarchePays");
                    }
                }
            }

            public PickerBoxViewModel<EntiteReference> Distributeur { get { return m_Distributeur; } }

            public PickerBoxViewModel<int> Marque { get { return m_Marque; } }

            public PickerBoxViewModel<int> Serie { get { return m_Serie; } }

            public CheckedIdCollectionViewModelInt SuiviParList
            {
                get { return m_SuiviParList; }
                set
                {
                    if (value != m_SuiviParList)
                    {
                        m_SuiviParList = value;
                        OnPropertyChanged("SuiviParList");
                    }
                }
            }

            /// <summary>
            /// Shown only to users with the Marque.SuiviPar.Lecture role; the list itself is built
            /// whatever the role.
            /// </summary>
            public bool VisibilitySuiviPar
            {
                get { return CustomPrincipal.ClientIsInRole("Marque.SuiviPar.Lecture"); }
            }

            public string ISSN
            {
                get { return m_Query.ISSN; }
                set
                {
                    if (value != m_Query.ISSN)
                    {
                        m_Query.ISSN = value;
                        OnPropertyChanged("ISSN");
                    }
                }
            }

            public CheckedIdCollectionViewModelByte IdCategorieSerie
            {
                get { return m_IdCategorieSerie; }
            }

            /// <summary>
            /// Three states: null means unset; HasValue counts both true and false, but the summary
            /// mentions it only when true.
            /// </summary>
            public bool? LimiterMarquesAnnonceurLH
            {
                get { return m_Query.LimiterMarquesAnnonceurLH; }
                set
                {
                    if (value != m_Query.LimiterMarquesAnnonceurLH)
                    {
                        m_Query.LimiterMarquesAnnonceurLH = value;
                        OnPropertyChanged("LimiterMarquesAnnonceurLH");
                    }
                }
            }

            /// <summary>
            /// Empties every criterion and reopens the section expanded.
            /// </summary>
            public override void ReinitInternal()
            {
                ForceInitialExpand = true;
                NoCalipse = null;
                IsbnEan = null;
                MinDateParution = null;
                MaxDateParution = null;
                // The date and market setters raise nothing when the value is unchanged, so
                // explicit notifications follow them to refresh the bindings.
                OnPropertyChanged("MinDateParution");
                OnPropertyChanged("MaxDateParution");
                IdDisponibilite.Clear();
                AnneeEdition = null;
                MarchePays = 74; // France
                OnPropertyChanged("MarchePays");
                Marque.Clear();
                LimiterMarquesAnnonceurLH = null;
                Distributeur.Clear();
                Serie.Clear();
                ISSN = null;
                IdCategorieSerie.Clear();
                SuiviParList.Clear();
                // Source and supplier are cleared and then given the same single checked entry as
                // at construction.
                this.m_SourceCollection.Clear();
                Collection<Source> sources = new Collection<Source>();
                sources.Add(Source.Welnolia);
                this.m_SourceCollection.SetCheckedIds(sources);
                this.m_FournisseurCollection.Clear();
                Collection<Fournisseur> fournisseurs = new Collection<Fournisseur>();
                fournisseurs.Add(Fournisseur.Welnolia);
                this.m_FournisseurCollection.SetCheckedIds(fournisseurs);
            }

            /// <summary>
            /// Copies model into the shared criteria with expansion unforced.
            /// </summary>
            public override void ReinitInternal(EnregistrementQuery.QueryParameters model)
            {
                ForceInitialExpand = false;
                NoCalipse = model.NoCalipse;
                IsbnEan = model.IsbnEan;
                IsbnEanPropre = model.IsbnEanPropre;
                // Read through GetDisponibilite on model, which adds an empty entry to model when
                // it has none.
                MinDateParution = GetDisponibilite(model).DateParution.Min;
                MaxDateParution = GetDisponibilite(model).DateParution.Max;
                IdDisponibilite.SetCheckedIds(GetDisponibilite(model).IdDisponibilite);
                AnneeEdition = model.AnneeEdition;
                MarchePays = GetDisponibilite(model).IdPays;
                Marque.CopyFrom(model.Marque);
                LimiterMarquesAnnonceurLH = model.LimiterMarquesAnnonceurLH;
                Distributeur.CopyFrom(model.Distributeur);
                Serie.CopyFrom(model.Serie);
                ISSN = model.ISSN;
                // A checklist selection is applied only when the model's collection is non-null; a
                // null collection leaves the current checks in place.
                if (model.IdUtilisateurSuiviPar != null)
                    this.SuiviParList.SetCheckedIds(model.IdUtilisateurSuiviPar);
                if (model.IdCategorieSerie != null)
                    this.IdCategorieSerie.SetCheckedIds(model.IdCategorieSerie);
                if (model.SourceCollection != null)
                {
                    m_SourceCollection.SetCheckedIds(model.SourceCollection);
                }
                if (model.FournisseurCollection != null)
                {
                    m_FournisseurCollection.SetCheckedIds(model.FournisseurCollection);
                }

            }

            /// <summary>
            /// True when any commercial criterion is set; SuiviParList, the source and supplier
            /// checklists and IsbnEanPropre do not affect the result.
            /// </summary>
            public override bool HasValue
            {
                get
                {
                    return !NoCalipse.IsNullOrWhiteSpace() ||
                           MinDateParution.HasValue || MaxDateParution.HasValue || IdDisponibilite.HasValue ||
                           !AnneeEdition.IsNullOrWhiteSpace() || Marque.HasValue || LimiterMarquesAnnonceurLH.HasValue ||
                           Distributeur.HasValue || Serie.HasValue || !ISSN.IsNullOrWhiteSpace() ||
                           IdCategorieSerie.HasValue ||
                           (IsIsbnsEansFileLoaded
                                ? (!BackgroundProcess.IsRunning && m_Query.IsbnsEans != null &&
                                   m_Query.IsbnsEans.Any())
                                : !string.IsNullOrWhiteSpace(IsbnEan));
                }
            }

            public override void GetSearchExpressionText(StringBuilder sb)
            {
                sb.AddNameQuotedValueIf("NoCalipse", NoCalipse);
                // In file mode the load message, such as the count line, takes the place of the
                // ISBN/EAN entry.
                if (IsIsbnsEansFileLoaded)
                    sb.AddValue(IsbnsEansFileLoadResult);
                else
                    sb.AddNameQuotedValueIf("ISBN/EAN", IsbnEan);
                sb.AddNameDateRangeIf("Parution", MinDateParution, MaxDateParution);
                sb.AddNameQuotedValueIf<byte>("Disponibilite", IdDisponibilite);
                sb.AddNameQuotedValueIf("Annéee d'édition", AnneeEdition);
                sb.AddNameQuotedValueIf("Marque", Marque);
                if (LimiterMarquesAnnonceurLH.GetValueOrDefault())
                    sb.AddValue("Limiter aux annonceurs LH");
                sb.AddNameQuotedValueIf("Distributeur", Distributeur);
                sb.AddNameQuotedValueIf("Serie", Serie);
                sb.AddNameQuotedValueIf("ISSN", ISSN);
                sb.AddNameQuotedValueIf<byte>("Catégorie série", IdCategorieSerie);
                // Tracker, source and supplier get an empty string when their collection is null
                // or nothing is checked.
                sb.AddNameValueIf("Suivi par ", SuiviParList == null || !SuiviParList.HasValue ? String.Empty : SuiviParList.Content.ToString());
                sb.AddNameValueIf("Source ", this.m_SourceCollection == null || !m_SourceCollection.HasValue ? String.Empty : m_SourceCollection.Content.ToString());
                sb.AddNameValueIf("Fournisseur ", this.m_FournisseurCollection == null || !m_FournisseurCollection.HasValue ? String.Empty : m_FournisseurCollection.Content.ToString());
            }
        }

        /// <summary>
        /// Physical description: the family/category selection plus the PNB and POD flags, expanded
        /// by default.
        /// </summary>
        public class DescriptionPhysiqueSection : QuerySectionViewModel
        {
            public DescriptionPhysiqueSection(EnregistrementQuery.QueryParameters query)
                : base(query)
            {
                // The family/category view model receives the four query fields at construction
                // and has its own reset and summary logic.
                FamilleCatégorie = new DescriptionPhysiqueFamilleCatégorieQueryViewModel(query.IdFamille, query.IdCategorie, query.IdFormatFeuilletage, query.StatutFeuilletage);
                ForceInitialExpand = true;
            }

            public DescriptionPhysiqueFamilleCatégorieQueryViewModel FamilleCatégorie { get; private set; }

            /// <summary>
            /// null means unused; true and false both count as a value and appear in the summary as
            /// "PNB" or "Non PNB".
            /// </summary>
            public bool? PNB { get { return m_Query.PNB; } set { if (value != m_Query.PNB) { m_Query.PNB = value; OnPropertyChanged("PNB"); } } }

            /// <summary>
            /// Same three states as PNB, shown as "POD" or "Non POD".
            /// </summary>
            public bool? POD { get { return m_Query.POD; } set { if (value != m_Query.POD) { m_Query.POD = value; OnPropertyChanged("POD"); } } }

            public override void ReinitInternal()
            {
                FamilleCatégorie.Reinit();
                PNB = null;
                POD = null;
            }

            public override void ReinitInternal(EnregistrementQuery.QueryParameters model)
            {
                FamilleCatégorie.Reinit(model.IdFamille, model.IdCategorie, model.IdFormatFeuilletage, model.StatutFeuilletage);
                PNB = model.PNB;
                POD = model.POD;
            }

            public override bool HasValue
            {
                get { return FamilleCatégorie.HasValue || PNB.HasValue || POD.HasValue; }
            }

            public override void GetSearchExpressionText(StringBuilder sb)
            {
                FamilleCatégorie.GetSearchExpressionText(sb);
                if (PNB.HasValue)
                    sb.AddValue(PNB.Value ? "PNB" : "Non PNB");
                if (POD.HasValue)
                    sb.AddValue(POD.Value ? "POD" : "Non POD");
            }
        }

        /// <summary>
        /// Management criteria of this form, alongside the shared gestion view model passed in by
        /// the outer view model.
        /// </summary>
        public class GestionSection : QuerySectionViewModel
        {
            private readonly GestionQueryViewModel m_CommonGestion;
            private readonly CheckedIdCollectionViewModelByte m_IdNiveauDeCompletude;

            public GestionSection(EnregistrementQuery.QueryParameters query, GestionQueryViewModel gestionViewModel)
                : base(query)
            {
                m_CommonGestion = gestionViewModel;
                m_IdNiveauDeCompletude = new CheckedIdCollectionViewModelByte(query.IdNiveauCompletude, InstanceData.Instance.Enregistrement.NiveauCompletudeData.List);
                ForceInitialExpand = true;
            }

            public GestionQueryViewModel CommonGestion
            {
                get { return m_CommonGestion; }
            }

            /// <summary>
            /// Shared by every instance and built once by the static constructor: first an entry
            /// with id 255 labelled "Aucune restriction", then the lot categories from
            /// InstanceData, which therefore must be loaded before GestionSection is first used.
            /// </summary>
            private static readonly IList<IdCodeLibelle<byte>> m_CategorieLotWithUndefined;

            static GestionSection()
            {
                m_CategorieLotWithUndefined = new List<IdCodeLibelle<byte>>();
                m_CategorieLotWithUndefined.Add(new IdCodeLibelle<byte>(255, string.Empty, "Aucune restriction"));
                m_CategorieLotWithUndefined.AddValues(InstanceData.Instance.Lot.Categorie.List);
            }

            public ICollection<IdCodeLibelle<byte>> CategorieLotWithUndefined
            {
                get { return m_CategorieLotWithUndefined; }
            }

            public byte IdCategorieLot
            {
                // A null lot category reads as 255, so the list selects the "Aucune restriction"
                // entry.
                get { return m_Query.IdCategorieLot ?? 255; }
                set
                {
                    // The value is stored as null when Undefined.IsUndefined reports it undefined;
                    // there is no equality check, so every set raises IdCategorieLot.
                    if (Undefined.IsUndefined(value))
                        m_Query.IdCategorieLot = null;
                    else
                        m_Query.IdCategorieLot = value;
                    OnPropertyChanged("IdCategorieLot");
                }
            }

            public bool? LivreEnMain
            {
                get { return m_Query.LivreEnMain; }
                set
                {
                    if (value != m_Query.LivreEnMain)
                    {
                        m_Query.LivreEnMain = value;
                        OnPropertyChanged("LivreEnMain");
                    }
                }
            }

            /// <summary>
            /// Lower bound of DateLeveeEmbargoDiffusion, exposed under a shorter name.
            /// </summary>
            public DateTime? DateEmbargoMin
            {
                get { return m_Query.DateLeveeEmbargoDiffusion.Min; }
                set
                {
                    if (value != m_Query.DateLeveeEmbargoDiffusion.Min)
                    {
                        m_Query.DateLeveeEmbargoDiffusion.Min = value;
                        OnPropertyChanged("DateEmbargoMin");
                    }
                }
            }

            public DateTime? DateEmbargoMax
            {
                get { return m_Query.DateLeveeEmbargoDiffusion.Max; }
                set
                {
                    if (value != m_Query.DateLeveeEmbargoDiffusion.Max)
                    {
                        m_Query.DateLeveeEmbargoDiffusion.Max = value;
                        OnPropertyChanged("DateEmbargoMax");
                    }
                }
            }

            public bool? Accessibilite
            {
                get { return m_Query.Accessibilite; }
                set
                {
                    if (value != m_Query.Accessibilite)
                    {
                        m_Query.Accessibilite = value;
                        OnPropertyChanged("Accessibilite");
                    }
                }
            }

            public CheckedIdCollectionViewModelByte IdNiveauDeCompletude
            {
                get { return m_IdNiveauDeCompletude; }
            }

            /// <summary>
            /// Prepends the shared gestion values from CommonGestion.Model before this section's
            /// own entries.
            /// </summary>
            public override string SearchExpressionText
            {
                get
                {
                    var builder = new StringBuilder();
                    builder.AddGestionValues(CommonGestion.Model, true);
                    GetSearchExpressionText(builder);
                    return builder.ToString();
                }
            }

            /// <summary>
            /// Clears only this section's own fields; CommonGestion is not touched, and
            /// IdCategorieLot is reset by the outer ReinitInternal.
            /// </summary>
            public override void ReinitInternal()
            {
                ForceInitialExpand = true;
                LivreEnMain = null;
                IdNiveauDeCompletude.Clear();
                Accessibilite = null;
                DateEmbargoMin = null;
                DateEmbargoMax = null;
            }

            /// <summary>
            /// Copies from model with expansion unforced; the lot category is copied by the outer
            /// view model instead.
            /// </summary>
            public override void ReinitInternal(EnregistrementQuery.QueryParameters model)
            {
                ForceInitialExpand = false;
                LivreEnMain = model.LivreEnMain;
                Accessibilite = model.Accessibilite;
                IdNiveauDeCompletude.SetCheckedIds(model.IdNiveauCompletude);
                DateEmbargoMin = model.DateLeveeEmbargoDiffusion.Min;
                DateEmbargoMax = model.DateLeveeEmbargoDiffusion.Max;
            }

            /// <summary>
            /// Used for IsExpanded, this includes the shared gestion values and the embargo dates,
            /// unlike HasValueInternal.
            /// </summary>
            public override bool HasValue
            {
                get { return CommonGestion.HasValue || DateEmbargoMin.HasValue || DateEmbargoMax.HasValue || HasValueInternal; }
            }

            /// <summary>
            /// Read by the outer HasValueInternal; covers only LivreEnMain and the completeness
            /// level.
            /// </summary>
            public bool HasValueInternal
            {
                get { return LivreEnMain.HasValue || IdNiveauDeCompletude.HasValue; }
            }

            /// <summary>
            /// The lot category and Accessibilite are not part of this summary.
            /// </summary>
            public override void GetSearchExpressionText(StringBuilder sb)
            {
                if (LivreEnMain.HasValue)
                {
                    sb.AddValue(LivreEnMain.Value ? "Livre en main" : "Pas de livre en main");
                }
                sb.AddNameDateRangeIf("Date embargo diffusion", DateEmbargoMin, DateEmbargoMax);
                sb.AddNameQuotedValueIf<byte>("Niveau de complétude", IdNiveauDeCompletude);
            }
        }

        /// <summary>
        /// Product number criterion; it never forces expansion, so it opens only once a number is
        /// entered.
        /// </summary>
        public class ProduitSection : QuerySectionViewModel
        {
            public ProduitSection(EnregistrementQuery.QueryParameters query) : base(query)
            {
            }

            public string NoProduit { get { return m_Query.NoProduit; } set { if (value != m_Query.NoProduit) { m_Query.NoProduit = value; OnPropertyChanged("NoProduit"); } } }

            public override void ReinitInternal()
            {
                // Reset uses an empty string rather than null; HasValue treats both as no value.
                NoProduit = string.Empty;
            }

            public override void ReinitInternal(EnregistrementQuery.QueryParameters model)
            {
                NoProduit = model.NoProduit;
            }

            public override bool HasValue
            {
                get { return !NoProduit.IsNullOrWhiteSpace(); }
            }

            public override void GetSearchExpressionText(StringBuilder sb)
            {
                sb.AddNameQuotedValueIf("N° de produit", NoProduit);
            }
        }

        /// <summary>
        /// Cover criteria: whether a visual exists, the production date range, and a supplier/slot
        /// tree selection.
        /// </summary>
        public class CouvertureSection : QuerySectionViewModel
        {
            public CouvertureSection(EnregistrementQuery.QueryParameters query)
                : base(query)
            {
                // The tree combo box is built on query.FournisseurIdCréneauList.
                FournisseurIdCréneau = new FournisseurIdCréneauTreeComboBoxViewModel(query.FournisseurIdCréneauList);
            }

            public bool? HasCouverture { get { return m_Query.HasCouverture; } set { if (value != m_Query.HasCouverture) { m_Query.HasCouverture = value; OnPropertyChanged("HasCouverture"); } } }

            public FournisseurIdCréneauTreeComboBoxViewModel FournisseurIdCréneau { get; private set; }

            public DateTime? MinDateProduction
            {
                get { return m_Query.DateRangeProductionValise.Min; }
                set
                {
                    if (value != m_Query.DateRangeProductionValise.Min)
                    {
                        m_Query.DateRangeProductionValise.Min = value;
                        OnPropertyChanged("MinDateProduction");
                    }
                }
            }

            public DateTime? MaxDateProduction
            {
                get { return m_Query.DateRangeProductionValise.Max; }
                set
                {
                    if (value != m_Query.DateRangeProductionValise.Max)
                    {
                        m_Query.DateRangeProductionValise.Max = value;
                        OnPropertyChanged("MaxDateProduction");
                    }
                }
            }

            /// <summary>
            /// Clears the dates, the visual flag and the tree; there is no forced expansion to
            /// restore.
            /// </summary>
            public override void ReinitInternal()
            {
                MinDateProduction = null;
                MaxDateProduction = null;
                HasCouverture = null;
                FournisseurIdCréneau.Clear();
            }

            public override void ReinitInternal(EnregistrementQuery.QueryParameters model)
            {
                MinDateProduction = model.DateRangeProductionValise.Min;
                MaxDateProduction = model.DateRangeProductionValise.Max;
                HasCouverture = model.HasCouverture;
                // Tree checks come from model's FournisseurIdCréneauList.
                FournisseurIdCréneau.SetCheckedIds(model.FournisseurIdCréneauList);
            }

            /// <summary>
            /// The supplier/slot tree is not consulted, so a tree selection alone gives false and
            /// leaves the section collapsed even though it is part of the summary.
            /// </summary>
            public override bool HasValue
            {
                get { return MinDateProduction.HasValue || MaxDateProduction.HasValue || HasCouverture.HasValue; }
            }

            public override void GetSearchExpressionText(StringBuilder sb)
            {
                if (HasCouverture.HasValue)
                {
                    sb.AddValue(HasCouverture.Value ? "Visuel" : "Pas de visuel");
                }
                sb.AddNameDateRangeIf("Date production de la valise", MinDateProduction, MaxDateProduction);
                // The tree content is added only when at least one node under the root is checked.
                if (FournisseurIdCréneau.Root.AreAnyChecked)
                {
                    sb.AddNameQuotedValue("Fournisseur/Créneau", FournisseurIdCréneau.Content);
                }
            }
        }
    }
}

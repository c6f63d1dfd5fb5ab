using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.UserInterface.Auteur;
using SynoVex.Welnolia.Refonte.UserInterface.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Welnolia.Refonte.ViewModels.Blob;
using SynoVex.Welnolia.Refonte.ViewModels.ControleAction;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.FluxAuto;
using SynoVex.Welnolia.Refonte.ViewModels.ObvoLio;
using SynoVex.Welnolia.Refonte.ViewModels.ImportONIX;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Welnolia.Refonte.ViewModels.Lot;
using SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo;
using SynoVex.Welnolia.Refonte.ViewModels.Marque;
using SynoVex.Welnolia.Refonte.ViewModels.Matiere;
using SynoVex.Welnolia.Refonte.ViewModels.Oeuvre;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.ViewModels.Serie;
using SynoVex.Welnolia.Refonte.ViewModels.SuiviProduction;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;
using SynoVex.Welnolia.Refonte.ViewModels.TableClose;
using SynoVex.Welnolia.Refonte.ViewModels.Ws;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.ViewModels.Velralor;
using SynoVex.Welnolia.Refonte.ViewModels.Contact;
using SynoVex.Welnolia.Refonte.ViewModels.Produit;
using WelnoliaUtility;



namespace SynoVex.Welnolia.Refonte.UserInterface {
	public class DesktopViewModel : ClosableViewModel {
		private const int MaxRecentFiches = 10;
		private const int StopAfterTotalSize = 1048576;
		private ICommand m_LogoutCommand;
		private ICommand m_CreateAccessPanelCommand;
		private ICommand m_RecreateFicheCommand;
		private ICommand m_CreateEntityFicheCommand;
		private ICommand m_LoadQueryCommand;
		private readonly ObservableCollection<ClosableViewModel> m_AccessPanels;
		private int m_SelectedAccessPanelIndex;
		private bool m_BackgroundInitComplete;
		private BackgroundWorker m_BackgroundInitializer;
		private readonly ObservableCollection<ModuleMenuCategory> m_ModuleMenuCategories =
				new ObservableCollection<ModuleMenuCategory>();
		private readonly ObservableCollection<RecentFiche> m_RecentFiches;
		private readonly DateTime m_StartTime = DateTime.Now;
		private readonly Thread m_ReportUsageThread;
		private readonly EventWaitHandle m_ReportUsageIntervalHandle = new AutoResetEvent(false);
		private readonly Thread m_ConnectionStateTestThread;
		private readonly EventWaitHandle m_ConnectionStateTestHandle = new AutoResetEvent(false);
		private string m_ConnectionStateColor;
		private List<double> m_CallTestTimes = new List<double>();
		private static Func<int, ViewModelBase> m_CreateEnregistrementEditViewModelFunc = CreateEnregistrementEditViewModel;

		/// <summary>
		/// Détails de l'utilisateur connecté
		/// </summary>
		public UtilisateurInfo UtilisateurInfo {
			get;
			private set;
		}

		/// <summary>
		/// Indique si l'utilisateur a les droits d'accès opérations
		/// </summary>
		public bool HasAccesSysteme {
			get;
			private set;
		}

		/// <summary>
		/// Delegate for BeforeClose event
		/// </summary>
		public delegate void BeforeCloseDelegate();

		/// <summary>
		/// Event that occurs before the main window closes
		/// </summary>
		public event BeforeCloseDelegate BeforeClose = delegate() {};

		/// <summary>
		/// Reports to the service that the tool was used
		/// </summary>
		private void ReportUsage() {
			// Any failure, including an unreachable service, is swallowed so usage reporting never
			// disturbs the user.
			try {
				var usage = new Usage() {
											StartTime = m_StartTime,
											WorkingSet = Environment.WorkingSet,
											TotalMemory = GC.GetTotalMemory(true)
										};
				using (var utilisateurService = ServiceFactory.CreateService<IUtilisateurService>()) {
					utilisateurService.Proxy.ReportUsage(usage);
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Worker thread that reports the usage to the service
		/// </summary>
		private void ReportUsageThread() {
			do {
				ReportUsage();
			} while (!m_ReportUsageIntervalHandle.WaitOne(TimeSpan.FromMinutes(15)));

			// Last report
			ReportUsage();
		}


		/// <summary>
		/// Fonction réalisant le test de connexion au serveur.
		/// </summary>
		private void ConnectionStateTest() {
			// -1 stays in the history when the call fails, so a failed test is stored as a
			// negative time.
			var callTestTime = -1.0;
			try {
				var stopwatch = new Stopwatch();
				stopwatch.Start();
				using(var systemeService = ServiceFactory.CreateService<IDiagnosticsService>()) {
					systemeService.Proxy.CallTest();
				}
				stopwatch.Stop();
				callTestTime = stopwatch.Elapsed.TotalMilliseconds;
				// This runs on the test thread, so PropertyChanged is raised off the UI thread.
				ConnectionStateColor = "Green";
			}
			catch {
				// Failed connection test
				ConnectionStateColor = "Red";
			}

			// The list is shared with the connection state dialog, so changes happen under this
			// lock. It keeps the last 300 results: the 301st add drops the oldest entry, leaving
			// 300.
			lock (m_CallTestTimes) {
				// On commence par ajouter à la fin
				m_CallTestTimes.Add(callTestTime);

				if (m_CallTestTimes.Count > 300) {
					// Si on atteint 300 tests on enlève un test en remontant 
					m_CallTestTimes.RemoveAt(0);
				}
			}
		}

		/// <summary>
		/// Thread réalisant le test de connexion au serveur.
		/// </summary>
		private void ConnectionStateTestThread() {
			do {
				ConnectionStateTest();
			} while (!m_ConnectionStateTestHandle.WaitOne(TimeSpan.FromSeconds(2)));
		}

		/// <summary>
		/// Couleur de l'indicateur de la connexion
		/// </summary>
		/// <remarks>
		/// Nous utilisons du texte, car il se prête moins
		/// aux interprétations comme glaçon.
		/// </remarks>
		public string ConnectionStateColor {
			get {
				return m_ConnectionStateColor;
			}
			set {
				if (value != m_ConnectionStateColor) {
					m_ConnectionStateColor = value;
					OnPropertyChanged("ConnectionStateColor");
				}
			}
		}

		/// <summary>
		/// Save a Rect in the settings file
		/// </summary>
		/// <param name="windowsBoundsKey">Key used as identifier for the window bounds</param>
		/// <param name="restoreBounds">The rectangle to save</param>
		/// <remarks>
		/// Static so it can be called without the instance (to simplify TDD of UIVisualizerService)
		/// </remarks>
		private static void SaveWindowBounds(string windowsBoundsKey, Rect restoreBounds) {
			// An empty Rect means there are no bounds to keep, so nothing is sent.
			if (restoreBounds.IsEmpty) {
				return;
			}
			var xml = new XElement("RestoreBounds",
				new XAttribute("X", restoreBounds.X),
				new XAttribute("Y", restoreBounds.Y),
				new XAttribute("Width", restoreBounds.Width),
				new XAttribute("Height", restoreBounds.Height));
			try {
				using (var systemeService = ServiceFactory.CreateService<ISystemeService>()) {
					systemeService.Proxy.SaveUserSetting(windowsBoundsKey, new XmlData(xml));
				}
			}
			catch {
				// Ignore (can throw NotFoundException - and it should be that way - must not fail because of this)
			}
		}

		/// <summary>
		/// Loads the Rect from the settings file
		/// </summary>
		/// <param name="windowsBoundsKey">Key used as identifier for the window bounds</param>
		/// <returns>The Rect read from the settings file - empty Rect if can't be read/not present</returns>
		/// <remarks>
		/// Static so it can be called without the instance (to simplify TDD of UIVisualizerService)
		/// </remarks>
		private static Rect LoadWindowBounds(string windowsBoundsKey) {
			try {
				XmlData resultData;
				using (var systemeService = ServiceFactory.CreateService<ISystemeService>()) {
					resultData = systemeService.Proxy.LoadUserSetting(windowsBoundsKey);
				}
				if (resultData == null) {
					return Rect.Empty;
				}
				var resultXml = resultData.Xml;
				// Anything other than a RestoreBounds element counts as absent. A missing
				// attribute makes the double cast throw, which the catch turns into Rect.Empty.
				if (resultXml == null || resultXml.Name != "RestoreBounds") {
					return Rect.Empty;
				}
				return new Rect() {
									X = (double)resultXml.Attribute("X"),
									Y = (double)resultXml.Attribute("Y"),
									Width = (double)resultXml.Attribute("Width"),
									Height = (double)resultXml.Attribute("Height")
								};
			}
			catch {
				// Ignore (also NotFoundException - must not fail because restore data can't be read)
				return Rect.Empty;
			}
		}

		public DesktopViewModel() {
			// These hooks are static methods, so the visualizer service can save and load window
			// bounds without holding this instance.
			WPFUIVisualizerService.Default.SaveWindowBounds = SaveWindowBounds;
			WPFUIVisualizerService.Default.LoadWindowBounds = LoadWindowBounds;
			// Must run before any view reads the Calipse.* font resources, so it comes first.
			ChangeFontSize(DefaultFontSize); // Initialise resources (flow document scaling and well as font size)
			ChangeFontSizeCommand = new DelegateCommand<string>(ChangeFontSize, CanChangeFontSize);
			InitialiseStatusBar();
			ElementContenuListViewModel.EditIsuContenu = EnregistrementEditDialogViewModel.EditIsuContenu;

			m_RecentFiches = new ObservableCollection<RecentFiche>();
			m_AccessPanels = new ObservableCollection<ClosableViewModel>();

			// This is a background thread, so it never keeps the process alive if OnClose does not
			// finish joining it.
			m_ReportUsageThread = new Thread(ReportUsageThread) { IsBackground = true };
			m_ReportUsageThread.Start();

			using (var service = ServiceFactory.CreateService<IUtilisateurService>())
				UtilisateurInfo = service.Proxy.GetCurrentUserInfo(false);
			// Only users with AccesSysteme get the connection test thread. For others
			// m_ConnectionStateTestThread stays null, which OnClose checks.
			HasAccesSysteme = CustomPrincipal.ClientIsInRole("AccesSysteme");

			if (HasAccesSysteme) {
				m_ConnectionStateTestThread = new Thread(ConnectionStateTestThread) { IsBackground = true };
				m_ConnectionStateTestThread.Start();
			}

			// One variable is reused for every category. Each block either assigns a new instance
			// or, for the production and import groups, fills one and adds it only if it is not
			// empty.
			ModuleMenuCategory category;

			if (CustomPrincipal.ClientIsInRole("Auteur")) {
				category = new ModuleMenuCategory() { Category = "Référentiel Auteur" };
				category.ModuleMenu.Add(new CreateAuteurModule(this) {Label = "Création", TabPanelType = typeof(AuteurViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Rapide", AutomationId = "ModulesMenu.AuteurRapide", TabPanelType = typeof(ViewModels.Auteur.RapideAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Personne", TabPanelType = typeof(PersonnePhysiqueAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Collectivité", TabPanelType = typeof(CollectiviteAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Congrès", TabPanelType = typeof(CongresAccessViewModel) });
				m_ModuleMenuCategories.Add(category);
			}

			if (CustomPrincipal.ClientIsInRole("Serie")) {
				category = new ModuleMenuCategory() { Category = "Référentiel Série" };
				category.ModuleMenu.Add(new CreateSerieModule(this) {Label = "Création", TabPanelType = typeof(SerieEditViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Rapide", TabPanelType = typeof(SerieAccesViewModel) });
				m_ModuleMenuCategories.Add(category);
			}

			if (CustomPrincipal.ClientIsInRole("Oeuvre")) {
				category = new ModuleMenuCategory() { Category = "Référentiel Œuvre" };
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Rapide", TabPanelType = typeof(OeuvreAccesViewModel) });
				if (CustomPrincipal.ClientIsInRole("Oeuvre.SuppressionObsolete")) {
					category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Œuvres obsolètes", TabPanelType = typeof(OeuvreObsoleteAccessViewModel) });
				}
				m_ModuleMenuCategories.Add(category);
			}

			if (CustomPrincipal.ClientIsInRole("Matiere")) {
				category = new ModuleMenuCategory() { Category = "Référentiel Matière" };
				category.ModuleMenu.Add(new CreateMatiereModule(this) {Label = "Création", TabPanelType = typeof(MatiereEditViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Rapide", TabPanelType = typeof(MatiereAccesViewModel) });
				m_ModuleMenuCategories.Add(category);
			}

			if (CustomPrincipal.ClientIsInRole("Societe")) {
				category = new ModuleMenuCategory() { Category = "Référentiel Société" };
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Rapide", TabPanelType = typeof(ViewModels.Societe.RapideAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Acteur juridique", TabPanelType = typeof(ActeurJuridiqueAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Marque", TabPanelType = typeof(MarqueAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Accès Contact", TabPanelType = typeof(ContactAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Création acteur juridique", TabPanelType = typeof(ActeurJuridiqueEditViewModel) });
				m_ModuleMenuCategories.Add(category);
			}

			if (CustomPrincipal.ClientIsInRole("Velralor")) {
				category = new ModuleMenuCategory() { Category = "VELRALOR" };
				category.ModuleMenu.Add(new ModuleMenu(this) {Label = "Création", TabPanelType = typeof(VelralorCreationViewModel) });
				m_ModuleMenuCategories.Add(category);
			}

			if (CustomPrincipal.ClientIsInRole("Enregistrement")) {
				category = new ModuleMenuCategory() { Category = "Enregistrements" };
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Recherche multicritère", AutomationId = "ModulesMenu.Enregistrements.Multicritere", TabPanelType = typeof(RechercheMulticritereAccesViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Recherche par fichier", TabPanelType = typeof(SearchByFileUploadAccessViewModel) });
				if (CustomPrincipal.ClientIsInRole("Enregistrement.RechercheDouchage")) {
					category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Recherche par douchage", TabPanelType = typeof(RechercheDouchageAccesViewModel) });
				}
				m_ModuleMenuCategories.Add(category);
			}

			// This category is built unconditionally but added only if at least one role gave it
			// an entry.
			category = new ModuleMenuCategory() { Category = "Gestion de production" };

			// Pour le Groupe Lot
			if (CustomPrincipal.ClientIsInRole("Lot")) {
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Gestion des lots", TabPanelType = typeof(LotAccesViewModel) });
			}
			if (CustomPrincipal.ClientIsInRole("Panier")) {
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Gestion des paniers", TabPanelType = typeof(PanierAccesViewModel) });
			}
			if (CustomPrincipal.ClientIsInRole("Panier.Creation")) {
				category.ModuleMenu.Add(new CreateOuverturePanierModule(this) { Label = "Panier en cours", TabPanelType = typeof(PanierEditViewModel) });
			}
			if (CustomPrincipal.ClientIsInRole("Portefeuille")) {
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Portefeuille", TabPanelType = typeof(PortefeuilleViewModel), UniqueKey = typeof(PortefeuilleViewModel) });
			}
			if (CustomPrincipal.ClientIsInRole("SuiviProduction")) { // Suivi de production
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Suivi de production", TabPanelType = typeof(SuiviProductionAccessViewModel), UniqueKey = typeof(SuiviProductionAccessViewModel) });
			}
			if (category.ModuleMenu.Count > 0) {
				m_ModuleMenuCategories.Add(category);
			}

			#region OBVOLIO
			if (CustomPrincipal.ClientIsInRole("Scan.Ecriture")) {
				category = new ModuleMenuCategory() { Category = "ObvoLio" };
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Rapport Import ObvoLio", TabPanelType = typeof(ViewModels.ObvoLio.ImportAccesViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Mouvement en attente", TabPanelType = typeof(ViewModels.ObvoLio.MouvementAccesViewModel) });
				m_ModuleMenuCategories.Add(category);
			}
			#endregion

			#region IMPORT

			category = new ModuleMenuCategory() { Category = "Import" };
			if (CustomPrincipal.ClientIsInRole("ImportONIX")) {
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Rapport Import ONIX", TabPanelType = typeof(ViewModels.ImportONIX.ImportAccesViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Liste à traiter", TabPanelType = typeof(RejetAccesViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Mouvement en attente", TabPanelType = typeof(ViewModels.ImportONIX.MouvementAccesViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Suppression", TabPanelType = typeof(SuppressionAccesViewModel) });
			}

			if (category.ModuleMenu.Count > 0) {
				m_ModuleMenuCategories.Add(category);
			}
			#endregion

			#region Blobs
			if (CustomPrincipal.ClientIsInRole("ElementsDeCouverture")) {
				category = new ModuleMenuCategory() { Category = "Eléments de couverture" };
				category.ModuleMenu.Add(new ModuleMenu(this) {
					Label = "Recherche",
					TabPanelType = typeof(BlobAccessViewModel),
					UniqueKey = typeof(BlobAccessViewModel)
				});
				m_ModuleMenuCategories.Add(category);
			}
			#endregion

			#region ISU
			if (CustomPrincipal.ClientIsInAnyRole("List.Isu.All", "List.Isu.Pole", "List.Isu.Redacteur")) {
				category = new ModuleMenuCategory() { Category = "Interface rédacteur" };
				// CreateTab looks up a constructor by the exact runtime type of this parameter, so
				// the tab type must declare a constructor taking Tuple<Func<int, ViewModelBase>,
				// bool>.
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Liste à traiter", TabPanelType = typeof(IsuAccesViewModel), ConstructorParameter = Tuple.Create(m_CreateEnregistrementEditViewModelFunc, false) });
				m_ModuleMenuCategories.Add(category);
			}
			#endregion

			if (CustomPrincipal.ClientIsInRole("CampagnesLH")) {
				category = new ModuleMenuCategory() { Category = "Livres Hebdo" };
				category.ModuleMenu.Add(new ModuleMenu(this) {
					Label = "Planning AP",
					TabPanelType = typeof(PlanningAPViewModel),
					UniqueKey = typeof (PlanningAPViewModel)
				});
				category.ModuleMenu.Add(new ModuleMenu(this) {
					Label = "Planning LDS",
					TabPanelType = typeof(PlanningLDSViewModel),
					UniqueKey = typeof (PlanningLDSViewModel)
				});
				category.ModuleMenu.Add(new ModuleMenu(this) {
					Label = "Planning LDM",
					TabPanelType = typeof(PlanningLDMViewModel),
					UniqueKey = typeof (PlanningLDMViewModel)
				});
				category.ModuleMenu.Add(new ModuleMenu(this) { 
					Label = "Dossiers LH",
					TabPanelType = typeof(DossiersLHViewModel),
					UniqueKey = typeof (DossiersLHViewModel)
				});
				m_ModuleMenuCategories.Add(category);
			}

			if (CustomPrincipal.ClientIsInRole("CA.Gestion")) {
				category = new ModuleMenuCategory() { Category = "Contrôles/Actions" };
				// A boxed true makes CreateTab look for a constructor taking a single bool.
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Liste C/A", TabPanelType = typeof(ControleActionAccessViewModel), ConstructorParameter = true, UniqueKey = typeof(ControleActionAccessViewModel) });
				m_ModuleMenuCategories.Add(category);
			}
			if (CustomPrincipal.ClientIsInRole("Habilitation.Ecriture")) {
				category = new ModuleMenuCategory() { Category = "Système" };

				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Utilisateurs", TabPanelType = typeof(UtilisateurAccesViewModel), UniqueKey = typeof(UtilisateurAccesViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Habilitations C/A", TabPanelType = typeof(CATypeAccessViewModel), UniqueKey = typeof(CATypeAccessViewModel) });

				m_ModuleMenuCategories.Add(category);
			}

			#region WebService
			if (CustomPrincipal.ClientIsInRole("WS.Lecture")) {
				category = new ModuleMenuCategory() { Category = "WebService" };
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Demande", TabPanelType = typeof(WsRequestAccesViewModel), UniqueKey = typeof(WsRequestAccesViewModel) });
				m_ModuleMenuCategories.Add(category);
			}
			#endregion

			#region FluxAuto
			if (CustomPrincipal.ClientIsInRole("FluxAuto.Gestion")) {
				category = new ModuleMenuCategory() { Category = "FluxAuto" };
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "GestionFournisseurs", TabPanelType = typeof(GestionFournisseurAccessViewModel), UniqueKey = typeof(GestionFournisseurAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "GestionMarques", TabPanelType = typeof(GestionMarqueAccessViewModel), UniqueKey = typeof(GestionMarqueAccessViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Flux Auto Rapport", TabPanelType = typeof(FluxAutoAccesViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Flux Auto Papier Rapport", TabPanelType = typeof(FluxAutoPapierAccesViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Flux Auto Soc. Rapport", TabPanelType = typeof(FluxAutoSocieteAccesViewModel) });
				m_ModuleMenuCategories.Add(category);
			}
			#endregion

			#region TableClose
			// The same two-role test is repeated at the add below. Entries are only added to this
			// instance when one of these roles holds.
			if (CustomPrincipal.ClientIsInRole("TablesCloses.Ecriture") || CustomPrincipal.ClientIsInRole("DictionnaireOrthographique")) {
				category = new ModuleMenuCategory() { Category = "Tables closes" };
			}

			if (CustomPrincipal.ClientIsInRole("TablesCloses.Ecriture")) {
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Thèmes -> Dewey", TabPanelType = typeof(ThemeLiaisonDeweyViewModel), UniqueKey = typeof(ThemeLiaisonDeweyViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Thèmes -> Genre", TabPanelType = typeof(ThemeLiaisonGenreViewModel), UniqueKey = typeof(ThemeLiaisonGenreViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Thèmes -> Public", TabPanelType = typeof(ThemeLiaisonPublicViewModel), UniqueKey = typeof(ThemeLiaisonPublicViewModel) });
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Genres -> Public", TabPanelType = typeof(GenreLiaisonPublicViewModel), UniqueKey = typeof(GenreLiaisonPublicViewModel) });
			}
			if (CustomPrincipal.ClientIsInRole("DictionnaireOrthographique")) {
				category.ModuleMenu.Add(new ModuleMenu(this) { Label = "Dictionnaire", TabPanelType = typeof(DictionaryViewModel), UniqueKey = typeof(DictionaryViewModel) });
			}
			if (CustomPrincipal.ClientIsInRole("TablesCloses.Ecriture") || CustomPrincipal.ClientIsInRole("DictionnaireOrthographique")) {
				m_ModuleMenuCategories.Add(category);
			}
			#endregion



			// Routed commands let any view open fiches or panels without holding a reference to
			// this view model.
			CommandBindings.Add(new CommandBinding(GlobalCommands.CreateEntityFicheCommand, CreateEntiteFiche));
			CommandBindings.Add(new CommandBinding(GlobalCommands.CreateAccessPanelCommand, CreateAccessPanel));
			CommandBindings.Add(new CommandBinding(GlobalCommands.CreateAccessPanelIfCommand, CreateAccessPanelIf));

			CommandBindings.Add(new CommandBinding(
				NavigationCommands.GoToPage,
				NavigateSynthese,
				CanNavigateSynthese));
		}

		private static EnregistrementEditViewModel CreateEnregistrementEditViewModel(int idIsu) {
			return new EnregistrementEditViewModel(EntiteReference.NewForEnregistrement(idIsu), false);
		}

		private void LoadListDataCompleted(object sender, RunWorkerCompletedEventArgs e) {
			if (e.Error != null) {
				UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, e.Error.Message, "Erreur d'initialisation");
			}
			else {
				// Only an uncancelled, error-free run counts as complete. After an error the flag
				// stays false, so the next Activate starts the load again.
				m_BackgroundInitComplete = !e.Cancelled;
			}

			// Clearing the worker makes IsBackgroundInitializing false, and Activate may then
			// start a new one.
			m_BackgroundInitializer = null;
			OnPropertyChanged("IsBackgroundInitializing");
		}

		private void LoadListData(object sender, DoWorkEventArgs e) {
			// Only touching the singleton matters here. That forces its data to load on the worker
			// thread instead of the UI thread.
			var reference = ClientLayer.InstanceData.Instance; // Ensures instance data is loaded
		}

		/// <summary>
		/// Lifetime handling
		/// </summary>
		public override void Activate() {
			base.Activate();
			// Before starting a first time, do some background loading of data that will be used eventually
			if (!m_BackgroundInitComplete && m_BackgroundInitializer == null) {
				m_BackgroundInitializer = new BackgroundWorker();
				OnPropertyChanged("IsBackgroundInitializing");
				m_BackgroundInitializer.DoWork += LoadListData;
				m_BackgroundInitializer.RunWorkerCompleted += LoadListDataCompleted;
				m_BackgroundInitializer.RunWorkerAsync();
			}

			// HACK: In case the blob loaders were stopped by Close, restart them
			// that allows the DesktopView's DataContext (a DesktopViewModel object) to be reinitialized
			if (ImageBlobLoader.DefaultImageBlobLoader == null) {
				ImageBlobLoader.DefaultImageBlobLoader = new ImageBlobLoader(false, StopAfterTotalSize);
				ImageBlobLoader.DefaultImageBlobLoader.Start();
				ImageBlobLoader.DefaultImagetteBlobLoader = new ImageBlobLoader(true, StopAfterTotalSize);
				ImageBlobLoader.DefaultImagetteBlobLoader.Start();
			}
		}

		/// <summary>
		/// Lifetime handling
		/// </summary>
		public override void Deactivate() {
			// Only the reference is dropped. A worker already running still completes and calls
			// LoadListDataCompleted.
			if (!m_BackgroundInitComplete && m_BackgroundInitializer != null) {
				m_BackgroundInitializer = null;
				OnPropertyChanged("IsBackgroundInitializing");
			}
			base.Deactivate();
		}

		/// <summary>
		/// Can close correctly
		/// </summary>
		/// <param name="askConfirm">Should the user be asked confirmation when unsaved data exists?</param>
		/// <returns>True if the model can close correctly</returns>
		public override bool CanClose(bool askConfirm) {
			// Every panel must agree. One refusal blocks the close.
			return m_AccessPanels.All(accessPanel => accessPanel.CanClose(askConfirm));
		}

		/// <summary>
		/// Close correctly
		/// </summary>
		/// <returns>True if can close</returns>
		/// <remarks>It is assumed in this application that a CanClose() was (asynchronously) asked before
		/// and the user let us know what we should do</remarks>
		protected override bool OnClose() {
			// Panels are removed one at a time from the front. If one refuses, the panels already
			// removed stay removed and this returns false before any shutdown step.
			while (m_AccessPanels.Count > 0) {
				if (!m_AccessPanels[0].CanClose(true)) {
					return false;
				}
				m_AccessPanels.RemoveAt(0);
			}
			BeforeClose();

			// The thumbnail loader is stopped together with the full-image loader because Activate
			// always creates both.
			if (ImageBlobLoader.DefaultImageBlobLoader != null) {
				ImageBlobLoader.DefaultImageBlobLoader.Stop(true);
				ImageBlobLoader.DefaultImageBlobLoader = null;
				ImageBlobLoader.DefaultImagetteBlobLoader.Stop(true);
				ImageBlobLoader.DefaultImagetteBlobLoader = null;
			}

			// Setting each handle ends its loop. The joins are bounded, 5 s and 2 s, so a hung
			// service call cannot block shutdown. The threads are background threads in any case.
			m_ReportUsageIntervalHandle.Set();
			m_ReportUsageThread.Join(TimeSpan.FromSeconds(5));
			m_ConnectionStateTestHandle.Set();
			if (m_ConnectionStateTestThread != null) {
				m_ConnectionStateTestThread.Join(TimeSpan.FromSeconds(2));
			}
			// These static services are torn down last, after the worker threads that use
			// ServiceFactory have been asked to stop.
			SavedQueriesViewModel.Terminate();
			ClientLayer.InstanceData.Terminate();
			ServiceFactory.Terminate();
			return true;
		}

		private void Logout() {
			// Close the current session (callable even if the user was being asked to save
			// some modified data)
			Close(true);
		}

		/// <summary>
		/// Throws if the item is not in AccessPanels, so add the panel before selecting it.
		/// </summary>
		private void SetSelectedAccessPanel(ClosableViewModel item) {
			for (var i = 0; i < m_AccessPanels.Count; i++) {
				if (ReferenceEquals(item, m_AccessPanels[i])) {
					SelectedAccessPanelIndex = i;
					return;
				}
			}
			throw new ArgumentException("The item is not a member of the current AccessPanels collection");
		}

		// Allows the creation of access panels independently from the desktop view model
		private void CreateAccessPanel(ClosableViewModel item) {
			// The handler is detached again in AccessPanel_Closed, so the closed panel is not kept
			// alive by this view model.
			item.Closed += AccessPanel_Closed;
			m_AccessPanels.Add(item);
			SetSelectedAccessPanel(item);
		}

		private void CreateMigratedAccessPanel(object tab) {
			ClosableViewModel view;
			if (tab is ClosableViewModel) {
				view = (ClosableViewModel)tab;
			}
			else {
				// A tab that is not a ClosableViewModel is wrapped so it can live in AccessPanels.
				view = new DummyAccessPanelViewModel() { Content = tab };
			}
			CreateAccessPanel(view);
		}

		private void CreateAccessPanel(ModuleMenu moduleMenu) {
			// With a UniqueKey, an already open matching panel is selected instead of opening a
			// second one.
			if (moduleMenu.UniqueKey != null && MatchesExisting(moduleMenu.UniqueKey)) {
				return;
			}
			var tab = moduleMenu.CreateTab();
			// A null tab means nothing should open. The creation modules open a fiche themselves
			// and return null, and a failed constructor also gives null.
			if (tab == null) {
				return;
			}
			CreateMigratedAccessPanel(tab);
		}

		/// <summary>
		/// Shifts entries down by one and puts entry i first, without changing the count. Example:
		/// with [A,B,C,D] and i=2 the result is [C,A,B,D].
		/// </summary>
		private int MoveRecentFicheToFront(int i) {
			// Sauvegarde la fiche actuelle
			var selectedRecentFiche = m_RecentFiches[i];

			// Remonte toutes les entrées qui sont au-dessus de l'élément actuel d'une position
			for (; i > 0; i--) {
				m_RecentFiches[i] = m_RecentFiches[i - 1];
			}

			// Met la fiche actuelle en tête de liste
			m_RecentFiches[0] = selectedRecentFiche;
			return 0;
		}

		/// <summary>
		/// Returns -1 when the reference is not in the list. Comparison uses EntiteReference's ==
		/// operator.
		/// </summary>
		private int FindRecentFicheEntite(EntiteReference entiteReference) {
			for (var i = 0; i < m_RecentFiches.Count; i++) {
				if (m_RecentFiches[i].EntiteReference == entiteReference) {
					return i;
				}
			}
			return -1;
		}

		private FicheEntiteViewModel RecreateFiche(RecentFiche recentFiche) {
			// The entry is removed before the fiche reopens. It comes back to the front of the
			// list when that fiche closes again.
			m_RecentFiches.Remove(recentFiche);
			return CreateEntiteFiche(recentFiche.EntiteReference);
		}

		private void CreateEntiteFiche(object parameter) {
			var reference = parameter as EntiteReference;
			if (reference != null) {
				var traceLabel = "?/Modification d'une fiche";
				// The entity type name is only used in the trace label. An unknown type keeps the
				// "?" prefix and is not treated as an error.
				try {
					traceLabel = TypeEntite.GetKnownIdCodePairs()[reference.IdTypeEntite] + "/Modification d'une fiche";
				} catch { }
				var tr = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", traceLabel);
				tr.BeginTrace();
				CreateEntiteFiche(reference);
				tr.EndTrace();
			}
			else {
				var parameterized = parameter as ParameterizedEntiteReference;
				if (parameterized != null) {
					// This can be null when the entity is deleted, hence the check below.
					var ficheEntite = (FicheViewModel)CreateEntiteFiche(parameterized.EntiteReference);
					// Execute the (optional) action
					if (ficheEntite != null) {
						ficheEntite.SetParameter(parameterized.Parameter);
					}
				}
				else {
					// Any other parameter type, including null, is rejected.
					throw new ArgumentException(string.Format("CreateEntiteFiche commands accepts a EntiteReference or ParameterizedEntiteReference. Current parameter type is {0}", parameter == null ? "(null)" : parameter.GetType().ToString()));
				}
			}
		}

		// Package the public interface of CreateEntiteFiche with the right signature to be executed via the command binding
		private void CreateEntiteFiche(object sender, ExecutedRoutedEventArgs e) {
			CreateEntiteFiche(e.Parameter);
		}

		// Package the public interface of CreateAccessPanel with the right signature to be executed via the command binding
		private void CreateAccessPanel(object sender, ExecutedRoutedEventArgs e) {
			// The parameter must be an AccessPanelViewModel, or the cast throws.
			CreateAccessPanel((AccessPanelViewModel)e.Parameter);
		}

		private void CreateAccessPanelIf(object sender, ExecutedRoutedEventArgs e) {
			var accessPanelCreation = (GlobalCommands.AccessPanelCreation)e.Parameter;
			// MatchesExisting selects the matching panel, so nothing more is needed when it is
			// found.
			if (!MatchesExisting(accessPanelCreation.Key)) {
				CreateAccessPanel(accessPanelCreation.Create());
			}
		}

		// Allows the navigation to SyntheseView from any view
		private static void CanNavigateSynthese(object sender, CanExecuteRoutedEventArgs e) {
			// The command is enabled only when an entity reference can be drawn from the
			// parameter.
			e.CanExecute = e.Parameter.GetEntiteReferenceFromParameter() != null;
		}

		// Allows the navigation to SyntheseView from any view
		private static void NavigateSynthese(object sender, ExecutedRoutedEventArgs e) {
			var entiteReference = e.Parameter.GetEntiteReferenceFromParameter();
			if (entiteReference == null) {
				// No entity parameter - no synthesis
				return;
			}
			try {
				var target = entiteReference.GetHeaderedSynthese();
				Resolve<IUIVisualizerService>().Navigate(e.OriginalSource, "Frame", target);
			}
			catch (Exception ex) {
				ExceptionDialogViewModel.ShowDialog(ex);
			}
		}

		// Allows the creation of entity fiches independently from the desktop view model
		private FicheEntiteViewModel CreateEntiteFiche(EntiteReference entiteReference) {
			int i;

			// First, lookup if there isn't an already open panel
			for (i = 0; i < m_AccessPanels.Count; i++) {
				var ficheEntiteViewModel = m_AccessPanels[i] as FicheEntiteViewModel;
				if (ficheEntiteViewModel != null && ficheEntiteViewModel.EntiteReference == entiteReference) {
					SelectedAccessPanelIndex = i;
					return ficheEntiteViewModel;
				}
			}
			i = FindRecentFicheEntite(entiteReference);
			// A recently closed fiche is reopened through RecreateFiche, which also takes it out
			// of the recent list.
			if (i >= 0) {
				// Found - Upwards and Recreate
				return RecreateFiche(m_RecentFiches[i]);
			}
			// Not found - Create it and add the panel
			FicheEntiteViewModel result;
			// These cases map IdTypeEntite to its edit view model. Any id not listed throws.
			switch (entiteReference.IdTypeEntite) {
				case TypeEntite.IdActeurJuridique:
					result = new ActeurJuridiqueEditViewModel(entiteReference);
					break;
				case TypeEntite.IdAuteur:
					result = new AuteurEditViewModel(entiteReference);
					break;
				case TypeEntite.IdContact:
					result = new ViewModels.Contact.ContactEditViewModel(entiteReference);
					break;
				case TypeEntite.IdDepartementCommercial:
					result = new DepartementCommercialEditViewModel(entiteReference);
					break;
				case TypeEntite.IdDepartementEditorial:
					result = new DepartementEditorialEditViewModel(entiteReference);
					break;
				case TypeEntite.IdEnregistrement:
					result = new EnregistrementEditViewModel(entiteReference, CustomPrincipal.ClientIsInRole("Enregistrement.Suppression"));
					break;
				case TypeEntite.IdMarque:
					result = new MarqueEditViewModel(entiteReference);
					break;
				case TypeEntite.IdMatiereAutorite:
					result = new MatiereEditViewModel(entiteReference);
					break;
				case TypeEntite.IdOeuvre:
					result = new OeuvreEditViewModel(entiteReference);
					break;
				case TypeEntite.IdSerie:
					result = new SerieEditViewModel(entiteReference);
					break;
				case TypeEntite.IdProduit:
					result = new ProduitViewModel(entiteReference);
					break;
				case TypeEntite.IdLot:
					result = new LotEditViewModel(entiteReference, false);
					break;
				default:
					throw new NotImplementedException(string.Format("Cannot create a fiche for type entite {0}", entiteReference.IdTypeEntite));
			}
			// A deleted entity opens no tab and gives null to the caller.
			if (result.IsDeleted) {
				// Don't show deleted items
				return null;
			}
			CreateAccessPanel(result);
			return result;
		}

		private void AddToRecentFiches(FicheEntiteViewModel ficheEntiteViewModel) {
			// Problem - createEntiteFiche could fail
			if (ficheEntiteViewModel == null || ficheEntiteViewModel.EntiteReference == null) {
				return;
			}
			var i = FindRecentFicheEntite(ficheEntiteViewModel.EntiteReference);
			if (i >= 0) {
				// Found - Upwards
				MoveRecentFicheToFront(i);
			}
			else {
				// Not found - Add it to the front
				m_RecentFiches.Insert(0, new RecentFiche(this, ficheEntiteViewModel));
				// Keeps at most MaxRecentFiches (10) entries. The 11th insert drops the oldest one
				// at the end.
				if (m_RecentFiches.Count > MaxRecentFiches) {
					m_RecentFiches.RemoveAt(m_RecentFiches.Count - 1);
				}
			}
		}

		/// <summary>
		/// Event handler for access panels' Closed event
		/// </summary>
		/// <param name="item">The access panel that is closing (sender)</param>
		private void AccessPanel_Closed(ClosableViewModel item) {
			// Release any resources associated with this panel - to avoid memory leaks
			m_AccessPanels.Remove(item);
			item.Closed -= AccessPanel_Closed;

			// Store in MRU
			var fiche = item as FicheEntiteViewModel;
			if (fiche != null && fiche.EntiteReference != null) {
				// Deleted fiches are left out so they cannot be reopened from the list.
				if (!fiche.IsDeleted) {
					// No MRU for deleted fiches
					AddToRecentFiches(fiche);
				}
			}
		}

		/// <summary>
		/// Looks for an existing access panel matching the argument
		/// </summary>
		/// <param name="argument">The argument to look for</param>
		/// <returns><c>true</c> if there is an existing access panel matching the argument, <c>false</c>
		/// if not</returns>
		/// <remarks>
		/// Note that if a matching access panel is found, the selection index is set to it. This means
		/// the caller doesn't need to do that anymore
		/// </remarks>
		private bool MatchesExisting(object argument) {
			// The first match wins and is selected.
			foreach (var item in AccessPanels) {
				if (item.IsMatch(argument)) {
					SetSelectedAccessPanel(item);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Loads the query to an access panel
		/// </summary>
		/// <param name="savedQueryViewModel">The view model for the query to load</param>
		private void LoadQuery(SavedQueryViewModel savedQueryViewModel) {
			if (MatchesExisting(savedQueryViewModel)) {
				return;
			}
			AccessViewModel item = null;

			// These cases map a saved query's IdType to the access panel that runs it. Any other
			// type throws with the query name.
			switch (savedQueryViewModel.Model.IdType) {
				case 4:
					item = new CollectiviteAccessViewModel();
					break;
				case 5:
					item = new CongresAccessViewModel();
					break;
				case 3:
					item = new PersonnePhysiqueAccessViewModel();
					break;
				case 2:
					item = new ViewModels.Auteur.RapideAccessViewModel();
					break;
				case 1:
					item = new RechercheMulticritereAccesViewModel();
					break;
				case 12:
					item = new MatiereAccesViewModel();
					break;
				case 11:
					item = new OeuvreAccesViewModel();
					break;
				case 6:
					item = new SerieAccesViewModel();
					break;
				case 8:
					item = new ActeurJuridiqueAccessViewModel();
					break;
				case 10:
					item = new ContactAccessViewModel();
					break;
				case 9:
					item = new MarqueAccessViewModel();
					break;
				case 7:
					item = new ViewModels.Societe.RapideAccessViewModel();
					break;
				case 13:
					item = new BlobAccessViewModel();
					break;
				case 14:
					item = new ControleActionAccessViewModel(false);
					break;
				default:
					throw new ArgumentException(string.Format("Requête {0} a un type inattendu {1}", savedQueryViewModel.QueryName, savedQueryViewModel.Model.IdType));
			}

			// The query is loaded before the panel is added, so the tab appears already filled.
			item.LoadQuery(savedQueryViewModel);
			CreateAccessPanel(item);
		}

		/// <summary>
		/// Collection of access panels (sessions)
		/// </summary>
		public ObservableCollection<ClosableViewModel> AccessPanels {
			get { return m_AccessPanels; }
		}

		/// <summary>
		/// Collection of module menus categorized
		/// </summary>
		public ObservableCollection<ModuleMenuCategory> ModuleMenuCategories {
			get { return m_ModuleMenuCategories; }
		}

		/// <summary>
		/// Collection of recent fiches
		/// </summary>
		public ObservableCollection<RecentFiche> RecentFiches {
			get { return m_RecentFiches; }
		}

		/// <summary>
		/// Liste des requêtes enregistrées
		/// </summary>
		public SavedQueriesViewModel SavedQueries {
			get { return SavedQueriesViewModel.Instance; }
		}

		/// <summary>
		/// Gets or sets the selected access panel
		/// </summary>
		public int SelectedAccessPanelIndex {
			get { return m_SelectedAccessPanelIndex; }
			set {
				if (value != m_SelectedAccessPanelIndex) {
					m_SelectedAccessPanelIndex = value;
					OnPropertyChanged("SelectedAccessPanelIndex");
				}
			}
		}

		/// <summary>
		/// Gets a value indicating if the background data initialisation is ongoing
		/// </summary>
		public bool IsBackgroundInitializing {
			get { return m_BackgroundInitializer != null; }
		}

		/// <summary>
		/// Logs out the session
		/// </summary>
		public ICommand LogoutCommand {
			get {
				if (m_LogoutCommand == null) {
					// Logout is enabled only while every panel can close without asking the user.
					m_LogoutCommand = new DelegateCommand(Logout, () => CanClose(false));
				}
				return m_LogoutCommand;
			}
		}

		private Brush m_ConnectionColorServer;
		public Brush ConnectionColorServer {
			get { return m_ConnectionColorServer; }
			set { if (value != m_ConnectionColorServer) { m_ConnectionColorServer = value; OnPropertyChanged("ConnectionColorServer"); } }
		}

		/// <summary>
		/// Command that allows the the font size in any element in the application to be changed
		/// </summary>
		public ICommand ChangeFontSizeCommand {
			get; private set;
		}

		/// <summary>
		/// Changes the font size of all controls
		/// </summary>
		/// <param name="fontSizeString">The desired font size</param>
		private void ChangeFontSize(string fontSizeString) {
			double fontSize;
			// Parsing uses the current culture. A string that does not parse is ignored.
			if (!double.TryParse(fontSizeString, out fontSize)) {
				return;
			}
			ChangeFontSize(fontSize);
		}

		/// <summary>
		/// Determines whether the font size can be changed
		/// </summary>
		/// <param name="fontSizeString">The desired font size</param>
		/// <returns>true if the font size can be changed, false otherwise</returns>
		private bool CanChangeFontSize(string fontSizeString) {
			double fontSize;
			if (!double.TryParse(fontSizeString, out fontSize)) {
				return false;
			}
			// Refuse the same value
			return fontSize != SelectedFontSize;
		}

		private double m_SelectedFontSize;

		/// <summary>
		/// Current font size
		/// </summary>
		public double SelectedFontSize {
			get { return m_SelectedFontSize; }
			set {
				if (value != m_SelectedFontSize) {
					m_SelectedFontSize = value;
					OnPropertyChanged("SelectedFontSize");
				}
			}
		}

		/// <summary>
		/// Default font size to use at program startup (approximately the initial resource value)
		/// </summary>
		private const double DefaultFontSize = 11.0;

		/// <summary>
		/// Changes the font size of all controls
		/// </summary>
		/// <param name="fontSize">The desired font size</param>
		private void ChangeFontSize(double fontSize) {
			Application.Current.Resources["Calipse.FontSize"] = fontSize;
			Application.Current.Resources["Calipse.FontSizeL"] = fontSize + 1.0;
			Application.Current.Resources["Calipse.FontSizeXL"] = fontSize + 2.0;
			SelectedFontSize = fontSize;
			// Flow documents scale relative to the 11 pt default. For 13 pt the zoom is 13/11 ≈
			// 1.18, and the scrollbar zoom is its inverse ≈ 0.85, which keeps scrollbars at normal
			// size.
			var flowDocumentZoom = fontSize / DefaultFontSize;
			Application.Current.Resources["Calipse.FlowDocumentZoom"] = flowDocumentZoom;
			Application.Current.Resources["Calipse.FlowDocumentScrollBarZoom"] = 1.0 / flowDocumentZoom;
		}

		/// <summary>
		/// Command execute to create an access panel
		/// </summary>
		public ICommand CreateAccessPanelCommand {
			get {
				if (m_CreateAccessPanelCommand == null)
					m_CreateAccessPanelCommand = new DelegateCommand<ModuleMenu>(CreateAccessPanel);
				return m_CreateAccessPanelCommand;
			}
		}

		/// <summary>
		/// Command execute to recreate an access panel referenced by the recently opened fiche
		/// </summary>
		public ICommand RecreateFicheCommand {
			get {
				if (m_RecreateFicheCommand == null)
					m_RecreateFicheCommand = new DelegateCommand<RecentFiche>(rf => RecreateFiche(rf));
				return m_RecreateFicheCommand;
			}
		}

		/// <summary>
		/// Command execute to create a fiche
		/// </summary>
		public ICommand CreateEntityFicheCommand {
			get {
				if (m_CreateEntityFicheCommand == null)
					m_CreateEntityFicheCommand = new DelegateCommand<object>(CreateEntiteFiche);
				return m_CreateEntityFicheCommand;
			}
		}

		public ICommand LoadQueryCommand {
			get {
				if (m_LoadQueryCommand == null)
					m_LoadQueryCommand = new DelegateCommand<SavedQueryViewModel>(LoadQuery);
				return m_LoadQueryCommand;
			}
		}

		/// <summary>
		/// Info sur le serveur
		/// </summary>
		public string ConnectedTo { get; private set; }

		/// <summary>
		/// Version
		/// </summary>
		public string VersionText { get; private set; }

		/// <summary>
		/// Tooltip sur la version
		/// </summary>
		public string VersionToolTip { get; private set; }

		/// <summary>
		/// Command to open a version dialog
		/// </summary>
		public ICommand OpenVersionDialogCommand { get; private set; }

		/// <summary>
		/// Command to open a connection Info dialog
		/// </summary>
		public ICommand OpenConnectionStateDialogCommand { get; private set; }

		/// <summary>
		/// Initialise les informations concernant le status de la connexion
		/// </summary>
		private void InitialiseStatusBar() {
			var builder = new UriBuilder(ServiceFactory.BaseUrl);
			// BaseDirectory ends with a backslash, so the last split element is empty and Length-2
			// is the application folder. For example, C:\A\Calipse\ gives "Calipse".
			var appDomain = AppDomain.CurrentDomain.BaseDirectory.Split('\\');
			ConnectedTo = appDomain[appDomain.Length - 2] + " - " + Environment.MachineName + " : " + builder.Scheme + "://" + builder.Host;
			ConnectionColorServer = Brushes.Orange;
			// Any host containing calipse-prod turns green. The check below, with a trailing dot,
			// then clears the colour for the exact production host, so that hosts such as
			// calipse-prod-int stay green. Every other host stays orange.
			if (ConnectedTo.ToString().Contains("calipse-prod")) {
				ConnectionColorServer = Brushes.LightGreen;
			}
			if (ConnectedTo.ToString().Contains("calipse-prod.")) { //pour ne pas confondre calipse-prod-int/qualif
				ConnectionColorServer = null;
			}

			// Par défaut la version est inconnue
			VersionText = "?";
			VersionToolTip = "?";

			// On cherche l'assembly de Standalone dans la pile d'appels
			try {
				// Uses the first stack frame whose declaring type name contains "Standalone". If
				// there is none, First throws, the error is traced, and the version stays "?".
				var assembly = new StackTrace().GetFrames().Where(f => f.GetMethod().DeclaringType.FullName.Contains("Standalone")).First().GetMethod().DeclaringType.Assembly;
				VersionText = assembly.GetName().Version.ToString();
				VersionToolTip = String.Format("{0} -  {1}/{2} - {3}", Environment.MachineName, Environment.UserDomainName, Environment.UserName, assembly.HostContext);
			} catch (Exception ex) {
				Trace.TraceError(ex.Message);
			}


			// Récupération des numéros de version
			new VersionDialogViewModel();

			OpenVersionDialogCommand = new DelegateCommand(ShowVersionDialog);
			OpenConnectionStateDialogCommand = new DelegateCommand(ShowConnectionStateDialog);

			// Par défaut la couleur de la connexion est verte
			ConnectionStateColor = "Green";
		}

		/// <summary>
		/// Affiche la boîte de dialogue montrant les différents numéros de version
		/// </summary>
		public void ShowVersionDialog() {
			new VersionDialogViewModel().ExecuteDialog("VersionDialog", "DialogWindow", "Version", null, null);
		}

		/// <summary>
		/// Affiche la boîte de dialogue montrant les informations de la connexion
		/// </summary>
		public void ShowConnectionStateDialog() {
			// The dialog gets the live list that the test thread keeps filling, not a snapshot.
			new ConnectionStateViewModel(m_CallTestTimes).ExecuteDialog("ConnectionState", "DialogWindow", "Etat de la connexion", null, null);
		}

		/// <summary>
		/// Wrapper class for a recent fiche, encapsulating the command to invoke to recreate the fiche
		/// </summary>
		public class RecentFiche : ViewModelBase {
			private readonly DesktopViewModel m_ParentViewModel;

			private readonly EntiteReference m_EntiteReference;
			/// <summary>
			/// Reference to the entity beeing recreated
			/// </summary>
			public EntiteReference EntiteReference {
				get {
					return m_EntiteReference;
				}
			}

			private readonly string m_Title;
			/// <summary>
			/// Title of the access panel in the menu
			/// </summary>
			public string Title {
				get {
					return m_Title;
				}
			}

			private readonly string m_ToolTip;
			/// <summary>
			/// ToolTip of the access panel in the menu
			/// </summary>
			public string ToolTip {
				get {
					return m_ToolTip;
				}
			}

			/// <param name="parentViewModel">The main viewmodel - instance where the RecreateFicheCommand is defined</param>
			/// <param name="ficheEntiteViewModel">The fiche that was closed</param>
			public RecentFiche(DesktopViewModel parentViewModel, FicheEntiteViewModel ficheEntiteViewModel) {
				m_ParentViewModel = parentViewModel;

				m_EntiteReference = ficheEntiteViewModel.EntiteReference;
				m_Title = ficheEntiteViewModel.Title == null?"":ficheEntiteViewModel.Title.ToString();
				m_ToolTip = ficheEntiteViewModel.ToolTip == null?"":ficheEntiteViewModel.ToolTip.ToString();
			}

			public ICommand RecreateFicheCommand {
				get {
					return m_ParentViewModel.RecreateFicheCommand;
				}
			}
		}

		/// <summary>
		/// Wrapper class for a module menu to execute the proper command to create the access panel
		/// </summary>
		public class ModuleMenu : ViewModelBase {
			private readonly DesktopViewModel m_ParentViewModel;
			private string m_Label;
			public string Label {
				get { return m_Label; }
				set {
					if (value != m_Label) {
						m_Label = value;
						OnPropertyChanged("Label");
					}
				}
			}

			/// <summary>
			/// Génère un sérial pour automatisation
			/// </summary>
			private static int s_AutomationIdCounter = 0;

			/// <param name="parentViewModel">The main viewmodel - instance where the CreateAccessPanelCommand is defined</param>
			public ModuleMenu(DesktopViewModel parentViewModel) {
				m_ParentViewModel = parentViewModel;
				// The counter is static, so ids keep increasing across desktops. An AutomationId
				// set in an object initializer replaces this one, because initializers run after
				// the constructor.
				AutomationId = "ModuleMenu." + (s_AutomationIdCounter++);
			}

			/// <summary>
			/// Command to create the access panel
			/// </summary>
			public ICommand CreateAccessPanelCommand {
				get {
					return m_ParentViewModel.CreateAccessPanelCommand;
				}
			}

			/// <summary>
			/// Identifiant pour l'automatisation
			/// </summary>
			public string AutomationId { get; set; }

			/// <summary>
			/// Content to add in the tabs collection - used during migration
			/// </summary>
			public FrameworkElement TabContent { get; set; }

			/// <summary>
			/// The type of the tab panel view model
			/// </summary>
			public Type TabPanelType { get; set; }

			/// <summary>
			/// Optional parameter to give to the constructor of the tab view model
			/// </summary>
			public object ConstructorParameter { get; set; }

			public bool DenyNavigation { get; set; }

			/// <summary>
			/// Avoids repeated instanciation of the same tab
			/// </summary>
			public object UniqueKey { get; set; }

			/// <summary>
			/// Activate the tab
			/// </summary>
			public virtual object CreateTab() {
				// Without a TabPanelType there is nothing to create, and null tells the caller to
				// open no tab.
				if (TabPanelType == null) {
					// Old implementation
					return null;
				}

				Type[] parameterTypes;
				object[] parameterValues;

				// With no parameter the parameterless constructor is used. Otherwise the
				// constructor must take exactly the parameter's runtime type.
				if (ConstructorParameter == null) {
					parameterTypes = Type.EmptyTypes;
					parameterValues = null;
				}
				else {
					var parameterType = ConstructorParameter.GetType();
					parameterTypes = new[] { parameterType };
					parameterValues = new[] { ConstructorParameter };
				}

				var constructorInfo = TabPanelType.GetConstructor(parameterTypes);
				if (constructorInfo == null) {
					throw new NotImplementedException();
				}
				try {
					return constructorInfo.Invoke(parameterValues);
				}
				catch (Exception e) {
					// Reflection wraps constructor exceptions, so the inner message is shown to
					// the user.
					if (e is System.Reflection.TargetInvocationException) {
						e = e.InnerException;
					}
					UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, e.Message, "Erreur");
					return null;
				}
			}
		}
		public class CreateAuteurModule : ModuleMenu {
			public CreateAuteurModule(DesktopViewModel parentViewModel)
				: base(parentViewModel) {
			}

			public override Object CreateTab() {
				var newAuteurViewModel = new NewAuteurViewModel();
				// A fiche opens only when the dialog returns true. Cancelling or closing it gives
				// null and opens nothing.
				if(EditDialogViewModel.ExecuteDialog("NewAuteur", newAuteurViewModel, "Nouvel Auteur", 600, -1)==true)
				{
					var name = "Auteur/Création/Enregistrer";
					var tr = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", name);
					tr.BeginTrace();
					var entiteReference = newAuteurViewModel.CreateNow();
					// The new fiche opens through the routed command. Returning null stops the
					// caller from adding a second tab.
					GlobalCommands.CreateEntityFicheCommand.Execute(entiteReference);
					tr.EndTrace();
				}
				return null;
			}
		}
		public class CreateMatiereModule : ModuleMenu {
			public CreateMatiereModule(DesktopViewModel parentViewModel)
				: base(parentViewModel) {
			}

			public override Object CreateTab() {
				var matiereExNihiloViewModel = new MatiereExNihiloViewModel();
				if (EditDialogViewModel.ExecuteDialog("MatiereExNihilo", matiereExNihiloViewModel, "Nouvelle matière") == true) {
					var name = "Matiere/Création/Enregistrer";
					var tr = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", name);
					tr.BeginTrace();
					// IdMatiereAutorite is the type id that CreateEntiteFiche maps to MatiereEditViewModel.
					// IdMatiere must have a value once the dialog is accepted, or .Value throws.
					var entiteReference = new EntiteReference(TypeEntite.IdMatiereAutorite, matiereExNihiloViewModel.IdMatiere.Value);
					GlobalCommands.CreateEntityFicheCommand.Execute(entiteReference);
					tr.EndTrace();
				}
				return null;
			}
		}
		public class CreateSerieModule : ModuleMenu {
			public CreateSerieModule(DesktopViewModel parentViewModel)
				: base(parentViewModel) {
			}

			public override Object CreateTab() {
				var serieExNihilo = new SerieExNihiloViewModel(null, false, null);
				if (EditDialogViewModel.ExecuteDialog("SerieExNihilo", serieExNihilo, "Nouvelle série") == true) {
					var name = "Serie/Création/Enregistrer";
					var tr = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", name);
					tr.BeginTrace();
					var entiteReference = serieExNihilo.SerieListData.EntiteReference;
					GlobalCommands.CreateEntityFicheCommand.Execute(entiteReference);
					tr.EndTrace();
				}
				return null;
			}
		}
		public class CreateOuverturePanierModule : ModuleMenu {
			public CreateOuverturePanierModule(DesktopViewModel parentViewModel)
				: base(parentViewModel) {
			}

			public override Object CreateTab() {
				// The cast holds because this module is registered with TabPanelType
				// PanierEditViewModel. A basket that does not exist opens no tab.
				var panier = (PanierEditViewModel)base.CreateTab();
				if (panier != null && panier.IsExist) {
					return panier;
				}
				return null;
			}
		}

		/// <summary>
		/// Wrapper class for a module menu to categorized 
		/// </summary>
		public class ModuleMenuCategory {
			private ObservableCollection<ModuleMenu> m_ModuleMenu;
			public string Category { get; set; }

			/// <summary>
			/// Lazy initialisation of the list of the category MenuItem
			/// </summary>
			public ObservableCollection<ModuleMenu> ModuleMenu {
				get {
					// The list is created on first access, so ModuleMenu is never null.
					if (m_ModuleMenu == null) {
						m_ModuleMenu = new ObservableCollection<ModuleMenu>();
					}
					return m_ModuleMenu;
				}
			}
		}
	}
}

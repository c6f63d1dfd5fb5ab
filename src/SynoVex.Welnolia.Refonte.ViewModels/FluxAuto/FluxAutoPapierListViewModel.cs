namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    using System;
    using System.Windows.Input;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
    using SynoVex.Welnolia.Refonte.Search;
    using SynoVex.Welnolia.Refonte.Search.FluxAuto;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
    using SynoVex.Welnolia.Refonte.ClientLayer.Export;

    /// <summary>
    /// ViewModel d'une liste de Flux auto papier
    /// </summary>
    public class FluxAutoPapierListViewModel : CommonVirtualListViewModel<FluxAutoQuery, FluxAutoPapierListViewModel.FluxAutoPapierLineViewModel, FluxAutoListData, FluxAutoOrderBy>
    {
        #region Champs

        /// <summary>
        /// Tri par défaut
        /// </summary>
        private static readonly SortParam<FluxAutoOrderBy>[] m_DefaultSort =
        {
            new SortParam<FluxAutoOrderBy>
            {
                Sort = FluxAutoOrderBy.IdFichier,
                Descending = false,
            },
        };

        /// <summary>
        /// Colonnes exportées
        /// </summary>
        private static readonly ExportColumn[] m_AvailableExportColumns =
        {
            new ExportColumn("Id Fichier", typeof(FluxAutoPapierLineViewModel), "IdFichier"),
            new ExportColumn("Nom Fichier", typeof(FluxAutoPapierLineViewModel), "NomFichier"),
            new ExportColumn("Etat", typeof(FluxAutoPapierLineViewModel), "Fournisseur"),
            new ExportColumn("Nbre EAN", typeof(FluxAutoPapierLineViewModel), "NbEAN"),
            new ExportColumn("EAN Crea", typeof(FluxAutoPapierLineViewModel), "NbEANNouveau"),
            new ExportColumn("EAN Maj", typeof(FluxAutoPapierLineViewModel), "NbEANMaj"),
            new ExportColumn("EAN Rejet", typeof(FluxAutoPapierLineViewModel), "NbEANRejet"),
            new ExportColumn("EAN Suppr Maj", typeof(FluxAutoPapierLineViewModel), "NbEANSupprimesTrouve"),
            new ExportColumn("EAN Suppr Crea", typeof(FluxAutoPapierLineViewModel), "NbEANSupprimesNonTrouve"),
            new ExportColumn("EAN Marque ?", typeof(FluxAutoPapierLineViewModel), "NbMarquesInconnue"),
            new ExportColumn("EAN hors filtre", typeof(FluxAutoPapierLineViewModel), "NbEANHorsFiltre"),
            new ExportColumn("EAN Welnolia", typeof(FluxAutoPapierLineViewModel), "NbEANWelnolia"),
            new ExportColumn("Quand Livraison", typeof(FluxAutoPapierLineViewModel), "QuandLivraison"),
            new ExportColumn("Quand Import", typeof(FluxAutoPapierLineViewModel), "QuandImport"),
        };

        #endregion

        #region Propriétés

        /// <summary>
        /// Export des données
        /// </summary>
        public ICommand ExportCommand { get; private set; }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="isSingleSelect">Sélection simple</param>
        /// <param name="itemsPerCacheBlock">Nombre d'éléments du cache</param>
        public FluxAutoPapierListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
            : base(FluxAutoPapierLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
        {
            // Sort is set before the columns are added, so the first load uses the default order.
            Sort = m_DefaultSort;

            // The check column is added first so it sits at the left, inside the frozen area
            // counted below.
            AddCheckColumn();

            // NbMarquesNonActives appears on screen but is not listed in m_AvailableExportColumns,
            // so it is never exported.
            m_ColumnDefinitions.AddRange(
                FluxAutoPapierColumn.IdFichier,
                FluxAutoPapierColumn.NomFichier,
                FluxAutoPapierColumn.Fournisseur,
                FluxAutoPapierColumn.NbEAN,
                FluxAutoPapierColumn.NbEANNouveau,
                FluxAutoPapierColumn.NbEANMaj,
                FluxAutoPapierColumn.NbEANRejet,
                FluxAutoPapierColumn.NbEANSupprimesTrouve,
                FluxAutoPapierColumn.NbEANSupprimesNonTrouve,
                FluxAutoPapierColumn.NbMarquesInconnue,
                FluxAutoPapierColumn.NbMarquesNonActives,
                FluxAutoPapierColumn.NbEANHorsFiltre,
                FluxAutoPapierColumn.NbEANWelnolia,
                FluxAutoPapierColumn.QuandLivraison,
                FluxAutoPapierColumn.QuandImport
                );

            // Colonne idFichier + NomFichier + checkbox
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked != null ? 1 : 0);

            // CanExport always returns true here; subclasses can override it to disable export.
            ExportCommand = new DelegateCommand(Export, CanExport);
        }

        /// <summary>
        /// Constructeur avec 100 éléments par bloc de cache
        /// </summary>
        /// <param name="isSingleSelect">Sélection simple</param>
        public FluxAutoPapierListViewModel(bool? isSingleSelect)
            : this(isSingleSelect, 100)
        {
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Teste si l'on peut exporter
        /// </summary>
        /// <returns>Exportation possible ou non</returns>
        protected virtual bool CanExport()
        {
            return true;
        }

        /// <summary>
        /// Export des données après affichage d'une boîte de dialogue.
        /// </summary>
        protected override void Export()
        {
            // Wraps the whole virtual list, not just the visible or loaded rows; Count gives the
            // dialog the total line count.
            var childLines = new Enumerable(this);

            // "FluxAutoPapierList" is the export key passed to the dialog alongside the exportable
            // columns.
            ExportDialogViewModel.Run(
                "FluxAutoPapierList",
                m_AvailableExportColumns,
                childLines,
                childLines.Count);
        }

        /// <summary>
        /// Retourne une liste de taille fixe à partir d'un start index donné
        /// </summary>
        /// <param name="query">Critères de recherche</param>
        /// <param name="startIndex">Index de départ de la liste</param>
        /// <param name="count">Nombre d'éléments retournés</param>
        /// <returns>Tableau des éléments</returns>
        protected override ResultList<FluxAutoListData> Load(FluxAutoQuery query, int startIndex, int count)
        {
            // Load only fetches list pages, so the breakdown part of the service result is dropped
            // and only ResultList is kept.
            try
            {
                using (var service = ServiceFactory.CreateService<IFluxAutoGestionService>())
                {
                    return service.Proxy.SearchAndVentilateFluxAutoPapier(
                        query,
                        Sort,
                        startIndex,
                        count,
                        VentilateOrderBy.Count).ResultList;
                }
            }
            catch (QueryParserException e)
            {
                // Query syntax errors go through the UI visualizer; any other failure opens the
                // generic exception dialog.
                UIVisualizerService.InvokeError(e);
            }
            catch (Exception e)
            {
                ExceptionDialogViewModel.ShowDialog(e);
            }

            // Null is returned after an error has been shown, so the caller gets no lines for this
            // block.
            return null;
        }

        #endregion

        #region Classe FluxAutoPapierLineViewModel

        /// <summary>
        /// Une ligne flux auto papier
        /// </summary>
        public class FluxAutoPapierLineViewModel : CommonLineViewModel<FluxAutoListData>
        {
            #region Propriétés

            /// <summary>
            /// Commande d'ouverture d'un lot nouveau
            /// </summary>
            public ICommand OpenLotNouveauLinkCommand { get; set; }

            /// <summary>
            /// Commande d'ouverture d'un lot existant
            /// </summary>
            public ICommand OpenLotExistantLinkCommand { get; set; }

            /// <summary>
            /// Commande d'ouverture d'un lot nouveau en rejet
            /// </summary>
            public ICommand OpenLotNouveauRejetLinkCommand { get; set; }

            /// <summary>
            /// Commande d'ouverture d'un lot existant en rejet
            /// </summary>
            public ICommand OpenLotExistantRejetLinkCommand { get; set; }

            #endregion

            #region Constructeurs
            /// <summary>
            /// Constructeur par défaut
            /// </summary>
            /// <param name="index">Index dans la liste</param>
            /// <param name="openLinkCommand">Commande d'OpenLink</param>
            /// <param name="data">Données initiale</param>
            public FluxAutoPapierLineViewModel(int index, ICommand openLinkCommand, FluxAutoListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
            }

            /// <summary>
            /// Aucun détail
            /// </summary>
            /// <param name="data">Données de la ligne</param>
            /// <returns>Une ligne de détail</returns>
            private static object GetRowDetails(FluxAutoListData data)
            {
                // Lines have no detail row; null is passed as their details.
                return null;
            }

            /// <summary>
            /// Fabrique de ligne
            /// </summary>
            /// <param name="index">Position de la ligne dans la liste</param>
            /// <param name="openLinkCommand">Une commande OpenLink</param>
            /// <param name="data">Données de la ligne</param>
            /// <returns>Une ligne de liste</returns>
            public static FluxAutoPapierLineViewModel Create(
                int index,
                ICommand openLinkCommand,
                FluxAutoListData data)
            {
                // Passed to the base list as the line factory; each line only wraps the given data
                // and reads from Content.
                return new FluxAutoPapierLineViewModel(index, openLinkCommand, data);
            }

            #endregion

            /// <summary>Id Fichier</summary>
            public int IdFichier
            {
                get
                {
                    return Content.IdFichier;
                }
            }

            /// <summary>Nom Fichier</summary>
            public string NomFichier
            {
                get
                {
                    return Content.NomFichier;
                }
            }

            /// <summary>Fournisseur</summary>
            public string Fournisseur
            {
                get
                {
                    return Content.NomFournisseur;
                }
            }

            /// <summary>Nb EAN</summary>
            public int NbEAN
            {
                get
                {
                    return Content.NbEAN;
                }
            }

            /// <summary>EAN Nouveaux</summary>
            public int NbEANNouveau
            {
                get
                {
                    return Content.NbEANNouveau;
                }
            }

            /// <summary>EAN Maj</summary>
            public int NbEANMaj
            {
                get
                {
                    return Content.NbEANMaj;
                }
            }

            /// <summary>EAN en Rejet</summary>
            public int NbEANRejet
            {
                get
                {
                    return Content.NbEANRejet;
                }
            }

            /// <summary>EAN avec Code envoi S à Trouvé dans Welnolia</summary>
            public int NbEANSupprimesTrouve
            {
                // Lines sent with code S whose EAN was found in Welnolia.
                get
                {
                    return Content.NbEANSupprimesTrouve;
                }
            }

            /// <summary>EAN avec Code envoi S à Non Trouvé dans Welnolia</summary>
            public int NbEANSupprimesNonTrouve
            {
                // Lines sent with code S whose EAN was not found in Welnolia.
                get
                {
                    return Content.NbEANSupprimesNonTrouve;
                }
            }

            /// <summary>EAN avec Marque Inconnu</summary>
            public int NbMarquesInconnue
            {
                get
                {
                    return Content.NbMarquesInconnue;
                }
            }

            /// <summary>Nb EAN impactant le catalogue de BO mais hors filtres</summary>
            public int NbEANHorsFiltre
            {
                get
                {
                    return Content.NbEANHorsFiltre;
                }
            }

            /// <summary>Nb marques non actives dans un filtre</summary>
            public int NbMarquesNonActives
            {
                get
                {
                    return Content.NbMarquesNonActives;
                }
            }

            /// <summary>Nb EAN en Welnolia</summary>
            public int NbEANWelnolia
            {
                get
                {
                    return Content.NbEANWelnolia;
                }
            }

            /// <summary>Quand Livraison</summary>
            public System.DateTime? QuandLivraison
            {
                get
                {
                    return Content.QuandLivraison;
                }
            }

            /// <summary>Quand Import</summary>
            public System.DateTime? QuandImport
            {
                get
                {
                    return Content.QuandImport;
                }
            }
        }

        #endregion
    }
}

/*
 * Defines the grid columns and the virtual list view model that fetches automatic feed files from
 * IFluxAutoGestionService and shows them as rows for display and export. FluxAutoColumn hands out
 * column definitions. The list constructor appends them after the check column, sets the default
 * sort and creates the Export command. The base list calls Load with the current query, a start
 * index and a count. Load asks the service using the current Sort and returns the result list, or
 * null after showing an error. Each row wraps one FluxAutoListData and exposes its fields by name
 * to the grid and the export columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{

    /// <summary>
    /// Each property builds a new ColumnDefinition on every read, so each list gets its own
    /// instances to change without touching another list's. All fifteen columns are visible and
    /// cannot be hidden. Each ResourceKey is FluxAutoColumn. followed by the property name.
    /// </summary>
    public static class FluxAutoColumn
    {
        #region Columns

        public static ColumnDefinition IdFichier
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.IdFichier", Name = "N° fichier", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition NomFichier
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NomFichier", Name = "Nom fichier", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition Fournisseur
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.Fournisseur", Name = "Fournisseur", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition NbEAN
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbEAN", Name = "Nb EAN", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition NbEANNouveau
        {
            get
            {
                // Header texts abbreviate the property names; for example NbEANNouveau is headed
                // EAN Crea. The same labels reappear in the export columns.
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbEANNouveau", Name = "EAN Crea", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition NbEANMaj
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbEANMaj", Name = "EAN Maj", IsVisible = true, CanBeInvisible = false };
            }
        }
        public static ColumnDefinition NbEANRejet
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbEANRejet", Name = "EAN Rejet", IsVisible = true, CanBeInvisible = false };
            }
        }
        public static ColumnDefinition NbEANSupprimesTrouve
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbEANSupprimesTrouve", Name = "EAN Suppr Maj", IsVisible = true, CanBeInvisible = false };
            }
        }
        public static ColumnDefinition NbEANSupprimesNonTrouve
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbEANSupprimesNonTrouve", Name = "EAN Suppr Crea", IsVisible = true, CanBeInvisible = false };
            }
        }
        public static ColumnDefinition NbMarquesInconnue
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbMarquesInconnue", Name = "EAN Marque ?", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition NbEANHorsFiltre
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbEANHorsFiltre", Name = "EAN hors filtre", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition NbMarquesNonActives
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbMarquesNonActives", Name = "Marque inactive", IsVisible = true, CanBeInvisible = false };
            }
        }
        public static ColumnDefinition NbEANWelnolia
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.NbEANWelnolia", Name = "EAN Welnolia", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition QuandLivraison
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.QuandLivraison", Name = "Livraison", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition QuandImport
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "FluxAutoColumn.QuandImport", Name = "FluxAuto", IsVisible = true, CanBeInvisible = false };
            }
        }
        #endregion

    }



    /// <summary>
    /// View Model de la liste des fichiers du flux automatique.
    /// </summary>
    public class FluxAutoListViewModel : CommonVirtualListViewModel<FluxAutoQuery, FluxAutoListViewModel.FluxAutoLineViewModel, FluxAutoListData, FluxAutoOrderBy>
    {
        #region Constructeur

        /// <summary>
        /// Rows are built through FluxAutoLineViewModel.Create; isSingleSelect and
        /// itemsPerCacheBlock go to the base unchanged.
        /// </summary>
        public FluxAutoListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
            : base(FluxAutoLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
        {
            // Les colonnes par défaut et leur ordre par défaut
            Sort = m_DefaultSort;
            // Added before the data columns so it sits to their left.
            AddCheckColumn();
            // Display order follows these arguments, not the declaration order in FluxAutoColumn,
            // so NbMarquesNonActives comes before NbEANHorsFiltre. FrozenColumnCount is then set
            // to 2, or to 3 when IsSingleChecked has a value, counted from the left of this order.
            m_ColumnDefinitions.AddRange(
                        FluxAutoColumn.IdFichier,
                        FluxAutoColumn.NomFichier,
                        FluxAutoColumn.Fournisseur,
                        FluxAutoColumn.NbEAN,
                        FluxAutoColumn.NbEANNouveau,
                        FluxAutoColumn.NbEANMaj,
                        FluxAutoColumn.NbEANRejet,
                        FluxAutoColumn.NbEANSupprimesTrouve,
                        FluxAutoColumn.NbEANSupprimesNonTrouve,
                        FluxAutoColumn.NbMarquesInconnue,
                        FluxAutoColumn.NbMarquesNonActives,
                        FluxAutoColumn.NbEANHorsFiltre,
                        FluxAutoColumn.NbEANWelnolia,
                        FluxAutoColumn.QuandLivraison,
                        FluxAutoColumn.QuandImport);

            // Afin d'obtenir une vision plus simple sur les dernières colonnes
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked.HasValue ? 1 : 0);

            // The command asks CanExport whether it is enabled; here that always answers true, so
            // export stays available unless a derived class overrides CanExport.
            ExportCommand = new DelegateCommand(Export, CanExport);
        }

        /// <summary>
        /// Passes 100 as itemsPerCacheBlock.
        /// </summary>
        public FluxAutoListViewModel(bool? isSingleSelect)
            : this(isSingleSelect, 100)
        {
        }

        #endregion

        #region Public properties

        public ICommand ExportCommand { get; private set; }

        #endregion

        #region ICommands

        /// <summary>
        /// Virtual so a derived list can disable export.
        /// </summary>
        protected virtual bool CanExport()
        {
            return true;
        }

        #endregion

        #region Overrides

        protected override void Export()
        {
            // Wraps this list in the base Enumerable and reads its Count once, before the dialog
            // opens.
            var collection = new CommonVirtualListViewModel<FluxAutoLineViewModel, FluxAutoListData>.Enumerable(this);
            var count = collection.Count;

            // FluxAutoList is the key given to the dialog. Each entry of m_AvailableExportColumns
            // names a FluxAutoLineViewModel property by string, so renaming a row property also
            // means changing its entry there.
            ExportDialogViewModel.Run("FluxAutoList", m_AvailableExportColumns, collection, count);
        }

        /// <summary>
        /// Called by the base list with a window of rows; for example startIndex 200 and count 100
        /// ask for rows 200 to 299 in the current Sort order.
        /// </summary>
        protected override ResultList<FluxAutoListData> Load(FluxAutoQuery query, int startIndex, int count)
        {
            try
            {
                // A service is created for each call and disposed by the using block, even when
                // the call throws; no service object is kept between loads.
                using (var svc = ServiceFactory.CreateService<IFluxAutoGestionService>())
                {
                    // Sort is read at call time, so a changed sort applies from the next load on.
                    // VentilateOrderBy.Count is passed as the ventilation order, and only
                    // ResultList is kept from the response.
                    return svc.Proxy.SearchAndVentilateFluxAuto(query, Sort, startIndex, count, VentilateOrderBy.Count).ResultList;
                }
            }
            catch (QueryParserException ex)
            {
                // Query parse errors go to UIVisualizerService.InvokeError, while every other
                // exception opens ExceptionDialogViewModel; neither is rethrown.
                UIVisualizerService.InvokeError(ex);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            // Reached only after a handled error, so the base list receives null instead of an
            // exception.
            return null;
        }
        #endregion

        #region Constantes

        // Le tri par défaut
        private static readonly SortParam<FluxAutoOrderBy>[] m_DefaultSort = new[]
                                                                                   {
                                                                                       new SortParam<FluxAutoOrderBy>()
                                                                                           {
                                                                                               // Highest IdFichier first, so file 1200 comes before
                                                                                               // 1199. The array is static and is given to Sort by
                                                                                               // every list this class builds.
                                                                                               Sort = FluxAutoOrderBy.IdFichier,
                                                                                               Descending = true,
                                                                                           }
                                                                                   };

        // Les colonnes exportables
        private static readonly ExportColumn[] m_AvailableExportColumns = new[]
                                                                              {
                                                                                  new ExportColumn("Id Fichier", typeof (FluxAutoLineViewModel), "IdFichier"),
                                                                                  new ExportColumn("Nom Fichier", typeof (FluxAutoLineViewModel), "NomFichier"),
                                                                                  new ExportColumn("Etat", typeof (FluxAutoLineViewModel), "Fournisseur"),
                                                                                  new ExportColumn("Nbre EAN", typeof (FluxAutoLineViewModel), "NbEAN"),
                                                                                  new ExportColumn("EAN Crea", typeof (FluxAutoLineViewModel), "NbEANNouveau"),
                                                                                  new ExportColumn("EAN Maj", typeof (FluxAutoLineViewModel), "NbEANMaj"),
                                                                                  new ExportColumn("EAN Rejet", typeof (FluxAutoLineViewModel), "NbEANRejet"),
                                                                                  new ExportColumn("EAN Suppr Maj", typeof (FluxAutoLineViewModel), "NbEANSupprimesTrouve"),
                                                                                  new ExportColumn("EAN Suppr Crea", typeof (FluxAutoLineViewModel), "NbEANSupprimesNonTrouve"),
                                                                                  new ExportColumn("EAN Marque ?", typeof (FluxAutoLineViewModel), "NbMarquesInconnue"),
                                                                                  new ExportColumn("EAN hors filtre", typeof (FluxAutoLineViewModel), "NbEANHorsFiltre"),
                                                                                  new ExportColumn("EAN Welnolia", typeof (FluxAutoLineViewModel), "NbEANWelnolia"),
                                                                                  new ExportColumn("Quand Livraison", typeof (FluxAutoLineViewModel), "QuandLivraison"),
                                                                                  new ExportColumn("Quand Import", typeof (FluxAutoLineViewModel), "QuandImport")
                                                                              };

        #endregion

        #region Sous-classe

        /// <summary>
        /// Row wrapper around one FluxAutoListData held in the base Content. Its read-only
        /// properties are what the grid and export bind to. Each one reads the matching Content
        /// field at the moment it is read.
        /// </summary>
        public class FluxAutoLineViewModel : CommonLineViewModel<FluxAutoListData>
        {
            public ICommand OpenLotNouveauLinkCommand { get; set; }

            public ICommand OpenLotExistantLinkCommand { get; set; }

            public ICommand OpenLotNouveauRejetLinkCommand { get; set; }

            public ICommand OpenLotExistantRejetLinkCommand { get; set; }

            /// <summary>
            /// index, openLinkCommand and data go straight to the base, together with
            /// GetRowDetails.
            /// </summary>
            public FluxAutoLineViewModel(int index, ICommand openLinkCommand, FluxAutoListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {                
            }

            /// <summary>
            /// Returns null for every row, so rows carry no detail object.
            /// </summary>
            private static object GetRowDetails(FluxAutoListData data)
            {
                return null;
            }

            /// <summary>
            /// Has the same parameters as the constructor and is handed to the list base to build
            /// each row.
            /// </summary>
            public static FluxAutoLineViewModel Create(int index, ICommand openLinkCommand, FluxAutoListData data)
            {
                return new FluxAutoLineViewModel(index, openLinkCommand, data);
            }
            public int IdFichier
            {
                get { return Content.IdFichier; }
            }
            public string NomFichier
            {
                get { return Content.NomFichier; }
            }
            /// <summary>
            /// Reads Content.NomFournisseur; the grid column and the export entry refer to it as
            /// Fournisseur.
            /// </summary>
            public string Fournisseur
            {
                get { return Content.NomFournisseur; }
            }
            public int NbEAN
            {
                get { return Content.NbEAN; }
            }
            public int NbEANNouveau
            {
                get { return Content.NbEANNouveau; }
            }

            public int NbEANMaj
            {
                get { return Content.NbEANMaj; }
            }
            public int NbEANRejet
            {
                get { return Content.NbEANRejet; }
            }
            public int NbEANSupprimesTrouve
            {
                get { return Content.NbEANSupprimesTrouve; }
            }
            public int NbEANSupprimesNonTrouve
            {
                get { return Content.NbEANSupprimesNonTrouve; }
            }
            public int NbMarquesInconnue
            {
                get { return Content.NbMarquesInconnue; }
            }

            public int NbEANHorsFiltre
            {
                get { return Content.NbEANHorsFiltre; }
            }
            public int NbMarquesNonActives
            {
                get { return Content.NbMarquesNonActives; }
            }
            public int NbEANWelnolia
            {
                get { return Content.NbEANWelnolia; }
            }
            /// <summary>
            /// Nullable, so a file without a delivery or import time yields null here and below.
            /// </summary>
            public DateTime? QuandLivraison
            {
                get { return Content.QuandLivraison; }
            }
            public DateTime? QuandImport
            {
                get { return Content.QuandImport; }
            }
        }

        #endregion


    }
}

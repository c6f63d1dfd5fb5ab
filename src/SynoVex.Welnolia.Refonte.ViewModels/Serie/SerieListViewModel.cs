using System;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Serie;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    /// Liste des résultats de recherche de Série.
    /// </summary>
    public class SerieListViewModel :
        CommonVirtualListViewModel<SerieQuery, SerieListViewModel.SerieLineViewModel, SerieListData, SerieOrderBy>
    {
        /// <summary>
        /// Default sort.
        /// </summary>
        private static readonly SortParam<SerieOrderBy>[] m_DefaultSort = 
        { 
            new SortParam<SerieOrderBy> { Sort = SerieOrderBy.Titre } 
        };

        /// <summary>
        /// Available columns for export.
        /// </summary>
        private static readonly ExportColumn[] m_AvailableExportColumns =
            new[] 
        {
            new ExportColumn("Titre autorité", typeof(SerieLineViewModel), "TitreNorme"),
            new ExportColumn("Titre clé", typeof(SerieLineViewModel), "TitreCleNorme"),
            new ExportColumn("Marque", typeof(SerieLineViewModel), "MarquesList"),
            new ExportColumn("Source", typeof(SerieLineViewModel), "Source"),
            new ExportColumn("Rapproché", typeof(SerieLineViewModel), "Rapproche"),
            new ExportColumn("Catégorie", typeof(SerieLineViewModel), "CategorieSerieLibelle"),
            new ExportColumn("Periodicité", typeof(SerieLineViewModel), "PeriodiciteSerieLibelle"),
            new ExportColumn("Langue", typeof(SerieLineViewModel), "Langue"),
            new ExportColumn("Statut", typeof(SerieLineViewModel), "Statut"),
            new ExportColumn("N°ObvoLio", typeof(SerieLineViewModel), "IdObvoLio"),
            new ExportColumn("N°Serie", typeof(SerieLineViewModel), "NoSerie"),
            new ExportColumn("N°ISSN", typeof(SerieLineViewModel), "ISSN"),
        };

        /// <summary>
        /// Indique si les opérations sur toute la liste (exporter et modification groupé) peuvent être activées.
        /// </summary>
        /// <remarks>
        /// L'état est propagé pur le childviewmodel. Cas d'utilisation étant le lex/corp
        /// </remarks>
        private readonly bool m_EnableGlobalOperations;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerieListViewModel" /> class.
        /// </summary>
        /// <param name="enableGlobalOperations">Indique si les opérations sur toute la liste (exporter et modification groupé) peuvent être activées.</param>
        /// <param name="isSingleSelect">
        /// Flag: si true, mode liste à sélection unique.
        /// Si false, mode liste à sélection multiple avec toggle button tous cocher/décocher dans l'entête des check box.
        /// Si null mode liste à sélection multiple sans toggle button tous cocher/décocher dans l'entête des check box.
        /// </param>
        /// <param name="itemsPerCacheBlock">Nombre d'éléments par bloc de cache</param>
        /// <param name="withEditBtn">indique si la première colonne comporte un bouton d'édition.</param>
        public SerieListViewModel(bool enableGlobalOperations, bool? isSingleSelect, int itemsPerCacheBlock, bool withEditBtn) :
            base(SerieLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
        {
            m_EnableGlobalOperations = enableGlobalOperations;
            // Results are sorted by authority title until the user picks another order.
            Sort = m_DefaultSort;

            AddDetailsColumn();
            AddCheckColumn();
            // Display order of the columns; export has its own list with its own order and omits
            // TypeNumerotation.
            m_ColumnDefinitions.AddRange(
                withEditBtn ? SerieColumn.TitreAutoriteWithEdit : SerieColumn.TitreAutorite,
                SerieColumn.TitreCle,
                SerieColumn.Categorie,
                SerieColumn.Statut,
                SerieColumn.Marque,
                SerieColumn.Langue,
                SerieColumn.TypeNumerotation,
                SerieColumn.Periodicite,
                SerieColumn.NoObvoLio,
                SerieColumn.NoSerie,
                SerieColumn.NoISSN,
                SerieColumn.Source,
                SerieColumn.Rapproche);
            // Freezes the details and check columns, plus the title column when IsSingleChecked
            // has a value; with null it is two columns.
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked.HasValue ? 1 : 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerieListViewModel" /> class.
        /// </summary>
        /// <param name="enableGlobalOperations">Indique si les opérations sur toute la liste (exporter et modification groupé) peuvent être activées.</param>
        /// <param name="isSingleSelect">Flag: si true, mode liste à sélection unique. Si false, mode liste à sélection multiple avec toggle button tous cocher/décocher dans l'entête des check box. Si null mode liste à sélection multiple sans toggle button tous cocher/décocher dans l'entête des check box.</param>
        /// <param name="withEditBtn">indique si la première colonne comporte un bouton d'édition.</param>
        public SerieListViewModel(bool enableGlobalOperations, bool? isSingleSelect, bool withEditBtn)
            : this(enableGlobalOperations, isSingleSelect, 100, withEditBtn)
        {
        }

        /// <summary>
        /// Loads a block of items in the cache.
        /// </summary>
        /// <param name="query">Query parameters.</param>
        /// <param name="startIndex">Index of first row in Data collection.</param>
        /// <param name="count">Count of rows of cache block</param>
        /// <returns>List from service.</returns>
        protected override ResultList<SerieListData> Load(SerieQuery query, int startIndex, int count)
        {
            try
            {
                using (ServiceHolder<ISerieService> sh = ServiceFactory.CreateService<ISerieService>())
                {
                    // The using block disposes the service holder even when Search throws.
                    return sh.Proxy.Search(query, Sort, startIndex, count);
                }
            }
            catch (QueryParserException qpe)
            {
                // Query syntax errors get their own message; every other failure goes to the
                // generic exception dialog.
                UIVisualizerService.InvokeError(qpe);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            // Null is returned after any failure, and callers must accept a null page.
            return null;
        }

        /// <summary>
        /// Est ce que l'export est possible.
        /// </summary>
        /// <returns>
        /// True si c'est autorisé.
        /// </returns>
        protected override bool CanExport()
        {
            // Needs both the constructor flag and at least one loaded row.
            return m_EnableGlobalOperations && List.Count > 0;
        }

        /// <summary>
        /// Exporte la liste.
        /// </summary>
        protected override void Export()
        {
            // The wrapper walks the whole result, not only the loaded cache blocks; the count goes
            // with it for progress.
            Enumerable enumerable = new Enumerable(this);
            ExportDialogViewModel.Run("SerieList", m_AvailableExportColumns, enumerable, enumerable.Count);
        }

        /// <summary>
        /// Est-ce qu'une modification groupée est possible ?
        /// </summary>
        /// <returns>True si ça l'est.</returns>
        protected override bool CanModificationGroupee()
        {
            return m_EnableGlobalOperations && List.Count > 0;
        }

        /// <summary>
        /// Effectue la modification groupée.
        /// </summary>
        protected override void ModificationGroupee()
        {
            Enumerable enumerable = new Enumerable(this);
            // The list is reloaded only when the dialog reports a change was applied.
            if (ModificationGroupeeDialogViewModel.Run(enumerable, enumerable.Count, new ModificationGroupeeViewModel()))
                RefreshList();
        }

        /// <summary>
        /// Line of List item.
        /// </summary>
        public class SerieLineViewModel : CommonLineViewModel<SerieListData>
        {
            public SerieLineViewModel(int index, ICommand openLinkCommand, SerieListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
            }

            private static object GetRowDetails(SerieListData data)
            {
                // Row details are built on demand from the series id, one summary per expanded
                // row.
                return new SerieSummaryViewModel(data.EntiteReference.Id);
            }

            #region Proprietes

            /// <summary>
            /// Titre normé de la série.
            /// </summary>
            public string TitreNorme
            {
                get { return Content.TitreNorme; }
            }

            /// <summary>
            /// Titre significatif du lien.
            /// </summary>
            public string TitreSignificatif
            {
                get { return Content.TitreSignificatif; }
            }

            /// <summary>
            /// Titre clé normé de la série.
            /// </summary>
            public string TitreCleNorme
            {
                get { return Content.TitreCleNorme; }
            }

            /// <summary>
            /// Liste des populairietés
            /// </summary>
            public string MarquesList
            {
                get
                {
                    // Either level may be null; an empty string is returned then so the export
                    // never shows null.
                    if (Content.Marques != null && Content.Marques.Actives != null)
                    {
                        return string.Join(", ", Content.Marques.Actives.Select(m => m.Marque.Libelle).ToArray());
                    }

                    return string.Empty;
                }
            }

            /// <summary>
            /// Libelle de la source.
            /// </summary>
            public string Source
            {
                get { return InstanceData.Instance.Global.GetSource(Content.IdSource); }
            }

            /// <summary>
            /// Est-ce que la notice notice a un compte rendu_enrichissement?
            /// </summary>
            public bool Rapproche
            {
                get { return Content.Rapproche; }
            }

            /// <summary>
            /// Chaîne contenant les libellés des langues.
            /// </summary>
            public string Langue
            {
                get
                {
                    return InstanceData.Instance.Global.IdLanguesXmlToString(Content.IdLangue);
                }
            }

            /// <summary>
            /// Libellé du statut.
            /// </summary>
            public string Statut
            {
                get
                {
                    // Neant has no label, so it shows as blank.
                    if (Content.IdStatut != Refonte.Constants.Global.Statut.Inconnu)
                    {
                        return InstanceData.Instance.Global.GetStatut(Content.IdStatut);
                    }
                    return string.Empty;
                }
            }

            /// <summary>
            /// identifiant ObvoLio.
            /// </summary>
            public string IdObvoLio
            {
                get { return Content.IdObvoLio; }
            }

            /// <summary>
            /// Numéro de série.
            /// </summary>
            public string NoSerie
            {
                get { return Content.NoSerie; }
            }

            /// <summary>
            /// ISSN.
            /// </summary>
            public string ISSN
            {
                get { return Content.ISSN; }
            }

            /// <summary>
            /// Libellé du type de numérotation.
            /// </summary>
            public string TypeNumerotationLibelle
            {
                get { return InstanceData.Instance.Serie.GetTypeNumerotation(Content.IdTypeNumerotation); }
            }

            /// <summary>
            /// Libellé de la catégorie de la série.
            /// </summary>
            public string CategorieSerieLibelle
            {
                get
                {
                    return GetLibelleSerie(InstanceData.Instance.Serie.GetCategorie(Content.IdCategorieSerie));
                }
            }

            /// <summary>
            /// Gets the libelle serie.
            /// </summary>
            /// <param name="libSerie">The lib serie.</param>
            /// <returns></returns>
            private string GetLibelleSerie(string libSerie)
            {
                // Only these two long category labels get shortened; any other label is returned
                // as it is.
                switch (libSerie)
                {
                    case "Section de catalogue":
                        libSerie = "SDC";
                        break;
                    case "Publication en plusieurs volumes":
                        libSerie = "PPV";
                        break;
                }
                return libSerie;
            }

            /// <summary>
            /// Libellé de la périodicité de la série.
            /// </summary>
            public string PeriodiciteSerieLibelle
            {
                get { return InstanceData.Instance.Serie.GetPeriodicite(Content.IdPeriodicite); }
            }
            #endregion

            /// <summary>
            /// Create a Line.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <param name="openLinkCommand">The open link command.</param>
            /// <param name="data">The data.</param>
            /// <returns></returns>
            public static SerieLineViewModel Create(int index, ICommand openLinkCommand, SerieListData data)
            {
                return new SerieLineViewModel(index, openLinkCommand, data);
            }
        }
    }
}

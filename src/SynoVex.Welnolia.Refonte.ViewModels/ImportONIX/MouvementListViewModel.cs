/*
 * Shows ONIX import movements in a virtualized grid that is loaded one cache block at a time, and
 * supports export and grouped modification of the listed rows. Each block is fetched through a
 * fresh ImportONIX service call with the current query and sort. The factory passed by the
 * constructor wraps each returned MouvementListData in a MouvementLineViewModel. Line properties
 * turn raw ids and flags into display text by looking up shared InstanceData tables, and the
 * export columns read those same properties by name. A successful grouped modification calls
 * RefreshList so the grid reloads from the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using System.Windows;
using System.IO;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.ServiceUtilities;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class MouvementListViewModel : CommonVirtualListViewModel<MouvementQuery, MouvementListViewModel.MouvementLineViewModel, MouvementListData, MouvementOrderBy>
    {
        /// <summary>
        /// Used as the initial Sort in the constructor: a single key, import time, ascending.
        /// </summary>
        private static readonly SortParam<MouvementOrderBy>[] m_DefaultSort = new SortParam<MouvementOrderBy>[] 
        {
            new SortParam<MouvementOrderBy> { Sort = MouvementOrderBy.QuandImport, Descending = false }
        };

        /// <summary>
        /// Each entry pairs a header with the name of a MouvementLineViewModel property, so the
        /// export reads the formatted values (for example "Oui"/"Non") rather than the raw data;
        /// renaming a property on the line view model requires renaming it here too.
        /// </summary>
        private static readonly Refonte.ClientLayer.Export.ExportColumn[] m_AvailableExportColumns = new Refonte.ClientLayer.Export.ExportColumn[]
        {
            new Refonte.ClientLayer.Export.ExportColumn("Id Mouvement", typeof(MouvementLineViewModel), "IdMouvement"),
            new Refonte.ClientLayer.Export.ExportColumn("Id Fichier", typeof(MouvementLineViewModel), "IdFichier"),
            new Refonte.ClientLayer.Export.ExportColumn("Etat", typeof(MouvementLineViewModel), "Etat"),
            new Refonte.ClientLayer.Export.ExportColumn("EAN Numerique", typeof(MouvementLineViewModel), "EANNumerique"),
            new Refonte.ClientLayer.Export.ExportColumn("EAN Papier", typeof(MouvementLineViewModel), "EANPapier"),
            new Refonte.ClientLayer.Export.ExportColumn("Titre", typeof(MouvementLineViewModel), "Titre"),
            new Refonte.ClientLayer.Export.ExportColumn("Auteurs", typeof(MouvementLineViewModel), "Auteurs"),
            new Refonte.ClientLayer.Export.ExportColumn("Marque", typeof(MouvementLineViewModel), "Marque"),            
            new Refonte.ClientLayer.Export.ExportColumn("Fournisseur", typeof(MouvementLineViewModel), "Fournisseur"),
            new Refonte.ClientLayer.Export.ExportColumn("Quand Import", typeof(MouvementLineViewModel), "QuandImport"),
            new Refonte.ClientLayer.Export.ExportColumn("Format", typeof(MouvementLineViewModel), "Format"),
            new Refonte.ClientLayer.Export.ExportColumn("Hors Périmètre", typeof(MouvementLineViewModel), "HorsPerimetre"),
            new Refonte.ClientLayer.Export.ExportColumn("PNB", typeof(MouvementLineViewModel), "PNB"),
            
        };

        /// <summary>
        /// Read-only row wrapper over one MouvementListData, which the base class exposes as
        /// Content.
        /// </summary>
        public class MouvementLineViewModel : CommonLineViewModel<MouvementListData>
        {            
            /// <summary>
            /// Built once per row from the nullable format id and returned as-is by
            /// FormatFichierVM.
            /// </summary>
            private Enregistrement.FormatFichierViewModel m_FormatFichierVM;
            public MouvementLineViewModel(Int32 index, ICommand openLinkCommand, MouvementListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
                m_FormatFichierVM = new Enregistrement.FormatFichierViewModel(data.IdFormatFichier);
            }
            /// <summary>
            /// Passed to the base constructor as the row-details provider; returning null gives
            /// every row no details content.
            /// </summary>
            private static Object GetRowDetails(MouvementListData data)
            {
                return null;
            }

            /// <summary>
            /// Static factory whose signature matches the lambda the list constructor hands to its
            /// base.
            /// </summary>
            public static MouvementLineViewModel Create(Int32 index, ICommand openLinkCommand, MouvementListData data)
            {
                return new MouvementLineViewModel(index, openLinkCommand, data);
            }

            public Int32 IdMouvement
            {
                get { return Content.IdMouvement; }
            }

            public Int32 IdFichier
            {
                get { return Content.IdFichier; }
            }

            public String Etat
            {
                // Resolves the state id to its label through the shared ImportONIX tables on every
                // read; nothing is cached in the row.
                get { return InstanceData.Instance.ImportONIX.GetEtatMouvement(Content.IdEtat); }
            }

            public String EANNumerique
            {
                get { return Content.EANNumerique; }
            }

            public String EANPapier
            {
                get { return Content.EANPapier; }
            }

            public String Titre
            {
                get { return Content.Titre; }
            }

            public String Auteurs
            {
                get { return Content.Auteurs; }
            }

            public String Marque
            {
                get { return Content.Marque; }
            }

            public String Fournisseur
            {
                get { return Content.NomFournisseur; }
            }

            public String QuandImport
            {
                // Formats as a four-digit year, month and day with no separators, so the text
                // sorts in date order; a missing import time gives an empty string.
                get { return Content.QuandImport.HasValue ? Content.QuandImport.Value.ToString("yyyyMMdd") : ""; }
            }

            public String Format
            {
                // Label lookup in the shared file-format table; a null format id gives
                // String.Empty without touching the table.
                get { return Content.IdFormatFichier.HasValue ? InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(Content.IdFormatFichier.Value) : String.Empty; }
            }

            public String HorsPerimetre
            {
                // Boolean flags are shown and exported as "Oui"/"Non".
                get { return Content.HorsPerimetre ? "Oui" : "Non"; }
            }

            public String PNB
            {
                get { return Content.PNB ? "Oui" : "Non"; }
            }

            public FormatFichierViewModel FormatFichierVM
            {
                get { return m_FormatFichierVM; }
            }
        }


        /// <summary>
        /// itemsPerCacheBlock sets how many rows each Load call asks for at once.
        /// </summary>
        public MouvementListViewModel(Boolean? isSingleSelect, Int32 itemsPerCacheBlock)
            : base((index, openLinkCommand, content) => MouvementLineViewModel.Create(index, openLinkCommand, content),isSingleSelect, itemsPerCacheBlock)
        {
            Sort = m_DefaultSort;
            // The check column is added before the data columns so that it comes first.
            AddCheckColumn();

            m_ColumnDefinitions.AddRange(MouvementColumn.IdMouvement, MouvementColumn.IdFichier,
                MouvementColumn.Etat, MouvementColumn.EANNumerique, 
                MouvementColumn.EANPapier, MouvementColumn.Titre,
                MouvementColumn.Auteurs, MouvementColumn.Marque,MouvementColumn.Fournisseur, MouvementColumn.QuandImport,              
                MouvementColumn.Format,MouvementColumn.HorsPerimetre,MouvementColumn.PNB
                );

            // Freezes the leading columns so they stay visible when scrolling: 2 when
            // IsSingleChecked is null, otherwise 2 + 1 = 3.
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked == null ? 0 : 1);
        }
        /// <summary>
        /// Convenience overload with 100 rows per cache block.
        /// </summary>
        public MouvementListViewModel(Boolean? isSingleSelect)
            : this(isSingleSelect, 100)
        {
        }
    
        /// <summary>
        /// Called by the base list for each block of rows; the service is created and disposed
        /// within the call.
        /// </summary>
        protected override ResultList<MouvementListData> Load(MouvementQuery query, Int32 startIndex, Int32 count)
        {
            try
            {
                using (var service = ServiceFactory.CreateService<ServiceContracts.IImportONIXService>())
                {
                    // Uses the same search-and-ventilate operation as the ventilated view but
                    // keeps only the row list and discards the breakdown.
                    return service.Proxy.SearchAndVentilateMouvement(query, Sort, startIndex, count, Search.VentilateOrderBy.Count).ResultList;
                }
            }
            catch (QueryParserException ex)
            {
                // Query parse errors are shown through the visualizer service, and any other
                // failure opens the exception dialog; in both cases the method falls through and
                // returns null instead of rethrowing.
                UIVisualizerService.InvokeError(ex);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            return null;
        }

        protected override Boolean CanExport()
        {
            // Export stays disabled while the list is empty.
            return List.Count > 0;
        }
        protected override void Export()
        {
            // The same enumerable object supplies both the rows and their count to the export
            // dialog.
            var enumerable = new Enumerable(this);
            ExportDialogViewModel.Run("MouvementList", m_AvailableExportColumns, enumerable, enumerable.Count);
        }

        protected override Boolean CanModificationGroupee()
        {
            return List.Count > 0;
        }
        protected override void ModificationGroupee()
        {
            var enumerable = new Enumerable(this);
            var content = new ModificationGroupeeViewModel();
            // The dialog receives every listed row through the enumerable; the list is reloaded
            // only when Run returns true, so a cancelled dialog leaves the rows as they were.
            if (ModificationGroupeeDialogViewModel.Run<MouvementLineViewModel, MouvementListData>(enumerable, enumerable.Count, content))
            {
                RefreshList();
            }
        }
    }
}

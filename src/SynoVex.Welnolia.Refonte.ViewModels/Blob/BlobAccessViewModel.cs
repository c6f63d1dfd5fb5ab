/*
 * Runs a search screen over blobs with two tabs that share one result list: a list with
 * ventilation counts and a per-line fiche view. InternalSearch completes a partial EAN with a
 * wildcard, clears the current fiche and the ventilator, then searches. BlobListWithVentilator
 * stores every ventilated query so refreshes can replay it, and it holds back refreshes requested
 * while its tab is inactive until Activate. Export either writes blob contents into a zip archive
 * or passes line view models to an export dialog. Grouped modifications and fiche edits trigger
 * refreshes through delegates that the outer constructor wires across the nested classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Blob;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;
using ICSharpCode.SharpZipLib.Zip;

#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class BlobAccessViewModel : AccessViewModel<BlobSimpleQueryViewModel, BlobQuery>
    {
        /// <summary>
        /// Full EAN length. In InternalSearch, an EAN shorter than this is treated as a prefix.
        /// </summary>
        private const int EAN_Length = 13;

        private readonly BlobListWithVentilator m_ListWithVentilator;
        private readonly BlobFicheListViewModel m_FicheList;

        /// <summary>
        /// Builds tab 0 (list and ventilator) and tab 1 (fiches). The fiche list wraps the same
        /// List instance, so a fiche index refers to a row of that list.
        /// </summary>
        public BlobAccessViewModel()
            : base(EAN_Length, new BlobSimpleQueryViewModel(null, true, true))
        {
            Title = "Eléments de couverture";

            m_ListWithVentilator = new BlobListWithVentilator(false, Query.Model);
            m_ListWithVentilator.List.OpenLink += BlobList_OpenLink;
            m_ListWithVentilator.Ventilateur.Ventilated += Ventilateur_Ventilated;
            SetTab(0, m_ListWithVentilator);

            m_FicheList = new BlobFicheListViewModel(m_ListWithVentilator.List);
            SetTab(1, m_FicheList);

            // Invalidate SelectedFiche when sort changes
            m_ListWithVentilator.List.PropertyChanged += List_PropertyChanged;
            // Gives BlobListViewModel.ModificationGroupee a way to replay the last ventilated
            // query without a reference to its container.
            m_ListWithVentilator.List.RefreshListWithVentilator = m_ListWithVentilator.Refresh;
            // Fiche edits go through RefreshWhenActive, so an edit made while tab 0 is hidden only
            // records a timestamp, and the refresh runs on the next Activate.
            m_FicheList.RefreshListWithVentilatorWhenActive = m_ListWithVentilator.RefreshWhenActive;
        }

        /// <summary>
        /// A sort change moves rows to new positions, so the selection goes back to the first line
        /// and the fiche built for the old position is dropped.
        /// </summary>
        private void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Sort")
            {
                m_ListWithVentilator.List.SelectedIndex = 0;
                InvalidateSelectedFiche();
            }
        }

        /// <summary>
        /// Lines whose Ean is null (shown as «supprimé» by BlobLineViewModel.Ean) or that are not
        /// BlobListData are not forwarded to List_OpenLink.
        /// </summary>
        protected void BlobList_OpenLink(EntiteReferenceLibelle erl)
        {
            var blob = erl as BlobListData;
            if (blob != null && blob.Ean != null)
                List_OpenLink(erl);
        }

        protected override void InternalSearch()
        {
            // Example: "978203" (6 characters, no trailing '*') becomes "978203*". A 13-character
            // EAN or "978*" is left as is. The change is made on the query model itself, so the
            // added wildcard stays there.
            if (!string.IsNullOrEmpty(Query.Ean) && Query.Ean.Length < EAN_Length && Query.Ean[Query.Ean.Length - 1] != '*')
                Query.Ean += "*";

            // The fiche is cleared and the ventilator reset before the new search, so neither one
            // keeps showing data from the previous results.
            InvalidateSelectedFiche();
            m_ListWithVentilator.Ventilateur.Clear();
            m_ListWithVentilator.Search(Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        /// <summary>
        /// Shared minimum wait before a refresh, used by ModificationGroupee and
        /// BlobListWithVentilator.Refresh.
        /// </summary>
        public static readonly TimeSpan MinRefreshDelay = TimeSpan.FromSeconds(2);

        /// <summary>
        /// One result row. The linked enregistrements are converted once in the constructor, and
        /// only cover blobs get a thumbnail and a command to enlarge it.
        /// </summary>
        public class BlobLineViewModel : CommonLineViewModel<BlobListData>
        {
            private const string s_ElementsDeCouvertureWindowName = "ElementsDeCouvertureWindow";

            public BlobLineViewModel(int index, ICommand openLinkCommand, BlobListData data)
                : base(index, openLinkCommand, data, null)
            {
                EnregistrementLiéList = data.EnregistrementLiéDataList
                    .Select(eld => new EnregistrementLiéDataViewModel(eld)).ToList();

                // Only TypeBlob.Couverture builds an image model, using the thumbnail loader. For
                // every other type, Imagette and ShowInExtraWindowCommand stay null and
                // HasImagette stays false, so bindings must handle a null Imagette.
                var imageBlobModel = data.TypeBlob == SynoVex.Welnolia.Refonte.Constants.Blob.TypeBlob.Couverture
                    ? new ImageBlobModel(data.EntiteReference.Id, data.Fournisseur, ImageBlobLoader.DefaultImagetteBlobLoader)
                    : null;

                if (imageBlobModel != null)
                {
                    Imagette = new PaginatingImageBlobViewModel(imageBlobModel);

                    ShowInExtraWindowCommand = new DelegateCommand(ShowInExtraWindow, CanShowInExtraWindow);

                    HasImagette = true;
                }
            }

            /// <summary>
            /// Reached only through the command created when Imagette was set, so Imagette is not
            /// null here.
            /// </summary>
            private bool CanShowInExtraWindow()
            {
                return Imagette.HasImage;
            }

            private void ShowInExtraWindow()
            {
                if (!Imagette.HasImage)
                    return;

                // Opens the named window, titled with type and EAN, and fills it with a new model
                // for the same image id and supplier that uses the full-image loader instead of
                // the thumbnail loader.
                var window = UIVisualizerService.GetNamedWindow(s_ElementsDeCouvertureWindowName, "WindowView", null, null, true);
                window.Title = TypeBlob + ": " + Ean;
                var imageBlobModel = new ImageBlobModel(Imagette.ImageBlobModel.IdImage, Imagette.ImageBlobModel.Fournisseur, ImageBlobLoader.DefaultImageBlobLoader);
                window.Content = new PaginatingImageBlobViewModel(imageBlobModel, 755.9055118110236, 755.9055118110236, true);
            }

            /// <summary>
            /// A null Ean is the same case that BlobList_OpenLink refuses to open.
            /// </summary>
            public string Ean => (Content.Ean ?? "«supprimé»");
            public string CategorieBlob => InstanceData.Instance.Global.CategorieBlobData.GetLibelle(Content.CategorieBlob);
            public string TypeBlob => InstanceData.Instance.Global.TypeBlobData.GetLibelle(Content.TypeBlob);

            public PaginatingImageBlobViewModel Imagette { get; private set; }
            public bool HasImagette { get; private set; }
            public ICommand ShowInExtraWindowCommand { get; private set; }

            public string Fournisseur => InstanceData.Instance.Systeme.Fournisseur.GetLibelle(Content.Fournisseur);

            public string ValiseFilename => (Content.Valise != null) ? Content.Valise.Libelle : "";

            public DateTime QuandEnvoi => Content.QuandEnvoi;

            public string FichierFilename => (Content.Fichier != null) ? Content.Fichier.Libelle : "";

            /// <summary>
            /// Each Export property holds one value per linked enregistrement, separated by " | ",
            /// in the same order across all five properties, so the exported columns line up
            /// position by position.
            /// </summary>
            public string ExportFormatPerEnregistrement => StringUtils.IdsToString(EnregistrementLiéList, eld => eld.FormatFichierVM.TooltipFormatFichier, " | ");

            public string ExportMarquesPerEnregistrement => StringUtils.IdsToString(EnregistrementLiéList, eld => eld.Marques, " | ");

            public string ExportEanPerEnregistrement => StringUtils.IdsToString(EnregistrementLiéList, eld => eld.Eans, " | ");

            public string ExportNoCalipsePerEnregistrement => StringUtils.IdsToString(EnregistrementLiéList, eld => eld.NoCalipse, " | ");

            public string ExportEnregistrementList => StringUtils.IdsToString(EnregistrementLiéList, eld => eld.Enregistrement.Libelle, " | ");

            public List<EnregistrementLiéDataViewModel> EnregistrementLiéList { get; private set; }

            /// <summary>
            /// Isu and Lot convert the stored ids through the NoCalipseIf helpers of the Lot
            /// constants.
            /// </summary>
            public string Isu
            {
                get
                {
                    return SynoVex.Welnolia.Refonte.Constants.Lot.Isu.NoCalipseIf(Content.IdIsu);
                }
            }
            public string Lot
            {
                get
                {
                    return SynoVex.Welnolia.Refonte.Constants.Lot.Lot.NoCalipseIf(Content.IdLot);
                }
            }

            /// <summary>
            /// Factory with the signature the base list expects for building lines.
            /// </summary>
            public static BlobLineViewModel Create(int index, ICommand openLinkCommand, BlobListData data)
            {
                return new BlobLineViewModel(index, openLinkCommand, data);
            }

            /// <summary>
            /// Turns one linked enregistrement into display strings. Its inner lists use ", " so
            /// they stay distinct from the " | " that separates enregistrements.
            /// </summary>
            public class EnregistrementLiéDataViewModel
            {
                public string Marques { get; private set; }
                public string Eans { get; private set; }
                public string NoCalipse { get; private set; }
                public EntiteReferenceLibelle Enregistrement { get; private set; }
                public FormatFichierViewModel FormatFichierVM { get; private set; }

                public EnregistrementLiéDataViewModel(BlobListData.EnregistrementLiéData eld)
                {
                    Marques = StringUtils.IdsToString(eld.MarqueList, (IdLibelle<int> il) => il.Libelle, ", ");
                    Eans = StringUtils.IdsToString(eld.EanList, (string s) => s, ", ");
                    NoCalipse = eld.NoCalipse;
                    // Wraps the enregistrement as an entity reference so it can be shown with its
                    // label like other linked entities.
                    Enregistrement = new EntiteReferenceLibelle(EntiteReference.NewForEnregistrement(eld.Enregistrement.Id), eld.Enregistrement.Libelle);
                    FormatFichierVM = new FormatFichierViewModel(eld.IdFormatFichier);
                }
            }
        }

        /// <summary>
        /// Virtual list of blob lines, loaded from IEnregistrementService in cache blocks, with
        /// export and grouped-modification actions.
        /// </summary>
        public class BlobListViewModel : CommonVirtualListViewModel<BlobQuery, BlobLineViewModel, BlobListData, BlobOrderBy>
        {
            public BlobListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
                : base(BlobLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
            {
                // Uses the static default sort, TypeBlob ascending.
                Sort = m_DefaultSort;

                AddDetailsColumn();
                AddCheckColumn();

                DetailsVisible = true;

                m_ColumnDefinitions.AddRange(new[]
                    {
                        ColumnDefinition.New("BlobColumn.Ean", "EAN", true, false),
                        ColumnDefinition.New("BlobColumn.Type", "Type", true, true),
                        ColumnDefinition.New("BlobColumn.Categorie", "Catégorie", true, true),
                        ColumnDefinition.New("BlobColumn.Image", "Image", true, true),
                        ColumnDefinition.New("BlobColumn.Fournisseur", "Fournisseur", true, true),
                        ColumnDefinition.New("BlobColumn.QuandEnvoi", "Envoi", true, true),
                        ColumnDefinition.New("BlobColumn.Filename", "Fichier", true, true) ,
                        ColumnDefinition.New("BlobColumn.ValiseFilename", "Valise", true, true) ,
                        ColumnDefinition.New("BlobColumn.Isu", "ISU", true, true),
                        ColumnDefinition.New("BlobColumn.Lot", "Lot", true, true),
                        ColumnDefinition.New("BlobColumn.FormatPerEnregistrement", "FormatPerEnregistrement", true, true),
                        ColumnDefinition.New("BlobColumn.MarquesPerEnregistrement", "MarquesPerEnregistrement", true, true),
                        ColumnDefinition.New("BlobColumn.EansPerEnregistrement", "EansPerEnregistrement", true, true),
                        ColumnDefinition.New("BlobColumn.NoCalipsePerEnregistrement", "NoCalipsePerEnregistrement", true, true),
                        ColumnDefinition.New("BlobColumn.EnregistrementList", "EnregistrementList", true, true),
                    });

                // Freezes one leading column, or two when IsSingleChecked has a value.
                m_ColumnDefinitions.FrozenColumnCount = 1 + (IsSingleChecked.HasValue ? 1 : 0);
            }

            /// <summary>
            /// Loads pages in cache blocks of 100 items.
            /// </summary>
            public BlobListViewModel(bool? isSingleSelect)
                : this(isSingleSelect, 100) { }

            /// <summary>
            /// Fetches one page with the current Sort. A query parse error and any other exception
            /// are both reported to the user, and in either case null is returned, so no page is
            /// produced.
            /// </summary>
            protected override ResultList<BlobListData> Load(BlobQuery query, int startIndex, int count)
            {
                try
                {
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                        return serviceHolder.Proxy.SearchBlobs(query, Sort, startIndex, count);
                }
                catch (QueryParserException ex)
                {
                    UIVisualizerService.InvokeError(ex);
                }
                catch (Exception ex)
                {
                    ExceptionDialogViewModel.ShowDialog(ex);
                }

                return null;
            }

            public Action RefreshListWithVentilator { get; set; }

            /// <summary>
            /// Export and grouped modification are only possible when the list has rows.
            /// </summary>
            protected override bool CanExport()
            {
                return this.List.Count > 0;
            }

            /// <summary>
            /// Makes archive entry names unique. HashSet.Add returns false when a name is already
            /// present. Example: if "v/a.jpg" is taken, the next tries are "v/a2.jpg", then
            /// "v/a3.jpg". With no extension, "a" becomes "a2". The default comparer is
            /// case-sensitive, so "A.jpg" and "a.jpg" are both accepted.
            /// </summary>
            private string GenerateUniqueFileName(string filename, HashSet<string> usedNames)
            {
                if (usedNames.Add(filename))
                    return filename;

                var extension = Path.GetExtension(filename);
                var basename = filename.Substring(0, filename.Length - extension.Length);
                var i = 2;

                while (true)
                {
                    filename = basename + i + extension;

                    if (usedNames.Add(filename))
                        return filename;

                    ++i;
                }
            }

            /// <summary>
            /// Yes exports the blob contents, No exports the list fields, and Cancel or any other
            /// reply does nothing.
            /// </summary>
            protected override void Export()
            {
                string Content = $"Voulez vous exporter les éléments de couverture mêmes?{Environment.NewLine}{Environment.NewLine}" 
                    + $"Oui pour exporter les éléments de couverture{Environment.NewLine}"
                    + "Non pour exporter les informations dans la liste";
                string Caption = "Contenu de l'export";
                var result = UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.YesNoCancel, Content, Caption);
                switch (result)
                {
                    case MessageBoxReply.Yes:
                        ExportBlobs();
                        break;
                    case MessageBoxReply.No:
                        ExportList();
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Cette méthode permet d'exporter les blobs sélectionnés, lors d'une action d'export
            /// </summary>
            private void ExportBlobs()
            {
                // An empty or blank path means the user did not choose a file.
                var filename = DialogService.ChooseFile("Choisissez le fichier d'export");

                if (string.IsNullOrWhiteSpace(filename))
                    return;

                try
                {
                    // XML entries are written as a UTF-8 byte order mark followed by the UTF-8
                    // text.
                    var encoding = Encoding.UTF8;
                    var bom = encoding.GetPreamble();
                    var usedEntryNames = new HashSet<string>();

                    // One service proxy serves every fetch for the whole archive.
                    using (var zipStream = new ZipOutputStream(File.Create(filename)))
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                    {
                        // Level 9 is SharpZipLib's strongest compression.
                        zipStream.SetLevel(9);

                        foreach (var blob in EnumerateCheckedOrAll())
                        {
                            var id = blob.EntiteReference.Id;
                            var entryName = blob.Fichier.Libelle;

                            // Blobs from a valise go in a folder named after it.
                            if (blob.Valise != null)
                                entryName = blob.Valise.Libelle + "/" + entryName;

                            // Names are made unique before PutNextEntry, because two blobs can
                            // have the same file and valise names.
                            entryName = GenerateUniqueFileName(entryName, usedEntryNames);
                            zipStream.PutNextEntry(new ZipEntry(entryName));

                            byte[] content;

                            // The content is chosen by the entity type of the reference, not by
                            // TypeBlob. Any other entity type throws, which stops the whole
                            // export.
                            switch (blob.EntiteReference.IdTypeEntite)
                            {
                                case Constants.Global.TypeEntite.IdImage:
                                    content = serviceHolder.Proxy.GetImageBytes(id, false);
                                    if (content == null)
                                        throw new InvalidOperationException("image not found");
                                    break;

                                case Constants.Global.TypeEntite.IdArgumentaire:
                                    var argumentaireXml = serviceHolder.Proxy.GetArgumentaireXml(id);
                                    if (argumentaireXml == null || argumentaireXml.Xml == null)
                                        throw new InvalidOperationException("argumentaire not found");
                                    // DisableFormatting writes the XML without added indentation.
                                    // The BOM goes into the current entry just before the text
                                    // bytes.
                                    var argumentaireString = argumentaireXml.Xml.ToString(SaveOptions.DisableFormatting);
                                    zipStream.Write(bom, 0, bom.Length);
                                    content = encoding.GetBytes(argumentaireString);
                                    break;

                                case Constants.Global.TypeEntite.IdTableDesMatieres:
                                    var tableDesMatièresXml = serviceHolder.Proxy.GetTableDesMatièresXml(id);
                                    if (tableDesMatièresXml == null || tableDesMatièresXml.Xml == null)
                                        throw new InvalidOperationException("table des matières not found");
                                    var tableDesMatièresString = tableDesMatièresXml.Xml.ToString(SaveOptions.DisableFormatting);
                                    zipStream.Write(bom, 0, bom.Length);
                                    content = encoding.GetBytes(tableDesMatièresString);
                                    break;

                                default:
                                    throw new NotSupportedException();
                            }

                            // Image bytes are written as received. For XML entries these bytes
                            // follow the BOM already written.
                            zipStream.Write(content, 0, content.Length);
                        }

                        // Finish writes the zip central directory. Without it, the archive cannot
                        // be read.
                        zipStream.Finish();
                        zipStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing image or XML document, deletes the partly
                    // written file before the error is shown.
                    File.Delete(filename);
                    ExceptionDialogViewModel.ShowDialog(ex);
                }

            }

            /// <summary>
            /// Cette méthode permet d'exporter les infos liées aux blobs de la liste, lors d'une action d'export
            /// </summary>
            private void ExportList()
            {
                // Passes the whole list, with its count, to the export dialog, which offers the
                // columns in m_AvailableExportColumns.
                CommonVirtualListViewModel<BlobLineViewModel, BlobListData>.Enumerable enumerable = new CommonVirtualListViewModel<BlobLineViewModel, BlobListData>.Enumerable(this);
                ExportDialogViewModel.Run("BlobList", m_AvailableExportColumns, enumerable, enumerable.Count);
            }

            protected override bool CanModificationGroupee()
            {
                return this.List.Count > 0;
            }

            protected override void ModificationGroupee()
            {
                var enumerable = new CommonVirtualListViewModel<BlobLineViewModel, BlobListData>.Enumerable(this);
                var modificationGroupeeViewModel = new ModificationGroupeeViewModel();
                // Runs only when the dialog returns true.
                if (ModificationGroupeeDialogViewModel.Run<BlobLineViewModel, BlobListData>(enumerable, enumerable.Count, modificationGroupeeViewModel))
                {
                   // After a deletion, the checked ids refer to rows that are gone, so all checks
                   // are cleared.
                   if (modificationGroupeeViewModel.Supprimer)
                        CheckedIds.Set(false);
                    
                    if (RefreshListWithVentilator != null)
                    {
                        // The refresh is posted at Background priority, and the callback sleeps
                        // MinRefreshDelay (2 s) before replaying the last ventilated query.
                        UIVisualizerService.ApplicationDispatcherBeginInvoke(() =>
                        {
                            Thread.Sleep(MinRefreshDelay);
                            RefreshListWithVentilator();
                        }, DispatcherPriority.Background);
                    }
                }
            }

            /// <summary>
            /// Also assigned to Sort by the constructor.
            /// </summary>
            private static readonly SortParam<BlobOrderBy>[] m_DefaultSort = { new SortParam<BlobOrderBy> { Sort = BlobOrderBy.TypeBlob, Descending = false } };

            /// <summary>
            /// Each header is mapped to a BlobLineViewModel property through nameof, so renaming a
            /// property is checked at compile time.
            /// </summary>
            private static readonly ExportColumn[] m_AvailableExportColumns =
            {
                ExportColumn.New<BlobLineViewModel>("EAN", nameof(BlobLineViewModel.Ean)),
                ExportColumn.New<BlobLineViewModel>("Type", nameof(BlobLineViewModel.TypeBlob)),
                ExportColumn.New<BlobLineViewModel>("Catégorie", nameof(BlobLineViewModel.CategorieBlob)),
                ExportColumn.New<BlobLineViewModel>("Fournisseur", null),
                ExportColumn.New<BlobLineViewModel>("Envoi", nameof(BlobLineViewModel.QuandEnvoi)),
                ExportColumn.New<BlobLineViewModel>("Fichier", nameof(BlobLineViewModel.FichierFilename)),
                ExportColumn.New<BlobLineViewModel>("Valise", nameof(BlobLineViewModel.ValiseFilename)),
                ExportColumn.New<BlobLineViewModel>("ISU", nameof(BlobLineViewModel.Isu)),
                ExportColumn.New<BlobLineViewModel>("Lot", null),
                ExportColumn.New<BlobLineViewModel>("Format", nameof(BlobLineViewModel.ExportFormatPerEnregistrement)),
                ExportColumn.New<BlobLineViewModel>("Marques", nameof(BlobLineViewModel.ExportMarquesPerEnregistrement)),
                ExportColumn.New<BlobLineViewModel>("Ean", nameof(BlobLineViewModel.ExportEanPerEnregistrement)),
                ExportColumn.New<BlobLineViewModel>("NoCalipse", nameof(BlobLineViewModel.ExportNoCalipsePerEnregistrement)),
                ExportColumn.New<BlobLineViewModel>("Enregistrement", nameof(BlobLineViewModel.ExportEnregistrementList))
            };
        }

        /// <summary>
        /// Adds ventilation counts to the blob list. It keeps the last ventilated query and defers
        /// refreshes requested while the tab is inactive.
        /// </summary>
        public class BlobListWithVentilator : ListWithVentilateurViewModel<BlobQuery, BlobListViewModel, BlobLineViewModel, BlobListData, BlobOrderBy, BlobVentilator, BlobVentilateurViewModel>
        {
            private readonly BlobQuery m_QueryModel;

            public BlobListWithVentilator(bool? isSingleSelect, BlobQuery queryModel)
                : base(new BlobListViewModel(isSingleSelect), new BlobVentilateurViewModel(queryModel))
            {
                m_QueryModel = queryModel;
                // Before any search, Refresh replays the query model passed to the constructor.
                LastVentilatedQuery = m_QueryModel;
            }

            public BlobQuery LastVentilatedQuery { get; private set; }

            /// <summary>
            /// m_RefreshOnActivate holds the time of a deferred refresh request, or null if there
            /// is none.
            /// </summary>
            private bool m_IsActive;
            private DateTime? m_RefreshOnActivate;

            /// <summary>
            /// Refreshes now if the tab is active. Otherwise it records the request time, and
            /// Activate replays it later.
            /// </summary>
            public void RefreshWhenActive()
            {
                if (m_IsActive)
                    Refresh();
                else
                    m_RefreshOnActivate = DateTime.Now;
            }

            /// <summary>
            /// Example: a request at t, then activation at t+0.5 s, gives timeToWait 1.5 s. A
            /// callback is posted that sleeps 1.5 s and calls Refresh again. By then this call has
            /// already cleared m_RefreshOnActivate, so the second call takes the else branch and
            /// searches. Each search uses a new BlobQuery built from LastVentilatedQuery.
            /// </summary>
            public void Refresh()
            {
                if (m_RefreshOnActivate != null)
                {
                    var timeToWait = m_RefreshOnActivate.Value + MinRefreshDelay - DateTime.Now;

                    if (timeToWait.Ticks > 0)
                    {
                        UIVisualizerService.ApplicationDispatcherBeginInvoke(() => 
                        {
                            Thread.Sleep(timeToWait);
                            Refresh();
                        }, DispatcherPriority.Background);
                    }
                    else
                    {
                        Search(new BlobQuery(LastVentilatedQuery));
                    }
                }
                else
                {
                    var query = new BlobQuery(LastVentilatedQuery);
                    Search(query);
                }

                m_RefreshOnActivate = null;
            }

            /// <summary>
            /// Every ventilated search records its query, which Refresh replays. The page size is
            /// the list's cache block size, and ventilation entries are ordered by count.
            /// </summary>
            protected override VentilatedResultList<BlobListData, BlobVentilator> LoadAndVentilate(BlobQuery query, int startIndex)
            {
                LastVentilatedQuery = query;
                using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                    return serviceHolder.Proxy.SearchAndVentilateBlobs(
                        query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);
            }

            /// <summary>
            /// Replays a refresh deferred by RefreshWhenActive, with the delay handled in Refresh.
            /// </summary>
            public override void Activate()
            {
                base.Activate();
                m_IsActive = true;
                if (m_RefreshOnActivate != null)
                    Refresh();
            }

            public override void Deactivate()
            {
                base.Deactivate();
                m_IsActive = false;
            }
        }

        /// <summary>
        /// Builds the fiche view model for the selected row, choosing its class from the row's
        /// TypeBlob.
        /// </summary>
        private class BlobFicheListViewModel : FicheListViewModel
        {
            private const string BlobWindowName = "BlobWindowName";

            public BlobFicheListViewModel(CommonListViewModel resultList)
                : base(resultList) { }

            public override string PagerPrefix { get { return "Elements"; } }

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // selectedFicheIndex is 1-based: index 1 reads row 0 of the shared list.
                var line = ((BlobListViewModel)m_ResultList)[selectedFicheIndex - 1];
                FichePartEditViewModelBase fiche;
                switch (line.Content.TypeBlob)
                {
                    case TypeBlob.Couverture:
                        fiche = new CouvertureFichePartSignalétiqueViewModel(line.EntiteReference.Id);
                        break;
                    case TypeBlob.CopieNumériqueArgumentaire:
                        fiche = new CopieNumériqueArgumentaireFichePartSignalétiqueViewModel(line.EntiteReference.Id);
                        break;
                    case TypeBlob.CopieNumériqueTableDesMatières:
                        fiche = new CopieNumériqueTableDesMatièresFichePartSignalétiqueViewModel(line.EntiteReference.Id);
                        break;
                    case TypeBlob.Argumentaire:
                        fiche = new ArgumentaireFichePartSignalétiqueViewModel(line.EntiteReference.Id);
                        break;
                    case TypeBlob.TableDesMatières:
                        fiche = new TableDesMatièresFichePartSignalétiqueViewModel(line.EntiteReference.Id);
                        break;
                    default:
                        // Any other TypeBlob throws, so that row has no fiche.
                        throw new NotSupportedException("Type de blob " + line.TypeBlob + " non supporté");
                }

                // After an edit, the list is refreshed (or the refresh deferred) and the fiche is
                // rebuilt at the same index. The call subscribes to the new fiche too, but after a
                // refresh that index may point to a different row.
                fiche.FicheChanged += (_, __) =>
                {
                    RefreshListWithVentilatorWhenActive?.Invoke();
                    SelectedFiche = GetSelectedFiche(selectedFicheIndex);
                };

                return fiche;
            }

            /// <summary>
            /// Set by the outer constructor to BlobListWithVentilator.RefreshWhenActive.
            /// </summary>
            public Action RefreshListWithVentilatorWhenActive { get; set; }
        }
    }
}

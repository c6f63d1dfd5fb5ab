/*
 * Backs a search form for stored attachments: each bound property reads and writes the BlobQuery
 * kept by the base class, so on-screen edits go straight into the query that will be run. The
 * constructor starts from a clone of a static template whose categories exclude CopieConforme,
 * pre-ticks suppliers by the image/text flags, and turns stored ids back into text. EAN criteria
 * come either from one typed value or from a list read from a file in the background;
 * LoadIsbnsEansFile and SaisirIsbnEan switch between the two modes. Lot, Isu and Enregistrement
 * keep the typed text beside the parsed id, so the indexer can flag text that did not parse.
 * HasValueInternal, the two ReinitInternal overloads and GetSearchExpressionText are the
 * CommonQueryViewModel overrides that read or reset this state.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Linq;
using System.Text;
using System;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Blob;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.ViewModels.Components.FournisseurTreeComboBox;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    /// <summary>
    /// Search form for stored attachments; each property writes straight into m_Query, and the
    /// IDataErrorInfo part flags text that did not parse.
    /// </summary>
    public class BlobSimpleQueryViewModel : CommonQueryViewModel<BlobQuery>, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Shared template, cloned per instance so no form mutates another's defaults.
        /// </summary>
        private static readonly BlobQuery m_DefaultBlobQuery;

        /// <summary>
        /// Runs once, before the first instance is built, so the category list is worked out a
        /// single time and every form then clones the result.
        /// </summary>
        static BlobSimpleQueryViewModel()
        {
            m_DefaultBlobQuery = new BlobQuery();

            var categorieBlobList = EnumUtils.GetValues<CategorieBlob>()
                .Where(cb => cb != CategorieBlob.CopieConforme); // CC can not be askable in UI
            // With this, a default query already selects every category except CopieConforme, and
            // that selection shows in CategorieBlobCollection below.
            m_DefaultBlobQuery.CategorieBlobCollection.AddValues(categorieBlobList);
        }

        /// <summary>
        /// A query passed in is used as is, not cloned, so the form edits the caller's object; only
        /// a null query falls back to a copy of the template.
        /// </summary>
        public BlobSimpleQueryViewModel(BlobQuery query = null, bool forImage = true, bool forTextes = true)
            : base(query ?? (BlobQuery)m_DefaultBlobQuery.Clone(), true)
        {
            // The wrapper is built over m_Query.TypeBlobCollection, so ticking a type changes the
            // query's own collection; the labels come from the global type list.
            TypeBlobCollection = new CheckedIdCollectionViewModel<TypeBlob>(
                m_Query.TypeBlobCollection,
                InstanceData.Instance.Global.TypeBlobData.List)
            {
                MaxContentLibelles = Int32.MaxValue
            };
            CategorieBlobCollection = new CheckedIdCollectionViewModel<CategorieBlob>(
                m_Query.CategorieBlobCollection,
                InstanceData.Instance.Global.CategorieBlobData.List)
            {
                MaxContentLibelles = Int32.MaxValue
            };

            // Built over m_Query.FournisseurCollection; the SetCheckedIds call below is applied
            // even when a query was passed in.
            Fournisseur = new FournisseurTreeComboBoxViewModel(m_Query.FournisseurCollection);
            
            // Only fournisseurs corresponding to the current blob category (image or texte)
            Func<FournisseurIdLibelle, bool> listFilter;
            // Both flags true, or both false, means all image and text suppliers are ticked.
            if (forImage == forTextes)
            {
                listFilter = fil => fil.Couverture || fil.CopieNumeriqueArgumentaire || fil.CopieNumeriqueTableDesMatieres || fil.XmlArgumentaire || fil.XmlTableDesMatieres;
            }
            else if (forImage)
            {
                // Example: a supplier whose only flag is XmlArgumentaire passes the combined
                // filter and the text filter, but not this image filter.
                listFilter = fil => fil.Couverture || fil.CopieNumeriqueArgumentaire || fil.CopieNumeriqueTableDesMatieres;
            }
            else
            {
                listFilter = fil => fil.XmlArgumentaire || fil.XmlTableDesMatieres;
            }

            Fournisseur.SetCheckedIds(
                InstanceData.Instance.Systeme.Fournisseur.List
                .Where(listFilter)
                .Select(fil => fil.Id)
                .ToList());

            // Show the stored ids back as text so the text fields match the query.
            if (m_Query.IdLot != null)
            {
                // The backing fields are set directly, not through the setters, so the text is not
                // parsed again and no change notification is raised during construction.
                m_Lot = SynoVex.Welnolia.Refonte.Constants.Lot.Lot.NoCalipse(m_Query.IdLot.Value);
            }
            if (m_Query.IdIsu != null)
            {
                m_Isu = SynoVex.Welnolia.Refonte.Constants.Lot.Isu.NoCalipse(m_Query.IdIsu.Value);
            }
            if (m_Query.IdEnregistrement != null)
            {
                m_Enregistrement = SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipse(m_Query.IdEnregistrement.Value, false);
            }

            // The picker is built over m_Query.Marque, the same way the collections above wrap the
            // query's own data.
            MarquePicker = new MarquePickerBoxViewModel(m_Query.Marque);

            BackgroundProcess = new BackgroundProcessViewModel();

            // The form starts in single-EAN mode, with no loaded list and no status text.
            m_IsbnsEansFileLoadResult = null;
            IsIsbnsEansFileLoaded = false;
            LoadIsbnsEansFileCommand = new DelegateCommand(LoadIsbnsEansFile);
            SaisirIsbnEanCommand = new DelegateCommand(SaisirIsbnEan);
        }

        #region ISBN-EAN file

        /// <summary>
        /// If the dialog returns null, the method returns before anything is changed, so the EAN
        /// and any list already loaded stay as they were.
        /// </summary>
        private void LoadIsbnsEansFile()
        {
            var filename = DialogService.ChooseFile("Choisissez un fichier contenant des numéros ISBN ou EAN");
            if (filename == null)
            {
                return;
            }

            // A loaded file replaces the single EAN search; the EAN is cleared before the file is
            // read.
            Ean = null;
            // The flag is set before the background work starts, so the form switches to list mode
            // at once, while extraction may still be running.
            IsIsbnsEansFileLoaded = true;
            // This placeholder shows until the completion callback below replaces it with the
            // count.
            IsbnsEansFileLoadResult = "Chargement en cours...";
            BackgroundProcess.Run(
                () => FileUploadQueryViewModel.ExtractIsbnsEansFromFile(filename),
                result =>
                {
                    // Runs once extraction completes; result.Count is read, so a null result would
                    // throw here.
                    m_Query.Eans = result;
                    // Example: a file that yields 250 numbers shows "Numéros EAN chargés: 250".
                    IsbnsEansFileLoadResult = "Numéros EAN chargés: " + result.Count;
                });
        }

        /// <summary>
        /// Returns to single-EAN entry by discarding the loaded list.
        /// </summary>
        private void SaisirIsbnEan()
        {
            IsbnsEansFileLoadResult = null;
            IsIsbnsEansFileLoaded = false;
            // HasValueInternal counts this list as a criterion, so clearing it removes the file as
            // a criterion.
            m_Query.Eans = null;
        }


        private bool m_IsIsbnsEansFileLoaded;
        private string m_IsbnsEansFileLoadResult;

        #endregion

        public CheckedIdCollectionViewModel<TypeBlob> TypeBlobCollection { get; private set; }
        public CheckedIdCollectionViewModel<CategorieBlob> CategorieBlobCollection { get; private set; }
        public FournisseurTreeComboBoxViewModel Fournisseur { get; private set; }
        /// <summary>
        /// Reads and writes QuandEnvoi.Min on the query. Because the setter compares values first,
        /// setting the same value again (for example null twice) raises no notification.
        /// </summary>
        public DateTime? MinQuandEnvoi
        {
            get { return m_Query.QuandEnvoi.Min; }
            set
            {
                if (value != m_Query.QuandEnvoi.Min)
                {
                    m_Query.QuandEnvoi.Min = value;
                    OnPropertyChanged("MinQuandEnvoi");
                }
            }
        }
        public DateTime? MaxQuandEnvoi
        {
            get { return m_Query.QuandEnvoi.Max; }
            set
            {
                if (value != m_Query.QuandEnvoi.Max)
                {
                    m_Query.QuandEnvoi.Max = value;
                    OnPropertyChanged("MaxQuandEnvoi");
                }
            }
        }
        public string Ean
        {
            get { return m_Query.Ean; }
            set
            {
                if (value != m_Query.Ean)
                {
                    m_Query.Ean = value;
                    OnPropertyChanged("Ean");
                }
            }
        }
        public ICommand LoadIsbnsEansFileCommand { get; private set; }
        public ICommand SaisirIsbnEanCommand { get; private set; }
        public BackgroundProcessViewModel BackgroundProcess { get; private set; }
        /// <summary>
        /// Pure form state: it is not stored in the query, and only the two EAN commands change it.
        /// </summary>
        public bool IsIsbnsEansFileLoaded
        {
            get
            {
                return m_IsIsbnsEansFileLoaded;
            }
            set
            {
                if (value != m_IsIsbnsEansFileLoaded)
                {
                    m_IsIsbnsEansFileLoaded = value;
                    OnPropertyChanged("IsIsbnsEansFileLoaded");
                }
            }
        }
        public string IsbnsEansFileLoadResult
        {
            get
            {
                return m_IsbnsEansFileLoadResult;
            }
            set
            {
                if (value != m_IsbnsEansFileLoadResult)
                {
                    m_IsbnsEansFileLoadResult = value;
                    OnPropertyChanged("IsbnsEansFileLoadResult");
                }
            }
        }

        private string m_Lot;
        public string Lot
        {
            get
            {
                return m_Lot;
            }
            set
            {
                // The text is compared, not the id, so typing the same text again does not parse
                // it a second time.
                if (value != m_Lot)
                {
                    m_Lot = value;
                    // Parsing may give null for bad text; the indexer reports that as invalid, so
                    // the text is kept separately from the id.
                    m_Query.IdLot = SynoVex.Welnolia.Refonte.Constants.Lot.Lot.ParseNoCalipse(m_Lot, true);
                    OnPropertyChanged("Lot");
                }
            }
        }

        private string m_Isu;
        public string Isu
        {
            get
            {
                return m_Isu;
            }
            set
            {
                if (value != m_Isu)
                {
                    m_Isu = value;
                    // Same scheme as Lot: the text goes into m_Isu, the parsed id or null into
                    // IdIsu, and the "Isu" case of the indexer checks them.
                    m_Query.IdIsu = SynoVex.Welnolia.Refonte.Constants.Lot.Isu.ParseNoCalipse(m_Isu, true);
                    OnPropertyChanged("Isu");
                }
            }
        }

        private string m_Enregistrement;
        public string Enregistrement
        {
            get
            {
                return m_Enregistrement;
            }
            set
            {
                if (value != m_Enregistrement)
                {
                    m_Enregistrement = value;
                    // The parsed id or null goes into IdEnregistrement; the "Enregistrement" case
                    // of the indexer compares it with the stored text.
                    m_Query.IdEnregistrement = SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.ParseNoCalipse(m_Enregistrement, true);
                    OnPropertyChanged("Enregistrement");
                }
            }
        }

        public MarquePickerBoxViewModel MarquePicker { get; private set; }

        /// <summary>
        /// Unlike the other criteria, it has no entry in the text that GetSearchExpressionText
        /// builds.
        /// </summary>
        public bool? Canadien
        {
            get
            {
                return m_Query.Canadien;
            }
            set
            {
                if (value != m_Query.Canadien)
                {
                    m_Query.Canadien = value;
                    OnPropertyChanged("Canadien");
                }
            }
        }

        /// <summary>
        /// Builds the readable summary of the criteria; the date range and the text fields are
        /// added only when they have a value.
        /// </summary>
        protected override void GetSearchExpressionText(StringBuilder sb)
        {
            sb.AddNameQuotedValueIf("Ean", Ean);
            sb.AddNameQuotedValueIf("Type blob", TypeBlobCollection);
            sb.AddNameQuotedValueIf("Categorie", CategorieBlobCollection);
            // Suppliers appear only when some are ticked.
            if (Fournisseur.Root.AreAnyChecked)
            {
                sb.AddNameQuotedValueIf("Fournisseur", Fournisseur.Content);
            }
            // Both dates go into one entry, whose label is "Date entrée/saisie".
            sb.AddNameDateRangeIf("Date entrée/saisie", MinQuandEnvoi, MaxQuandEnvoi);
            sb.AddNameQuotedValueIf("Lot", Lot);
            sb.AddNameQuotedValueIf("ISU", Isu);
            sb.AddNameQuotedValueIf("Enregistrement", Enregistrement);
            sb.AddNameQuotedValueIf("Marque", MarquePicker);
        }

        /// <summary>
        /// Canadien does not count as a criterion here, so a search on it alone is treated as
        /// empty.
        /// </summary>
        protected override bool HasValueInternal
        {
            get
            {
                // The ids are checked, not the typed text, so text that does not parse is not a
                // criterion. Example: Lot "abc" leaves IdLot null and counts for nothing. A loaded
                // EAN list counts only when it has at least one entry.
                if (TypeBlobCollection.HasValue ||
                    CategorieBlobCollection.HasValue ||
                    Fournisseur.Root.AreAnyChecked ||
                    MinQuandEnvoi.HasValue || MaxQuandEnvoi.HasValue ||
                    !StringUtils.IsNullOrWhiteSpace(Ean) ||
                    (m_Query.Eans != null && m_Query.Eans.Count > 0) ||
                    m_Query.IdLot != null ||
                    m_Query.IdIsu != null ||
                    m_Query.IdEnregistrement != null ||
                    MarquePicker.HasValue)
                {
                    return true;
                }
                return false;
            }
        }

        protected override void ReinitInternal()
        {
            // Clears the loaded EAN list first, so a cleared form has no list left behind.
            SaisirIsbnEan();

            TypeBlobCollection.Clear();
            CategorieBlobCollection.Clear();
            Fournisseur.Clear();
            MinQuandEnvoi = null;
            MaxQuandEnvoi = null;
            // The blank text goes through the setters, so the ids are parsed again from blank text
            // and each change raises a notification. The indexer and HasValueInternal treat "" the
            // same as null.
            Ean = "";
            Lot = "";
            Isu = "";
            Enregistrement = "";
            MarquePicker.Clear();
        }

        /// <summary>
        /// Copies another query into this form through the setters and wrapper objects, so the
        /// changes land in m_Query. query.Eans and Canadien are not copied.
        /// </summary>
        protected override void ReinitInternal(BlobQuery query)
        {
            query.TypeBlobCollection.AssignTo(TypeBlobCollection.IdCollection);
            query.CategorieBlobCollection.AssignTo(CategorieBlobCollection.IdCollection);
            Fournisseur.SetCheckedIds(query.FournisseurCollection);
            MinQuandEnvoi = query.QuandEnvoi.Min;
            MaxQuandEnvoi = query.QuandEnvoi.Max;
            Ean = query.Ean;
            // Each id is turned back into text and given to the setter, which parses it again into
            // m_Query.
            Lot = SynoVex.Welnolia.Refonte.Constants.Lot.Lot.NoCalipseIf(query.IdLot);
            Isu = SynoVex.Welnolia.Refonte.Constants.Lot.Isu.NoCalipseIf(query.IdIsu);
            Enregistrement = SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipseIf(query.IdEnregistrement, false);
            MarquePicker.CopyFrom(query.Marque);
        }

        /// <summary>
        /// Lists the same column names as the cases of the indexer, so a newly validated column
        /// must be added both here and in the switch.
        /// </summary>
        public string Error
        {
            get
            {
                return this.ConcatenatedColumnErrors("Ean", "Lot", "Isu", "Enregistrement");
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Ean":
                        // Empty is valid. At most 13 characters; one trailing '*' is allowed for
                        // an ISBN-13 prefix search, e.g. "978284*" checks only "978284".
                        // Everything else must be a digit. A lone "*" passes.
                        string ean = Ean;
                        if (string.IsNullOrEmpty(ean))
                        {
                            return null;
                        }
                        // The length is checked before the '*' is removed, so "9782840000000*" (14
                        // characters) is rejected even though it holds only 13 digits.
                        if (ean.Length > 13)
                        {
                            return "La longeur d'un EAN ne peut pas dépasser " + 13 + " chiffres";
                        }
                        // Reading the last character is safe here, because the empty case has
                        // already returned.
                        if (ean[ean.Length - 1] == '*')
                        {
                            // An EAN ending by * is allowed (ISBN-13 search)
                            ean = ean.Substring(0, ean.Length - 1);
                        }
                        if (ean.Any(c => !Char.IsDigit(c)))
                        {
                            return "Seulement des chiffres sont acceptés dans un EAN";
                        }
                        return null;

                    case "Lot":
                        // Invalid only when text was typed but did not parse to an id; blank text
                        // is valid.
                        return m_Query.IdLot == null && !string.IsNullOrWhiteSpace(m_Lot)
                            ? "N° Lot invalide"
                            : null;

                    case "Isu":
                        // Same rule as Lot: the error is shown only when text was typed but IdIsu
                        // stayed null.
                        return m_Query.IdIsu == null && !string.IsNullOrWhiteSpace(m_Isu)
                            ? "N° Isu invalide"
                            : null;

                    case "Enregistrement":
                        return m_Query.IdEnregistrement == null && !string.IsNullOrWhiteSpace(m_Enregistrement)
                            ? "N° Enregistrement invalide"
                            : null;

                    default:
                        // Only the four validated columns are expected; any other name throws.
                        throw new NotImplementedException();
                }
            }
        }
    }
}

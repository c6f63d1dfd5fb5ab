/*
 * Lets the user build an ordered list of fields, each marked Group or Sort, and choose display,
 * format, encoding, exclusion-filter and note-type options for exporting records. Most of these
 * choices are written straight into one ExportMode instance held by the view model, and checked
 * filters and note types are built over its collections. A static constructor fills shared,
 * labelled option tables, and both the item and list view models read them. GetGrouping turns the
 * field list into SortParams for Grouping.Process, and Export hands that result with the
 * ExportMode to DossierLHExport.Run. SaveToXml and LoadFromXml round-trip the settings, and
 * loading always starts from a reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    /// <summary>
    /// Every settable option property writes through to m_ExportMode or a local field and raises
    /// PropertyChanged only when the value actually changes, so setting the current value again
    /// notifies nothing.
    /// </summary>
    public class GroupSorterViewModel : ViewModelBase
    {
        #region Nested Types
        /// <summary>
        /// One row of the ranked field list: a Field paired with a Mode, with display labels looked
        /// up in the shared static tables.
        /// </summary>
        public class SelectedFieldItemViewModel : RankedListItemViewModel<SelectedFieldListViewModel>
        {
            public SelectedFieldItemViewModel(SelectedFieldListViewModel parentViewModel)
                : base(parentViewModel)
            {
                // Defaults to the first field not already used by the parent list; Mode keeps its
                // default, Group, the enum's first member. If every field were taken, indexing [0]
                // would throw, which is why CanAdd refuses once AvailableFields is empty.
                this.m_Field = this.AvailableFields[0].Id;
            }

            public Field Field
            {
                get { return this.m_Field; }
                set
                {
                    if (value != this.m_Field)
                    {
                        this.m_Field = value;
                        this.OnPropertyChanged("Field");
                    }
                }
            }

            public Mode Mode
            {
                get { return this.m_Mode; }
                set
                {
                    if (value != this.m_Mode)
                    {
                        this.m_Mode = value;
                        this.OnPropertyChanged("Mode");
                    }
                }
            }

            /// <summary>
            /// Single throws unless exactly one table entry matches; every Field value listed in
            /// m_Fields appears once, so any listed value resolves to its label.
            /// </summary>
            public string FieldLibelle
            {
                get
                {
                    return
                        m_Fields.Where(item => item.Id == this.Field).Single().
                        Libelle;
                }
            }

            public string ModeLibelle
            {
                get
                {
                    return
                        m_Modes.Where(item => item.Id == this.Mode).Single().
                        Libelle;
                }
            }

            /// <summary>
            /// Recomputed from the parent list on every read, so it reflects fields used by the
            /// items present at that moment.
            /// </summary>
            public IList<IdLibelle<Field>> AvailableFields
            {
                get { return this.ParentViewModel.AvailableFields; }
            }

            public IList<IdLibelle<Mode>> AvailableModes
            {
                get { return m_Modes; }
            }

            private Field m_Field;

            private Mode m_Mode;
        }

        /// <summary>
        /// Keeps every Group item ahead of every Sort item: Add places new items at the end of
        /// their mode's block, and the move overrides only allow swaps with a neighbour of the same
        /// mode.
        /// </summary>
        public class SelectedFieldListViewModel : RankedListViewModel<SelectedFieldItemViewModel>
        {
            #region Overrides of RankedListViewModel<SelectedFieldItemViewModel>

            /// <summary>
            /// An item may move up only if base allows it and the item above has the same mode.
            /// Example: in [Group Auteur, Group Dewey, Sort Genre], Genre cannot move up because
            /// Dewey is Group.
            /// </summary>
            public override bool CanMoveUp(SelectedFieldItemViewModel item)
            {
                if (!base.CanMoveUp(item))
                {
                    return false;
                }

                var idx = List.IndexOf(item);
                return idx == 0 || List[idx - 1].Mode == item.Mode;
            }

            /// <summary>
            /// Mirror of CanMoveUp: the item below must share the mode, so the last Group item
            /// never moves down past the first Sort item.
            /// </summary>
            public override bool CanMoveDown(SelectedFieldItemViewModel item)
            {
                if (!base.CanMoveDown(item))
                {
                    return false;
                }

                var idx = List.IndexOf(item);
                return idx == (List.Count - 1) || List[idx + 1].Mode == item.Mode;
            }

            #endregion

            #region Overrides of ListViewModelBase<SelectedFieldItemViewModel>

            /// <summary>
            /// Each field may appear once, so adding stops after all eleven fields in m_Fields are
            /// in the list.
            /// </summary>
            public override bool CanAdd
            {
                get { return this.AvailableFields.Count > 0; }
            }

            /// <summary>
            /// Shows the new item in the "GroupSorterField" edit dialog; a cancelled or null result
            /// leaves the list untouched.
            /// </summary>
            protected override void Add()
            {
                var ivm = new SelectedFieldItemViewModel(this);
                if (
                    EditDialogViewModel.ExecuteDialog("GroupSorterField", ivm, "Nouveau filtre").
                        GetValueOrDefault())
                {
                    // The list is empty or already ends with an item of this mode, so appending
                    // keeps the Group-before-Sort order.
                    if (List.Count == 0 || List[List.Count - 1].Mode == ivm.Mode)
                    {
                        // ... that's easy
                        Add(ivm);
                    }
                    else
                    {
                        // the (ivm.Mode) field ("Sort") is displayed above the previous one ("Group")
                        // we must add it manually...

                        var idx = List.Count - 1;
                        // Walks backwards to the last item of the same mode and inserts right
                        // after it. Example: [Group A, Group B, Sort C] plus new Group D: idx 2 is
                        // Sort, idx 1 matches, so D lands at index 2 giving [Group A, Group B,
                        // Group D, Sort C].
                        while (idx >= 0)
                        {
                            if (List[idx].Mode == ivm.Mode)
                            {
                                List.Insert(idx + 1, ivm);
                                // The former last item of the block now has a same-mode neighbour
                                // below, so its move buttons must be re-evaluated.
                                List[idx].OnMoveabilityChanged();
                                break;
                            }

                            --idx;
                        }

                        // All items were "Group"
                        if (idx < 0)
                        {
                            // No item shares the new mode: a Sort goes after all the Group items
                            // at the end, a Group goes to the front ahead of all the Sort items.
                            if (ivm.Mode == Mode.Sort)
                                Add(ivm);
                            else
                            {
                                List.Insert(0, ivm);
                                // List[1] is the former first item, whose neighbour above has just
                                // changed.
                                List[1].OnMoveabilityChanged();
                            }
                        }
                    }

                    // AvailableFields has shrunk, so CanAdd may have become false;
                    // InvalidateRequerySuggested asks WPF commands to re-run their CanExecute
                    // checks.
                    const string CanAdd = "CanAdd";
                    this.OnPropertyChanged(CanAdd);
                    CommandManager.InvalidateRequerySuggested();
                }
            }

            #endregion

            /// <summary>
            /// Builds a new list on each read: the m_Fields entries, in table order, whose Id is
            /// not used by any item in the list.
            /// </summary>
            public IList<IdLibelle<Field>> AvailableFields
            {
                get
                {
                    var fields = new List<IdLibelle<Field>>();
                    foreach (var @field in m_Fields)
                    {
                        if (!List.Any(item => item.Field == @field.Id))
                        {
                            fields.Add(@field);
                        }
                    }

                    return fields;
                }
            }
        }

        /// <summary>
        /// Group is labelled "Tri apparent" and Sort "Tri implicite" in m_Modes.
        /// </summary>
        public enum Mode
        {
            Group,
            Sort,
        }
        #endregion

        #region ctor
        /// <summary>
        /// Fills the shared, per-type tables once; each table's order is the order the matching
        /// list property returns to the view.
        /// </summary>
        static GroupSorterViewModel()
        {
            m_Fields = new ReadOnlyCollection<IdLibelle<Field>>
                        (new List<IdLibelle<Field>>
                        {
                            new IdLibelle<Field>(Field.Auteur, "Auteur"),
                            new IdLibelle<Field>(Field.DateParution, "Date parution"),
                            new IdLibelle<Field>(Field.Dewey, "Dewey"),
                            new IdLibelle<Field>(Field.DeweyLH, "Dewey LH"),
                            new IdLibelle<Field>(Field.Disponibilite, "Disponibilité"),
                            new IdLibelle<Field>(Field.Genre, "Genre"),
                            new IdLibelle<Field>(Field.Marque, "Marque"),
                            new IdLibelle<Field>(Field.Public, "Public"),
                            new IdLibelle<Field>(Field.Theme, "Theme"),
                            new IdLibelle<Field>(Field.TitreOuvrage, "Titre d'ouvrage"),
                            new IdLibelle<Field>(Field.TitreCollection, "Titre de collection"),
                        });

            m_Modes = new ReadOnlyCollection<IdLibelle<Mode>>
                (new List<IdLibelle<Mode>>
                    {
                        new IdLibelle<Mode>(Mode.Group, "Tri apparent"),
                        new IdLibelle<Mode>(Mode.Sort, "Tri implicite"),
                    });

            m_IndexationDisplays = new ReadOnlyCollection<IdLibelle<ExportMode.Indexation>>
                                        (new List<IdLibelle<ExportMode.Indexation>>
                                         {
                                             new IdLibelle<ExportMode.Indexation>(ExportMode.Indexation.Code, "par code"),
                                             new IdLibelle<ExportMode.Indexation>(ExportMode.Indexation.Libelle, "par libelle"),
                                        });

            m_DateDisplays = new ReadOnlyCollection<IdLibelle<ExportMode.Date>>
                                (new List<IdLibelle<ExportMode.Date>>
                                 {
                                     new IdLibelle<ExportMode.Date>(ExportMode.Date.Month, "MM"),
                                     new IdLibelle<ExportMode.Date>(ExportMode.Date.DayMonth, "JJ.MM"),
                                     new IdLibelle<ExportMode.Date>(ExportMode.Date.Day, "JJ"),
                                });

            m_Filters = new ReadOnlyCollection<IdLibelle<ExportMode.Filter>>
                            (new List<IdLibelle<ExportMode.Filter>>
                             {
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Auteur, "Auteur"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.DateParution, "Date parution"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Dewey, "Dewey"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.DeweyLH, "Dewey LH"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Disponibilite, "Disponibilité"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Genre, "Genre"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Marque, "Marque"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Public, "Public"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Theme, "Theme"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Titre, "Titre"),
                                 new IdLibelle<ExportMode.Filter>(ExportMode.Filter.Resume, "Résumé"),
                             });

            m_ExportFormats = new ReadOnlyCollection<IdLibelle<ExportMode.Format>>(
                                    new List<IdLibelle<ExportMode.Format>>
                                    {
                                        new IdLibelle<ExportMode.Format>(ExportMode.Format.ISBD_LH, "ISBD LH"),
                                        new IdLibelle<ExportMode.Format>(ExportMode.Format.Collections, "Collection"),
                                    });

            m_ExportEncodings = new List<IdLibelle<ExportMode.Encoding>>
                                    {
                                        new IdLibelle<ExportMode.Encoding>(ExportMode.Encoding.UTF8, "UTF-8 (Unicode)"),
                                        new IdLibelle<ExportMode.Encoding>(ExportMode.Encoding.Mac, "Macintosh (MacOS)"),
                                    };
        }

        /// <summary>
        /// m_ExportMode is created first because the exclusion filters and the note-type collection
        /// are built over its ToExclude and TypeNoteSet collections.
        /// </summary>
        public GroupSorterViewModel()
        {
            m_ExportMode = new ExportMode();
            m_SelectedFields = new SelectedFieldListViewModel();
            m_ExclusionFilters = new CheckedIdCollectionViewModel<ExportMode.Filter>(m_ExportMode.ToExclude, m_Filters, false);
            m_TypeNoteCollection =
                new CheckedIdCollectionViewModel<TypeNote>(m_ExportMode.TypeNoteSet,
                    ClientLayer.InstanceData.Instance.Enregistrement.TypeNote.List, false /*default*/);
        }

        #endregion

        #region View Properties
        public SelectedFieldListViewModel SelectedFields
        {
            get { return this.m_SelectedFields; }
        }

        public IList<IdLibelle<ExportMode.Indexation>> IndexationDisplays
        {
            get { return m_IndexationDisplays; }
        }

        /// <summary>
        /// Reads and writes ExportMode.IndexationDisplay directly; GetGrouping derives several
        /// SortParams flags from whether this is Code.
        /// </summary>
        public ExportMode.Indexation IndexationDisplay
        {
            get
            {
                return this.m_ExportMode.IndexationDisplay;
            }
            set
            {
                if (value != this.m_ExportMode.IndexationDisplay)
                {
                    this.m_ExportMode.IndexationDisplay = value;
                    this.OnPropertyChanged("IndexationDisplay");
                }
            }
        }

        public IList<IdLibelle<ExportMode.Date>> DateDisplays
        {
            get { return m_DateDisplays; }
        }

        /// <summary>
        /// DateDisplay lives in ExportMode; GetGrouping treats only Month as grouping by
        /// publication date.
        /// </summary>
        public ExportMode.Date DateDisplay
        {
            get
            {
                return this.m_ExportMode.DateDisplay;
            }
            set
            {
                if (value != this.m_ExportMode.DateDisplay)
                {
                    this.m_ExportMode.DateDisplay = value;
                    this.OnPropertyChanged("DateDisplay");
                }
            }
        }

        public IList<IdLibelle<ExportMode.Format>> ExportFormats
        {
            get { return m_ExportFormats; }
        }

        public ExportMode.Format ExportFormat
        {
            get
            {
                return this.m_ExportMode.ExportFormat;
            }
            set
            {
                if (value != this.m_ExportMode.ExportFormat)
                {
                    this.m_ExportMode.ExportFormat = value;
                    this.OnPropertyChanged("ExportFormat");
                }
            }
        }

        /// <summary>
        /// Checked items correspond to the ExportMode.Filter ids that SaveToXml writes under
        /// ExclusionFilters; Reset clears them.
        /// </summary>
        public CheckedIdCollectionViewModel<ExportMode.Filter> ExclusionFilters
        {
            get { return this.m_ExclusionFilters; }
        }

        public bool HasTitleIndex
        {
            get { return this.m_ExportMode.HasTitleIndex; }
            set
            {
                if (value != this.m_ExportMode.HasTitleIndex)
                {
                    this.m_ExportMode.HasTitleIndex = value;
                    this.OnPropertyChanged("HasTitleIndex");
                }
            }
        }

        public bool HasAuteurIndex
        {
            get { return this.m_ExportMode.HasAuteurIndex; }
            set
            {
                if (value != this.m_ExportMode.HasAuteurIndex)
                {
                    this.m_ExportMode.HasAuteurIndex = value;
                    this.OnPropertyChanged("HasAuteurIndex");
                }
            }
        }

        public IList<IdLibelle<ExportMode.Encoding>> ExportEncodings
        {
            get { return m_ExportEncodings; }
        }

        public ExportMode.Encoding ExportEncoding
        {
            get
            {
                return this.m_ExportMode.ExportEncoding;
            }
            set
            {
                if (value != this.m_ExportMode.ExportEncoding)
                {
                    this.m_ExportMode.ExportEncoding = value;
                    this.OnPropertyChanged("ExportEncoding");
                }
            }
        }

        /// <summary>
        /// IsFirstExport, CanExportDeltaOnly and ExportDeltaCount are held in fields of this view
        /// model, not in ExportMode, so SaveToXml does not store them and Reset does not change
        /// them.
        /// </summary>
        public bool IsFirstExport
        {
            get
            {
                return this.m_IsFirstExport;
            }
            set
            {
                if (value != this.m_IsFirstExport)
                {
                    this.m_IsFirstExport = value;
                    this.OnPropertyChanged("IsFirstExport");
                }
            }
        }

        public bool CanExportDeltaOnly
        {
            get
            {
                return this.m_CanExportDeltaOnly;
            }
            set
            {
                if (value != this.m_CanExportDeltaOnly)
                {
                    this.m_CanExportDeltaOnly = value;
                    this.OnPropertyChanged("CanExportDeltaOnly");
                }
            }
        }

        public int ExportDeltaCount
        {
            get
            {
                return this.m_ExportDeltaCount;
            }
            set
            {
                if (value != this.m_ExportDeltaCount)
                {
                    this.m_ExportDeltaCount = value;
                    this.OnPropertyChanged("ExportDeltaCount");
                }
            }
        }

        /// <summary>
        /// Stored in ExportMode.DeltaOnly and persisted as the optional DeltaOnly attribute.
        /// </summary>
        public bool ExportDeltaOnly
        {
            get
            {
                return this.m_ExportMode.DeltaOnly;
            }
            set
            {
                if (value != this.m_ExportMode.DeltaOnly)
                {
                    this.m_ExportMode.DeltaOnly = value;
                    this.OnPropertyChanged("ExportDeltaOnly");
                }
            }
        }

        /// <summary>
        /// Built over ExportMode.TypeNoteSet with the note types from the shared Enregistrement
        /// TypeNote list; its checked ids are saved under TypeNotes.
        /// </summary>
        public CheckedIdCollectionViewModel<TypeNote> TypeNoteCollection
        {
            get { return this.m_TypeNoteCollection; }
        }
        #endregion

        #region Internal properties
        /// <summary>
        /// Exposes the same ExportMode instance that the option properties write into.
        /// </summary>
        internal ExportMode ExportMode
        {
            get { return this.m_ExportMode; }
        }
        #endregion

        /// <summary>
        /// Splits the selected fields by mode while keeping list order. Example: [Group Auteur,
        /// Group Dewey, Sort TitreOuvrage] gives groupFields [Auteur, Dewey] and sortFields
        /// [TitreOuvrage]. Four of the boolean SortParams arguments are true exactly when
        /// IndexationDisplay is Code, and the last five are fixed at false.
        /// </summary>
        public IEnumerable<GroupingBase> GetGrouping(IEnumerable<EnregistrementISBDData> isbdDataList)
        {
            var groupFields = SelectedFields.List.Where(f => f.Mode == Mode.Group).Select(f => f.Field).ToList();
            var sortFields = SelectedFields.List.Where(f => f.Mode == Mode.Sort).Select(f => f.Field).ToList();
            var byPublicationDate = this.DateDisplay == ExportMode.Date.Month;
            var indexedByCode = this.IndexationDisplay == ExportMode.Indexation.Code;
            var byCode = this.IndexationDisplay == ExportMode.Indexation.Code;

            var sortParams = new SortParams(groupFields, sortFields, this.IndexationDisplay == ExportMode.Indexation.Code, indexedByCode, byCode, this.IndexationDisplay == ExportMode.Indexation.Code, this.IndexationDisplay == ExportMode.Indexation.Code, byPublicationDate, false, false, false, false, false);

            return Grouping.Process(sortParams, isbdDataList);
        }

        /// <summary>
        /// The grouping is computed at call time from the current field list and options, then
        /// passed with m_ExportMode to the export routine.
        /// </summary>
        public void Export(string fileName, IEnumerable<EnregistrementISBDData> isbdDataList)
        {
            DossierLHExport.Run(
                 fileName,
                 m_ExportMode,
                 GetGrouping(isbdDataList)
            );
        }

        #region Preferences

        /// <summary>
        /// Field rows become "Group" or "Sort" elements whose text is the Field name, scalar
        /// options become attributes, and checked filter and note-type ids become child lists. This
        /// is the shape LoadFromXml reads back.
        /// </summary>
        public XElement SaveToXml()
        {
            var typeNoteTableData = ClientLayer.InstanceData.Instance.Enregistrement.TypeNote;
            return
                new XElement("GroupSorterViewModel",
                    new XElement("Fields",
                        from x in SelectedFields.List
                        let name = x.Mode == Mode.Group ? "Group" : "Sort"
                        select new XElement(name, x.Field)),
                    new XAttribute("ExportFormat", this.ExportFormat),
                    new XAttribute("IndexationDisplay", this.IndexationDisplay),
                    new XAttribute("DateDisplay", this.DateDisplay),

                    new XElement("ExclusionFilters",
                        from filter in this.ExclusionFilters.IdCollection
                        select new XElement("Field", filter)),

                    new XAttribute("HasTitleIndex", this.HasTitleIndex),
                    new XAttribute("HasAuteurIndex", this.HasAuteurIndex),

                    new XAttribute("Encoding", ExportEncoding),

                    new XElement("TypeNotes",
                        from typeNote in this.TypeNoteCollection.IdCollection
                        select new XElement("TypeNote", typeNote)),

                   new XAttribute("DeltaOnly", this.ExportDeltaOnly)
                );
        }

        /// <summary>
        /// Assigns through the property setters so bound views get change notifications; default
        /// values come from a freshly constructed ExportMode.
        /// </summary>
        private void Reset()
        {
            this.SelectedFields.List.Clear();

            var defaultExportMode = new ExportMode();

            ExportFormat = defaultExportMode.ExportFormat;
            IndexationDisplay = defaultExportMode.IndexationDisplay;
            DateDisplay = defaultExportMode.DateDisplay;

            this.ExclusionFilters.Clear();

            HasTitleIndex = defaultExportMode.HasTitleIndex;
            HasAuteurIndex = defaultExportMode.HasAuteurIndex;
            ExportEncoding = defaultExportMode.ExportEncoding;

            this.TypeNoteCollection.Clear();

            ExportDeltaOnly = defaultExportMode.DeltaOnly;
        }

        /// <summary>
        /// Reset runs before the null and name checks, so a null or differently named element
        /// leaves every option at its default. Missing Fields, ExclusionFilters or required
        /// attributes, or unparsable values, throw and are caught below, leaving options applied so
        /// far set and the rest at their defaults.
        /// </summary>
        public void LoadFromXml(XElement xElement)
        {
            try
            {
                Reset();

                if (xElement == null) return;
                if (xElement.Name != "GroupSorterViewModel") return;

                // Items are added straight to List in saved order, bypassing the dialog and the
                // block placement of Add; the element name, "Group" or "Sort", gives the Mode.
                foreach (var xField in xElement.Element("Fields").Elements())
                {
                    this.SelectedFields.List.Add(
                        new SelectedFieldItemViewModel(this.SelectedFields)
                        {
                            Field = EnumUtils.Parse<Field>(xField.Value),
                            Mode = EnumUtils.Parse<Mode>(xField.Name.LocalName),
                        });
                }

                ExportFormat = EnumUtils.Parse<ExportMode.Format>(xElement.Attribute("ExportFormat").Value);
                IndexationDisplay = EnumUtils.Parse<ExportMode.Indexation>(xElement.Attribute("IndexationDisplay").Value);
                DateDisplay = EnumUtils.Parse<ExportMode.Date>(xElement.Attribute("DateDisplay").Value);

                foreach(var xFilter in xElement.Element("ExclusionFilters").Elements())
                {
                    var filter = EnumUtils.Parse<ExportMode.Filter>(xFilter.Value);

                    // A saved filter id that has no matching item in the list is skipped without
                    // error.
                    var ivm = this.ExclusionFilters.List.List.FirstOrDefault(item => item.IdLibelle.Id == filter);
                    if (ivm != null)
                    {
                        ivm.IsChecked = true;
                    }
                }

                HasTitleIndex = bool.Parse(xElement.Attribute("HasTitleIndex").Value);
                HasAuteurIndex = bool.Parse(xElement.Attribute("HasAuteurIndex").Value);

                ExportEncoding = EnumUtils.Parse<ExportMode.Encoding>(xElement.Attribute("Encoding").Value);

                // DeltaOnly may be absent, and then it is read as false.
                this.ExportDeltaOnly = bool.Parse((xElement.Attribute("DeltaOnly") ?? new XAttribute("DeltaOnly", false)).Value);

                var typeNoteDict = ClientLayer.InstanceData.Instance.Enregistrement.TypeNote.CodeDictionary;
                // Unlike Fields and ExclusionFilters, the TypeNotes element is optional; when it
                // is absent, no note type is checked after Reset.
                var xTypeNotes = xElement.Element("TypeNotes");
                if (xTypeNotes != null)
                {
                    foreach (var xTypeNote in xTypeNotes.Elements())
                    {
                        var typeNote = EnumUtils.Parse<TypeNote>(xTypeNote.Value);
                        // Saved note types that match no item in the collection are ignored.
                        var ivm = this.TypeNoteCollection.List.List.FirstOrDefault(item => item.IdLibelle.Id == typeNote);
                        if (ivm != null)
                        {
                            ivm.IsChecked = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading is reported as a warning showing the full exception
                // text instead of propagating.
                UIVisualizerService.ShowWarning(MessageBoxReply.OK, ex.ToString(), "failure!");
            }
        }

        #endregion

        #region private data
        /// <summary>
        /// Shared by all instances and filled once by the static constructor; the item view models
        /// read m_Fields and m_Modes directly.
        /// </summary>
        private static readonly IList<IdLibelle<Field>> m_Fields;
        private static readonly IList<IdLibelle<Mode>> m_Modes;
        private static readonly IList<IdLibelle<ExportMode.Indexation>> m_IndexationDisplays;
        private static readonly IList<IdLibelle<ExportMode.Date>> m_DateDisplays;
        private static readonly IList<IdLibelle<ExportMode.Filter>> m_Filters;
        private static readonly IList<IdLibelle<ExportMode.Format>> m_ExportFormats;
        private static readonly IList<IdLibelle<ExportMode.Encoding>> m_ExportEncodings;

        /// <summary>
        /// The single settings object that the properties edit, SaveToXml reads, and Export passes
        /// on.
        /// </summary>
        private readonly ExportMode m_ExportMode;

        private readonly SelectedFieldListViewModel m_SelectedFields;
        private readonly CheckedIdCollectionViewModel<ExportMode.Filter> m_ExclusionFilters;
        private readonly CheckedIdCollectionViewModel<TypeNote> m_TypeNoteCollection;

        private bool m_IsFirstExport;
        private bool m_CanExportDeltaOnly;
        private int m_ExportDeltaCount;
        #endregion
    }
}

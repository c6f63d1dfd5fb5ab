/*
 * Drives a scheduling wizard that edits one trigger out of five kinds (daily, weekly, monthly by
 * date, monthly by weekday, once) and turns any trigger into a French sentence. The constructor
 * builds one working object per kind, fills in the one that matches the trigger it is given, and
 * picks the detail page to open after the main page. The user goes from the main page to one
 * detail page and can only go back to the main page. Validation through IDataErrorInfo checks only
 * the current page, and every property change also raises a change for the preview of the next run
 * dates.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.ServiceUtilities.Scheduler;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
    public class ScheduleWizardViewModel : WizardViewModel, IDataErrorInfo
    {
        public enum Page
        {
            Main,
            Daily,
            Weekly,
            MonthlyDate,
            MonthlyDayOfWeek,
            Once,
        }

        /// <summary>
        /// Shared option lists built once by the static constructor: day names, month names, day
        /// numbers 1 to 31 and week ordinals. They feed both the check lists and the display
        /// sentences.
        /// </summary>
        private static readonly CodeLibelleData<DayOfWeek> m_DaysOfWeek;
        private static readonly CodeLibelleData<int> m_MonthsOfYear;
        private static readonly IList<IdLibelle<int>> m_DayNumbers;
        private static readonly LibelleData<WeekNumber> m_WeekNumbers;

        static ScheduleWizardViewModel()
        {
            // Every label comes from the French culture's date format, so check lists and display
            // text use the same names.
            var dtfi = FrenchCulture.CultureInfo.DateTimeFormat;

            var daysOfWeek = new List<IdCodeLibelle<DayOfWeek>>();
            // Enum.GetValues returns DayOfWeek sorted by value, so the list runs from Sunday (0)
            // to Saturday (6). Each entry holds the abbreviated name as code and the full name as
            // label.
            foreach (var day in Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>())
            {
                daysOfWeek.Add(new IdCodeLibelle<DayOfWeek>(day, dtfi.GetAbbreviatedDayName(day), dtfi.GetDayName(day)));
            }
            m_DaysOfWeek = new CodeLibelleData<DayOfWeek>(daysOfWeek);

            var months = new List<IdCodeLibelle<int>>();
            // Months are numbered 1 to 12, which matches the index that GetMonthName expects.
            for (int i = 1; i <= 12; ++i)
            {
                months.Add(new IdCodeLibelle<int>(i, dtfi.GetAbbreviatedMonthName(i), dtfi.GetMonthName(i)));
            }
            m_MonthsOfYear = new CodeLibelleData<int>(months);

            m_DayNumbers = new List<IdLibelle<int>>();
            for (int i = 1; i <= 31; ++i)
            {
                m_DayNumbers.Add(new IdLibelle<int>(i, i.ToString()));
            }

            // These ordinals are inserted into "de la {0} semaine", so they are feminine forms.
            // The WeekNumber validation also accepts only the values listed here.
            m_WeekNumbers = LibelleData.New(new List<IdLibelle<WeekNumber>>()
            {
                new IdLibelle<WeekNumber>(WeekNumber.First, "première"),
                new IdLibelle<WeekNumber>(WeekNumber.Second, "seconde"),
                new IdLibelle<WeekNumber>(WeekNumber.Third, "troisième"),
                new IdLibelle<WeekNumber>(WeekNumber.Fourth, "quatrième"),
                new IdLibelle<WeekNumber>(WeekNumber.Last, "dernière"),
            });
        }

        /// <summary>
        /// The detail page chosen on the main page. It is null until the user picks a kind or a
        /// trigger is passed in, and while it is null the main page reports an error.
        /// </summary>
        private Page? m_NextPage;

        /// <summary>
        /// One object exists for each trigger kind, so the user can switch kinds on the main page
        /// without losing what was entered for the others. The Trigger property returns one of them
        /// by reference.
        /// </summary>
        private readonly Daily m_Daily;

        private readonly Weekly m_Weekly;
        private readonly CheckedIdCollectionViewModel<DayOfWeek> m_Weekdays;

        private readonly MonthlyDate m_MonthlyDate;
        private readonly CheckedIdCollectionViewModelInt m_MonthlyDateMonths;
        private readonly CheckedIdCollectionViewModelInt m_MonthlyDateDays;

        private readonly MonthlyDayOfWeek m_MonthlyDayOfWeek;
        private readonly CheckedIdCollectionViewModelInt m_MonthlyDayOfWeekMonths;
        private readonly CheckedIdCollectionViewModel<DayOfWeek> m_MonthlyWeekdays;

        private readonly Once m_Once;

        /// <summary>
        /// Only the block whose type matches the trigger copies its values and sets m_NextPage. The
        /// other kinds get defaults: an interval of 1 day or 1 week, the first week, or today. A
        /// null trigger leaves m_NextPage null, so the user must choose a kind.
        /// </summary>
        public ScheduleWizardViewModel(Trigger trigger)
        {
            CurrentPage = Page.Main;

            m_Daily = new Daily();
            if (trigger != null && trigger is Daily)
            {
                m_Daily.DaysInterval = ((Daily)trigger).DaysInterval;

                m_NextPage = Page.Daily;
            }
            else
            {
                m_Daily.DaysInterval = 1;
            }

            m_Weekly = new Weekly();
            if (trigger != null && trigger is Weekly)
            {
                var weekly = (Weekly)trigger;

                m_Weekly.WeeksInterval = weekly.WeeksInterval;
                m_Weekly.DaysOfWeek.AddValues(weekly.DaysOfWeek);

                m_NextPage = Page.Weekly;
            }
            else
            {
                // This goes through the property, so it raises PropertyChanged. The handler that
                // refreshes NextDates is only attached at the end of the constructor, so it does
                // not run here.
                WeeksInterval = 1;
            }

            // Each check list wraps the trigger's own collection together with the full option
            // list. Its PropertyChanged is routed to the NextDates refresh, so ticking a box
            // updates the preview.
            m_Weekdays = new CheckedIdCollectionViewModel<DayOfWeek>(m_Weekly.DaysOfWeek, m_DaysOfWeek.List, false) { MaxContentLibelles = m_DaysOfWeek.Count };
            m_Weekdays.PropertyChanged += CheckedIdCollectionViewModel_PropertyChanged;

            m_MonthlyDate = new MonthlyDate();
            if (trigger != null && trigger is MonthlyDate)
            {
                var monthlyDate = (MonthlyDate)trigger;

                m_MonthlyDate.Days.AddValues(monthlyDate.Days);
                m_MonthlyDate.Months.AddValues(monthlyDate.Months);

                m_NextPage = Page.MonthlyDate;
            }

            m_MonthlyDateMonths = new CheckedIdCollectionViewModelInt(m_MonthlyDate.Months, m_MonthsOfYear.List, false) { MaxContentLibelles = m_MonthsOfYear.Count };
            m_MonthlyDateMonths.PropertyChanged += CheckedIdCollectionViewModel_PropertyChanged;

            m_MonthlyDateDays = new CheckedIdCollectionViewModelInt(m_MonthlyDate.Days, m_DayNumbers, false) { MaxContentLibelles = m_DayNumbers.Count };
            m_MonthlyDateDays.PropertyChanged += CheckedIdCollectionViewModel_PropertyChanged;

            m_MonthlyDayOfWeek = new MonthlyDayOfWeek();
            if (trigger != null && trigger is MonthlyDayOfWeek)
            {
                var monthlyDayOfWeek = (MonthlyDayOfWeek)trigger;

                m_MonthlyDayOfWeek.DaysOfWeek.AddValues(monthlyDayOfWeek.DaysOfWeek);
                m_MonthlyDayOfWeek.Months.AddValues(monthlyDayOfWeek.Months);
                m_MonthlyDayOfWeek.WeekNumber = monthlyDayOfWeek.WeekNumber;

                m_NextPage = Page.MonthlyDayOfWeek;
            }
            else
            {
                m_MonthlyDayOfWeek.WeekNumber = WeekNumber.First;
            }

            m_MonthlyDayOfWeekMonths = new CheckedIdCollectionViewModelInt(m_MonthlyDayOfWeek.Months, m_MonthsOfYear.List, false) { MaxContentLibelles = m_MonthsOfYear.Count };
            m_MonthlyDayOfWeekMonths.PropertyChanged += CheckedIdCollectionViewModel_PropertyChanged;

            m_MonthlyWeekdays = new CheckedIdCollectionViewModel<DayOfWeek>(m_MonthlyDayOfWeek.DaysOfWeek, m_DaysOfWeek.List, false) { MaxContentLibelles = m_DaysOfWeek.Count };
            m_MonthlyWeekdays.PropertyChanged += CheckedIdCollectionViewModel_PropertyChanged;

            m_Once = new Once();
            if (trigger != null && trigger is Once)
            {
                var once = (Once)trigger;

                // A stored date in the past is moved forward to today, so an old one-time trigger
                // opens in a state that passes the "When" validation.
                m_Once.When = (once.When < MinDate ? MinDate : once.When);

                m_NextPage = Page.Once;
            }
            else
            {
                When = MinDate;
            }

            // Attached last, so the defaults set above do not raise NextDates while fields are
            // still unassigned.
            PropertyChanged += ScheduleWizardViewModel_PropertyChanged;
        }

        public ScheduleWizardViewModel() : this(null)
        {
        }

        #region Get Display

        /// <summary>
        /// Builds a comma-separated list of day names. With two days or fewer it uses full names,
        /// with three or more it uses the abbreviated codes to keep the text short. The order is
        /// the collection's own enumeration order.
        /// </summary>
        private static string GetDisplay(ICollection<DayOfWeek> daysOfWeek)
        {
            var sb = new StringBuilder();
            foreach (var dayOfWeek in daysOfWeek)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append((daysOfWeek.Count <= 2 ? m_DaysOfWeek.GetLibelle(dayOfWeek) : m_DaysOfWeek.GetCode(dayOfWeek)));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same rule as for days of the week: full month names for one or two months, abbreviations
        /// for three or more.
        /// </summary>
        private static string GetDisplay(MonthCollection months)
        {
            var sb = new StringBuilder();
            foreach (var month in months)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(months.Count <= 2 ? m_MonthsOfYear.GetLibelle(month) : m_MonthsOfYear.GetCode(month));
            }

            return sb.ToString();
        }

        /// <summary>
        /// A single day 1 becomes the French ordinal "1er". Any other set is printed as plain
        /// numbers, so {1, 15} gives "1, 15" and {5} gives "5".
        /// </summary>
        private static string GetDisplay(DayCollection days)
        {
            var sb = new StringBuilder();

            if (days.Count == 1 && days.First() == 1)
            {
                sb.Append("1er");
            }
            else
            {
                foreach (var day in days)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(day);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Any interval of 1 or less reads as every day. For example, an interval of 3 gives "Tous
        /// les 3 jours".
        /// </summary>
        private static string GetDisplay(Daily daily)
        {
            if (daily.DaysInterval > 1)
            {
                return String.Format("Tous les {0} jours", daily.DaysInterval);
            }
            else
            {
                return "Tous les jours";
            }
        }

        /// <summary>
        /// For example, an interval of 2 with Monday and Friday selected gives "Toutes les 2
        /// semaines le " followed by the two full day names separated by a comma.
        /// </summary>
        private static string GetDisplay(Weekly weekly)
        {
            var sb = new StringBuilder();

            if (weekly.WeeksInterval <= 1)
            {
                sb.Append("Toutes les semaines");
            }
            else
            {
                sb.AppendFormat("Toutes les {0} semaines", weekly.WeeksInterval);
            }
            sb.Append(" le ");
            sb.Append(GetDisplay(weekly.DaysOfWeek));

            return sb.ToString();
        }

        /// <summary>
        /// The article agrees with the number of days: "Le" for one day, "Les" for several. Days
        /// {1} with month {1} read "Le 1er de " plus the full name of the first month.
        /// </summary>
        private static string GetDisplay(MonthlyDate monthlyDate)
        {
            var sb = new StringBuilder();

            if (monthlyDate.Days.Count == 1)
            {
                sb.Append("Le ");
            }
            else
            {
                sb.Append("Les ");
            }
            sb.Append(GetDisplay(monthlyDate.Days));
            sb.Append(" de ");
            sb.Append(GetDisplay(monthlyDate.Months));

            return sb.ToString();
        }

        /// <summary>
        /// Combines the weekday list, the week ordinal and the month list, for example "Le
        /// &lt;day&gt; de la dernière semaine de &lt;month&gt;". The article depends only on how
        /// many weekdays are selected.
        /// </summary>
        private static string GetDisplay(MonthlyDayOfWeek monthlyDayOfWeek)
        {
            var sb = new StringBuilder();

            if (monthlyDayOfWeek.DaysOfWeek.Count == 1)
            {
                sb.Append("Le ");
            }
            else
            {
                sb.Append("Les ");
            }
            sb.Append(GetDisplay(monthlyDayOfWeek.DaysOfWeek));
            sb.AppendFormat(" de la {0} semaine de {1}", m_WeekNumbers.GetLibelle(monthlyDayOfWeek.WeekNumber), GetDisplay(monthlyDayOfWeek.Months));

            return sb.ToString();
        }

        private static string GetDisplay(Once once)
        {
            return String.Format("Le {0}", once.When.ToShortDateString());
        }

        /// <summary>
        /// Public entry point that sends each trigger type to its own formatter, checked in the
        /// order shown. Null gives a fixed "no schedule" text, and any other trigger type throws
        /// ArgumentException.
        /// </summary>
        public static string GetDisplay(Trigger trigger)
        {
            if (trigger == null)
            {
                return "Pas de programmation";
            }
            if (trigger is Daily)
            {
                return GetDisplay((Daily)trigger);
            }
            if (trigger is Weekly)
            {
                return GetDisplay((Weekly)trigger);
            }
            if (trigger is MonthlyDate)
            {
                return GetDisplay((MonthlyDate)trigger);
            }
            if (trigger is MonthlyDayOfWeek)
            {
                return GetDisplay((MonthlyDayOfWeek)trigger);
            }
            if (trigger is Once)
            {
                return GetDisplay((Once)trigger);
            }
            throw new ArgumentException(String.Format("Unknown trigger type {0}", trigger.GetType()), "trigger");
        }

        #endregion

        #region Properties for View

        /// <summary>
        /// Exposes the chosen detail page as an int for binding. The setter casts the int back to
        /// Page and raises the change only when the value differs.
        /// </summary>
        public int? NextPage
        {
            get { return m_NextPage == null ? (int?)null : (int)m_NextPage; }
            set
            {
                if (value != NextPage)
                {
                    m_NextPage = (Page)value.Value;
                    OnPropertyChanged("NextPage");
                }
            }
        }

        /// <summary>
        /// The next three setters write straight into the working trigger objects. They raise
        /// PropertyChanged only on a real change, and each change also refreshes NextDates through
        /// the instance handler.
        /// </summary>
        public int DaysInterval
        {
            get { return m_Daily.DaysInterval; }
            set
            {
                if (value != m_Daily.DaysInterval)
                {
                    m_Daily.DaysInterval = value;
                    OnPropertyChanged("DaysInterval");
                }
            }
        }

        public int WeeksInterval
        {
            get { return m_Weekly.WeeksInterval; }
            set
            {
                if (value != m_Weekly.WeeksInterval)
                {
                    m_Weekly.WeeksInterval = value;
                    OnPropertyChanged("WeeksInterval");
                }
            }
        }

        /// <summary>
        /// The check-list view models are exposed read-only. The view changes their contents, not
        /// the references.
        /// </summary>
        public CheckedIdCollectionViewModel<DayOfWeek> Weekdays
        {
            get { return m_Weekdays; }
        }

        public CheckedIdCollectionViewModelInt MonthlyDateMonths
        {
            get { return m_MonthlyDateMonths; }
        }

        public CheckedIdCollectionViewModelInt MonthlyDateDays
        {
            get { return m_MonthlyDateDays; }
        }

        public CheckedIdCollectionViewModelInt MonthlyDayOfWeekMonths
        {
            get { return m_MonthlyDayOfWeekMonths; }
        }

        public CheckedIdCollectionViewModel<DayOfWeek> MonthlyWeekdays
        {
            get { return m_MonthlyWeekdays; }
        }

        /// <summary>
        /// The options for the week-ordinal selector, the same five entries used by the display
        /// text and by the WeekNumber check.
        /// </summary>
        public IList<IdLibelle<WeekNumber>> WeekNumbers
        {
            get { return m_WeekNumbers.List; }
        }

        public WeekNumber WeekNumber
        {
            get { return m_MonthlyDayOfWeek.WeekNumber; }
            set
            {
                if (value != m_MonthlyDayOfWeek.WeekNumber)
                {
                    m_MonthlyDayOfWeek.WeekNumber = value;
                    OnPropertyChanged("WeekNumber");
                }
            }
        }

        /// <summary>
        /// Validation compares only the date part of this value with MinDate, so a time earlier
        /// today still counts as valid.
        /// </summary>
        public DateTime When
        {
            get { return m_Once.When; }
            set
            {
                if (value != m_Once.When)
                {
                    m_Once.When = value;
                    OnPropertyChanged("When");
                }
            }
        }

        #endregion

        /// <summary>
        /// Chosen by the current page, not by m_NextPage, so on the main page this is null even
        /// when a kind is selected. The returned object is the live working instance, not a copy.
        /// </summary>
        public Trigger Trigger
        {
            get
            {
                switch (CurrentPage)
                {
                    case Page.Daily:
                        return m_Daily;
                    case Page.MonthlyDate:
                        return m_MonthlyDate;
                    case Page.MonthlyDayOfWeek:
                        return m_MonthlyDayOfWeek;
                    case Page.Weekly:
                        return m_Weekly;
                    case Page.Once:
                        return m_Once;
                    default:
                        return null;
                }
            }
        }

        #region Events

        /// <summary>
        /// Raises a change for NextDates so the view reads the computed preview again.
        /// </summary>
        private void UpdateNextDates()
        {
            OnPropertyChanged("NextDates");
        }

        private void CheckedIdCollectionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateNextDates();
        }

        /// <summary>
        /// The name check stops recursion: without it, raising "NextDates" would enter this handler
        /// again and raise it endlessly.
        /// </summary>
        private void ScheduleWizardViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "NextDates")
            {
                UpdateNextDates();
            }
        }

        #endregion

        /// <summary>
        /// Always throws, so the default branches that call it never reach the code that follows
        /// them.
        /// </summary>
        private void ReportInvalidPage(Page page)
        {
            throw new Exception(String.Format("Invalid page {0} ({1})", page, (int)page));
        }

        #region WizardViewModel

        #region Overridable properties

        /// <summary>
        /// Today's date at midnight, read again on each call, so the value moves forward if the
        /// wizard stays open past midnight.
        /// </summary>
        public DateTime MinDate { get { return DateTime.Now.Date; } }

        #region Next DateTime (for information)

        /// <summary>
        /// Preview of up to three upcoming run dates, one per line in long date format. It returns
        /// null when the current page has errors or when there is no trigger (on the main page),
        /// and "aucune" when the first lookup finds nothing.
        /// </summary>
        public string NextDates
        {
            get
            {
                if (!String.IsNullOrEmpty(Error))
                {
                    return null;
                }

                var trigger = Trigger;
                if (trigger == null)
                {
                    return null;
                }

                var sb = new StringBuilder();

                var min = MinDate;

                DateTime? nextRunDate = null;
                for (var i = 0; i < 3; ++i)
                {
                    // Each call gets the previous result and the lower bound. After a date is
                    // found, the bound moves to the next day, so the following call cannot return
                    // the same date again. If a run falls today, the next search starts tomorrow.
                    nextRunDate = trigger.GetNextRunDate(nextRunDate, min);
                    if (!nextRunDate.HasValue)
                    {
                        break;
                    }

                    if (sb.Length > 0)
                    {
                        sb.AppendLine();
                    }
                    sb.Append(nextRunDate.Value.ToLongDateString());

                    min = nextRunDate.Value.AddDays(1);
                }

                if (sb.Length == 0)
                {
                    return "aucune";
                }
                else
                {
                    return sb.ToString();
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Wraps the base class's int page index as the Page enum. Every page switch goes through
        /// this setter.
        /// </summary>
        private Page CurrentPage
        {
            get { return (Page)base.CurrentPage; }
            set { base.CurrentPage = (int)value; }
        }

        /// <summary>
        /// Every detail page goes back to the main page. The main page has no previous page and
        /// returns false with the current page left unchanged.
        /// </summary>
        private bool GetPreviousPage(out Page page)
        {
            switch (CurrentPage)
            {
                case Page.Main:
                    break;
                case Page.Daily:
                case Page.Weekly:
                case Page.MonthlyDate:
                case Page.MonthlyDayOfWeek:
                case Page.Once:
                    {
                        page = Page.Main;
                        return true;
                    }
                default:
                    ReportInvalidPage(CurrentPage);
                    break;
            }

            page = CurrentPage;
            return false;
        }

        /// <summary>
        /// Only the main page moves forward, and only to the kind chosen in m_NextPage. Detail
        /// pages are the last step, so they return false and the user finishes from there.
        /// </summary>
        private bool GetNextPage(out Page page)
        {
            switch (CurrentPage)
            {
                case Page.Main:
                    {
                        if (m_NextPage != null)
                        {
                            page = m_NextPage.Value;
                            return true;
                        }
                        break;
                    }
                case Page.Daily:
                case Page.Weekly:
                case Page.MonthlyDate:
                case Page.MonthlyDayOfWeek:
                case Page.Once:
                    break;
                default:
                    ReportInvalidPage(CurrentPage);
                    break;
            }

            page = CurrentPage;
            return false;
        }

        #region Overridable methods

        protected override bool CanGotoPreviousPage()
        {
            Page page;

            return GetPreviousPage(out page);
        }

        protected override void GotoPreviousPage()
        {
            Page page;

            if (GetPreviousPage(out page))
            {
                CurrentPage = page;
            }
        }

        /// <summary>
        /// Blocks moving forward while the current page has errors, for example on the main page
        /// before any kind is chosen.
        /// </summary>
        protected override bool CanGotoNextPage()
        {
            if (!String.IsNullOrEmpty(Error))
            {
                return false;
            }

            Page page;

            return GetNextPage(out page);
        }

        protected override void GotoNextPage()
        {
            Page page;

            if (GetNextPage(out page))
            {
                CurrentPage = page;
            }
        }

        /// <summary>
        /// Finishing is allowed only from a detail page with no errors. The main page can never
        /// finish, so Trigger can never be null when the dialog ends through Finish.
        /// </summary>
        protected override bool CanFinish()
        {
            if (!String.IsNullOrEmpty(Error))
            {
                return false;
            }

            switch (CurrentPage)
            {
                case Page.Main:
                    break;
                case Page.Daily:
                case Page.Weekly:
                case Page.MonthlyDate:
                case Page.MonthlyDayOfWeek:
                case Page.Once:
                    return true;
                default:
                    ReportInvalidPage(CurrentPage);
                    break;
            }

            return false;
        }

        protected override void Finish()
        {
            // Checks the conditions again, so a call that skips CanFinish cannot end the dialog in
            // an invalid state.
            if (CanFinish())
            {
                this.EndDialog();
            }
        }

        #endregion

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Combines the errors of only the columns shown on the current page, so invalid values
        /// left on other pages do not block this one.
        /// </summary>
        public string Error
        {
            get
            {
                switch (CurrentPage)
                {
                    case Page.Main:
                        return this.ConcatenatedColumnErrors("NextPage");
                    case Page.Daily:
                        return this.ConcatenatedColumnErrors("DaysInterval");
                    case Page.Weekly:
                        return this.ConcatenatedColumnErrors("WeeksInterval", "Weekdays");
                    case Page.MonthlyDate:
                        return this.ConcatenatedColumnErrors("MonthlyDateMonths", "MonthlyDateDays");
                    case Page.MonthlyDayOfWeek:
                        return this.ConcatenatedColumnErrors("MonthlyDayOfWeekMonths", "MonthlyWeekdays", "WeekNumber");
                    case Page.Once:
                        return this.ConcatenatedColumnErrors("When");
                    default:
                        ReportInvalidPage(CurrentPage);
                        return null;
                }
            }
        }

        /// <summary>
        /// Checks one column against the current page. A column that belongs to another page, or a
        /// valid value, returns null. Each failed rule returns a French message that the view
        /// displays.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (CurrentPage)
                {
                    case Page.Main:
                        if (columnName == "NextPage")
                        {
                            if (m_NextPage == null)
                            {
                                return "Le type de périodicité est obligatoire";
                            }
                        }
                        break;
                    case Page.Daily:
                        if (columnName == "DaysInterval")
                        {
                            if (DaysInterval <= 0)
                            {
                                return "Le nombre de jours doit être supérieur à 0";
                            }
                        }
                        break;
                    case Page.Weekly:
                        if (columnName == "WeeksInterval")
                        {
                            if (WeeksInterval <= 0)
                            {
                                return "Le nombre de semaines doit être supérieur à 0";
                            }
                        }
                        else if (columnName == "Weekdays")
                        {
                            // An empty selection fails. The count is read from the check list's
                            // IdCollection, which was built on the trigger's own collection.
                            if (Weekdays.IdCollection.Count == 0)
                            {
                                return "Sélectionnez au moins 1 jour de la semaine";
                            }
                        }
                        break;
                    case Page.MonthlyDate:
                        if (columnName == "MonthlyDateMonths")
                        {
                            if (MonthlyDateMonths.IdCollection.Count == 0)
                            {
                                return "Sélectionnez au moins un mois";
                            }
                        }
                        else if (columnName == "MonthlyDateDays")
                        {
                            if (MonthlyDateDays.IdCollection.Count == 0)
                            {
                                return "Sélectionnez au moins un jour du mois";
                            }
                        }
                        break;
                    case Page.MonthlyDayOfWeek:
                        if (columnName == "MonthlyDayOfWeekMonths")
                        {
                            if (MonthlyDayOfWeekMonths.IdCollection.Count == 0)
                            {
                                return "Sélectionnez au moins un mois";
                            }
                        }
                        else if (columnName == "MonthlyWeekdays")
                        {
                            if (MonthlyWeekdays.IdCollection.Count == 0)
                            {
                                return "Sélectionnez au moins un jour de la semaine";
                            }
                        }
                        else if (columnName == "WeekNumber")
                        {
                            // Rejects any WeekNumber value that is not one of the five listed
                            // ordinals, for example an int cast to the enum that matches none of
                            // them.
                            if (!m_WeekNumbers.ContainsId(WeekNumber))
                            {
                                return "Le numéro de semaine est incorrect";
                            }
                        }
                        break;
                    case Page.Once:
                        if (columnName == "When")
                        {
                            // Only the date part is compared, so any time today is accepted and
                            // yesterday is rejected, with a message that shows today's short date.
                            if (When.Date < MinDate)
                            {
                                return String.Format("La date doit être postérieure à {0}", MinDate.ToShortDateString());
                            }
                        }
                        break;
                    default:
                        ReportInvalidPage(CurrentPage);
                        break;
                }

                return null;
            }
        }

        #endregion
    }
}

/*
 * Holds the selected year and the list of years offered, from HistoryStart up to the year after
 * the current one. It starts on the current year. For example, in year Y the list runs from
 * HistoryStart to Y+1, inclusive.
 */
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class LHYearPickerViewModel : SynoVex.Utility.ViewModels.ViewModelBase
    {
        private const int m_HistoryStart = 2009;

        private int m_Year;
        private ICollection<int> m_AvailableYears;

        public LHYearPickerViewModel()
        {
            m_AvailableYears = new List<int>();
            // Filled once in the constructor, so the list is not extended if the calendar year
            // changes while the instance lives.
            for (var j = m_HistoryStart; j <= MaxPlanningYear; j++)
            {
                m_AvailableYears.Add(j);
            }

            Year = DateTime.Now.Year;
        }

        public int Year
        {
            get { return m_Year; }
            set
            {
                if (value != m_Year)
                {
                    m_Year = value;
                    OnPropertyChanged("Year");
                }
            }
        }

        public ICollection<int> AvailableYears
        {
            get { return m_AvailableYears; }
        }

        public int HistoryStart
        {
            get { return m_HistoryStart; }
        }

        public int MaxPlanningYear
        {
            // Recomputed from the clock on each read.
            get { return DateTime.Now.Year + 1; }
        }
    }
}

/*
 * Column header for one year/month, whose label is the current culture's abbreviated month name
 * followed by the year. The static GetLabel is also used elsewhere as a column's Name, so columns
 * can be compared with months by label.
 */
using System;
using System.Globalization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class PortefeuilleColHeaderViewModel : ViewModelBase
    {
        private readonly YearMonth m_YearMonth;

        public PortefeuilleColHeaderViewModel(YearMonth yearMonth)
        {
            m_YearMonth = yearMonth;
        }

        public static string GetLabel(YearMonth yearMonth)
        {
            // Month is 1-based and the array is 0-based, so Month 1 reads index 0.
            return String.Format("{0} {1}", DateTimeFormatInfo.CurrentInfo.AbbreviatedMonthNames[yearMonth.Month - 1], yearMonth.Year);
        }

        public string Label
        {
            get
            {
                return GetLabel(m_YearMonth);
            }
        }
    }
}

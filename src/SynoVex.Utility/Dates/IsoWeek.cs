/*
 * Holds an ISO 8601 week as a year and a week number, and converts between dates and weeks. Every
 * conversion is anchored on GetWeekOne, the Monday that starts week 1.
 */
using System;

namespace SynoVex.Utility.Dates
{
    /// <summary>
    /// Based on http://en.wikipedia.org/wiki/ISO_week_date.
    /// </summary>
    public struct IsoWeek
    {
        public int Year;

        /// <summary>
        /// 1-53.
        /// </summary>
        public int Week;

        public const int DaysPerWeek = 7;
        public const int MaxWeekCount = 53;

        public IsoWeek(int year,int week):this()
        {
            Year = year;
            Week = week;
        }



        /// <summary>
        /// Dates from 29 December onward may fall in next year's week 1, and dates before this
        /// year's week one fall in the previous year. For example, 1 Jan 2021 comes before 4 Jan
        /// 2021, so Year becomes 2020 and weekOne becomes 30 Dec 2019; 368 days / 7 + 1 gives week
        /// 53.
        /// </summary>
        public IsoWeek(DateTime dt):this()
        {
            Year = dt.Year;
            DateTime weekOne;
            if( dt >= new DateTime(Year, 12, 29)   )
            {
                weekOne =  GetWeekOne(Year + 1);
                if( dt < weekOne)
                {
                    weekOne = GetWeekOne(Year);
                }
                else
                {
                    Year++;
                }
            }
            else
            {
                weekOne = GetWeekOne(Year);
                if( dt < weekOne )
                {
                    weekOne = GetWeekOne(--Year);
                }
            }



            // TimeSpan.Days drops the time of day, so any moment within a week gives the same
            // number.
            Week = (dt-weekOne).Days / DaysPerWeek +1;
        }

        public DateTime Date {get { return GetWeekOne(Year).AddDays((Week-1)*DaysPerWeek); } }

        public static int GetDayNumber(DayOfWeek dayOfWeek)
        {
            // Sunday is 0 in DayOfWeek, so it is remapped to make Monday 1 and Sunday 7.
            return dayOfWeek != DayOfWeek.Sunday ? (int)dayOfWeek : 7;
        }

        public static int GetWeekNumber(DateTime dt)
        {
            return new IsoWeek(dt).Week;
        }

        

        public static DateTime GetWeekOne(int year)
        {
            var stdWeekOne = new DateTime(year, 1, 4);

            // January 4 always lies in week 1, so step back to its Monday. For example, 4 Jan 2020
            // is a Saturday (6), so week one begins on 30 Dec 2019.
            return stdWeekOne.AddDays( 1-GetDayNumber(stdWeekOne.DayOfWeek));
        }

        public static int GetLastWeekNumber(int year)
        {
            // Based on http://en.wikipedia.org/wiki/ISO_week_date.
            return new DateTime(year, 1, 1).DayOfWeek == DayOfWeek.Thursday || new DateTime(year, 12, 31).DayOfWeek == DayOfWeek.Thursday
                       ? MaxWeekCount
                       : MaxWeekCount - 1;
        }

        /// <summary>
        /// Both dates are Mondays, so the day difference divides by seven exactly. The result is
        /// negative when w1 comes before w2.
        /// </summary>
        public static int operator -(IsoWeek w1, IsoWeek w2)
        {
            return (w1.Date - w2.Date).Days / DaysPerWeek;
        }

    }
}

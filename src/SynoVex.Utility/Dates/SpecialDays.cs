/*
 * Gives fixed and computed holiday dates. GetEaster works out Easter Sunday with integer
 * arithmetic from the year's place in a 19-year cycle and century corrections, then moves to the
 * following Sunday.
 */
using System;

namespace SynoVex.Utility.Dates
{
    ///<summary>
    ///Based on http://www.codeproject.com/KB/cs/dates_and_times.aspx#Easter
    ///</summary>
    public static class SpecialDays
    {
        /// <summary>
        /// Based on http://zh.wikipedia.org/wiki/%E8%90%AC%E8%81%96%E7%AF%80.
        /// </summary>
        public static DateTime AllSaints(int year)
        {
            return new DateTime(year, 11, 1 );
        }


        /// <summary>
        /// Date of Easter Sunday in the Gregorian calendar.
        /// </summary>  
        public static DateTime GetEaster(int year)
        {
            int day = 0;
            int month = 3;
            int dayOfNextSunday;
            int dayOfMoonPFM;

            //           ' determine full moon after 21 March
            int golden = year % 19 + 1;
            int centur = year / 100 + 1;
            int corr = 3 * centur / 4 - 12;
            int intore = (8 * centur + 5) / 25 - 5;
            int su = 5 * year / 4 - corr - 10;
            int s = ((11 * golden) + 20 + intore - corr) % 30;
            // Incrementing s in these special cases moves the computed full moon one day earlier,
            // because the full moon's day is 44 - s.
            if (s == 24)
            {
                s++;
            }

            else if (s == 25 && golden > 11)
            {
                s++;
            }

            // This day is counted within March, so values above 31 mean April. Values below 21 are
            // pushed forward 30 days so the full moon falls on or after 21 March.
            int dayOfFullMoon = 44 - s;
            if (dayOfFullMoon < 21)
            {
                dayOfFullMoon += 30;
            }

            // The amount added is 1 to 7, so the result is strictly after the full moon; a full
            // moon on a Sunday moves a full week.
            dayOfNextSunday = dayOfFullMoon + 7 - ((su + dayOfFullMoon) % 7);
            // March days above 31 become April days; for example, day 35 becomes April 4.
            if (dayOfNextSunday > 31)
            {
                dayOfMoonPFM = dayOfNextSunday - 31;
                month = 4;
            }
            else
                dayOfMoonPFM = dayOfNextSunday;

            day = dayOfMoonPFM;
            return new DateTime(year, month, day);
        }
    }
}

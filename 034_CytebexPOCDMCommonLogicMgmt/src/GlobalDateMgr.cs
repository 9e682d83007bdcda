/*
 * Turns a numeric string code into a start and end date relative to today's local date, filling a
 * new DurationDTO through one private helper per code. The week and month ranges end one second
 * before midnight, while the today and two-day ranges end at today's midnight.
 */
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    public class GlobalDateMgr
    {
        public static DurationDTO CalculateDateRange(string value)
        {
            DurationDTO d = new DurationDTO();
            // Codes other than the six listed leave the returned DTO's dates unset by this method.
            switch (value)
            {
                case "101":
                    CalculateToday(d);
                    break;
                case "102":
                    CalculateLast2Days(d);
                    break;
                case "103":
                    CalculateLastWeek(d);
                    break;
                case "104":
                    CalculateThisWeek(d);
                    break;
                case "105":
                    CalculateLastMonth(d);
                    break;
                case "106":
                    CalculateThisMonth(d);
                    break;
            }
            return d;
        }

        static void CalculateToday(DurationDTO dto)
        {
            dto.StartDate = DateTime.Today;
            dto.EndDate = DateTime.Today;
        }

        static void CalculateLast2Days(DurationDTO dto)
        {
            DateTime EndDate = DateTime.Today;
            dto.EndDate = EndDate;
            // Start is two days back, so the range spans three calendar dates, e.g. Tuesday
            // through Thursday.
            dto.StartDate = EndDate.AddDays(-2);
        }

        /// <summary>
        /// The Sunday just before the Monday of the week that holds day, at midnight: DayOfWeek
        /// counts Sunday as 0, so on a Wednesday it subtracts 3 days and on a Sunday 7.
        /// </summary>
        internal static DateTime SundayBeforeWeekOf(DateTime day)
        {
            return day.AddDays(-(((int)day.DayOfWeek + 6) % 7) - 1);
        }

        static void CalculateLastWeek(DurationDTO dto)
        {
            DateTime dtNow = DateTime.Today;
            DateTime FirstDay = SundayBeforeWeekOf(dtNow);

            DateTime LastWeek = FirstDay.AddDays(-7);
            DateTime EndDate = FirstDay.AddSeconds(-1);

            // Shifting both ends one day turns the Sunday-to-Saturday window into
            // Monday-to-Sunday: on Wednesday the 10th, start is Monday the 1st and end is Sunday
            // the 7th at 23:59:59.
            LastWeek = LastWeek.AddDays(1);
            EndDate = EndDate.AddDays(1);

            dto.StartDate = LastWeek;
            dto.EndDate = EndDate;
        }

        static void CalculateThisWeek(DurationDTO dto)
        {
            DateTime dtNow = DateTime.Today;
            DateTime FirstDay = SundayBeforeWeekOf(dtNow);
            DateTime LastDay = FirstDay.AddDays(7).AddSeconds(-1);

            FirstDay = FirstDay.AddDays(1);
            // Same one-day shift as the last-week range, giving this Monday at midnight through
            // this Sunday at 23:59:59.
            LastDay = LastDay.AddDays(1);

            dto.StartDate = FirstDay;
            dto.EndDate = LastDay;
        }

        static void CalculateLastMonth(DurationDTO dto)
        {
            DateTime dtNow = DateTime.Today;
            // Stepping back Day-1 days lands on the first of the month, e.g. the 15th minus 14
            // days.
            DateTime FirstDay = dtNow.AddDays(-(dtNow.Day - 1));

            DateTime LastMonth = FirstDay.AddMonths(-1);
            // One second before this month's first gives the previous month's last day at
            // 23:59:59, whatever its length.
            DateTime EndDate = FirstDay.AddSeconds(-1);

            dto.StartDate = LastMonth;
            dto.EndDate = EndDate;
        }

        static void CalculateThisMonth(DurationDTO dto)
        {
            DateTime dtNow = DateTime.Today;
            DateTime FirstDay = dtNow.AddDays(-(dtNow.Day - 1));
            DateTime LastDay = FirstDay.AddMonths(1).AddSeconds(-1);

            dto.StartDate = FirstDay;
            dto.EndDate = LastDay;
        }
    }
}

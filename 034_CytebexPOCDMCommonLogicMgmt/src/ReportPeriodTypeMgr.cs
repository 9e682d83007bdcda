/*
 * Turns a report-period code into a start and end pair on a DurationDTO. Every range is measured
 * from the local date at midnight via DateTime.Today. CalculateDuration picks one private helper
 * by code, and that helper fills both dates on the DTO it is handed.
 */
using Cytebex.POC.DM.Framework;
using System;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    public class ReportPeriodTypeMgr
    {
        public static DurationDTO CalculateDuration(String value)
        {
            DurationDTO dto = new DurationDTO();
            // An unlisted code, or null, matches no case, so the DTO comes back as its constructor
            // left it.
            switch (value)
            {
                case "100": 
                    //current date, back to full week
                    CalculateLastWholeWeek(dto); 
                    break;
                case "101": 
                    //current date, back to full month
                    CalculateLastWholeMonth(dto); 
                    break;
                case "102": 
                    //seven days test range
                    CalculateLastWeektoDate(dto); 
                    break;
                case "103": 
                    //30 days test range
                    CalculateLastMonthtoDate(dto); 
                    break;
                case "104": 
                    //current date, back to quarter begining
                    CalculateCurrentQtrtoDate(dto); 
                    break;
            }
            return dto;
        }

        private static void CalculateLastWholeWeek(DurationDTO dto)
        {
            DateTime today = DateTime.Today;
            DateTime mostRecentSunday = GlobalDateMgr.SundayBeforeWeekOf(today);
            DateTime mostRecentSaturday = mostRecentSunday.AddDays(7).AddSeconds(-1);

            // Take S as the date returned by GlobalDateMgr. The start ends up six days before S,
            // and the end is one second before the day after S. Together they span seven whole
            // days.
            DateTime lastWeekSunday = mostRecentSunday.AddDays(-7);
            DateTime lastWeekSaturday = mostRecentSunday.AddSeconds(-1);
            lastWeekSunday = lastWeekSunday.AddDays(1);
            lastWeekSaturday = lastWeekSaturday.AddDays(1);
            dto.StartDate = lastWeekSunday;
            dto.EndDate = lastWeekSaturday;
        }

        private static void CalculateLastWholeMonth(DurationDTO dto)
        {
            //current date, back to full month
            DateTime today = DateTime.Today;
            // On day 15, AddDays(-14) lands on the 1st. The time stays at midnight because Today
            // carries none.
            DateTime firstDayOfMonth = today.AddDays(1 - today.Day);
            DateTime lastDayOfnewMonth = firstDayOfMonth.AddMonths(1).AddSeconds(-1);

            DateTime firstDayOfLastMonth = firstDayOfMonth.AddMonths(-1);
            // One second before this month's 1st is 23:59:59 on the previous month's last day. The
            // range therefore covers that whole month whatever its length.
            DateTime lastDayOfLastMonth = firstDayOfMonth.AddSeconds(-1);
            dto.StartDate = firstDayOfLastMonth;
            dto.EndDate = lastDayOfLastMonth;
        }

        private static void CalculateLastWeektoDate(DurationDTO dto)
        {
            //seven days test range
            DateTime today = DateTime.Today;
            // Both bounds sit at midnight, and the start is exactly seven days before today.
            dto.EndDate = today;
            dto.StartDate = today.AddDays(-7);
        }

        private static void CalculateLastMonthtoDate(DurationDTO dto)
        {
            //30 days test range
            DateTime today = DateTime.Today;
            dto.EndDate = today;
            // Same shape as the seven-day range, but the start is 30 days back regardless of month
            // lengths.
            dto.StartDate = today.AddDays(-30);
        }

        private static void CalculateCurrentQtrtoDate(DurationDTO dto)
        {
             //current date, back to quarter begining
            DateTime today = DateTime.Today;
            dto.EndDate = today;
            // Month 5 falls in 4..6, so the start is 1 April of the same year. The four branches
            // cover months 1 to 12, so one of them always sets StartDate.
            if (today.Month >= 1 && today.Month <= 3)
            {
                dto.StartDate = new DateTime(today.Year, 1, 1);
            }
            else if (today.Month >= 4 && today.Month <= 6)
            {
                dto.StartDate = new DateTime(today.Year, 4, 1);
            }
            else if (today.Month >= 7 && today.Month <= 9)
            {
                dto.StartDate = new DateTime(today.Year, 7, 1);
            }
            else if (today.Month >= 10 && today.Month <= 12)
            {
                dto.StartDate = new DateTime(today.Year, 10, 1);
            }
        }
    }
}

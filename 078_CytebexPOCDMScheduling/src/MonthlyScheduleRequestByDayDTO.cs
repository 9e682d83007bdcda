/*
 * Adds seven string fields to the inherited request fields; even flag-like values such as
 * HasNoEndDate are held as strings rather than bool.
 */
namespace Cytebex.POC.DM.Scheduling
{
    public class MonthlyScheduleRequestByDayDTO : ScheduleRequestDTO
    {
        #region public properties      
        public string IntervalDay;
        public string IntervalMonths;

        public string HasNoEndDate;

        public string DailyOccurenceType;

        public string FreqSubdayInterval;

        public string FreqSubdayType;

        public string FilterType;
        #endregion
    }
}

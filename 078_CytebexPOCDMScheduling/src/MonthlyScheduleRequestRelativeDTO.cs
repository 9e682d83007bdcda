/*
 * Declares eight string fields; five of them match the by-day request's fields by name but are
 * repeated here because both classes derive only from ScheduleRequestDTO.
 */
namespace Cytebex.POC.DM.Scheduling
{
    public class MonthlyScheduleRequestRelativeDTO : ScheduleRequestDTO
    {
        #region public properties
        //Monthly Relative.      
        public string FrequencyRelativeInterval;
        public string FrequencyDayInterval;
        public string FrequencyMonthInterval;
        public string HasNoEndDate;

        public string DailyOccurenceType;

        public string FreqSubdayInterval;

        public string FreqSubdayType;


        public string FilterType;
        #endregion
    }
}

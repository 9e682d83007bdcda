/*
 * Base fields for both monthly request types; every field is a string, IsEnabled included.
 */
namespace Cytebex.POC.DM.Scheduling
{
    public class ScheduleRequestDTO
    {
        #region public properties
        public string MonthlyFreqType;

        public string ScheduleName;

        public string StartDateTime;

        public string EndDateTime;

        public string IsEnabled;

        #endregion
    }
}

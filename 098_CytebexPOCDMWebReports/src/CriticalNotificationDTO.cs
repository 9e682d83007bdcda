/*
 * One critical notification: read-back, time, caregiver, comment and patient name, as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class CriticalNotificationDTO
    {
        public string ReadBack { get; set; }
        public string NotificationTime { get; set; }
        public string NotificationCaregiver { get; set; }
        public string Comment { get; set; }
        public string PatientName { get; set; }
    }
}

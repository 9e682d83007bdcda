/*
 * Carries the critical-result notification of a patient test: whether it was read back, when and
 * to whom it went, the patient name and a comment. All six properties are data members of the
 * contract. The notification time is kept as text and is not parsed.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class CriticalNotificationInputDTO
    {
        private bool _ReadBack;
        private string _NotificationTime;
        private string _NotificationUserAction;
        private string _PatientFulName;
        private string _NotifiedCareGiver;
        private string _Comment;
        /// <summary>
        /// Argument order differs from field order: the caregiver comes before the patient name,
        /// and both are strings, so a swap compiles silently; NotificationUserAction is not set
        /// here and stays null.
        /// </summary>
        public CriticalNotificationInputDTO(bool readBack, string notificationTime, string notifiedCareGiver, string patientFulName, string comment)
        {
            _ReadBack = readBack;
            _NotificationTime = notificationTime;
            _NotifiedCareGiver = notifiedCareGiver;
            _PatientFulName = patientFulName;
            _Comment = comment;
        }
        [DataMember]
        public bool ReadBack { get { return _ReadBack; } set { _ReadBack = value; } }
        [DataMember]
        public string NotificationTime { get { return _NotificationTime; } set { _NotificationTime = value; } }
        [DataMember]
        public string NotificationUserAction { get { return _NotificationUserAction; } set { _NotificationUserAction = value; } }
        [DataMember]
        public string PatientFulName { get { return _PatientFulName; } set { _PatientFulName = value; } }
        [DataMember]
        public string NotifiedCareGiver { get { return _NotifiedCareGiver; } set { _NotifiedCareGiver = value; } }
        [DataMember]
        public string Comment { get { return _Comment; } set { _Comment = value; } }
    }
}

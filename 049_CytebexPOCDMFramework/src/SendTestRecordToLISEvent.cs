/*
 * Serializable event asking for a test record, identified by RecordID, to be sent. It carries the
 * user, a comment, editable patient info, a resend flag, a method name and an internal-call flag.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class SendTestRecordToLISEvent
    {
        [DataMember]
        public long RecordID { get; set; }

        [DataMember]
        public string UserLoginName { get; set; }

        [DataMember]
        public PatientTestEditableInfoDTO PatientEditableInfo { get; set; }

        [DataMember]
        public string UserComment { get; set; }

        /// <summary>
        /// Set by whoever builds the event; nothing in this class fills it with the current time.
        /// </summary>
        [DataMember]
        public DateTime TimeNow { get; set; }

        [DataMember]
        public bool Resend { get; set; }

        [DataMember]
        public string MethodName { get; set; }
        
        [DataMember]
        public bool IsInternalCall { get; set; }

        public SendTestRecordToLISEvent()
        { }
    }
}

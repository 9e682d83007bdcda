/*
 * Defines a serializable service-manager event with an action, a type, detail and action messages
 * and a visibility flag; the alert subclass adds nothing.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class SrvcMgrEvent
    {
        [DataMember]
        public SrvcMgrActionType Action { get; set; }
        [DataMember]
        public SrvcMgrEventType Type { get; set; }
        [DataMember]
        public String DetailMessage { get; set; }
        [DataMember]
        public String ActionMessage { get; set; }
        [DataMember]
        public bool Visible { get; set; }
    }

    /// <summary>
    /// Has no members of its own, so it carries exactly the base fields.
    /// </summary>
    public class SrvcMgrAlertEvent : SrvcMgrEvent
    {

    }
}

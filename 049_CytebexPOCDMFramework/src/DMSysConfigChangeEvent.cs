/*
 * Serializable event that records a configuration change as a name, a value, a numeric ID and a
 * free-text action string, all four as data members.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class DMSysConfigChangeEvent
    {
        [DataMember]
        public string ConfigName { get; set; }

        [DataMember]
        public string ConfigValue { get; set; }

        [DataMember]
        public Int64 ID { get; set; }

        [DataMember]
        public string Action { get; set; }

        public DMSysConfigChangeEvent()
        { }
    }
}

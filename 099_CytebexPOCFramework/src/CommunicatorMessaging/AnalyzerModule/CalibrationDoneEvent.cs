/*
 * Serializable event reporting that a calibration has ended: its name, time, status value and a
 * list of error texts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class CalibrationDoneEvent
    {
        /// <summary>
        /// Starts Errors as an empty list so a newly built event can take errors without a null
        /// check.
        /// </summary>
        public CalibrationDoneEvent()
        {
            Errors = new List<string>();
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime DateTime { get; set; }
        [DataMember]
        public Status StatusVal { get; set; }
        [DataMember]
        public List<string> Errors { get; set; }
    }
}

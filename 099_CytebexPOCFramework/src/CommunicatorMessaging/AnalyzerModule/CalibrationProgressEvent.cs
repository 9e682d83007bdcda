/*
 * Serializable event carrying a calibration's name and its current progress as an integer.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class CalibrationProgressEvent
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Progress { get; set; }
    }
}

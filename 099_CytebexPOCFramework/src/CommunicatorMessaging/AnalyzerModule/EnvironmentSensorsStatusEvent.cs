/*
 * Serializable event reporting environment sensor readings: a temperature state, vibration and
 * air-filter flags, three temperature values and vibration on three axes.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class EnvironmentSensorsStatusEvent
    {
        [DataMember]
        public TemperatureStates Temperature { get; set; }
        [DataMember]
        public bool VibrationIsNormal { get; set; }
        [DataMember]
        public bool AirFilterIsPresent { get; set; }
        [DataMember]
        public double CameraTemp { get; set; }
        [DataMember]
        public double ChamberTemp { get; set; }
        [DataMember]
        public double BasePlateTemp { get; set; }
        /// <summary>
        /// Per-axis readings sent with the VibrationIsNormal flag; nothing here derives the flag
        /// from the readings or the readings from the flag.
        /// </summary>
        [DataMember]
        public double VibrationX { get; set; }
        [DataMember]
        public double VibrationY { get; set; }
        [DataMember]
        public double VibrationZ { get; set; }
    }
}

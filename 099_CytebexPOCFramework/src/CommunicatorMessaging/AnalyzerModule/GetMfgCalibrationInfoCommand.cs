/*
 * Serializable command carrying only the name of the calibration to query.
 */
using System.Runtime.Serialization;
namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class GetMfgCalibrationInfoCommand
    {
        [DataMember]
        public string Name { get; set; }
    }
}

using System.Runtime.Serialization;
using System.ServiceModel;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    /// <summary>
    /// This message will be used only for testing!!!
    /// This message is used to send simulated test data to UI.
    /// </summary>
    [DataContract]
    public class SendSimulatedTestDataCommand
    {
        /// <summary>
        /// Every identifier is sent as a string, not a numeric key.
        /// </summary>
        [DataMember]
        public string TestRecordPKID { get; set; }
        [DataMember]
        public string CartridgeSerialNumber { get; set; }
        [DataMember]
        public string QCTestRecordPKID { get; set; }
        [DataMember]
        public string Level { get; set; }
        [DataMember]
        public string LiquidType { get; set; }
        /// <summary>
        /// Nullable, so a simulation may leave the test type unset.
        /// </summary>
        [DataMember]
        public BDTestType? TestType { get; set; }
        /// <summary>
        /// When set, the sender is asked to also produce progress messages.
        /// </summary>
        [DataMember]
        public bool GenerateProgress { get; set; }
    }
}

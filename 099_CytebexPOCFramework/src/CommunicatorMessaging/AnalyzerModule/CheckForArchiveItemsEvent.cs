/*
 * Serializable event asking for a check for archive items, limited by test type.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class CheckForArchiveItemsEvent
    {
        /// <summary>
        /// Defaults to an automatic check with the UNKNOWN test type until the sender sets other
        /// values.
        /// </summary>
        public CheckForArchiveItemsEvent()
        {
            IsAuto = true;
            TestType = BDTestType.UNKNOWN;
        }

        [DataMember]
        public bool IsAuto { get; set; }
        [DataMember]
        public BDTestType TestType { get; set; }
    }
}

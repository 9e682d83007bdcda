using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The types of the connectivity error
    /// </summary>
    [DataContract]
    public enum ErrorTypeCode
    { 
        /// <summary>
        /// NoConnection is 0, so a default value reads as no connection rather than NoError.
        /// </summary>
        NoConnection,
        NoError,
        ConnectorError,
        MessageSent,
        HostAck,
        HostNak,

        // the codes the device and information-system connectors report
        OK,
        NotOk,
        Success,
        Failure,
        Error,
        Information,
        Info,
        MachineOffline,
        ACK,
        NACK,
        NegativeAck,
        DeviceCommunicationError,
        InvalidCommand
    }
}

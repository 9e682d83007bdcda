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

        // the names the POCT1 device classes use for a host's answer
        ACK = HostAck, Success = HostAck, NACK = HostNak, Failure = HostNak, InvalidCommand = HostNak, DeviceCommunicationError = ConnectorError
    }
}

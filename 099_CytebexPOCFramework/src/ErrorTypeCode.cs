/*
 * Lists connectivity error and acknowledgement codes. Each member carries EnumMember, so the data
 * contract serializer writes it by name. NoConnection is 0 and therefore the default value, not
 * NoError (1).
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The types of the connectivity error
    /// </summary>
    [DataContract]
    public enum ErrorTypeCode
    { 
        [EnumMember] NoConnection,
        [EnumMember] NoError,
        [EnumMember] ConnectorError,
        [EnumMember] MessageSent,
        [EnumMember] HostAck,
        [EnumMember] HostNak,

        // the codes the device and information-system connectors report
        [EnumMember] OK,
        [EnumMember] NotOk,
        [EnumMember] Success,
        [EnumMember] Failure,
        [EnumMember] Error,
        [EnumMember] Information,
        /// <summary>
        /// Information (11) and Info (12) are distinct members, as are ACK, NACK and NegativeAck,
        /// so comparisons treat them as different codes.
        /// </summary>
        [EnumMember] Info,
        [EnumMember] MachineOffline,
        [EnumMember] ACK,
        [EnumMember] NACK,
        [EnumMember] NegativeAck,
        [EnumMember] DeviceCommunicationError,
        [EnumMember] InvalidCommand
    }
}

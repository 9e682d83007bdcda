/*
 * Acknowledgement and termination texts for hello, device status, OBS.R01 and OBS.R02 messages,
 * kept as constants so every reference shares one spelling.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class MsgConstants
    {
        public const string HELLO_MSG_ACK = "Hello Message Acknowledged";
        public const string DEVICE_STATUS_MSG_ACK = "Device Status Message Acknowledged";
        public const string OBS1_MSG_ACK = "OBS.R01 Message Acknowledged";
        public const string OBS2_MSG_ACK = "OBS.R02 Message Acknowledged";
        public const string TERMINATED = "Terminated.";
    }
}

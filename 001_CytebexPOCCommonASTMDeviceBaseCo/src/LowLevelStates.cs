/*
 * Low-level link states, from Idle through line bid, send, reply-wait, receive, terminate.
 */
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public enum LowLevelStates
    {
        Idle,
        LineBid,
        Send,
        SentWaitReply,
        Receive,
        Terminate
    }
}

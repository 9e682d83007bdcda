using System;

namespace Cytebex.POC.Framework
{
    public enum DiagnosticType
    {
        Calibration,
        PerformanceTest,
        Diagnostic,
        ManufacturingCalibration,
        ManufacturingPerformanceTest
    }

    public enum DiagnosticStatus
    {
        Unknown,
        Calibrated,
        Expired,
        InProgress,
        Pass,
        Fail,
        Busy
    }

    /// <summary>
    /// Converts between EDD command text plus its arguments and EDDMessageDO.
    /// </summary>
    public interface IEDDMessageTranslator
    {
        string Name { get; }

        EDDMessageDO FromMessage(string command, string arguments);

        string ToMessage(EDDMessageDO messageDO);
    }

    /// <summary>
    /// Result of a send attempt to the host; the first member means success.
    /// </summary>
    [Serializable]
    public enum SendCode
    {
        HostAcknowledged,
        HostNotResponding,
        HostRejectedSendRequest,
        HostRejectedMessage,
        CommunicationTimeout,

        // the codes the transport channels and connectors report; the name travels as text
        // ("id^result^code") and is read back with Enum.Parse
        Success,
        SentFailed,
        CommFailed,
        AckTimedout,
        CommTimedout,
        DataNotSentReceiverTimeout,
        DataNotSentReceiverNotReady,
        DataNotSentMaxRetryLimitReached,
        SEND_FAILED,
        TimedoutEvent,
        NoACK,
        TIME_OUT,
        Completed,
        NotCompletedError,

        // the ASTM channel reports a send that the host never answered, after all its retries,
        // as DataNotSentReceiverNotReady; the ASTM connector recycles the link on this name
        MaximumRetriesMetWithNoResponse = DataNotSentReceiverNotReady
    }
}

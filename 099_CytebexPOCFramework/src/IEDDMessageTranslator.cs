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

        // the names the POCT1 connectors give the same results in their acknowledgement notes
        Completed = HostAcknowledged, NoACK = HostNotResponding, SEND_FAILED = HostRejectedSendRequest,
        NotCompletedError = HostRejectedMessage, TimedoutEvent = CommunicationTimeout, TIME_OUT = CommunicationTimeout
    }
}

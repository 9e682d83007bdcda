/*
 * Per-session state shared by the connector, its driver, the states and the exception handler:
 * logger, socket, device context, session ID and start time, capability flags, size estimates and
 * two message counters.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using Cytebex.POC.Common.Utilities.Logger;
    using Cytebex.POC.Framework;
    using System;
    using System.Net.Sockets;

    public class DMtoMeterConnectorContext
    {
        /// <summary>
        /// Both counters start at zero and are pre-incremented, so the first GetNextMessageID or
        /// GetNextLogID call returns 1 and the next 2; the two sequences are independent.
        /// </summary>
        private int _messageID = 0;
        private int _logID = 0;

        public DMtoMeterConnectorContext()
        {
            // Every capability flag starts false and stays so until some state sets it.
            IsFullOperatorListSupported = false;
            IsIncrementalOperatorListSupported = false;
            IsFullPatientListSupported = false;
            IsIncrementalPatientListSupported = false;
            IsCartridgeLotListSupported = false;
            IsMeterCannedCommentListSupported = false;
            IsDFESupported = false;
            IsDeviceEventSupported = false;
        }

        public DMLogger ConnectorLogger { get; set; }

        public DMLoggerConfigDTO LoggerConfigDO { set; get; }

        public DateTime SessionStartTime { get; set; }
        /// <summary>
        /// Null until set elsewhere; DMNotify and MeterExceptionHandler check for null before
        /// reading the device.
        /// </summary>
        public CommonDeviceContext DeviceContext { get; set; }
        public Socket Socket { get; set; }

        /// <summary>
        /// Set from the connector's shared counter, so it is unique within the process.
        /// </summary>
        public int SessionID { get; set; }

        /// <summary>
        /// Interval that triggers full list downloads.
        /// </summary>
        public TimeSpan FullListDownloadInterval { get; set; }

        public bool IsFullOperatorListSupported { get; set; }
        public bool IsIncrementalOperatorListSupported { get; set; }
        public bool IsFullPatientListSupported { get; set; }
        public bool IsIncrementalPatientListSupported { get; set; }
        public bool IsCartridgeLotListSupported { set; get; }
        public bool IsMeterCannedCommentListSupported { set; get; }
        public bool IsDFESupported { get; set; }
        public bool IsDeviceEventSupported { get; set; }

        public int GetNextMessageID()
        {
            this._messageID++;
            return this._messageID;
        }

        public int GetNextLogID()
        {
            this._logID++;
            return this._logID;
        }
        public int SizeEstimateOfEachOperatorInBytes { get; set; }

        public int SizeEstimateOfEachPatientInBytes { get; set; }

        public int SizeEstimateOfEachReagentInBytes { get; set; }

        public int SizeEstimateOfEachCommentInBytes { get; set; }

        public int SizeEstimateOfEachMeterConfigInBytes { get; set; }
    }
}

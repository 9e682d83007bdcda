/*
 * Holds per-session state for one device connection: logger, socket, device context, session ID
 * and timing, the list-download capabilities, and counters for message and log IDs. The
 * constructor starts every capability flag as false, so a feature counts as supported only after a
 * caller sets it. DFExceptionHandler and DMNotify read the logger, socket and device context from
 * this object.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    using Cytebex.POC.Common.Utilities.Logger;
    using Cytebex.POC.Framework;
    using System;
    using System.Net.Sockets;

    public class DMtoDFConnectorContext
    {
        /// <summary>
        /// Both counters start at zero and advance on their own, so the first call to
        /// GetNextMessageID or GetNextLogID returns 1.
        /// </summary>
        private int _messageID = 0;
        private int _logID = 0;

        public DMtoDFConnectorContext()
        {
            IsFullOperatorListSupported = false;
            IsIncrementalOperatorListSupported = false;

            IsFullPatientListSupported = false;
            IsIncrementalPatientListSupported = false;

            IsCartridgeLotListSupported = false;
            IsDFESupported = false;
            IsDeviceEventSupported = false;
        }
        public DMLogger ConnectorLogger { get; set; }
        public DMLoggerConfigDTO LoggerConfigDO { get; set; }
        public DateTime SessionStartTime { get; set; }
        public DeviceContextDTO DeviceContext { get; set; }
        public Socket Socket { get; set; }
        public int SessionID { get; set; }
        public TimeSpan FullListDownloadInterval { get; set; }

        public bool IsFullOperatorListSupported { get; set; }
        public bool IsIncrementalOperatorListSupported { get; set; }

        public bool IsFullPatientListSupported { get; set; }
        public bool IsIncrementalPatientListSupported { get; set; }

        public bool IsCartridgeLotListSupported { get; set; }
        public bool IsDFESupported { get; set; }

        public bool IsDeviceEventSupported { get; set; }
        /// <summary>
        /// Pre-increments, so successive calls return 1, 2, 3 and so on for the life of this
        /// context.
        /// </summary>
        public int GetNextMessageID()
        {
            _messageID++;
            return _messageID;
        }
        public int GetNextLogID()
        {
            _logID++;
            return _logID;
        }

        /// <summary>
        /// SizeEstimateOfEachOperatorInBytes
        /// For capacity planning purpose
        /// </summary>
        public int SizeEstimateOfEachOperatorInBytes { get; set; }

       /// <summary>
       /// SizeEstimateOfEachPatientInBytes
       /// For capacity planning purpose.
       /// </summary> 
        public int SizeEstimateOfEachPatientInBytes { get; set; }
    }

}

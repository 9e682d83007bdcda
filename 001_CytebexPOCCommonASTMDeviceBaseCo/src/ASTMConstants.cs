namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMConstants
    {
        #region Public Constants

        public const int MaxFrameSize = 63993;
        /// <summary>
        /// Seven bytes of framing per frame: 2 at the start and 5 at the end.
        /// </summary>
        internal const int FrameOverhead = 7; //2 bytes in the beginning and 5 bytes at the end.
        /// <summary>
        /// Timeouts and relink waits are in milliseconds, as used by the timer and Thread.Join.
        /// </summary>
        public const int SentReplyTimeout = 15000;
        public const int ReceiveTimeout = 30000;
        public const int LineBidEnqRelinkWaitTime = 1000; //Wait 1 second for comm error recovery
        public const int LindBidTimeoutRelinkWaitTime = 1000; //Wait 1 second for comm error recovery
        public const int LineBidNakRelinkWaitTime = 10000; //Wait 10 second for comm error recovery
        public const int SentWaitReplyEotRelinkWaitTime = 15000; //Wait 15 second for comm error recovery
        public const int MaxSendRetryCount = 6;
        public const int ExpectedReceiveLength = 1;
        public const int MaxThreadTerminationBlockTime = 2000;

        /// <summary>
        /// Frame numbers run 0 to 7; NewFrameNumber is 1.
        /// </summary>
        public const byte InitialFrameNumber = 0;
        public const byte LastFrameNumber = 7;
        public const byte NewFrameNumber = 1;

        #endregion
    }
}

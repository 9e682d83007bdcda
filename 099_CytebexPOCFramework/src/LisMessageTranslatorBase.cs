namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Transfer state of a result to the LIS; NotSent is the default 0.
    /// </summary>
    public enum TransferStatusFlag
    {
        // the LIS status 049's result views start from before a test is sent
        LIS_NOT_SENT,
        NotInterfaced,
        NotSent,
        Rejected,
        NotSelected,
        Sent,
        SentFailed,
        LISPending,
        DeviceRejected,
        LabToRepeat,
        NoResponseFromHost,
        Queued,
        AwaitingResponse,
        // the LIS status options of the test record filters and templates, matched by name
        NoResponse,
        WaitForResponse,
        TestLabToRepeat,
        NotSelectedToSendToLIS
    }

    public enum TransferStatusType
    {
        /// <summary>
        /// The only transfer target currently defined.
        /// </summary>
        LIS
    }
}

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Transfer state of a result to the LIS; NotSent is the default 0.
    /// </summary>
    public enum TransferStatusFlag
    {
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

        // the names other callers store or compare as text: each its own member, so that
        // ToString gives the name written
        LIS_NOT_SENT,
        NoResponse,
        NotInterfaced,
        NotSelectedToSendToLIS,
        TestLabToRepeat,
        WaitForResponse,
        SYNCED,
        FAILED,
        TRANSFER_READY,
        TRANSFER_SENT
    }

    public enum TransferStatusType
    {
        /// <summary>
        /// The only transfer target currently defined.
        /// </summary>
        LIS
    }
}

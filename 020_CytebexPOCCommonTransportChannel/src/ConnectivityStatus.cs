namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// State of the ASTM link as the transport channel reports it.
    /// </summary>
    public enum ConnectivityStatus
    {
        /// <summary>
        /// Connected and free to send or receive.
        /// </summary>
        Idle,

        /// <summary>
        /// A transfer in either direction is running.
        /// </summary>
        Busy,

        /// <summary>
        /// Not connected.
        /// </summary>
        Error,

        /// <summary>
        /// The link cannot be used as configured.
        /// </summary>
        Accept_Connection_Failure
    }
}

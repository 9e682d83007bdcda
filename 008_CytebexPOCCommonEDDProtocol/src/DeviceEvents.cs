namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// Possible device statuses
    /// </summary>
    public enum DeviceEvents
    {
        /// <summary>
        /// The translator sends these names as text, so renaming a member changes the wire format.
        /// </summary>
        Started,
        Shutdown,
        Crashed 
    }
}

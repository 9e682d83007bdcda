namespace Cytebex.POC.Framework
{
    /// <summary>
    /// This is the response message for the Lockout Status command.
    /// Just indicates whether the instrument is locked out or not.
    /// </summary>
    public class LockoutStatusMessageEvent:EventMessageDO
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public LockoutStatusMessageEvent()
        {}

        /// <summary>
        /// Indicates whether the instrument is locked out or not
        /// </summary>
        public bool Lockout { get; set; }
    }
}

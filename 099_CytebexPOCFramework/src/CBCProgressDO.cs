namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Percentage is the progress at the event's timestamp, normally 0 to 100.
    /// </summary>
    public class CBCProgressDO : EventMessageDO
    {
        /// <summary>
        /// Pass/FAIL Test
        /// </summary>
        public bool Passed { get; set; }

        /// <summary>
        /// Percentage complete as of eventtimestamp
        /// </summary>
        public int Percentage { get; set; }
    }

}

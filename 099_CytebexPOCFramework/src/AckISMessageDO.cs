namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Specifies the An Acknowledge Message
    /// </summary>
    public class AckISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// This could be Ack
        /// </summary>
        public AckType AckType { get; set; }

        /// <summary>
        /// description text
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The control ID of the message we are acknowledging
        /// </summary>
        public string AckControlID { get; set; }
    }
}
